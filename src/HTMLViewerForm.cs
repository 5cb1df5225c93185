using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Shows a local HTML report (View › Report, a station's report) in a WebBrowser. Where no
    /// WebBrowser can be made (e.g. under Mono without a browser engine), the report's text is
    /// shown in a read-only text box instead.
    /// </summary>
    public partial class HTMLViewerForm : Form
    {
        private MainForm MForm;

        /// <summary>
        /// Null when the control could not be created; MainTextBox is used then.
        /// </summary>
        private WebBrowser MainWebBrowser;

        private HTMLViewerForm()
        {
            InitializeComponent();
        }

        internal HTMLViewerForm(MainForm UseForm, string UseTitle)
        {
            InitializeComponent();
            MForm = UseForm;
            Text = UseTitle;

            // Mono makes a WebBrowser without a browser engine, which silently shows nothing, so
            // the text box is used there.
            if (Type.GetType("Mono.Runtime") != null)
            {
                MainWebBrowser = null;
                MainTextBox.Visible = true;
                return;
            }
            try
            {
                MainWebBrowser = new WebBrowser();
                MainWebBrowser.Dock = DockStyle.Fill;
                MainWebBrowser.Name = "MainWebBrowser";
                Controls.Add(MainWebBrowser);
                MainTextBox.Visible = false;
            }
            catch (Exception)
            {
                MainWebBrowser = null;
                MainTextBox.Visible = true;
            }
        }

        /// <summary>
        /// Returns false, without showing a message, when neither the page nor its text can be
        /// shown. URL is "file:///" followed by the file's full path.
        /// </summary>
        internal bool SetURL(string URL)
        {
            if (IsDisposed) return false;
            if (URL == null) return false;
            if (MForm.GetShuttingDown()) return false;

            // A report file that is not there cannot be shown either way.
            if (URL.StartsWith("file:///", StringComparison.OrdinalIgnoreCase))
            {
                if (!File.Exists(GetFileName(URL))) return false;
            }

            if (MainWebBrowser != null)
            {
                try
                {
                    MainWebBrowser.Navigate(new Uri(URL));
                    return true;
                }
                catch (Exception)
                {
                    // Falls through to the text of the file.
                }
                try
                {
                    Controls.Remove(MainWebBrowser);
                    MainWebBrowser.Dispose();
                }
                catch (Exception)
                {
                }
                MainWebBrowser = null;
                MainTextBox.Visible = true;
            }
            return ShowFileText(URL);
        }

        /// <summary>
        /// "file:///C:\X\Report.htm" gives "C:\X\Report.htm" and "file:////home/x/Report.htm" gives
        /// "/home/x/Report.htm". Anything else is returned unchanged.
        /// </summary>
        private static string GetFileName(string URL)
        {
            if (URL.StartsWith("file:///", StringComparison.OrdinalIgnoreCase))
                return URL.Substring(8);

            return URL;
        }

        /// <summary>
        /// Reads the file named by a file:/// URL and shows its text with the HTML tags removed.
        /// </summary>
        private bool ShowFileText(string URL)
        {
            try
            {
                string Html = File.ReadAllText(GetFileName(URL));
                string Plain = Regex.Replace(Html, @"<(br|/p|/tr|/h\d|/div|/title)[^>]*>", "\n", RegexOptions.IgnoreCase);
                Plain = Regex.Replace(Plain, @"</td[^>]*>", "\t", RegexOptions.IgnoreCase);
                Plain = Regex.Replace(Plain, @"<[^>]*>", "");
                Plain = WebUtility.HtmlDecode(Plain);
                Plain = Regex.Replace(Plain, @"\r?\n", Environment.NewLine);
                MainTextBox.Text = Plain.Trim();
                MainTextBox.Select(0, 0);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
