/*
 * Reads text lines from a GPS receiver on a serial port and passes each one to a GPSReaderForm. A
 * WinForms timer started in the constructor fires every 50 ms on the UI thread. Each tick copies
 * waiting bytes into InString, then takes off up to 20 CRLF-terminated lines and passes those
 * longer than five characters to ProcessGPSString. OpenOnePort configures and opens a named port
 * at 4800 baud, 8 data bits, no parity and one stop bit. A read exception, or over 1024 characters
 * with no line end, drops the port by setting SPort to null, and ticks then do nothing until
 * OpenOnePort creates a new port.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;

namespace TelvoTor
{
    class SerialPortGPS
    {
        /// <summary>
        /// Caps one read at 8192 bytes per tick; anything more stays in the driver for later ticks.
        /// </summary>
        private const int InBufferSize = 8192;

        private MainForm MForm;
        private GPSReaderForm GPSReadForm;
        private System.Windows.Forms.Timer ReadTimer;
        private SerialPort SPort;
        private byte[] InBuffer;
        private StringBuilder SBuilder;

        /// <summary>
        /// Set on construction and again after each read that finds waiting bytes.
        /// </summary>
        private ECTime LastReadTime;

        private string PortName = "";
        /// <summary>
        /// Holds received text that has not yet formed a complete line; AddNextStringFromInString
        /// removes lines from its front.
        /// </summary>
        private string InString = "";

        private SerialPortGPS()
        {
        }//private constructor

        internal SerialPortGPS(MainForm UseForm, GPSReaderForm UseGPSReaderForm)
        {
            this.MForm = UseForm;
            this.GPSReadForm = UseGPSReaderForm;
            this.InBuffer = new byte[InBufferSize];
            this.SBuilder = new StringBuilder();

            this.LastReadTime = new ECTime();
            this.LastReadTime.SetToNow();

            this.SPort = new SerialPort();

            this.ReadTimer = new System.Windows.Forms.Timer();
            this.ReadTimer.Tick += new EventHandler(this.ReadTimerTick);
            this.ReadTimer.Interval = 50;
            this.ReadTimer.Start(); //always have this timer going
        }//public constructor

        internal void ClearBuffers()
        {
            if (this.SPort == null)
                return;

            if (!this.SPort.IsOpen)
                return;

            try
            {
                this.SPort.DiscardInBuffer();
            }
            catch
            {
            }
            try
            {
                this.SPort.DiscardOutBuffer();
            }
            catch
            {
            }
        }//ClearBuffers()

        internal bool PortIsOpen()
        {
            if (this.SPort == null)
                return false;

            try
            {
                return this.SPort.IsOpen;
            }
            catch
            {
                return false;
            }
        }//PortIsOpen()

        internal void CloseAndDispose()
        {
            // The timer is stopped and discarded first, so no tick runs against a closing port;
            // after this the object cannot read again because the timer is gone.
            if (this.ReadTimer != null)
            {
                this.ReadTimer.Stop();
                this.ReadTimer.Dispose();
                this.ReadTimer = null;
            }

            if (this.SPort != null)
            {
                try
                {
                    if (this.SPort.IsOpen)
                        this.SPort.Close();
                }
                catch
                {
                }

                this.SPort.Dispose();
            }

            this.SPort = null;
        }//CloseAndDispose()

        internal void CloseThePort()
        {
            if (this.SPort == null)
                return;

            try
            {
                if (this.SPort.IsOpen)
                {
                    this.SPort.Close();
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch (Exception Ex)
            {
                this.GPSReadForm.ShowStatus("Exception in closing the port.");
                this.GPSReadForm.ShowStatus(Ex.Message);
            }
        }//CloseThePort()

        internal bool OpenOnePort(string OnePortName)
        {
            // In demo mode the port is never touched and success is returned, so callers go on as
            // if a GPS port were open.
            if (this.MForm.GetIsInDemoModeNoMessage())
                return true;

            if (OnePortName == null)
                return false;

            this.PortName = OnePortName.Trim();
            
            if (this.PortName == "")
                return false;

            // Recreates a port that an earlier read error or a non-GPS source dropped.
            if (this.SPort == null)
                this.SPort = new SerialPort();

            try
            {
                this.CloseThePort();

                if (this.SPort == null)
                    return false;

                this.SPort.PortName = this.PortName;
                this.SPort.BaudRate = 4800;
                this.SPort.DiscardNull = false;
                this.SPort.Encoding = System.Text.Encoding.ASCII;
                this.SPort.Parity = Parity.None;
                this.SPort.DataBits = 8;
                this.SPort.StopBits = StopBits.One;
                this.SPort.Handshake = Handshake.None;
                this.SPort.ReadTimeout = 500;
                this.SPort.WriteTimeout = 500;
                this.SPort.ParityReplace = 13;
                this.SPort.ReadBufferSize = 32768;
                // With the threshold equal to the whole 32768-byte buffer, reading relies on the
                // timer polling BytesToRead rather than on received-data events.
                this.SPort.ReceivedBytesThreshold = this.SPort.ReadBufferSize;
                this.SPort.WriteBufferSize = 2048;

                this.SPort.Open();
                // Stale input and output are discarded after opening, and the timer is restarted
                // in case an earlier exception stopped it.
                this.ClearBuffers();
                this.ReadTimer.Interval = 50;
                this.ReadTimer.Start();
            }
            catch (Exception Ex)
            {
                this.GPSReadForm.ShowStatus("Could not open: " + this.PortName);
                this.GPSReadForm.ShowStatus(Ex.Message);
                return false;
            }

            this.GPSReadForm.ShowStatus(this.PortName + " is open.");
            return true;
        }//OpenOnePort()

        private void ReadTimerTick(object sender, EventArgs e)
        {
            if (this.SPort == null)
                return;

            try
            {
                if (!this.SPort.IsOpen)
                    return;

                // The timer is stopped while a tick reads and parses, and restarted in finally;
                // after an exception it is restarted and then stopped again by the outer catch,
                // which drops the port.
                this.ReadTimer.Stop();

                try
                {
                    this.ReadToInString();

                    int Step;
                    // At most 20 lines are handled per tick and the rest wait in InString; the
                    // loop also ends at the first call that returns false.
                    for (Step = 0; Step < 20; ++Step)
                    {
                        if (!this.AddNextStringFromInString())
                            break;
                    }
                }
                finally
                {
                    this.ReadTimer.Start();
                }
            }
            catch (Exception Ex)
            {
                this.ReadTimer.Stop();
                this.SPort = null;
                this.GPSReadForm.ShowStatus("There was an exception for the read timer in the GPS serial port.");
                this.GPSReadForm.ShowStatus(Ex.Message);
            }
        }//ReadTimerTick()

        private int ReadToInString()
        {
            if (this.SPort == null)
                return 0;

            try
            {
                if (!this.SPort.IsOpen)
                    return 0;

                int Pending;
                Pending = this.SPort.BytesToRead;
                if (Pending == 0)
                    return 0;
                if (Pending > InBufferSize)
                    Pending = InBufferSize;

                this.SBuilder.Length = 0;

                int Got;
                Got = this.SPort.Read(this.InBuffer, 0, Pending);

                int Step;
                for (Step = 0; Step < Got; ++Step)
                    this.SBuilder.Append((char)this.InBuffer[Step]);

                this.InString = this.InString + this.SBuilder.ToString();

                this.LastReadTime.SetToNow(); //always save this time so you know how long since they got anything
                return Got;
            }
            catch (Exception Ex)
            {
                this.GPSReadForm.ShowStatus("Exception on GPS SerialPort.Read().");
                this.GPSReadForm.ShowStatus(Ex.Message);
                try
                {
                    // After a failed read the port is disposed and dropped, so the next tick
                    // returns at once.
                    this.SPort.Dispose();
                }
                catch
                {
                }
                this.SPort = null;
                return 0;
            }
        }//ReadToInString()

        private int InStringLineEndPosition()
        {
            // Fewer than two characters cannot hold "\r\n", so -1 is returned without searching.
            if (this.InString.Length < 2)
                return -1;

            return this.InString.IndexOf("\r\n");
        }//InStringLineEndPosition()

        internal bool AddNextStringFromInString()
        {
            int Pos;
            Pos = this.InStringLineEndPosition();

            if (Pos < 0)
            {
                // More than 1024 characters with no line end counts as a non-GPS source: the form
                // gets a marker string, the buffered text is discarded, and the port is closed,
                // disposed and dropped.
                if (this.InString.Length > 1024)
                {
                    this.GPSReadForm.ProcessGPSString("<Not a GPS device.>");
                    this.InString = "";
                    this.CloseThePort();
                    this.SPort.Dispose();
                    this.SPort = null;
                }

                return false;
            }

            // A CRLF at the very start is an empty line; it is skipped, and true lets the caller's
            // loop continue.
            if (Pos == 0)
            {
                this.InString = this.InString.Remove(0, 2);
                return true;
            }
            
            string LineS;
            LineS = this.InString;
            // For InString "ABCDEFG\r\nrest", Pos is 7, LineS becomes "ABCDEFG" and InString keeps
            // "rest".
            LineS = LineS.Remove(Pos);
            this.InString = this.InString.Remove(0, Pos + 2);

            // A line of five or fewer characters is removed but not passed on, and false ends this
            // tick's loop even if more lines are waiting.
            if (LineS.Length > 5)
            {
                this.GPSReadForm.ProcessGPSString(LineS);
                return true;
            }

            return false;
        }//AddNextStringFromInString()

    }//class SerialPortGPS
}//namespace TelvoTor
