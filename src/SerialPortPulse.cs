/*
 * Polls a serial port from a Windows Forms timer every 50 ms and reads whatever bytes have
 * arrived. Each read adds to a 256-slot histogram of byte values and keeps printable text plus CR
 * and LF. Text containing ",CPM" goes to a data log form; otherwise the number of bytes read is
 * handed to the Geiger counter form as a pulse count. The timer runs from construction, but each
 * tick returns at once until OpenOnePort has opened the port. A read exception nulls the port,
 * which stops reads until a new port is opened.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
namespace TelvoTor
{
    class SerialPortPulse
    {
        private MainForm MForm;
        private GeigerCounterForm GCounterForm;
        /// <summary>
        /// Fires on the UI thread, so the reads, the form updates and the fields here are all
        /// touched from that one thread.
        /// </summary>
        private System.Windows.Forms.Timer ReadTimer;
        private SerialPort SPort;
        internal string PortName;
        private StringBuilder SBuilder;
        private PRMDataLogForm PRMLogForm;
        /// <summary>
        /// Count of each byte value received since the last OpenOnePort. It is indexed directly by
        /// the byte, so 0 to 255 always fits.
        /// </summary>
        private int[] HistoGramArray;
        /// <summary>
        /// Text left over from earlier reads that did not yet make a CPM line; it is put in front
        /// of the next read.
        /// </summary>
        private string InBufferS = "";
        //----------
        public SerialPortPulse(MainForm UseForm, GeigerCounterForm UseGCounterForm, string UsePort)
        {
            //Just create the port object, but don't open the port.

            GCounterForm = UseGCounterForm;
            MForm = UseForm;
            HistoGramArray = new int[256];
            PortName = UsePort;

            SBuilder = new StringBuilder();

            SPort = new SerialPort();

            ReadTimer = new System.Windows.Forms.Timer();
            ReadTimer.Tick += new System.EventHandler(ReadTimerTick);
            ReadTimer.Interval = 50;
            ReadTimer.Start();
        }
        //--------------
        internal void ClearBuffers()
        {
            // Discarding throws on a closed port, so return early. Each discard has its own try,
            // so a failure in one still lets the other run.
            if (SPort == null) { return; }
            if (SPort.IsOpen == false) { return; }

            try
            {
                SPort.DiscardInBuffer();
            }
            catch { }

            try
            {
                SPort.DiscardOutBuffer();
            }
            catch { }
        }
        //----------
        public bool PortIsOpen()
        {
            if (SPort == null) { return false; }
            try
            {
                return SPort.IsOpen;
            }
            catch
            { return false; }
        }
        //--------
        internal void CloseAndDispose()
        {
            // Unlike CloseThePort, this also disposes the timer and the port, so afterwards
            // DoPulseCheck returns at once.
            if (ReadTimer != null)
            {
                ReadTimer.Stop(); ReadTimer.Dispose(); ReadTimer = null;
            }

            if (PRMLogForm != null)
            {
                if (!PRMLogForm.IsDisposed)
                {
                    PRMLogForm.FreeEverything(); PRMLogForm.Dispose();
                }

                PRMLogForm = null;
            }

            if (SPort != null)
            {
                //---------
                try
                {
                    if (SPort.IsOpen) { SPort.Close(); }//This is important!
                }
                catch
                { }

                SPort.Dispose(); SPort = null;
            }
        }
        //---------
        internal void CloseThePort()
        {
            if (SPort == null) { return; }

            if (PRMLogForm != null)
            {
                if (!PRMLogForm.IsDisposed)
                {
                    PRMLogForm.FreeEverything(); PRMLogForm.Dispose();
                }

                PRMLogForm = null;
            }

            try
            {
                if (SPort.IsOpen) 
                {
                    SPort.Close();
                    Thread.Sleep(200);
                }
            }
            catch (Exception e)
            {
                GCounterForm.ShowStatus("Exception in closing the port.");
                GCounterForm.ShowStatus(e.Message);
            }
        }
        //--------------
        private void ReadTimerTick(object sender, EventArgs e)
        {
            DoPulseCheck();
        }
        //-----------------
        internal void DoPulseCheck()
        {
            if (SPort == null) { return; }

            try
            {
                //Comes here even if port was just created, but not open yet.
                if (SPort.IsOpen == false) { return; }

                // The timer is stopped for the read and restarted in finally. When an exception
                // reaches the outer catch, the finally restarts the timer and the catch stops it
                // again.
                ReadTimer.Stop();
                try
                {
                    int CurCount = ReadCountFromPort();
                    // Zero means nothing was read, the port failed, or the text held a CPM line,
                    // so no pulse update is made in those cases.
                    if (CurCount > 0) { GCounterForm.UpdateFromPulse(CurCount); }
                }
                finally
                {
                    ReadTimer.Start();
                }
            }
            catch (Exception e)
            {
                ReadTimer.Stop();
                // With SPort null, later ticks return at once until OpenOnePort builds a new port
                // object.
                SPort = null;//The port seems to be dead, so close it.
                //The user can later try to open a new port.
                GCounterForm.ShowStatus("There was an exception in DoPulseCheck() for the serial port.");
                GCounterForm.ShowStatus(e.Message);
            }
        }
        //------------
        internal bool OpenOnePort(string OnePortName)
        {
            // The histogram restarts with each open attempt, even one that then fails on a null or
            // blank name.
            ClearHistoGram();

            if (OnePortName == null) { return false; }
            PortName = OnePortName.Trim();
            if (PortName == "") { return false; }


            if (SPort == null)
            {
                SPort = new SerialPort();
            }

            try
            {
                // Closes any open port and drops the log form before the settings change, since
                // properties such as PortName cannot be set on an open port.
                CloseThePort();
                if (SPort == null) { return false; }


                SPort.PortName = PortName;
                SPort.BaudRate = 57600;
                SPort.DiscardNull = false;
                SPort.Encoding = System.Text.Encoding.ASCII;
                SPort.Parity = System.IO.Ports.Parity.None;
                SPort.DataBits = 8;
                //This was one stop bit. But need two. 6-10-2017.
                SPort.StopBits = System.IO.Ports.StopBits.Two;
                SPort.Handshake = System.IO.Ports.Handshake.None;
                SPort.ReadTimeout = 500;
                SPort.WriteTimeout = 500;
                SPort.ParityReplace = 0xFF;
                SPort.ReadBufferSize = 8192;
                // With the threshold equal to the buffer size, DataReceived would fire only on a
                // full buffer. This class has no DataReceived handler and polls BytesToRead from
                // the timer instead.
                SPort.ReceivedBytesThreshold = SPort.ReadBufferSize;//Everything from the above call.
                SPort.WriteBufferSize = 2048;

                SPort.Open();
                ClearBuffers();
                // Restarts the timer, which the exception path in DoPulseCheck may have stopped.
                ReadTimer.Interval = 50;
                //I moved this from main() to here. This works.
                ReadTimer.Start();

            }
            catch (Exception e)
            {
                GCounterForm.ShowStatus("Could not open: " + PortName);
                GCounterForm.ShowStatus(e.Message);
                return false;
            }

            GCounterForm.ShowStatus(PortName + " is open.");

            return true;
        }
        //-------------
        private int ReadCountFromPort()
        {
            if (SPort == null) { return 0; }

            int Count = 0;
            int Result = 0;
            int Track = 0;
            int Value;

            try
            {
                if (SPort.IsOpen == false) { return 0; }

                // Reads only what is already buffered, so Read does not wait out the 500 ms
                // timeout.
                Count = SPort.BytesToRead;
                if (Count == 0) { return 0; }
                byte[] byteBuffer = new byte[Count];

                Result = SPort.Read(byteBuffer, 0, Count);

                SBuilder.Length = 0;
                for (Track = 0; Track < Count; Track++)
                {
                    Value = byteBuffer[Track];
                    // Every byte is counted here, including control bytes that are then dropped
                    // from the text.
                    HistoGramArray[Value]++;

                    // Keeps printable ASCII 32 to 126 plus CR and LF. No other byte reaches the
                    // text.
                    if ((Value >= 32) && (Value < 127))
                    {
                        SBuilder.Append((char)byteBuffer[Track]);
                    }
                    else if ((Value == 13) || (Value == 10))
                    {
                        SBuilder.Append((char)byteBuffer[Track]);
                    }
                }

                if (SBuilder.Length > 0)
                {
                    // Text with no ",CPM" keeps its unfinished last line in InBufferS, so a CPM line
                    // split across two reads is joined on the next one.
                    string FromPort = InBufferS + SBuilder.ToString();
                    GCounterForm.ShowStatus("Port sent: " + FromPort);

                    // For example, one read gives "12,CP", which is kept in InBufferS; the next
                    // gives "M\r\n", so FromPort is "12,CPM\r\n" and goes to the log. Returning 0
                    // keeps these text bytes from being counted as pulses.
                    if (FromPort.Contains(",CPM"))
                    {
                        OpenPRMLogForm(false);//Open it if not open already.
                        PRMLogForm.AddPRMCPMData(FromPort);
                        InBufferS = "";
                        return 0;
                    }
                    // Keeps what follows the last CR or LF. With neither present, LastIndexOfAny
                    // gives -1, and adding 1 keeps all of FromPort.
                    InBufferS = FromPort.Substring(FromPort.LastIndexOfAny(new char[] { '\r', '\n' }) + 1);
                    // A counter whose pulse bytes are printable never ends a line, so text far
                    // longer than any CPM line is not kept.
                    if (InBufferS.Length > 1024) { InBufferS = ""; }
                }
                // The number of bytes read, which DoPulseCheck passes to UpdateFromPulse.
                return Result;
            }
            catch (Exception e)
            {
                GCounterForm.ShowStatus("Exception on SerialPort.Read().");
                GCounterForm.ShowStatus(e.Message);
                //Er, mark the port as useless at this point.
                try { SPort.Close(); SPort.Dispose(); } catch { }
                SPort = null;
            }
            return 0;
        }
        //-----------
        internal bool PRMLogFormIsOpen()
        {
            if (PRMLogForm == null) { return false; }
            else { return true; }
        }
        //---------
        internal void OpenPRMLogForm(bool ShowIt)
        {
            //First see if this is demo mode.
            if (MForm.GetIsInDemoModeNoMessage()) { return; }

            // A new form is made when none exists or when the user has closed it, leaving it
            // disposed. It is shown when new or when ShowIt is true, so repeated calls with false
            // leave an existing form where it is.
            bool OpenNewOne = false;

            if (PRMLogForm == null) { OpenNewOne = true; PRMLogForm = new PRMDataLogForm(MForm, GCounterForm); }

            //Could have been closed.
            if (PRMLogForm.IsDisposed) { OpenNewOne = true; PRMLogForm = new PRMDataLogForm(MForm, GCounterForm); }

            if (OpenNewOne || ShowIt)
            {
                PRMLogForm.Show();
                PRMLogForm.BringToFront();
            }
        }
        //--------------
        internal void ShowHistoGramArray()
        {
            GCounterForm.ShowStatus("Histogram non-zero values:");
            for (int i = 0; i < 256; i++)
            {
                if (HistoGramArray[i] != 0)
                {
                    // N0 adds group separators and no decimals; for example, byte 10 seen 1234
                    // times prints "10) 1,234" in a culture that uses commas.
                    string S = i.ToString() + ") " + HistoGramArray[i].ToString("N0");
                    GCounterForm.ShowStatus(S);
                }
            }
        }
        //-----------
        private void ClearHistoGram()
        {
            for (int i = 0; i < 256; i++)
            {
                HistoGramArray[i] = 0;
            }
        }
    }
}
