using System;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Shows a local HTML report (View › Report, a station's report) in a WebBrowser.
    /// </summary>
    public partial class HTMLViewerForm : Form
    {
        private MainForm MForm;

        internal HTMLViewerForm(MainForm UseForm, string UseTitle)
        {
            InitializeComponent();
            MForm = UseForm;
            Text = UseTitle;
        }

        /// <summary>
        /// Returns false, without showing a message, when the page cannot be shown. URL is
        /// "file:///" followed by the file's full path; a file that is not there is not shown.
        /// </summary>
        internal bool SetURL(string URL)
        {
            if (IsDisposed) return false;
            if (URL == null) return false;
            if (MForm.GetShuttingDown()) return false;

            if (URL.StartsWith("file:///", StringComparison.OrdinalIgnoreCase))
            {
                if (!File.Exists(URL.Substring(8))) return false;
            }

            MainWebBrowser.Navigate(URL);
            return true;
        }
    }
}
