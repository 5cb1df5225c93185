/*
 * Builds the per-user data folder tree, forces the en-US culture, and handles the main window's
 * menu commands, closing and shutdown. SetupMainDataDirectory derives the root folder from the
 * user's profile and SubscriptionLevel. It then hands that root to SetupAllSubDirectories, which
 * SetupAlternateDataDirectory also uses for a second root. On close, the form saves a screen
 * image, a graph image and a report under MainDataDirectory, then FreeEverything tears down each
 * child form and nulls its field. The graph helpers seed the startup series, build the footer from
 * saved settings, and reopen the counter configuration dialogs in a fixed close, configure and
 * restart order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;


namespace TelvoTor
{
    public partial class MainForm : Form
    {
        #region Misc Initialization

        /// <summary>
        /// Pumps the Windows message queue so clicks, including one that sets Cancelled, are
        /// handled during a long loop. Returns false once Cancelled is true, so a caller can stop
        /// its loop on the next check.
        /// </summary>
        internal bool CheckEvents()
        {
            Application.DoEvents();
            if (Cancelled == true)
            {
                return false;
            }
            return true;
        }

        private void SetupMainDataDirectory()
        {
          
            MainDataDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            int i = MainDataDirectory.IndexOf("\\Documents");
            if (i > 0)
            {
                MainDataDirectory = MainDataDirectory.Remove(i);
            }

            
            
            MainDataDirectory = MainDataDirectory.Trim();

            var dirName = "RadiationNetwork";
            // A level below 10 picks the other root folder name; SetupAllSubDirectories also skips
            // several subfolders for that level.
            if (SubscriptionLevel < 10)
            {
                dirName = "GGStdData";
            }

                    

            if (MainDataDirectory == "")
            {
                MainDataDirectory = @"C:\"+dirName+@"\";
            }

            if (MainDataDirectory[MainDataDirectory.Length - 1] != '\\')
            {
                MainDataDirectory += "\\";
            }

            if (MainDataDirectory != (@"C:\" + dirName + @"\"))
            {
                MainDataDirectory = MainDataDirectory + dirName + "\\";
            }
            
            if (!Directory.Exists(MainDataDirectory))
            {
                try
                {
                    Directory.CreateDirectory(MainDataDirectory);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n"+ MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    // If the root cannot be created, none of the subfolders are attempted.
                    return;
                }
            }
                

            SetupAllSubDirectories(MainDataDirectory);
        }

        /// <summary>
        /// Prepares the user-chosen alternate data root and its subfolders. Returns false when no
        /// usable path is stored (fewer than 2 characters, e.g. empty) or the root cannot be
        /// created, and true otherwise. Subfolder names are appended straight onto TopPath, so it
        /// needs a trailing separator for them to land inside it.
        /// </summary>
        internal bool SetupAlternateDataDirectory()
        {
            var TopPath = GlobalProps.GetAlternateDataPath();
            if (TopPath.Length < 2)
            {
                return false;
            }

            if (!Directory.Exists(TopPath))
            {
                try
                {
                    Directory.CreateDirectory(TopPath);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The Alternate directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return false;
                }
            }

            SetupAllSubDirectories(TopPath);


            return true;

        }

        /// <summary>
        /// Creates the fixed subfolder layout under TopDirectory, which must end in a backslash.
        /// Each folder is checked and created in order. The first failure shows a message and
        /// returns, so later folders in the list are not created. Folders gated on
        /// SubscriptionLevel &gt;= 10 are skipped below that level. A skipped folder is not a
        /// failure.
        /// </summary>
        private void SetupAllSubDirectories(string TopDirectory)
        {
         

            if (!Directory.Exists(TopDirectory + "ProgramDataOnly"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "ProgramDataOnly");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }


            if (!Directory.Exists(TopDirectory + "RawData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "RawData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            // Parents are created before their children, so RawData exists before
            // RawData\HistoricalData.
            if (!Directory.Exists(TopDirectory + "RawData\\HistoricalData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "RawData\\HistoricalData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if ((SubscriptionLevel >= 10) && !Directory.Exists(TopDirectory + "RawData\\EPAData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "RawData\\EPAData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if ((SubscriptionLevel >= 10) && !Directory.Exists(TopDirectory + "ProgramDataOnly\\Streets"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "ProgramDataOnly\\Streets");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The Streets data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\Graphs"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\Graphs");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\SpreadSheets"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\SpreadSheets");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\AlertLogs"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\AlertLogs");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\GraphPRM"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphPRM");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\GraphPRM\\Graphs"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphPRM\\Graphs");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }



            if (!Directory.Exists(TopDirectory + "MyData\\GraphPRM\\SpreadSheetData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphPRM\\SpreadSheetData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }


            if (!Directory.Exists(TopDirectory + "MyData\\GraphWiGi"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphWiGi");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }


            if (!Directory.Exists(TopDirectory + "MyData\\GraphWiGi\\Graphs"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphWiGi\\Graphs");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\GraphWiGi\\SpreadSheetData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphWiGi\\SpreadSheetData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if ((SubscriptionLevel >= 10) && !Directory.Exists(TopDirectory + "RawData\\HistoricalChatData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "RawData\\HistoricalChatData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if ((SubscriptionLevel >= 10) && !Directory.Exists(TopDirectory + "MyData\\HistoricalChat"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\HistoricalChat");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if ((SubscriptionLevel >= 10) && !Directory.Exists(TopDirectory + "RawData\\HistoricalAverageData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "RawData\\HistoricalAverageData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            // The trailing backslash in this name and the next one does not change the folder that
            // Directory.CreateDirectory creates.
            if (!Directory.Exists(TopDirectory + "MyData\\GraphPRMData\\"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphPRMData\\");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(TopDirectory + "MyData\\GraphWiGiData\\"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "MyData\\GraphWiGiData\\");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            if ((SubscriptionLevel >= 10) && !Directory.Exists(TopDirectory + "CompressedStationData"))
            {
                try
                {
                    Directory.CreateDirectory(TopDirectory + "CompressedStationData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.\r\n\r\n" + MainDataDirectory,
                        MessageBoxTitle, MessageBoxButtons.OK);
                    return;
                }
            }
          

        }

        /// <summary>
        /// Switches the application's current culture to en-US when it is anything else. Format
        /// strings such as "N0" and "N1" used in this file then produce en-US separators. If the
        /// switch throws, the user is told, and the program continues in the original culture.
        /// </summary>
        private void SetLocaleEnglish()
        {
            var culture = Application.CurrentCulture.Name;
            var cultureEng = Application.CurrentCulture.EnglishName;
            if (culture != "en-US")
            {

                try
                {
                    System.Globalization.CultureInfo enUSculture =
                        new System.Globalization.CultureInfo("en-US");
                   

                    // Application.CurrentCulture sets the culture of the current thread.
                    Application.CurrentCulture = enUSculture;
                }                
                catch
                {
                    MessageBox.Show("This program may not work correctly in this culture. Could not set the culture to English (United States). Culture name is: "+cultureEng,
                        MessageBoxTitle, MessageBoxButtons.OK);
                }
            }

        }
        #endregion


        #region Misc Events and Functions

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the About dialog with VersionNumber stored in hundredths, e.g. 230 / 100.0 = 2.3,
        /// shown as "2.3" by "N1". The graph is redrawn after the modal dialog closes.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var fm = new AboutCysaNiaForm(this))
            {
                double version = VersionNumber;
                version /= 100.0;

                fm.ShowWithVersion(version.ToString("N1"), VersionDate);
            }
            DrawToGraphBitmap();
            this.Update();
        }


        /// <summary>
        /// Asks for a JPEG path under MyData\Graphs, with a suggested name whose prefix depends on
        /// SubscriptionLevel. It saves the graph there and confirms only when SaveGraphToFile
        /// reports success.
        /// </summary>
        private void saveGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MainDataDirectory+ "MyData\\Graphs\\";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = MessageBoxTitle;
            if (SubscriptionLevel < 10)
            {
                SaveFileDialog1.FileName = GetFileNameString("GGGraph_", ".jpg");
            }
            else
            {
                SaveFileDialog1.FileName = GetFileNameString("CysaNiaGrph_", ".jpg");
            }

            // The graph is redrawn and the form repainted whether or not the dialog was confirmed,
            // so cancelling still leaves a fresh graph.
            if (System.Windows.Forms.DialogResult.OK != SaveFileDialog1.ShowDialog())
            {
                DrawToGraphBitmap();
                this.Update();
                return;
            }

            DrawToGraphBitmap();
            this.Update();
            string fileName = SaveFileDialog1.FileName;
            if (SaveGraphToFile(fileName, true))
            {
                MessageBox.Show("The graph image has been saved to:\r\n" + fileName,
                    MessageBoxTitle, MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// The toolbar button reuses the save-screen menu handler, so both paths behave the same.
        /// </summary>
        private void SaveImageButton_Click(object sender, EventArgs e)
        {
            saveScreenToolStripMenuItem_Click(sender, e);
        }
       

        /// <summary>
        /// A closed spreadsheet form is disposed, so a new one is built when the field is null or
        /// IsDisposed. Then rows and labels are refreshed before the form is shown, restored if
        /// minimized, and brought to the front.
        /// </summary>
        private void spreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {       
            if (SSheetForm == null)
            {
                SSheetForm = new SpreadsheetForm(this);
            }
            else if (SSheetForm.IsDisposed)
            {
                SSheetForm = new SpreadsheetForm(this);
            }

            SSheetForm.FillRows();
            SSheetForm.UpdateTopLabels();

            SSheetForm.Show();
            if (SSheetForm.WindowState == FormWindowState.Minimized)
                SSheetForm.WindowState = FormWindowState.Normal;
            SSheetForm.BringToFront();

        }

        /// <summary>
        /// Application.Exit raises FormClosing, which saves files and calls FreeEverything. The
        /// call here runs only when the exit was not cancelled.
        /// </summary>
        internal void DoApplicationExit()
        {
            
            var exitArgs = new System.ComponentModel.CancelEventArgs();
            Application.Exit(exitArgs);
            if (!exitArgs.Cancel)
                FreeEverything();
        }

        /// <summary>
        /// Runs on every close of the main form. It can cancel the close, and otherwise saves the
        /// last screen, graph and report before releasing everything.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The confirmation prompt appears only for a single instance with the warn-on-close
            // setting on. Any answer other than Yes cancels the close, and nothing is saved or
            // freed.
            if (IsSingleInstance)
            {
                if (GlobalProps.GetWarnOnProgramClose())
                {
                      var response = MessageBox.Show("Close the program?", 
                        "Radiation Network", MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question);
                      if (DialogResult.Yes != response)
                      {
                          e.Cancel = true;
                          return;
                      }
                }
            }
               

            // Map windows are hidden and the form repainted before the screen image is captured to
            // file.
            if ((MainMapForm != null) && (!MainMapForm.IsDisposed))
            {
                MainMapForm.Hide();
            }
            if ((SecondMapForm != null) && (!SecondMapForm.IsDisposed))
            {
                SecondMapForm.Hide();
            }
            this.Update();



            // These names are fixed, so each close writes to the same three paths. The screen
            // image name depends on SubscriptionLevel, but the graph image name does not.
            string fileName = MainDataDirectory + "MyData\\Graphs\\CysaNiaScreen.jpg";
            if (SubscriptionLevel < 10)
            {
                fileName = MainDataDirectory + "MyData\\Graphs\\GGScreen.jpg";
            }
            SaveScreenToFile(fileName, false);
            
            fileName = MainDataDirectory + "MyData\\Graphs\\GGGraph.jpg";                
            SaveGraphToFile(fileName, false);

            fileName = MainDataDirectory + "MyData\\Report.htm";
            var locRep = new LocalReport(this);
            locRep.SaveReportFile(fileName, false);

            // DoApplicationExit can call FreeEverything again after this handler. Each form field
            // is nulled when freed, so a second pass skips those.
            FreeEverything();


        }

        /// <summary>
        /// Writes the spreadsheet to a fixed path under MyData\SpreadSheets, refreshing rows first.
        /// It does nothing when no spreadsheet form is open.
        /// </summary>
        internal void SaveSpreadSheetAuto()
        {
            if ((SSheetForm != null) && (!SSheetForm.IsDisposed))
            {
                SSheetForm.FillRows();
                SSheetForm.UpdateTopLabels();
                
                string fileName = MainDataDirectory + "MyData\\SpreadSheets\\SpreadSheet.txt";
                SSheetForm.SaveToFile(fileName, false);
                               
            }
        }
        
        /// <summary>
        /// Releases child forms, data holders and bitmaps in a fixed order, nulling most fields as
        /// it goes so a repeat call skips them. Stations and MapRecs are not nulled, so a repeat
        /// call runs their FreeEverything again.
        /// </summary>
        private void FreeEverything()
        {
            // ShuttingDown is set before any form is disposed, so code that reads the flag sees it
            // throughout the teardown.
            ShuttingDown = true;
            if (HistoryWaitForm != null)
            {
                HistoryWaitForm.Dispose();
                HistoryWaitForm = null;
            }
            if (WiGiLogForm != null)
            {
                WiGiLogForm.FreeEverything();
                WiGiLogForm.Dispose();
                WiGiLogForm = null;
            }
            if (FTPMgrForm != null)
            {
                FTPMgrForm.FreeEverything();
                FTPMgrForm.Dispose();
                FTPMgrForm = null;
            }

            // This form and the next are checked with IsDisposed before use, and the field is
            // nulled in either case.
            if (EPARNForm != null)
            {
                if (!EPARNForm.IsDisposed)
                {
                    EPARNForm.Hide();
                    EPARNForm.FreeEverything();
                    EPARNForm.Dispose();
                }
                EPARNForm = null;
            }

            if (EPAGraphForm != null)
            {
                if(!EPAGraphForm.IsDisposed)
                {
                    EPAGraphForm.Hide();
                    EPAGraphForm.FreeEverything();
                    EPAGraphForm.Dispose();
                }
                EPAGraphForm = null;
            }

            if (AvgGraphForm != null)
            {
                AvgGraphForm.FreeEverything();
                AvgGraphForm.Hide();
                AvgGraphForm.Dispose();
                AvgGraphForm = null;
            }

            if (ArchiveSSForm != null)
            {
                ArchiveSSForm.Hide();
                ArchiveSSForm.Dispose();
                ArchiveSSForm = null;
            }

            if (ArchiveDailySSForm != null)
            {
                ArchiveDailySSForm.Hide();
                ArchiveDailySSForm.Dispose();
                ArchiveDailySSForm = null;
            }

           

            if (AlertLogF != null)
            {
                AlertLogF.Dispose();
                AlertLogF = null;
            }

            if (MessagesForm != null)
            {
                MessagesForm.FreeEverything();
                MessagesForm.Dispose();
                MessagesForm = null;
            }
            if (Stations != null)
            {
                Stations.FreeEverything();
            }
       

            if (MapRecs != null)
            {
                MapRecs.FreeEverything();
            }

            if (ConvertGGArcForm != null)
            {
                ConvertGGArcForm.Dispose();
                ConvertGGArcForm = null;
            }


            if (ArcGraphForm != null)
            {
                ArcGraphForm.FreeEverything();
                ArcGraphForm.Hide();
                ArcGraphForm.Dispose();
                ArcGraphForm = null;
            }
            

            if (GPSReadForm != null)
            {
                GPSReadForm.FreeEverything();
                GPSReadForm.Dispose();
                GPSReadForm = null;
            }
           
            if (PrintScreenImage != null)
            {
                PrintScreenImage.Dispose();
                PrintScreenImage = null;
            }

            if (MainChatForm != null)
            {
                MainChatForm.FreeEverything();
                MainChatForm.Hide();
                MainChatForm.Dispose();
                MainChatForm = null;
            }

            if (GetMapDataForm != null)
            {
                GetMapDataForm.FreeEverything();
                GetMapDataForm.Hide();
                GetMapDataForm.Dispose();
                GetMapDataForm = null;
            }
                    
            

            if (BConnectForm != null)
            {
                BConnectForm.Hide();
                BConnectForm.Dispose();
                BConnectForm = null;
            }

            if (MailAlertForm != null)
            {
                MailAlertForm.Hide();
                MailAlertForm.Dispose();
                MailAlertForm = null;
            }

            if (ReportViewForm != null)
            {
                ReportViewForm.Hide();
                ReportViewForm.Dispose();
                ReportViewForm = null;
            }


            if (SSheetForm != null)
            {
                SSheetForm.Hide();
                SSheetForm.Dispose();
                SSheetForm = null;
            }

            if (MainMapForm != null)
            {
                MainMapForm.Hide();
                MainMapForm.FreeEverything();
                MainMapForm.Dispose();
                MainMapForm = null;
            }

            if (SecondMapForm != null)
            {
                SecondMapForm.Hide();
                SecondMapForm.FreeEverything();
                SecondMapForm.Dispose();
                SecondMapForm = null;
            }

            if (GCounterForm != null)
            {
                GCounterForm.Hide();
                GCounterForm.FreeEverything();
                GCounterForm.Dispose();
                GCounterForm = null;
            }

            

            if (ServerIPForm != null)
            {
                ServerIPForm.Hide();
                ServerIPForm.FreeEverything();
                ServerIPForm.Dispose();
                ServerIPForm = null;
            }
           

            if (RNMessageForm != null)
            {
                RNMessageForm.Hide();
                RNMessageForm.FreeEverything();
                RNMessageForm.Dispose();
                RNMessageForm = null;
            }

            // The graph objects are freed before GraphBitmap is disposed last.
            if (RNGraph != null)
            {
                RNGraph.FreeEverything();
                RNGraph = null;
            }

            if (ActvGraph != null)
            {
                ActvGraph.FreeEverything();
                ActvGraph = null;
            }

            if (GraphBitmap != null)
            {
                GraphBitmap.Dispose();
                GraphBitmap = null;
            }
        }
        #endregion

        #region Testing
        private void showUnicodeTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fm = new LanguagesForm();
            fm.Show();
        }

        /// <summary>
        /// Reads administrative map data from a fixed local text file, then writes the vertex,
        /// vertex-index and country binary files in that order. useAlternateData = false sends both
        /// the read and the writes to the main data location.
        /// </summary>
        private void convertMapDataFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var cs = new Countries(this);
            bool useAlternateData = false;
            cs.ImportFromXYZTextFileAdmin("C:\\Users\\Jordan\\AJordan\\RNMapData\\WorldAdmin.xyz", useAlternateData);

           
            cs.WriteVertexesBinary(useAlternateData);
            cs.WriteVertexIndexesBinary(useAlternateData);
            cs.WriteCountriesBinary(useAlternateData);

            MessageBox.Show("Done converting data files.",
                        MessageBoxTitle, MessageBoxButtons.OK);
        }

        
        #endregion

        #region Graph
        /// <summary>
        /// Resets the graph to the startup state: only the startup series enabled, all series
        /// cleared, and StartedStartupSeries reset to false. Does nothing when RNGraph is null.
        /// </summary>
        private void SetupGraph()
        {
            if (RNGraph == null)
            {
                return;
            }

            RNGraph.StartupSeries.SetEnabled(true);
            
            RNGraph.CPMSeries.SetEnabled(false);
            RNGraph.Avg10Series.SetEnabled(false);
            RNGraph.Avg1HrSeries.SetEnabled(false);
             RNGraph.AlertLevelSeries.SetEnabled(false);

            RNGraph.ClearAllSeries();
            StartedStartupSeries = false;


            // The startup series is seeded with two zero-CPM points stamped with the current time,
            // so it has data before any counter reading arrives.
            var GTime = new ECTime();
            GTime.SetToNow();
            GraphPoint GPoint;
            GPoint = new GraphPoint();
            GPoint.TimeIndex = GTime.GetIndex();
            GPoint.TimeMillisec = (ulong)(GTime.GetTotalMilliseconds());
            GPoint.CPM = 0;
            RNGraph.StartupSeries.AddGPointRec(GPoint);
            RNGraph.StartupSeries.AddGPointRec(GPoint);

            RNGraph.SetFooter(GetFooterText());

            DrawToGraphBitmap();
            this.Update();

            
        }


        /// <summary>
        /// Builds the one-line graph footer from the saved station settings and the counter model.
        /// Returns "" when GCounterForm is null.
        /// </summary>
        private string GetFooterText()
        {
            if (GCounterForm == null)
            {
                return "";
            }

            var geigerName = GCounterForm.GetGeigerModel();

            var ggID = GlobalProps.GetPersonMonitoring();
            var ggCriteria = GlobalProps.GetOtherCriteria();
            var ggStationName = GlobalProps.GetStationName();
            var ggCity = GlobalProps.GetCity();
            var ggState = GlobalProps.GetStateProvince();
            var ggCountry = GlobalProps.GetCountry();
            var ggEnv = GlobalProps.GetRNEnvironment();
            var ggAlt = GetAltitude();

            // Altitude is in meters. The factor converts it to feet for non-metric display, e.g.
            // 100 m → 328.08 → "328 feet; ".
            if (GlobalProps.GetDistanceIsMetric() == false)
            {
                ggAlt *= 3.28083989501312335958005249343832;
            }
            var iAlt = (int)Math.Round(ggAlt);
            var sAlt = iAlt.ToString("N0");
            if (GlobalProps.GetDistanceIsMetric() == true)
            {
                sAlt += " meters; ";
            }
            else
            {
                sAlt += " feet; ";
            }

            string footTitle = "ID: " + ggID + "; " 
                + ggCity + ", " + ggState + ", " + ggCountry 
                + "; " + sAlt +geigerName + "; " + ggEnv + "; " + ggCriteria;
            // The station name is included only at SubscriptionLevel >= 10.
            if (SubscriptionLevel >= 10)
            {
                footTitle = "ID: " + ggID + "; " + ggStationName + "; "
                    + ggCity + ", " + ggState + ", " + ggCountry 
                    + "; " + sAlt + geigerName + "; " + ggEnv + "; " + ggCriteria;
            }
            // Empty fields leave runs such as "ID: 7; ; Town". Each pass turns "; ;" into ";",
            // giving "ID: 7; Town". Replace does not match overlapping text, so a run of several
            // empty fields needs more than one pass.
            footTitle = footTitle.Replace("; ;", ";");
            footTitle = footTitle.Replace("; ;", ";");
            footTitle = footTitle.Replace("; ;", ";");
            // The footer is cut to its first 150 characters.
            if (footTitle.Length > 150)
            {
                footTitle = footTitle.Remove(150);
            }

            return footTitle;
        }

        private void configureGeigerPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowConfigureGeigerScreen();
        }

        /// <summary>
        /// Opens the Geiger model browser unless the station name ends in "Remote". Outside demo
        /// mode it first asks to continue when a Wi-Gi or Monitor 4 device is already running. A
        /// non-cancelled choice reconfigures the port if needed, then closes the hardware, loads
        /// the new model and restarts listening.
        /// </summary>
        internal void ShowConfigureGeigerScreen()
        {
            string msg = "";
            if (GlobalProps.GetStationName().EndsWith("Remote"))
            {
                msg = "You are using a \"Remote\" station name that is intended for monitoring other stations only. There is no need to pick a Geiger counter for remote monitoring.";
                MessageBox.Show(msg, MessageBoxTitle, MessageBoxButtons.OK);
                return;
            }
            if (!this.IsInDemoMode)
            {
                if (GCounterForm.WiGiIsRunning() == true)
                {
                    msg = "The Wi-Gi is connected and running so there is no need to configure a Geiger counter. Browse Geiger Models anyway?";
                    var boxresult1 = MessageBox.Show(msg, MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.No == boxresult1)
                    {
                        return;
                    }
                }

                if (GCounterForm.Monitor4IsRunning() == true)
                {
                    msg = "The Monitor 4 (USB) is connected and running so there is no need to configure a Geiger counter. Browse Geiger Models anyway?";
                    var boxresult2 = MessageBox.Show(msg, MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.No == boxresult2)
                    {
                        return;
                    }
                }
            }

            using (var t = new BrowseGeigerModelsForm(this))
            {
                var result = t.ShowDialog();
                if (DialogResult.Cancel != result)
                {
                    if (!this.IsInDemoMode)
                    {
                        ShowConfigureGeigerPortsScreenIfNeeded();
                        GCounterForm.CloseAndDisableHardware();
                        GCounterForm.UpdateGeigerModel();
                        GCounterForm.StartListening();
                    }
                }
            }
            // These lines run even when the browser was cancelled, so the footer always reflects
            // the current settings.
            ReadyToShowSim = true;
            RNGraph.SetFooter(GetFooterText());
            DrawToGraphBitmap();
            this.Update();
        }

        /// <summary>
        /// Shows the serial port dialog only for a serial-pulse counter on a station that is
        /// neither demo nor "Remote". It first tells the user to plug in and power the counter.
        /// </summary>
        internal void ShowConfigureGeigerPortsScreenIfNeeded()
        {
            if (this.IsInDemoMode)
            {
                return;
            }

            if (GlobalProps.GetStationName().EndsWith("Remote"))
            {
                return;
            }
            string msg = "";
            var geigerName = GlobalProps.GetGeigerModel();
           
            // The port dialog appears only when the saved model name maps to a serial counter.
            // Other models and remote or demo stations return without asking.
            if (GCounterForm.GModels.GetGeigerHardwareByName(geigerName) != GeigerHardware.SerialPulse)
            {
                return;
            }
               
                msg = "Make sure your Geiger counter is plugged in and powered on before continuing.";
                MessageBox.Show(msg, MessageBoxTitle, MessageBoxButtons.OK);
                // The hardware is closed before the dialog so the port is free to be probed or
                // reselected there.
                GCounterForm.CloseAndDisableHardware();
                try
                {
                    using (var t = new ConfigureGeigerPortForm(this))
                    {
                        t.ShowDialog();
                    }
                }
                finally
                {
                      // The finally block restarts listening and CPM messages even if the dialog
                      // throws. ShowConfigureGeigerScreen then closes the hardware again and
                      // restarts it with the updated model.
                      GCounterForm.StartListening();
                      StartCysaNiaCPMMessages(true);
                }
               

           
        }

        #endregion


    }
}
