/*
 * Reads a serial device and shows its text replies, turning "count" values into pulses for the
 * Geiger counter form. OpenPort lists the available ports, then builds a SerialPortGeneral on the
 * Geiger port from MainForm's global properties at 115200 baud. Every 500 ms CPMTimer sends
 * "GETCPM\r", and every 100 ms CheckTimer reads buffered bytes and cuts them into records at each
 * '}'. Records with a "count" key go to ProcessCountLine, which sends the rise in count to
 * GCounterForm. Other records go to the text box. Closing the window only hides it, so
 * FreeEverything must be called to stop both timers and release the port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class OnyxMessageForm : Form
    {
        #region "Variable declarations and initializations"

        private MainForm MForm;
        private byte[] InBuffer;
        private string CurrentLine = "";
        private DateTime LastReadTime;
        private DateTime LastTimerCheckTime;
        //
        private GeigerCounterForm GCounterForm;
        private int GeigerCounts;
        private int LastGeigerCounts;
        //
        private SerialPortGeneral SPortGen;
        private string[] PortsArray;
        private bool IsEnabled;

        #endregion
        #region "General methods"
        /// <summary>
        /// Only builds the controls; MForm and GCounterForm stay null and neither timer is started.
        /// </summary>
        private OnyxMessageForm()
        {
            InitializeComponent();
        }

        internal OnyxMessageForm(MainForm UseMainForm, GeigerCounterForm UseGeigerCounterForm)
        {
            InitializeComponent();
            MForm = UseMainForm;
            GCounterForm = UseGeigerCounterForm;
            // The hidden Test item sends the same VERSION request as Get Version.
            testToolStripMenuItem.Visible = false; // Turn this off for release code.
            InBuffer = new byte[1024 * 128];
            LastReadTime = DateTime.Now;
            LastTimerCheckTime = DateTime.Now;
            BackColor = Color.Silver;
            ForeColor = Color.Black;
            IsEnabled = true;
            //
            CheckTimer.Interval = 100;
            CheckTimer.Start();
            CPMTimer.Interval = 500;
            CPMTimer.Start();
        }
        #endregion
        #region "Menu event handlers"
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Hide();
        }
        #endregion
        #region "Miscellaneous methods." 

        internal bool CheckEvents()
        {
            // Pumps the pending window messages and always returns true.
            Application.DoEvents();
            return true;
        }
      
        internal void ShowStatus(string Status)
        {
            // Once the box passes 800000 characters it is emptied before the new line is added, so
            // the log never grows without limit.
            if (MainTextBox.Text.Length > 800000) MainTextBox.Text= "";
            MainTextBox.AppendText(Status + "\r\n");
        }

        internal void FreeEverything()
        {
            // The timers are stopped before the port is released, so no tick can touch SPortGen
            // while it is being closed.
            CheckTimer.Stop();
            CPMTimer.Stop();
            if (SPortGen != null)
            {
                SPortGen.CloseAndDispose();
                SPortGen = null;
            }
        }

        private void OnyxMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form, its timers and the port alive; the window is
            // only hidden.
            e.Cancel = true;
            Hide();
        }

        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            // The timer is stopped for the length of this pass, and the finally block restarts it
            // even if processing throws.
            CheckTimer.Stop();
            try
            {
                // CurrentLine is a field, so text after the last '}' of this read is kept for the
                // next tick.
                string TrimLine = "";


                if (DateTime.Now.Subtract(LastTimerCheckTime).TotalSeconds >= 1)
                {
                    LastTimerCheckTime = DateTime.Now;
                }
                // Check Onyx Port
                if (SPortGen != null)
                {
                    // A null result means there is nothing new to read on this tick.
                    byte[] AllBytes = SPortGen.ReadFromBuffer();
                    if (AllBytes != null)
                    {
                        string SData = UTF8Strings.BytesToString(AllBytes, AllBytes.Length);
                        for (int i = 0; i < SData.Length; i++)
                        {
                            CurrentLine += Char.ToString(SData[i]);
                            // A record ends at each '}', and each record is handled on its own.
                            if (SData[i] == '}' && CurrentLine.Length > 0)
                            {
                                // For example {"count": 42} becomes "count": 42, once the braces
                                // are removed and the closing brace is turned into a comma.
                                TrimLine = CurrentLine.Trim();
                                TrimLine = TrimLine.Replace(Char.ToString((char)13), "");
                                TrimLine = TrimLine.Replace(Char.ToString((char)10), "");
                                TrimLine = TrimLine.Replace("\t", "");
                                TrimLine = TrimLine.Replace("{", "");
                                TrimLine = TrimLine.Replace("}", ",");
                                TrimLine = TrimLine.Trim();
                                if (TrimLine.Contains("\"count\""))
                                {
                                    ProcessCountLine(TrimLine);
                                }
                                else
                                {
                                    // A lone "," comes from a record that held only a closing
                                    // brace, so it is not shown.
                                    if (TrimLine != ",") 
                                        ShowStatus(TrimLine);
                                }
                                CurrentLine = "";
                            }
                            LastTimerCheckTime = DateTime.Now;

                        }
                    }
                }
                else
                {
                    // With no port this message is added on every 100 ms tick.
                    ShowStatus("Onyx port is closed.");
                }
            }
            finally
            {
                CheckTimer.Start();
            }
        }
        
        private void ProcessCountLine(string Line)
        {
            string line = Line;
            // Fields are split on ','. With "count": 42, this gives "count": 42 and an empty
            // string, and only the first field holding "count" is used.
            string[] SplitLine = line.Split(',');
            int i = 0;
            if (SplitLine != null)
            {
                for (i = 0; i < SplitLine.Length; i++)
                {
                    if (SplitLine[i] != null)
                    {
                        if (SplitLine[i].Contains("\"count\""))
                        {
                            string[] SplitLine2 = SplitLine[i].Split(':');
                            if (SplitLine2.Length < 2)
                            {
                                ShowStatus("SplitNumber.Length < 2");
                                return;
                            }
                            string NumberS = SplitLine2[1].Replace(",", ""); 
                            NumberS = NumberS.Trim();
                            try
                            {
                                // A value that is not a whole number, such as 42.5 or an empty
                                // string, throws here. It is logged, and the stored counts stay
                                // unchanged.
                                GeigerCounts = int.Parse(NumberS);
                            }
                            catch
                            {
                                ShowStatus("Exception parsing NumberS.");
                                ShowStatus("NumberS: " + NumberS);
                                return;
                            }
                            // An unchanged count sends no pulses.
                            if (LastGeigerCounts == GeigerCounts) return;
                            // A zero baseline means no count has been seen yet, or the last count
                            // was 0. One pulse is sent and the new value becomes the baseline.
                            if (LastGeigerCounts == 0)
                            {
                                LastGeigerCounts = GeigerCounts;
                                GCounterForm.UpdateFromPulse(1);
                            }
                            else
                            {
                                // A drop is taken as a counter reset. For example, 107 then 3
                                // sends one pulse and sets the baseline to 3.
                                if (LastGeigerCounts > GeigerCounts)
                                {
                                    LastGeigerCounts = GeigerCounts;
                                    GCounterForm.UpdateFromPulse(1);
                                }
                                else
                                {

                                    // Here GeigerCounts is larger than LastGeigerCounts, so Temp
                                    // is positive. For example,
                                    // 100 then 107 sends 7 pulses.
                                    int Temp = GeigerCounts - LastGeigerCounts;
                                    LastGeigerCounts = GeigerCounts;
                                    GCounterForm.UpdateFromPulse(Temp);
                                }
                            }
                            return;
                        }
                    }
                }
            }
        }

        private void OnyxMessageForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                default:
                    break;
            }
        }

        internal void SaveToFile(string FileName)
        {
            // After the form is disposed its text box can no longer be read, so nothing is
            // written.
            if(IsDisposed)
                {
                return;
            }
            try
            {
                // This StreamWriter constructor creates the file, or overwrites it if it exists.
                // Each line of the text box is written out as it stands.
                using (StreamWriter writer = new StreamWriter(FileName))
                {
                    foreach (string CurrentLine in MainTextBox.Lines)
                    {
                        writer.WriteLine(CurrentLine);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed write is reported in the text box itself, so the error appears in the
                // next save.
                ShowStatus("Error: Could not write the data to the file.");
                ShowStatus(FileName);
                ShowStatus(ex.Message);
            }
        }
        #endregion

        #region "Onyx port methods"
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file name is joined straight onto the returned directory string, with no
            // separator added here.
            string FileName = MForm.GetMainDataDirectoryFixed() + "OnyxStatus.txt";

            SaveToFile(FileName);
            MForm.StartProgramOrFile(FileName, true);
        }

        internal void OpenPort()
        {
            // The reading timer is paused while the port object is being replaced. The finally
            // block restarts it on every exit, including the early return when no ports are found.
            CheckTimer.Stop();
            try
            {
                ShowStatus("Checking for available ports.");
                if (SPortGen != null)
                {
                    // The old port is closed before a new SerialPortGeneral takes its place.
                    SPortGen.CloseThePort();
                }
                try
                {
                    SerialPort SPort = new SerialPort();
                    // The sorted dictionary acts as a sorted set of port names. It drops duplicate
                    // names, and its values are never used.
                    SortedDictionary<string, int> GotPorts = new SortedDictionary<string, int>();

                    SerialPortTest TestPort = new SerialPortTest();
                    foreach (string s in SerialPort.GetPortNames())
                    {
                        if (TestPort.PortIsAvailable(s) && !GotPorts.ContainsKey(s))
                        {
                            GotPorts.Add(s, 0);
                        }
                    }
                    if (GotPorts.Count < 1)
                    {
                        ShowStatus("There are no ports available.");
                        return;
                    }
                    PortsArray = new string[GotPorts.Count];
                    int i = 0;
                    foreach (KeyValuePair<string, int> keyValue in GotPorts)
                    {
                        ShowStatus("Available COM port: " + keyValue.Key);
                        PortsArray[i] = keyValue.Key;
                        i++;
                    }
                    // The port opened comes from MainForm's stored Geiger port setting, not from
                    // the list built above.
                    SPortGen = new SerialPortGeneral(MForm, MForm.GlobalProps.GetGeigerPort(), 115200);
                    ShowStatus("This is using port: " + PortsArray[0]);
                    SPortGen.OpenPort();
                }
                catch (Exception ex)
                {
                    // Setup errors are shown in a message box rather than in the log. The finally
                    // block still restarts the reading timer.
                    MessageBox.Show("Error setting up serial ports.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            finally
            {
                CheckTimer.Start();
            }
        }

        internal bool IsStarted()
        {
            // This only shows whether a port object exists, not whether the port is open.
            if (SPortGen != null)
            {
                return true;
            }

            return false;
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SPortGen == null)
            {
                ShowStatus("The Onyx connection is closed.");
                return;
            }
            // Send a "VERSION" request.
            byte[] SendBytes = UTF8Strings.StringToBytes("VERSION" + '\r');
            // A false return is logged here. CPMTimer_Tick ignores the same result.
            if (!SPortGen.WriteBytesToPort(SendBytes, SendBytes.Length))
            {
                ShowStatus("WriteBytesToPort() returned false.");
            }
        }

        private void CPMTimer_Tick(object sender, EventArgs e)
        {
            if (SPortGen == null)
            {
                return;
            }
            // Each request ends in a carriage return. The device's replies are picked up by
            // CheckTimer_Tick, so the counts refresh about twice a second.
            byte[] SendBytes = UTF8Strings.StringToBytes("GETCPM" + '\r');
            SPortGen.WriteBytesToPort(SendBytes, SendBytes.Length);
        }
        #endregion

        private void getVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Send a "VERSION" request.
            if (SPortGen == null)
            {
                // The same closed-port check as the Test item, but a failed write here is not
                // reported.
                ShowStatus("The Onyx connection is closed.");
                return;
            }
            byte[] SendBytes = UTF8Strings.StringToBytes("VERSION" + '\r');
            SPortGen.WriteBytesToPort(SendBytes, SendBytes.Length);
        }
    }
}
