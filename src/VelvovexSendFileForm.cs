/*
 * Keeps a persisted list of files the user can send, maps each short file name to its full path,
 * and hands the chosen pair to the main form for sending. The constructor loads the list from a
 * tab-separated text file under the main form's data directory and fills the combo box with the
 * names. Adding a file through the dialog updates the dictionary, the combo box and the text file
 * together. Choosing a name and pressing OK or Return looks the name up, checks that the file
 * still exists, sends it and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace TelvoTor
{
    public partial class VelvovexSendFileForm : Form
    {
        private MainForm MForm = null;
        private String SendFileName = "";
        /// <summary>
        /// Key is the cleaned short file name and value is the full path; being sorted by key, it
        /// gives both the combo box and the saved file the same order.
        /// </summary>
        private SortedDictionary<String, String> FilesDictionary = null;

        private VelvovexSendFileForm()
        {
            InitializeComponent();
        }
       
        internal VelvovexSendFileForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            FilesDictionary = new SortedDictionary<string, string>();

            // The path must be set and the dictionary created before reading, since
            // ReadFromTextFile uses both.
            SendFileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\SendFiles.txt";

            ReadFromTextFile();

            FillLinksComboBox();
        }

        private void FillLinksComboBox()
        {
            URLComboBox.Items.Clear();

            foreach (KeyValuePair<String, String> KVP in FilesDictionary)
            {
                URLComboBox.Items.Add(KVP.Key);
            }
        }

        private void AddLinkButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.Title = " ";
            OpenFileDialog1.FileName = "";
            OpenFileDialog1.Filter = "All files (*.*)|*.*";
            OpenFileDialog1.RestoreDirectory = false;

            DialogResult DLGResult = OpenFileDialog1.ShowDialog();

            if (DLGResult != DialogResult.OK)
            {
                return;
            }            

            // The whole path is lowercased, so the short name taken from it is lowercase too,
            // which lets the lowercased lookup in OKButton_Click find it.
            String FullName = OpenFileDialog1.FileName.Trim().ToLower();
            
            if (!File.Exists(FullName))
            {
                MessageBox.Show("The file was not found:\r\n:" + FullName, "GeigerGraph", MessageBoxButtons.OK);
                return; 
            }

            // The key is the text after the last backslash, so "C:\Data\Report.PDF" gives
            // "report.pdf" before cleaning.
            String[] sArr = FullName.Split(new char[] { '\\' });
            String CleanName = sArr[sArr.Length - 1].Trim();
            CleanName = Utility.CleanWebFileName(CleanName);
            // Names that come out of cleaning shorter than four characters are rejected.
            if (CleanName.Length < 4)
            {
                MessageBox.Show("The file did not have a valid file name.", "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            URLComboBox.Items.Add(CleanName);
            URLComboBox.Text = CleanName;

            // Adding a name that is already listed replaces its stored path.
            FilesDictionary[CleanName] = FullName;

            // The whole list is rewritten after each add.
            WriteToTextFile();
            return;
        }

        private void URLComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OKButton_Click(sender, e);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The typed or chosen text must match a dictionary key exactly after lowercasing and
            // cleaning.
            String UseKey = URLComboBox.Text.Trim().ToLower();
            UseKey = Utility.GetCleanUnicodeString(UseKey, 1000);

            if (UseKey == "")
            {
                MessageBox.Show("The file name is empty.", "GeigerGraph", MessageBoxButtons.OK);
                return;
            }
            
            if (!FilesDictionary.ContainsKey(UseKey))
            {
                MessageBox.Show("The files dictionary does not contain >" + UseKey + "<", "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            String FullUsePath = FilesDictionary[UseKey];
            if (!File.Exists(FullUsePath))
            {
                MessageBox.Show("The file does not exist at: " + FullUsePath, "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            // The form closes only after all three checks pass; on any failure it stays open.
            MForm.SendFileToServer(UseKey, FullUsePath);
            this.Close();
        }

        private void ReadFromTextFile()
        {
            // With no file yet, the dictionary simply stays empty.
            if (!System.IO.File.Exists(SendFileName))
            {
                return;
            }

            try
            {
                String Line = "";
                using (System.IO.StreamReader SR = new System.IO.StreamReader(SendFileName))
                {                   
                    while (SR.Peek() >= 0)
                    {
                        Line = SR.ReadLine();
                        if (Line == null) { continue; }

                        Line = Line.Trim();
                        if (Line == "") { continue; }

                        // Lines without a tab, such as the trailing blank line WriteToTextFile
                        // writes, are skipped; only the first two tab-separated fields are used.
                        if (!Line.Contains("\t")) {continue;}

                        String[] parts = Line.Split(new char[] { '\t' });
                        if (parts.Length >= 2)
                        {
                            String Key = Utility.GetCleanUnicodeString(parts[0].Trim(), 200);
                            // A "File Name" key is treated as a header row and skipped.
                            if ((Key == "") || (Key == "File Name")) {continue;}

                            String Path = Utility.GetCleanUnicodeString(parts[1].Trim(), 2000);
                            // A later line with the same key replaces an earlier one.
                            FilesDictionary[Key] = Path;
                        }
                    }                  
                }
            }
            catch (Exception e)
            {
                // On a read error, entries loaded before the failure are kept.
                MessageBox.Show("Could not read the file: \r\n" + SendFileName + "\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;
        }

        internal bool WriteToTextFile()
        {
            try
            {
                // The file is overwritten, one key, tab and path per line.
                using (System.IO.StreamWriter SW = new System.IO.StreamWriter(SendFileName))
                {
                    String Line = "";
                    foreach (KeyValuePair<String, String> KVP in FilesDictionary)                    
                    {
                        Line = KVP.Key + "\t" + KVP.Value;
                        SW.WriteLine(Line);
                    }

                    SW.WriteLine(" "); 
                }                
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: Could not write the send files data to the file.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure the user has already seen the error, and false is returned.
                return false;
            }
        }
    }
}
