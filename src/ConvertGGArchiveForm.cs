/*
 * Converts a folder of tab-separated .txt logs into one file of CPM readings per local day. When
 * the form is first shown, StartConversion reads every .txt file in the starting folder through
 * ProcessOneDirectory and ReadOneFile, which parse each line into a GeigerCPMRec and hand it to
 * AddCPMRec. AddCPMRec filters and de-duplicates records into the growing CPMArray and tracks the
 * earliest and latest time index. WriteToDailyFiles then walks day by day across that range and
 * writes each day's records to its own file. All the work runs on the UI thread, and CheckEvents
 * pumps messages between steps so that Cancel or Escape can set the shared Cancelled flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    public class ConvertGGArchiveForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner form that supplies the data folder, and that opens the status file and the graph
        /// after a run that was not cancelled.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// Accepted records in the order they were read; only the first CPMArrayLast slots hold
        /// data, and the array grows in steps of 65536.
        /// </summary>
        GeigerCPMRec[]  CPMArray;
        /// <summary>
        /// Count of filled slots in CPMArray, which is also the index where the next record goes.
        /// It is not reset between files, so the per-file record count shown in the log is a
        /// running total over every file read so far.
        /// </summary>
        int CPMArrayLast;
        /// <summary>
        /// Set by the Cancel button or Escape and read by CheckEvents; once it is true, reading and
        /// writing stop at the next check.
        /// </summary>
        bool Cancelled;
        int HowManyFilesSearched;
        private string StartingDirectory = "";
        /// <summary>
        /// Guards the Shown handler so the conversion starts only the first time the form appears,
        /// since closing the form only hides it.
        /// </summary>
        bool FormShownOnce;
        /// <summary>
        /// Earliest and latest accepted time index; StartConversion seeds them before reading, and
        /// WriteToDailyFiles uses them to bound its walk over days.
        /// </summary>
        UInt64  MinTimeIndex;
        UInt64  MaxTimeIndex;
        /// <summary>
        /// Maps each accepted time index to its slot in CPMArray; AddCPMRec uses it to drop any
        /// later record that has the same time index.
        /// </summary>
        internal SortedDictionary<UInt64, int> TimeIndexDictionary;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.TextBox MainTextBox;

        /// <summary>
        /// Builds only the controls and leaves MForm and StartingDirectory unset.
        /// </summary>
        private ConvertGGArchiveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the owner form and the folder to scan. If the first 65536-slot array cannot be
        /// allocated, a message is shown and CPMArray stays null; AddCPMRec then tries the
        /// allocation again before it stores anything.
        /// </summary>
        internal ConvertGGArchiveForm(MainForm UseForm, string StartDirectory)
        {
            InitializeComponent();
    
            MForm = UseForm;
            StartingDirectory = StartDirectory;

            TimeIndexDictionary = new SortedDictionary<ulong, int>();
            //  Allocate the memory for the list of times;
            try
            {
                CPMArray = new GeigerCPMRec[65536];
            }
            catch
            {
                 MessageBox.Show("There is not enough memory to convert the GG data.",
                    "GeigerGraph", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }
        //----------------------------------------
        //  Show the current status
        internal void ShowStatus(string Status)
        {
            // Appends one line to the read-only log box; SaveToFile later writes these same lines
            // to the status file.
            MainTextBox.AppendText(Status + "\r\n");
        }
        //-------------------------------------------------------------------
        //  Check to see if something happened.

        internal bool	CheckEvents()
        {
            // Processes pending window messages so that clicks on Cancel and Escape key presses
            // run their handlers during the long loops that call this method.
            Application.DoEvents();
            if (Cancelled)
            {
                ShowStatus("Cancelled.");
               return false;
            }
            return true;
        }


        //------------------------------------------------------------
        //  Add one rec to the collection.

        internal bool AddCPMRec(GeigerCPMRec Rec)
        {
            // Allocates the array here when the constructor's allocation failed, so the first
            // record has an array to go into; if this allocation also fails, false stops the
            // reading.
            if (CPMArray == null)
            {
                CPMArrayLast = 0;
                try
                {
                    CPMArray = new GeigerCPMRec[65536];
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: Not enough memory for the CPM arrays in GG convert.",
                        "GeigerGraph", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }

            ECTime TempTime;

            TempTime = new ECTime();
            // Records dated before 2004 in local time, or with a CPM below 1, are skipped but
            // still return true, so reading goes on; false is kept for memory failures, which must
            // stop the run.
            TempTime.SetFromIndex(Rec.TimeIndex);
            if (TempTime.GetLocalYear() < 2004)     //  Bad Date
            {
                return true;
            }
            if (Rec.CPM < 1)   //  Bad CPM
            {
                return true;
            }

            // A later record with the same time index is logged and skipped, so the first one read
            // is the one kept.
            if (TimeIndexDictionary.ContainsKey(Rec.TimeIndex))
            {
                ShowStatus("Duplicate record not added for:");
                ShowStatus("   " + TempTime.ToLocalDateString() + " at " + TempTime.ToLocalTimeString());
                return true;

            }


            // The value stored is the slot the record is about to take, which keeps the dictionary
            // and CPMArray in step.
            TimeIndexDictionary.Add(Rec.TimeIndex, CPMArrayLast);

            //  Save the min and max values
            if (MinTimeIndex > Rec.TimeIndex)
                MinTimeIndex = Rec.TimeIndex;
            if (MaxTimeIndex < Rec.TimeIndex)
                MaxTimeIndex = Rec.TimeIndex;

            //  add the record to the array
            CPMArray[CPMArrayLast] = Rec;
            CPMArrayLast++;
            // The array grows while one free slot still remains: with 65536 slots, storing the
            // 65535th record makes CPMArrayLast 65535, 65535 + 1 >= 65536 holds, and the array
            // becomes 131072 slots.
            if (CPMArrayLast + 1 >= CPMArray.Length)
            {
                try
                {
                    Array.Resize(ref CPMArray, CPMArray.Length + 65536);
                }
                catch (Exception)
                {
                    // On a failed resize the count is reset to 0 and false is returned, which
                    // makes ReadOneFile and ProcessOneDirectory stop reading.
                    CPMArrayLast = 0;
                    MessageBox.Show("Error: Not enough memory for the CPM arrays.",
                        "GeigerGraph", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        //--------------------------------------

        private void ACancelButton_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the running loop sees it the next time CheckEvents pumps
            // messages.
            Cancelled = true;
        }
        //--------------------------------------------------------

        private void ProcessOneDirectory(string Name)
        {
            // Only the top level of the folder is listed, not its subfolders; an exception from
            // listing is logged here and ends the scan without being rethrown.
            try
            {
                //  Get the files
                String[] FileArray = Directory.GetFiles(Name, "*.txt");

                foreach (String FileName in FileArray)
                {
                    ShowStatus(" ");
                    ShowStatus("Reading: " + FileName);
                    // A cancel, or a file that returns false, ends the scan of the whole folder
                    // and not just the current file.
                    if (!CheckEvents())
                        return;
                    HowManyFilesSearched++;
                    if (!ReadOneFile(FileName))
                        return;
                }
            }
            catch (Exception eProcessOneDir)
            {
                ShowStatus("Exception with ProcessOneDirectory:");
                ShowStatus(eProcessOneDir.Message);
            }
        }
        //------------------------------------------
        private bool	ReadOneFile(string FileName)
        {
            // A data line holds at least 13 tab-separated fields: field 1 is the time, field 2 the
            // date, field 7 the CPM, fields 10 and 11 the latitude and longitude, and field 12 the
            // altitude. The method returns false when the run is cancelled, when AddCPMRec fails
            // or when the file cannot be read, and that stops the folder scan; lines that do not
            // parse are only skipped.
            char[] Tab = { '\t' };
            int		Lines;
            string	Temp;
            StreamReader	Main;
            string[]		TempStr;
            GeigerCPMRec	TempRec;
            ECTime	TempTime;
            string	TempStb;
            bool    RetVal;

            try
            {
                Lines = 0;
                using (Main = new StreamReader(FileName))
                {
                    // Peek returns -1 at the end of the stream, so the loop ends once every line
                    // has been read.
                    while (Main.Peek() >= 0)
                    {
                        Lines++;

                        // Checking once per line keeps the window responsive and lets a cancel
                        // take effect in the middle of a large file.
                        if (!CheckEvents())
                        {
                            return false;
                        }

                        //  Read the data
                        Temp = Main.ReadLine();

                        if (Temp == null)    //  No more data
                        {
                            break;
                        }

                        if (Temp.Contains("\t"))
                        {
                            TempStr = Temp.Split(Tab);
                            // Lines without a tab, with fewer than 13 fields, or whose first field
                            // is the Minute header are ignored.
                            if (TempStr.Length >= 13 && TempStr[0] != "Minute")
                            {
                                TempRec = new GeigerCPMRec();
                                TempTime = new ECTime();

                                // The text is the date field, a space, then the time field; a line
                                // is dropped when SetFromDateTimeString returns false for it.
                                if (TempTime.SetFromDateTimeString(TempStr[2] + " " + TempStr[1]))
                                {
                                    TempRec.TimeIndex = TempTime.GetIndex();

                                    try
                                    {
                                        // Each numeric field is parsed on its own, and a failure
                                        // in any of them continues to the next line, so a record
                                        // is added only when CPM, latitude, longitude and altitude
                                        // all parse.
                                        TempRec.CPM = Int32.Parse(TempStr[7]);
                                    }
                                    catch (Exception)
                                    { continue; }

                                    try
                                    {
                                        TempRec.Latitude = (Single)Double.Parse(TempStr[10]);
                                    }
                                    catch
                                    { continue; }

                                    try
                                    {
                                        TempRec.Longitude = (Single)Double.Parse(TempStr[11]);
                                    }
                                    catch
                                    { continue; }

                                    TempStb = TempStr[12];
                                    // Removes the current culture's group separator before
                                    // parsing, so an altitude written with one, as the N3 format
                                    // in WriteToDailyFiles writes it (1234.5 becomes 1,234.500
                                    // where the separator is a comma), reads back as 1234.5.
                                    TempStb = TempStb.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                                    try
                                    {
                                        TempRec.Altitude = (Single)Double.Parse(TempStb);
                                    }
                                    catch
                                    { continue; }

                                    // Converted readings get an equalization factor of 1, which is
                                    // written out as 1.000.
                                    TempRec.Equalization = 1.0F;

                                    if (!AddCPMRec(TempRec))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                //  Show the number of lines
                ShowStatus("Number of records: " + CPMArrayLast.ToString("N0"));

                RetVal = true;  //   Success

            }
            catch (Exception Eread)
            {
                ShowStatus("Could not read the file:");
                ShowStatus(FileName);
                ShowStatus(Eread.Message);
                RetVal = false;
            }
            return RetVal;
        }

        private void ConvertGGArchiveForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form and cancels the close, so the instance and its log stay
            // alive.
            this.Hide();
            e.Cancel = true;
        }
        //-------------------------------------------------

        private void ConvertGGArchiveForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                FormShownOnce = true;
                // The conversion runs synchronously inside the Shown event; the window stays
                // responsive only through the CheckEvents calls.
                StartConversion();
            }
        }
        //---------------------------------------------------
        private void StartConversion()
        {
            ShowStatus("Starting to read files in:");
            ShowStatus(StartingDirectory);

            // Seeds the minimum with a large starting value and the maximum with 0, so the first
            // accepted record replaces both.
            MinTimeIndex = 10376293541461622783UL;
            MaxTimeIndex = UInt64.MinValue;

            //  Process the directory
            ProcessOneDirectory(StartingDirectory);

            //  Write to daily files
            WriteToDailyFiles();

            // After a cancel, WriteToDailyFiles returns at its first CheckEvents call, and the
            // only step left here is hiding the form.
            if (!Cancelled)
            {
                ShowStatus("Finished processing files.");

                //  Close me
                this.Hide();

                //  Give completion message
                string UseMessage = "Your files have been converted and they are in the folder:\r\n" +
                    MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalData";
                MessageBox.Show(UseMessage, "GeigerGraph",
                    MessageBoxButtons.OK);

                // The log is saved only after the completion message box is dismissed; it is then
                // opened, and the historical graph is shown after it.
                string UseFile = MForm.GetMainDataDirectoryFixed() + "MyData\\GGConvertStatus.txt";
                SaveToFile(UseFile);
                //  Display the message file
                MForm.StartProgramOrFile(UseFile, true);

                //  Display the graph
                MForm.ShowLocalHistoricalGraph(true);

            }
            this.Hide();
        }
        //---------------------------------------------------
        private int	CountRecordsForDate(int Year, int Month, int Day)
        {
            // Scans every stored record and counts those whose local calendar date matches, so
            // each call costs one full pass over CPMArray.
            int		RecsForThisDate;
            int		Index;
            ECTime	TempTime;
            //  Loop through the GeigerCPM Records

            RecsForThisDate = 0;
            TempTime = new ECTime();
            for (Index = 0; Index < CPMArrayLast; Index++)
            {
                TempTime.SetFromIndex(CPMArray[Index].TimeIndex);
                if (Day == TempTime.GetLocalDay() &&
                    Month == TempTime.GetLocalMonth() &&
                    Year == TempTime.GetLocalYear() &&
                    CPMArray[Index].CPM >= 1)
                {
                    RecsForThisDate++;
                }
            }
            return RecsForThisDate;
        }
        //-------------------------------------------------------
        //  Write out all of the daily files.
        private void	WriteToDailyFiles()
        {
            ECTime	TempECTime;
            ECTime	TempTime;

            //  Go one day past the last time
            TempECTime = new ECTime();
            // The walk runs from one day before the earliest record to one day after the latest.
            // For example, an earliest record at 1 March 09:00 and a latest at 5 March 14:00 give
            // a start of 28 February 09:00 and an end of 6 March 14:00, so the days 28 February to
            // 6 March are visited.
            TempECTime.SetFromIndex(MaxTimeIndex);
            TempECTime.AddDays(1);
            MaxTimeIndex = TempECTime.GetIndex();

            //  Decrement a date for the min value, in case it is the earliest time in a day
            TempECTime.SetFromIndex(MinTimeIndex);
            TempECTime.AddDays(-1);

            TempTime = new ECTime();

            // A start before 2003 is moved forward by SetToYear2005.
            if (TempECTime.GetLocalYear() < 2003)
                TempECTime.SetToYear2005();

            while (true)
            {
                // A cancel returns here, without the closing status line.
                if (!CheckEvents())
                    return ;
                int		TempDay;
                int		TempMonth;
                int		TempYear;
                string	TempS;
                StreamWriter	Main;
                int		Index;
                string	WriteStr;

                TempDay = TempECTime.GetLocalDay();
                TempMonth = TempECTime.GetLocalMonth();
                TempYear = TempECTime.GetLocalYear();

                // Days with no records produce no file, only a line in the log.
                if (CountRecordsForDate(TempYear, TempMonth, TempDay) == 0)
                {
                    TempS = "No data for: " + TempMonth + "/" + TempDay + "/" + TempYear;
                    ShowStatus(TempS);
                    TempECTime.AddDays(1);
                    if (TempECTime.GetIndex() > MaxTimeIndex)
                        break;
                    else
                        continue;
                }

                // The parts of the name are not zero-padded, so 7 March 2010 gives
                // GGData_2010_3_7.txt; an existing file for that day is overwritten.
                TempS = MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalData\\GGData_" +
                    TempYear + "_" + TempMonth + "_" + TempDay + ".txt";

                ShowStatus("Saving: " + TempS);

                try
                {
                    using (Main = new StreamWriter(TempS))
                    {
                        // Every record is tested against the day again, so writing costs one full
                        // pass over CPMArray for each day that has data.
                        for (Index = 0; Index < CPMArrayLast; Index++)
                        {
                            TempTime.SetFromIndex(CPMArray[Index].TimeIndex);

                            if (TempDay == TempTime.GetLocalDay() &&
                                TempMonth == TempTime.GetLocalMonth() &&
                                TempYear == TempTime.GetLocalYear())
                            {
                                // Writes 11 tab-separated fields: CPM is field 1, latitude 4,
                                // longitude 5, altitude 6, time index 9 and equalization 10, and
                                // the rest are single spaces. The N formats follow the current
                                // culture and add group separators, so an altitude of 1234.5 is
                                // written as 1,234.500 in cultures that use a comma.
                                WriteStr = " " + "\t" +
                                    CPMArray[Index].CPM + "\t" +
                                    " " + "\t" +
                                    " " + "\t" +
                                    CPMArray[Index].Latitude.ToString("N6") + "\t" +
                                    CPMArray[Index].Longitude.ToString("N6") + "\t" +
                                    CPMArray[Index].Altitude.ToString("N3") + "\t" +
                                    " " + "\t" +
                                    " " + "\t" +
                                    CPMArray[Index].TimeIndex + "\t" +
                                    CPMArray[Index].Equalization.ToString("N3");

                                Main.WriteLine(WriteStr);
                            }

                        }
                    }
                }
                catch (Exception EWrite)
                {
                    // A day that fails to write is logged, and the walk moves on to the next day.
                    ShowStatus("Error: Could not write the CPM data to the file.\r\n" + EWrite.Message);
                }
                TempECTime.AddDays(1);
                if (TempECTime.GetIndex() > MaxTimeIndex)
                    break;
            }
            ShowStatus("Finished converting files.");
        }

        private void ConvertGGArchiveForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape reaches this handler even while the log box
            // or the button has focus.
            if (e.KeyCode == Keys.Escape)      //  If ESCAPE
            {
                Cancelled = true;
            }
        }
        //-------------------------------------
        internal void	SaveToFile(string FileName)
        {
            // Writes the log box line by line to FileName, overwriting any existing file; a write
            // failure is reported in the log itself.
            try
            {
                // Create an instance of StreamWriter to write text to a file.
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    //  Save each line
                    foreach (string ShowLine in MainTextBox.Lines)
                    {
                        sw.WriteLine(ShowLine);
                    }
                }
            }
            catch (Exception E)
            {
                ShowStatus("Error: Could not write the data to the file.");
                ShowStatus(FileName);
                ShowStatus(E.Message);
            }
        }
         /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertGGArchiveForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.ACancelButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 391);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(676, 39);
            this.BottomPanel.TabIndex = 0;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Location = new System.Drawing.Point(8, 6);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 0;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(676, 391);
            this.MainTextBox.TabIndex = 1;
            // 
            // ConvertGGArchiveForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(676, 430);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ConvertGGArchiveForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert GG Archive Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConvertGGArchiveForm_FormClosing);
            this.Shown += new System.EventHandler(this.ConvertGGArchiveForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConvertGGArchiveForm_KeyDown);
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
