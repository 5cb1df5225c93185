/*
 * Dialog that lists web links, lets the user pick one and hands its URL to the main form to open,
 * or opens a further form to add a link. Links live in LinksDictionary, keyed by the title
 * lowercased, trimmed and filtered through Utility.GetCleanUnicodeString; each record carries a
 * title, a URL and a UserAdded flag. The constructor's order matters. Built-in links are added
 * first and user links from a tab-separated file second, so a file entry whose title matches a
 * built-in one is ignored. The file is then rewritten with only user-added records before the
 * combo box is filled. The OK button maps the chosen combo text back to a key by taking what
 * precedes the first colon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net.Mail;

namespace TelvoTor
    {
    public partial class WebQuickLinksForm : Form
        {
        /// <summary>
        /// Main form that supplies the data directory and opens the chosen link; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private MainForm MForm = null;
        private Dictionary<string, QuickLinksRec> LinksDictionary = null;
        private string LinksFileName = "";
        /// <summary>
        /// Guards the Shown handler so the first entry is selected only the first time the form
        /// appears.
        /// </summary>
        private bool FormShownOnce = false;

        private WebQuickLinksForm()
            {
            InitializeComponent();
            }

        internal WebQuickLinksForm(MainForm UseForm)
            {
            InitializeComponent();
            this.MForm = UseForm;

            // The directory is joined to the file name by plain concatenation, so its string must
            // end with a path separator.
            LinksFileName = this.MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\QuickLinks.txt";

            LinksDictionary = new Dictionary<string, QuickLinksRec>();

            AddLinks();

            ReadFromTextFile();

            // Writing straight after reading rewrites the file in normalized form: the heading,
            // the user records that loaded, and a closing line, with any skipped lines dropped.
            WriteToTextFile();

            FillLinksComboBox();

            string Guide = "This menu includes a list of links to other web sites of interest. For instance, if a particular Monitoring Station shows an elevated reading, you could choose the link for Jet Stream Map to look for any correlation. If you want to add a link not in the list, choose that button.";

            GuideTextBox.Text = Guide;
            }
        /// <summary>
        /// Adds or replaces the record under a key made from KeyWord lowercased, trimmed and
        /// cleaned to 200 characters; an empty key is refused with a message. A user-added record
        /// never replaces a built-in one with the same key, whereas a built-in record replaces
        /// whatever is there.
        /// </summary>
        internal void SetLinkRec(string KeyWord, QuickLinksRec Rec)
            {
            KeyWord = KeyWord.ToLower().Trim();
            KeyWord = Utility.GetCleanUnicodeString(KeyWord, 200);

            if (KeyWord == "")
                {
                MessageBox.Show("Can't add an empty keyword to the quick links dictionary in Configure.cs.", "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            if (Rec.UserAdded == true)
                {
                if (LinksDictionary.ContainsKey(KeyWord) && LinksDictionary[KeyWord].UserAdded == false) // some default sites can't be overwritten.
                    return;
                }

            LinksDictionary[KeyWord] = Rec;
            }
        /// <summary>
        /// Rebuilds the list as "Title:   Link" lines; OKButton_Click relies on the title coming
        /// before the first colon.
        /// </summary>
        internal void FillLinksComboBox()
            {
            URLComboBox.Items.Clear();

            foreach (KeyValuePair<string, QuickLinksRec> Pair in LinksDictionary)
                {
                string ComboBoxText = Pair.Value.Title + ":   " + Pair.Value.Link;
                URLComboBox.Items.Add(ComboBoxText);
                }
            }
        /// <summary>
        /// Clears the dictionary and adds the ten built-in links, all with UserAdded false and
        /// keyed by their titles. It must run before ReadFromTextFile, because the Clear would
        /// discard any user links already loaded.
        /// </summary>
        private void AddLinks()
            {
            LinksDictionary.Clear();

            QuickLinksRec Rec;

            Rec = new QuickLinksRec();
            Rec.Title = "Jet Stream Analyses and Forecasts";
            Rec.Link = "http://squall.sfsu.edu/crws/jetstream.html";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Space Weather";
            Rec.Link = "http://www.swpc.noaa.gov/alerts/index.html";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Yahoo GeigerGraph User's Group";
            Rec.Link = "http://tech.groups.yahoo.com/group/GeigerGraphUsers/";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Recent Precipitation";
            Rec.Link = "http://www.wunderground.com/US/Region/US/2xPrecip.html";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Wind Speed";
            Rec.Link = "http://www.wunderground.com/US/Region/US/2xWindSpeed.html";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Wind Speed 2";
            Rec.Link = "http://hint.fm/wind/";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Radar Map 1";
            Rec.Link = "http://www.wunderground.com/radar/map.asp";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Radar Map 2";
            Rec.Link = "http://www.accuweather.com/en/us/national/weather-radar";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Japan Weather Map";
            Rec.Link = "http://www.weather-report.jp/com/home/kishomap/fusoku/japan.html";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);

            Rec = new QuickLinksRec();
            Rec.Title = "Project Blog";
            Rec.Link = "http://project-blog.example/Blog/";
            Rec.UserAdded = false;
            SetLinkRec(Rec.Title, Rec);
            }
        /// <summary>
        /// Enter in the combo box acts like the OK button.
        /// </summary>
        private void URLComboBox_KeyDown(object sender, KeyEventArgs e)
            {
            if (e.KeyCode == Keys.Enter)
                OKButton_Click(sender, e);
            }
        private void OKButton_Click(object sender, EventArgs e)
            {
            // Lowercasing matches the dictionary keys, which SetLinkRec also lowercases.
            string Text = URLComboBox.Text.Trim().ToLower();

            Text = Utility.GetCleanUnicodeString(Text, 1000);

            if (Text == "")
                {
                MessageBox.Show("The link KeyWord is empty.", "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            string[] Items = Text.Split(':');

            if (Items.Length < 1)
                {
                MessageBox.Show("The link KeyWord is empty.", "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            // Items[0] is the title part; a typed title without a colon is used whole. The
            // record's own Link is opened, not the text after the colon.
            Text = Items[0].Trim();

            if (LinksDictionary.ContainsKey(Text) == false)
                {
                MessageBox.Show("The links dictionary does not contain >" + Text + "<", "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            string Link = LinksDictionary[Text].Link;

            if (Link.Length < 2)
                {
                MessageBox.Show("The URL length is less than 2.", "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            // Only links containing "http:" or "https:" are opened.
            if (!Link.Contains("http:") && !Link.Contains("https:"))
                {
                MessageBox.Show("The link does not contain http.", "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            // The form closes only after a link is handed to MForm; every failed check above
            // leaves it open with a message.
            this.MForm.GoToWebSite(Link);

            this.Close();
            }
        /// <summary>
        /// Reads tab-separated lines, skipping blank lines, lines without a tab, and the Title
        /// heading. The first two fields become the title and link, cleaned to 200 and 2000
        /// characters, and every record read is marked user-added. A missing file is not an error.
        /// A read error is shown to the user and ends reading, keeping the links loaded so far.
        /// </summary>
        private void ReadFromTextFile()
            {
            if (!File.Exists(LinksFileName))
                return;

            try
                {
                string RecFromFile = "";

                using (StreamReader SR = new StreamReader(LinksFileName))
                    {
                    while (SR.Peek() >= 0)
                        {
                        RecFromFile = SR.ReadLine();

                        if (RecFromFile == null)
                            continue;

                        RecFromFile = RecFromFile.Trim();

                        if (RecFromFile == "")
                            continue;

                        if (RecFromFile.Contains("\t") == false)
                            continue;

                        string[] FieldsFromFile = RecFromFile.Split('\t');

                        if (FieldsFromFile.Length < 2)
                            continue;

                        QuickLinksRec Rec = new QuickLinksRec();                        

                        Rec.Title = Utility.GetCleanUnicodeString(FieldsFromFile[0].Trim(), 200);

                        if (Rec.Title == "Title" || Rec.Title == "")
                            continue;

                        Rec.Link = Utility.GetCleanUnicodeString(FieldsFromFile[1].Trim(), 2000);
                        

                        Rec.UserAdded = true;

                        SetLinkRec(Rec.Title, Rec);
                        
                        }
                    }
                }

            catch (Exception Ex)
                {
                MessageBox.Show("Could not read the file: \r\n" + LinksFileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        /// <summary>
        /// Overwrites the file with the heading and one line per user-added record, then a line
        /// holding a single space, which ReadFromTextFile trims and skips. Returns false after
        /// showing a message if writing fails.
        /// </summary>
        internal bool WriteToTextFile()
            {
            try
                {
                using (StreamWriter SW = new StreamWriter(LinksFileName))
                    {
                    string Heading = "Title\tLink";

                    SW.WriteLine(Heading);

                    foreach (KeyValuePair<string, QuickLinksRec> Pair in LinksDictionary)
                        {
                        if (Pair.Value.UserAdded == false)
                            continue;

                        string RecToFile = Pair.Value.Title + "\t" + Pair.Value.Link;

                        SW.WriteLine(RecToFile);
                        }

                    SW.WriteLine(" ");
                    }

                return true;
                }

            catch (Exception Ex)
                {
                MessageBox.Show("Error: Could not write the quick links data to the file.\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }
            }
        private void AddLinkButton_Click(object sender, EventArgs e)
            {
            // The add form receives MForm and this form; it runs modally and is disposed when it
            // closes.
            using (AddQuickLinkForm Form = new AddQuickLinkForm(MForm, this))
                {
                Form.ShowDialog();
                }
            }
        private void WebQuickLinksForm_Shown(object sender, EventArgs e)
            {
            if (FormShownOnce == false)
                {
                FormShownOnce = true;
                this.URLComboBox.Select();
                // AddLinks always puts ten entries in the list, so index 0 exists when the form is
                // first shown.
                this.URLComboBox.SelectedIndex = 0;
                }
            }
        }
    }
