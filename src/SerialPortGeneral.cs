/*
 * Moves raw bytes between a serial port and the rest of the program without interpreting them. The
 * constructor stores the port name and speed and starts a 50 ms WinForms timer. Once OpenPort
 * succeeds, each tick copies waiting bytes into ToReadBuffer, and ReadFromBuffer hands over
 * everything collected so far and empties it. WriteBytesToPort sends bytes directly. Failures come
 * back only as false or null, never as messages, and a read exception drops the port by setting
 * SPort to null.
 */
namespace TelvoTor
{
    using System;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    class SerialPortGeneral
    {
        /// <summary>
        /// Size of both the per-read buffer and ToReadBuffer, so at most 65536 bytes can wait
        /// between ReadFromBuffer calls.
        /// </summary>
        private const int InBufferSize = 65536;

        private MainForm MForm;
        private System.Windows.Forms.Timer ReadTimer;
        private SerialPort SPort;
        private byte[] InBuffer;
        
        private byte[] ToReadBuffer;
        /// <summary>
        /// Count of valid bytes at the start of ToReadBuffer; only ReadFromBuffer sets it back to
        /// 0.
        /// </summary>
        private int LastToReadBuffer;

        private ECTime LastReadTime;

        private string PortName = "";
        private int PortSpeed = 9600;

        private SerialPortGeneral()
        {
        }//private constructor

        internal SerialPortGeneral(MainForm UseForm, string UsePortName, int UsePortSpeed)
        {
            this.MForm = UseForm;
            this.PortName = UsePortName;
            this.PortSpeed = UsePortSpeed;

            try
            {
                this.InBuffer = new byte[InBufferSize];
                this.ToReadBuffer = new byte[InBufferSize];
            }
            catch
            {
                // If either allocation fails, the constructor returns early and leaves the timer,
                // the port and LastReadTime unset.
                return;
            }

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
            if (this.SPort != null && this.SPort.IsOpen)
            {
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
                    Thread.Sleep(50);
                }
            }
            catch (Exception)
            {
            }
        }//CloseThePort()

        internal bool OpenPort()
        {
            if (this.PortName == null)
                return false;

            if (this.PortName == "")
                return false;

            if (this.SPort == null)
                this.SPort = new SerialPort();

            try
            {
                // The existing port is closed, with its 50 ms pause, before being reconfigured,
                // because an open SerialPort cannot change its name.
                this.CloseThePort();

                if (this.SPort == null)
                    return false;

                this.SPort.PortName = this.PortName;
                this.SPort.BaudRate = this.PortSpeed;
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
                // With the threshold equal to the whole buffer, reading relies on the timer
                // polling BytesToRead rather than on received-data events.
                this.SPort.ReceivedBytesThreshold = this.SPort.ReadBufferSize;
                this.SPort.WriteBufferSize = 2048;

                this.SPort.Open();

                this.ClearBuffers();
                this.ReadTimer.Interval = 50;
                this.ReadTimer.Start();
            }
            catch (Exception)
            {
                // Any failure while closing, configuring or opening returns false with no detail.
                return false;
            }

            return true;
        }//OpenPort()

        private void ReadTimerTick(object sender, EventArgs e)
        {
            if (this.SPort == null)
                return;

            try
            {
                if (!this.SPort.IsOpen)
                    return;

                // The timer is paused while reading and restarted in finally; after an exception
                // the outer catch stops it again and drops the port.
                this.ReadTimer.Stop();

                try
                {
                    this.ReadToInBuffer();
                }
                finally
                {
                    this.ReadTimer.Start();
                }

            }
            catch (Exception)
            {
                this.ReadTimer.Stop();
                this.SPort = null;
            }
        }//ReadTimerTick()

        private int ReadToInBuffer()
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
                
                int Got;
                Got = this.SPort.Read(this.InBuffer, 0, Pending);

                // Once ToReadBuffer is full, newly read bytes are dropped and 0 is returned. With
                // 65530 bytes stored and 10 read, 6 are kept, 4 are lost, and LastReadTime is not
                // updated.
                if (this.LastToReadBuffer >= InBufferSize)
                    return 0;

                int Step;
                for (Step = 0; Step < Got; ++Step)
                {
                    this.ToReadBuffer[this.LastToReadBuffer] = this.InBuffer[Step];
                    ++LastToReadBuffer;

                    if (this.LastToReadBuffer >= InBufferSize)
                        return 0;
                }

                this.LastReadTime.SetToNow(); //always save this time so you know how long since they got anything
                return Got;
            }
            catch (Exception)
            {
                try
                {
                    this.SPort.Dispose();
                }
                catch
                {
                }
                this.SPort = null;
                return 0;
            }
        }//ReadToInBuffer()

        internal bool WriteBytesToPort(byte[] Buffer, int HowMany)
        {
            try
            {
                // Returns false on any exception, including when there is no port; a write can
                // block for up to the 500 ms WriteTimeout.
                this.SPort.Write(Buffer, 0, HowMany);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }//WriteBytesToPort()

        internal byte[] ReadFromBuffer()
        {
            // Returns null, not an empty array, when nothing is waiting.
            if (this.LastToReadBuffer == 0)
                return null;

            try
            {
                byte[] Buffer = new byte[this.LastToReadBuffer];

                for (int I = 0; I < this.LastToReadBuffer; ++I)
                    Buffer[I] = this.ToReadBuffer[I];

                // Resetting the count empties the buffer, so each byte is handed out by exactly
                // one call.
                this.LastToReadBuffer = 0;

                return Buffer;
            }
            catch (Exception)
            {
                return null;
            }
        }//ReadFromBuffer()

    }//class SerialPortGeneral
}//namespace TelvoTor
