/*
 * Drives a firmware update of a USB HID device. If needed it downloads an encrypted firmware file,
 * then opens the device, unpacks the file in memory and hands it to a HexFileReader built on this
 * form, whose SendNewRecords does the writing. Traffic in both directions uses 64-byte frames: a
 * 0x55 start byte, a message number, a big-endian sequence number, a payload, a 16-bit additive
 * checksum in bytes 61 and 62, and 0xFF in byte 63. While the device is open, a 50 ms CheckTimer
 * pulls raw reads into a ring buffer, extracts validated frames and updates WaitingOnFlash,
 * ErrorStatus and RecentPingValue, which outside code polls through the getters. OpenUSB must
 * succeed before any send, and closing the window only hides it, so the instance and its state
 * persist.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;


namespace TelvoTor {
    public partial class WiGiBootLoaderForm : Form {
        /// <summary>
        /// Message numbers carried in byte 1 of every frame; each send method writes its own number
        /// there and starts its checksum with it, and ProcessOneMessage dispatches received frames
        /// on it.
        /// </summary>
        private const uint MessageNumberBoot = 0x2;
        private const uint MessageNumberSendRowData52 = 0x04;
        private const uint MessageNumberSendRowData44 = 0x05;
        private const uint MessageNumberError = 0x06;
        private const uint MessageNumberFlashRowFinished = 0x07;
        private const uint MessageNumberPing = 0x08;
        private const uint MessageNumberCPM = 0x09;
        private const uint MessageNumberString = 0x0a;
        private const uint MessageNumberVersionRequest = 0x0b;

        private MainForm MForm;
        
        /// <summary>
        /// Cleared by ReadToInBuffer after more than 5 seconds without data; once false, OpenUSB,
        /// ReadToInBuffer and CheckTimer_Tick do nothing, and only the constructor sets it true.
        /// </summary>
        private bool IsEnabled;
        /// <summary>
        /// Ring buffer of raw received bytes: InBufferEnd is where the next byte goes,
        /// InBufferStart is the first unconsumed byte, and the two being equal means empty.
        /// </summary>
        private byte[] InBuffer;
        /// <summary>
        /// Receives one 64-byte frame copied out of InBuffer by IsValidMessage; it has 65 slots but
        /// only indices 0 to 63 are filled.
        /// </summary>
        private byte[] MessageBuffer;
        /// <summary>
        /// Shared by every send method, which builds one 64-byte frame here and writes it before
        /// returning.
        /// </summary>
        private byte[] OutBuffer;
        /// <summary>
        /// Set by the Escape key handler and never cleared in this class; CheckEvents reports it so
        /// long steps can stop.
        /// </summary>
        private bool Cancelled;
        private int InBufferStart;
        private int InBufferEnd;
        OpenHidInfo Info;
        /// <summary>
        /// Running count of bytes accepted by ReadToInBuffer since the last OpenUSB.
        /// </summary>
        long TotalBytesRead;
        private DateTime LastReadTime;
        private DateTime LastTimerCheckTime;
        /// <summary>
        /// Counts frames that passed IsValidMessage since OpenUSB; ProcessOneMessage compares it
        /// with 0xFF00 when handling sequence wraparound.
        /// </summary>
        private uint MessagesReceived;
        private uint LastMessageInSequence;
        private DateTime LastValidMessageTime;
        /// <summary>
        /// Sequence stamped into bytes 2 and 3 of each outgoing frame, kept in the range 0 to
        /// 0x3FFF.
        /// </summary>
        private uint OutSequence;
        /// <summary>
        /// Last 32-bit value from a device error frame, reset to 0 by OpenUSB.
        /// </summary>
        private uint ErrorStatus;
        
        private DiamondVeryLight DiamondEnc;
        private HexFileReader HexReader;
        /// <summary>
        /// Cleared by ProcessOneMessage when a flash-row-finished frame arrives; only
        /// SetWaitingOnFlash sets it true.
        /// </summary>
        private bool WaitingOnFlash;
        /// <summary>
        /// Byte 4 of the latest ping frame received; HowManyPings counts such frames.
        /// </summary>
        private uint RecentPingValue;
        private int HowManyPings;

        /// <summary>
        /// Download form created by DownloadHexFile, polled by DownloadTimer_Tick and released by
        /// FreeEverything.
        /// </summary>
        private GetHttpForm HexFileHttpForm;

        private WiGiBootLoaderForm()
        {
            InitializeComponent();
        }

        //Constructor
        internal WiGiBootLoaderForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            // 32768 bytes holds 512 received frames before the ring buffer overruns.
            InBuffer = new byte[32768];
            OutBuffer = new byte[64];       //Produces 1 message.
            MessageBuffer = new byte[65];

            LastReadTime = DateTime.Now;
            IsEnabled = true;
        }//End of constructor.

        /// <summary>
        /// Pumps pending window messages so an Escape press is seen during long work, then returns
        /// false once Cancelled is set; callers end their step on false.
        /// </summary>
        internal bool CheckEvents()
        {
            Application.DoEvents();
            if (Cancelled)
            {
                return false;
            }
            return true;
        }

        internal void ShowStatus(string Status)
        {
            MainTextBox.AppendText(Status + "\r\n");
        }

        /// <summary>
        /// Reports whether the device handle is usable; an invalid handle is dropped to null so
        /// later null checks treat the device as gone.
        /// </summary>
        internal bool HasOpenFileHandle()
        {
            if (Info.DeviceHandle == null)
            {
                return false;
            }
            if (Info.DeviceHandle.IsInvalid)
            {
                Info.DeviceHandle = null;  //Set to null if user unplugs the device.
                return false;
            }
            return true;
        }

        /// <summary>
        /// These accessors expose state that ProcessOneMessage and OpenUSB update, so code outside
        /// the form can poll it.
        /// </summary>
        internal DateTime GetLastValidMessageTime()
        {
            return LastValidMessageTime;
        }

        internal UInt32 GetErrorStatus()
        {
            return ErrorStatus;
        }

        internal UInt32 GetRecentPingValue()
        {
            return RecentPingValue;
        }

        internal bool GetWaitingOnFlash()
        {
            return WaitingOnFlash;
        }

        internal void SetWaitingOnFlash(bool SetTo)
        {
            WaitingOnFlash = SetTo;
        }

        /// <summary>
        /// Stops polling, closes the device handle if still valid and releases any download form;
        /// each resource is checked and nulled, so repeated calls do no harm.
        /// </summary>
        internal void FreeEverything()
        {
            CheckTimer.Stop();
            if (Info.DeviceHandle != null)
            {
                if (!Info.DeviceHandle.IsInvalid)
                {
                    Info.DeviceHandle.Close();
                }
                // The null is what HasOpenFileHandle, ReadToInBuffer and CheckTimer_Tick test, so
                // they stop using the closed handle.
                Info.DeviceHandle = null;       //Required.
            }
            if (HexFileHttpForm != null)
            {
                if (!HexFileHttpForm.IsDisposed)
                {
                    HexFileHttpForm.FreeEverything();
                }
                HexFileHttpForm = null;
            }
        }//End of FreeEverything().

        /// <summary>
        /// Resets all link state and looks up the device; on success it sends a version request,
        /// starts 50 ms polling and returns true, otherwise it reports why and returns false.
        /// </summary>
        internal bool OpenUSB()
        {
            if (!IsEnabled)
            {
                return false;
            }
            // Releasing first stops the old timer and handle, so a reopen starts from an empty
            // ring buffer and sequence 0.
            FreeEverything();

            ErrorStatus = 0;
            InBufferStart = 0;
            InBufferEnd = 0;
            MessagesReceived = 0;
            LastMessageInSequence = 0;
            OutSequence = 0;
            LastValidMessageTime = DateTime.Now;
            LastTimerCheckTime = DateTime.Now;
            LastReadTime = DateTime.Now;

            Info = new OpenHidInfo();
            Info.DevicePathName = "";
            Info.DeviceHandle = null;
            string ResultText = "";

            try
            {
                ShowStatus("Started USB.");        //debug

                // Vendor and product IDs passed to the HID lookup, which returns the handle and
                // report lengths in Info.
                UInt32 VID = 0x4D8;
                UInt32 PID = 0xF8F6;
                TotalBytesRead = 0;
                ResultText = "";  //This has to be blank to check for PID, VID correct.
                Info = UsbHid.GetDeviceHandle(ref ResultText, VID, PID);

                ResultText = "";  //Set to blank for no error report when reading.
                // A report length below 1 is treated as a failed open and releases everything; it
                // is tested before the handle null check.
                if (Info.InReportLength < 1)
                {
                    ShowStatus("Could not open the Wi Gi USB connection.");
                    FreeEverything();
                    return false;
                }
                // A null handle with a usable report length is reported as the device not found
                // and returns without FreeEverything.
                if (Info.DeviceHandle == null)
                {
                    ShowStatus("The Wi Gi was not found.");
                    return false;
                }

                LastReadTime = DateTime.Now;

                ShowStatus("Found the Wi Gi.");

                //Get device status message to force the device into synch.
                SendVersionRequestMessage();

                // Polling starts last, once the handle is known good and the first frame has been
                // written.
                CheckTimer.Interval = 50;
                CheckTimer.Start();

                return true;
            }
            catch (Exception e)
            {
                ShowStatus("Error in opening USB connection to the Wi-Gi:");
                ShowStatus(e.Message);
                ShowStatus(ResultText);
                FreeEverything();
                return false;
            }

        }//end of OpenUSB().

        /// <summary>
        /// Does one HID read and appends its bytes to the ring buffer; returns the byte count, 0
        /// when disabled, empty or overrun, and -1 when an exception is caught.
        /// </summary>
        internal int ReadToInBuffer()
        {
            if (!IsEnabled)
            {
                return 0;
            }
            string ResultText = "";

            if (Info.DeviceHandle == null)
            {
                return 0;
            }

            try
            {
                byte[] ReceiveByteArray = new byte[16];
                int BytesRead = UsbHid.ReadData(ref ResultText, Info, ref ReceiveByteArray, 64);
                DateTime Now = DateTime.Now;
                if (BytesRead <= 0)
                {
                    // An empty read alone returns 0; only when more than 5 seconds have passed
                    // since the last successful read is the link disabled, which stops all later
                    // polling.
                    if (Now.Subtract(LastReadTime).TotalSeconds > 5)
                    {
                        IsEnabled = false;
                        ShowStatus("Wi-Gi is unplugged or is not");
                        ShowStatus("sending any data.");
                        return 0;
                    }
                    return 0;
                }
                LastReadTime = Now;

                TotalBytesRead += BytesRead;

                if (ResultText != "")
                {
                    ShowStatus(ResultText);
                }

                int I;
                // Each byte advances InBufferEnd, wrapping at 32768; if it reaches InBufferStart
                // the writer has caught up with unread data, so copying stops and the rest of this
                // read is dropped.
                for (I = 0; I < BytesRead; I++)
                {
                    InBuffer[InBufferEnd] = ReceiveByteArray[I];
                    InBufferEnd++;
                    if (InBufferEnd >= InBuffer.Length)
                    {
                        InBufferEnd = 0;
                    }
                    if (InBufferEnd == InBufferStart)
                    {
                        ShowStatus("Error: The InBuffer was over-run.");
                        return 0;
                    }
                }//end of I loop.

                return BytesRead;

            }//End of try.
            catch (Exception e)
            {
                ShowStatus("Error in USB ReadToInBuffer():");
                ShowStatus(e.Message);
                return -1;
            }

        }//End of ReadToInBuffer().

        /// <summary>
        /// Closing is cancelled and the window hidden, so the same instance, its device handle and
        /// its timers stay alive for later use.
        /// </summary>
        private void WiGiBootLoaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Runs every 50 ms while the device is open: sends a ping at most once per second, then
        /// handles up to 32 received frames.
        /// </summary>
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (Info.DeviceHandle == null)
            {
                return;
            }
            if (Info.DeviceHandle.IsInvalid)
            {
                return;
            }

            // Stopped while processing so no further tick runs until this one ends; the finally
            // block restarts it even if an exception escapes.
            CheckTimer.Stop(); //Stop the timer. 

            try
            {
                //Send a ping 1 time per sec.  It can be used to keep track of firmware version.
                if (DateTime.Now.Subtract(LastTimerCheckTime).TotalSeconds >= 1.0)
                {
                    SendPingMessage();
                    LastTimerCheckTime = DateTime.Now;
                }

                int I;
                // Caps the work per tick at 32 frames; the loop ends early once ProcessOneMessage
                // finds no complete valid frame.
                for (I = 0; I < 32; I++)
                {
                    if (!ProcessOneMessage())
                    {
                        break;
                    }
                }
            }
            finally
            {
                CheckTimer.Start(); //Start the timer again.
            }
         }
           
        /// <summary>
        /// Tops up the ring buffer, takes one validated frame and acts on its message number;
        /// returns false only when no valid frame could be taken, so unknown message numbers still
        /// count as handled.
        /// </summary>
        private bool ProcessOneMessage()
        {
            string MessageString = "";

            int I;
            // Up to 16 reads, stopping at the first one that returns nothing or fails.
            for (I = 0; I < 16; I++)
            {
                if(ReadToInBuffer() < 1)
                {
                    break;
                }
            }

            if (!IsValidMessage())
            {
                return false;
            }
            MessagesReceived++;
           
            // Sequence is big-endian in bytes 2 and 3, e.g. 0x01 and 0x2C give 300.
            UInt32 ReceivedSeq = MessageBuffer[2];
            ReceivedSeq <<= 8;
            ReceivedSeq |= MessageBuffer[3];

            // Example: with MessagesReceived at 0xFF01 and a received sequence of 3,
            // LastMessageInSequence becomes 0 rather than 3.
            if (MessagesReceived > 0xFF00 && ReceivedSeq < 5)
            { //Seq starts at 5.  Seq gets set back to 5 a little over each 0x4000 Messages.  So this
                //compensates for that before resetting LastMessageInSequence.
                LastMessageInSequence = 0;
            }
            else
            {
                LastMessageInSequence = ReceivedSeq;
            }
            
           // The value in byte 4 of a ping frame is what GetRecentPingValue returns.
           if(MessageBuffer[1] == MessageNumberPing)
            {
                HowManyPings++;
                RecentPingValue = MessageBuffer[4];
                return true;
            }

            if (MessageBuffer[1] == MessageNumberString)
            {
                MessageString = "";
                int J;
                // Text runs from byte 4 up to a zero byte; it is shown only when such a zero
                // appears at or before byte 60.
                for (J = 4; J < 61; J++)
                {
                    if (MessageBuffer[J] == 0)
                    {
                        ShowStatus(" ");
                        ShowStatus("Message from Wi-Gi:");
                        ShowStatus(MessageString);
                        ShowStatus(" ");
                        break;
                    }
                    else
                    {
                        // Each byte becomes the char with the same code value, so 0xE9 becomes
                        // U+00E9.
                        char UseChar = (char)MessageBuffer[J];
                        MessageString = MessageString + char.ToString(UseChar);
                    }
                }//End of J loop.
                return true;
            }//End of is string message.

            // Clearing this lets code polling GetWaitingOnFlash move on.
            if (MessageBuffer[1] == MessageNumberFlashRowFinished)
            {
                WaitingOnFlash = false;
                return true;
            }

            if (MessageBuffer[1] == MessageNumberError)
            {
                ShowStatus("Received an error message from the Wi-Gi.");
                // Bytes 4 to 7 form a big-endian 32-bit status, e.g. 00 00 01 2C gives 0x12C,
                // shown in hex.
                ErrorStatus = MessageBuffer[4];
                ErrorStatus <<= 8;
                ErrorStatus |= MessageBuffer[5];
                ErrorStatus <<= 8;
                ErrorStatus |= MessageBuffer[6];
                ErrorStatus <<= 8;
                ErrorStatus |= MessageBuffer[7];
                ShowStatus("Error Status: " + ErrorStatus.ToString("X"));
                return true;
            }
            // Frames with any other message number are accepted and ignored.
            return true;
        }//End of ProcessOneMessage().

        /// <summary>
        /// Tries to take one frame from the ring buffer into MessageBuffer; it consumes 64 bytes
        /// only when the frame has its end marker and a matching sum.
        /// </summary>
        private bool IsValidMessage()
        {
            if (InBufferEnd == InBufferStart)
            {   //No data in InBuffer.
                return false; //no more messages.
            }
            // Frames start with 0x55; any other leading bytes are discarded by FindMessageStart.
            if (InBuffer[InBufferStart] != 0x55)
            {   //Find start of message.
                if (!FindMessageStart())
                {
                    return false;
                }
            }
            //Fill up MessageBuffer with a message.
            int WhereInMessageBuffer = InBufferStart;
            int I;
            // Copies 64 bytes from InBufferStart without moving it, so a frame that is still
            // arriving stays in place and is retried on a later call.
            for (I = 0; I < 64; I++)
            {
                if (InBufferEnd == WhereInMessageBuffer)
                {   //No more data in InBuffer.
                    return false; //no more messages.
                }
                MessageBuffer[I] = InBuffer[WhereInMessageBuffer];
                WhereInMessageBuffer++;
                if (WhereInMessageBuffer >= InBuffer.Length)
                {
                    WhereInMessageBuffer = 0;
                }
            }

            // A wrong end marker or checksum advances only one byte, so a 0x55 inside data is
            // passed over and the next call searches for the following 0x55.
            if (MessageBuffer[63] != 0xFF)
            {
                ShowStatus("MessageBuffer[63] != 0xFF. Skipping past corrupt message.");   //debug
                InBufferStart++;
                if (InBufferStart >= InBuffer.Length)
                {
                    InBufferStart = 0;
                }
                return false;
            }
            if (!IsValidSum())
            {
                ShowStatus("Invalid Sum. Skipping past corrupt message.");   //debug
                InBufferStart++;
                if (InBufferStart >= InBuffer.Length)
                {
                    InBufferStart = 0;
                }
                return false;
            }

            // Consumes the whole frame, wrapping: InBufferStart 32736 becomes 32800 - 32768 = 32.
            InBufferStart += 64;
            if (InBufferStart >= InBuffer.Length)
            {
                InBufferStart -= InBuffer.Length;
            }

            // Set only here, so GetLastValidMessageTime gives the time since a frame last passed
            // both checks.
            LastValidMessageTime = DateTime.Now;

            return true;
        }//End of IsValidMessage().

        /// <summary>
        /// Moves InBufferStart forward to the next 0x55, zeroing each byte it passes; returns false
        /// if the buffer empties first, and the loop bound limits the scan to one lap.
        /// </summary>
        private bool FindMessageStart()
        {
            int I;
            for (I = 0; I < InBuffer.Length; I++)
            {
                if (InBufferStart == InBufferEnd)
                {   //No more data in InBuffer.
                    return false; //no more messages.
                }
                if (InBuffer[InBufferStart] == 0x55)
                {
                    return true;  //Found message start. It is now in position 0.
                }

                //No good.  Zero it out and go foreward.
                InBuffer[InBufferStart] = 0;
                InBufferStart++;
                if (InBufferStart >= InBuffer.Length)
                {
                    InBufferStart = 0;
                }
            }
            //Won't happen.
            ShowStatus("Went past end in FindMessageStart().");   //debug
            return false;
        }//End of FindMessageStart().

        /// <summary>
        /// The sum is the plain total of bytes 1 through 60, compared with the big-endian value in
        /// bytes 61 and 62; 60 bytes of at most 255 total 15300, which fits in 16 bits.
        /// </summary>
        private bool IsValidSum()
        {
            UInt32 CalculatedSum = MessageBuffer[1];  //MessageBuffer[0] = 0x55.

            int I;
            for (I = 2; I < 61; I++)
            {
                CalculatedSum = CalculatedSum + MessageBuffer[I];
            }

            UInt32 GivenSum = MessageBuffer[61];
            GivenSum = GivenSum << 8;
            GivenSum = GivenSum | MessageBuffer[62];

            if (GivenSum == CalculatedSum)
            {
                return true;
            }
            return false;
        }//End of IsValidSum().

        /// <summary>
        /// Builds and writes a frame with no payload, so only the message number and sequence add
        /// to the checksum.
        /// </summary>
        internal void SendVersionRequestMessage()
        {

            OutBuffer[0] = 0x55;
            OutBuffer[1] = (byte)MessageNumberVersionRequest;

            UInt32 Sum = MessageNumberVersionRequest;

            // Sequence goes out big-endian before incrementing, e.g. OutSequence 0x0102 writes
            // 0x01, 0x02 and makes the sum 11 + 1 + 2 = 14.
            byte UseByte = (byte)(OutSequence >> 8);
            OutBuffer[2] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(OutSequence & 0xFFu);
            OutBuffer[3] = UseByte;
            Sum = Sum + UseByte;
            // Example: 0x3FFF + 1 = 0x4000, which the mask turns into 0.
            OutSequence++;
            OutSequence = OutSequence & 0x3FFFu;  //0x3FFF is max.

            //Do not use bytes [4] - [7].
            int I;
            for (I = 4; I < 61; I++)
            {
                OutBuffer[I] = 0;
            }

            // Sum split big-endian, e.g. 14 gives 0x00, 0x0E; byte 63 carries the 0xFF end marker
            // that IsValidMessage checks on received frames.
            OutBuffer[61] = (byte)(Sum >> 8);
            OutBuffer[62] = (byte)(Sum & 0xFFu);
            OutBuffer[63] = 0xFF;

            string ResultText = "";
            int Temp = UsbHid.WriteData64(ref ResultText, Info, OutBuffer);
            // A zero result is treated as a failed write and only reported; nothing is retried and
            // the sequence stays advanced.
            if (Temp == 0)
            {
                ShowStatus("Error on WriteData64().");   //debug
                ShowStatus(">" + ResultText + "<");
            }


        }//End of SendVersionRequestMessage().

        /// <summary>
        /// Same empty frame with the ping number; CheckTimer_Tick sends it once a second.
        /// </summary>
        internal void SendPingMessage()
        {

            OutBuffer[0] = 0x55;
            OutBuffer[1] = (byte)MessageNumberPing;

            UInt32 Sum = MessageNumberPing;

            byte UseByte = (byte)(OutSequence >> 8);
            OutBuffer[2] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(OutSequence & 0xFFu);
            OutBuffer[3] = UseByte;
            Sum = Sum + UseByte;
            OutSequence++;
            OutSequence = OutSequence & 0x3FFFu;  //0x3FFF is max.

            //Do not use bytes [4] - [7].
            int I;
            for (I = 4; I < 61; I++)
            {
                OutBuffer[I] = 0;
            }

            OutBuffer[61] = (byte)(Sum >> 8);
            OutBuffer[62] = (byte)(Sum & 0xFFu);
            OutBuffer[63] = 0xFF;

            string ResultText = "";
            int Temp = UsbHid.WriteData64(ref ResultText, Info, OutBuffer);
            if (Temp == 0)
            {
                ShowStatus("Error on WriteData64().");   //debug
                ShowStatus(">" + ResultText + "<");
            }


        }//End of SendPingMessage().

        /// <summary>
        /// Same empty frame with the boot number; a failed write is reported but not returned to
        /// the caller.
        /// </summary>
        internal void SendBootMessage()
        {

            OutBuffer[0] = 0x55;
            OutBuffer[1] = (byte)MessageNumberBoot;

            UInt32 Sum = MessageNumberBoot;

            byte UseByte = (byte)(OutSequence >> 8);
            OutBuffer[2] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(OutSequence & 0xFFu);
            OutBuffer[3] = UseByte;
            Sum = Sum + UseByte;
            OutSequence++;
            OutSequence = OutSequence & 0x3FFFu;  //0x3FFF is max.

            //Do not use bytes [4] - [7].
            int I;
            for (I = 4; I < 61; I++)
            {
                OutBuffer[I] = 0;
            }

            OutBuffer[61] = (byte)(Sum >> 8);
            OutBuffer[62] = (byte)(Sum & 0xFFu);
            OutBuffer[63] = 0xFF;

            string ResultText = "";
            int Temp = UsbHid.WriteData64(ref ResultText, Info, OutBuffer);
            if (Temp == 0)
            {
                ShowStatus("Error on WriteData64().");   //debug
                ShowStatus(">" + ResultText + "<");
            }


        }//End of SendBootMessage().

        /// <summary>
        /// Sends 52 data bytes with a 32-bit address; any other array length throws, and false is
        /// returned only when the write fails.
        /// </summary>
        internal bool SendRowData52(byte[] RowData, UInt32 Address)
        {
            if (RowData.Length != 52)
            {
                throw new Exception("RowData.Length != 52");
            }

            OutBuffer[0] = 0x55;
            OutBuffer[1] = (byte)MessageNumberSendRowData52;

            UInt32 Sum = MessageNumberSendRowData52;

            byte UseByte = (byte)(OutSequence >> 8);
            OutBuffer[2] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(OutSequence & 0xFFu);
            OutBuffer[3] = UseByte;
            Sum = Sum + UseByte;
            OutSequence++;
            OutSequence = OutSequence & 0x3FFFu;  //0x3FFF is max.

            // Address goes big-endian into bytes 4 to 7, e.g. 0x00001C40 gives 00 00 1C 40, each
            // byte added to the sum.
            UseByte = (byte)((Address >> 24) & 0xFF);
            OutBuffer[4] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)((Address >> 16) & 0xFF);
            OutBuffer[5] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)((Address >> 8) & 0xFF);
            OutBuffer[6] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(Address & 0xFF);
            OutBuffer[7] = UseByte;
            Sum = Sum + UseByte;

            int FromWhere = 0;
            int I;
            // Data fills bytes 8 to 59, and the FromWhere check confirms exactly 52 bytes were
            // copied.
            for (I = 8; I < 60; I++)
            {  //0 - 51 into 8 - 59.
                OutBuffer[I] = RowData[FromWhere];
                Sum = Sum + OutBuffer[I];
                FromWhere++;
            }
            if (FromWhere != 52)
            {
                throw new Exception("Where != 52");
            }

            OutBuffer[61] = (byte)(Sum >> 8);
            OutBuffer[62] = (byte)(Sum & 0xFFu);
            OutBuffer[63] = 0xFF;

            string ResultText = "";
            int Temp = UsbHid.WriteData64(ref ResultText, Info, OutBuffer);
            if (Temp == 0)
            {
                ShowStatus("Error on WriteData64().");   //debug
                ShowStatus(">" + ResultText + "<");
                return false;
            }

            return true;
        }//End of SendRowData52().

        /// <summary>
        /// Sends only the first 44 bytes of a 52-byte array; the length check still requires 52,
        /// and bytes 52 to 60 are zeroed, so they add nothing to the sum.
        /// </summary>
        internal bool SendRowData44(byte[] RowData, UInt32 Address)
        {
            if (RowData.Length != 52)
            {
                throw new Exception("RowData.Length != 52");
            }

            OutBuffer[0] = 0x55;
            OutBuffer[1] = (byte)MessageNumberSendRowData44;

            UInt32 Sum = MessageNumberSendRowData44;

            byte UseByte = (byte)(OutSequence >> 8);
            OutBuffer[2] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(OutSequence & 0xFFu);
            OutBuffer[3] = UseByte;
            Sum = Sum + UseByte;
            OutSequence++;
            OutSequence = OutSequence & 0x3FFFu;  //0x3FFF is max.

            UseByte = (byte)((Address >> 24) & 0xFF);
            OutBuffer[4] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)((Address >> 16) & 0xFF);
            OutBuffer[5] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)((Address >> 8) & 0xFF);
            OutBuffer[6] = UseByte;
            Sum = Sum + UseByte;
            UseByte = (byte)(Address & 0xFF);
            OutBuffer[7] = UseByte;
            Sum = Sum + UseByte;

            int FromWhere = 0;
            int I;
            for (I = 8; I < 52; I++)
            {  //Send 44 bytes.
                OutBuffer[I] = RowData[FromWhere];
                Sum = Sum + OutBuffer[I];
                FromWhere++;
            }
            if (FromWhere != 44)
            {
                throw new Exception("Where != 44");
            }

            OutBuffer[52] = 0;
            OutBuffer[53] = 0;
            OutBuffer[54] = 0;
            OutBuffer[55] = 0;
            OutBuffer[56] = 0;
            OutBuffer[57] = 0;
            OutBuffer[58] = 0;
            OutBuffer[59] = 0;
            OutBuffer[60] = 0;

            OutBuffer[61] = (byte)(Sum >> 8);
            OutBuffer[62] = (byte)(Sum & 0xFFu);
            OutBuffer[63] = 0xFF;

            string ResultText = "";
            int Temp = UsbHid.WriteData64(ref ResultText, Info, OutBuffer);
            if (Temp == 0)
            {
                ShowStatus("Error on WriteData64().");   //debug
                ShowStatus(">" + ResultText + "<");
                return false;
            }

            return true;
        }//End of SendRowData44().

        //----------------------------------------------------

        internal bool InstallGCFile(bool DownloadedHexFile)
        {
            // A call with DownloadedHexFile false always starts a fresh download and returns
            // false; DownloadTimer_Tick calls back with true once the file is saved, and only such
            // a call opens the device, unpacks the file and sends it.
            string ResultText = "";

            string WiGiFileName = MForm.GetMainDataDirectoryFixed() + "WiGi.enc";

            if (!File.Exists(WiGiFileName))
            {
                 DownloadHexFile();
                return false;
            }

            if (!DownloadedHexFile)
            {
                 DownloadHexFile();
                return false;
            }


            // Fresh instances for each install; the hex reader is given this form.
            DiamondEnc = new DiamondVeryLight();
            HexReader = new HexFileReader(this);

            DateTime StartTime = DateTime.Now;

            // Shown before opening so the status lines from OpenUSB are visible.
            Show();
            BringToFront();

            if (!OpenUSB())
            {
                ResultText = "Error: Could not open the connection to the Wi-Gi. Make sure the USB cable is plugged in to this computer.";
                MessageBox.Show(ResultText, "GeigerGraph", MessageBoxButtons.OK);
                return false;
            }
            // Between steps, CheckEvents lets an Escape press end the install with false.
            if (!CheckEvents())
            {
                return false;
            }

            bool ContinueThis = ReadHexFileFromEncFile();
            if (!ContinueThis)
            {
                ResultText = "Error. Could not read the firmware hex file. Try downloading it again.";
                MessageBox.Show(ResultText, "GeigerGraph", MessageBoxButtons.OK);
                return false;
            }
            if (!CheckEvents())
            {
                return false;
            }

            // SendNewRecords reports its own errors, so only false is returned here.
            if (!HexReader.SendNewRecords())
            {
                return false; //Already displays error message in SendNewRecords().
            }

            DateTime FinishTime = DateTime.Now;
            TimeSpan UseSpan = FinishTime.Subtract(StartTime);
            ShowStatus("Time to write data in seconds: " + UseSpan.TotalSeconds.ToString("N1"));      //debug

            // The device is released and polling stopped before the completion message and before
            // MForm is told to re-enable its other form.
            FreeEverything();

            ResultText = "That completes updating the Wi-Gi.";
            MessageBox.Show(ResultText, "GeigerGraph", MessageBoxButtons.OK);
            MForm.ReEnableGeigerCounterForm();
            return true;

        }//End of InstallGCFile().

        /// <summary>
        /// Decrypts the saved file into memory, decompresses it into a second stream and has
        /// HexReader parse it, returning false at the first failing stage.
        /// </summary>
        private bool ReadHexFileFromEncFile()
        {
            string EncryptedFileName = MForm.GetMainDataDirectoryFixed() + "WiGi.enc";
            ShowStatus("Reading Wi-Gi firmware from file...");     //debug

            string Password = "FIRMWARE_PASSWORD_PLACEHOLDER";
            MemoryStream OutCompressedStream = new MemoryStream();
            MemoryStream OutHexDataStream = new MemoryStream();

            try
            {

                if (!CompressEncrypt.ReadFileFromEncryptedToMemStream(EncryptedFileName, OutCompressedStream, Password))
                {
                    return false;
                }

                // Each stage leaves its stream positioned at the end, so it is rewound before the
                // next stage reads from the start.
                OutCompressedStream.Seek(0, SeekOrigin.Begin);

                if (!CompressEncrypt.ReadFileFromCompressedMemStreamToMemStream(OutCompressedStream, OutHexDataStream))
                {
                    return false;
                }

                OutHexDataStream.Seek(0, SeekOrigin.Begin);

                if (!HexReader.ReadMemStreamForHexLines(OutHexDataStream))
                {
                    return false;
                }

            }
            finally
            {
                // Both memory streams are released whether a stage failed, returned early or
                // threw.
                OutCompressedStream.Close();
                OutCompressedStream.Dispose();
                OutHexDataStream.Close();
                OutHexDataStream.Dispose();
            }

            return true;
        }//End of ReadHexFileFromEncFile().


        /// <summary>
        /// The form has KeyPreview on, so Escape reaches this handler whichever control has focus.
        /// </summary>
        private void WiGiBootLoaderForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Cancelled = true;
            }
        }

        /// <summary>
        /// Replaces any earlier download form, starts fetching the firmware file into the data
        /// directory and polls it each second through DownloadTimer.
        /// </summary>
        private void DownloadHexFile()
        {

            if (HexFileHttpForm != null)
            {
                if (!HexFileHttpForm.IsDisposed)
                {
                    HexFileHttpForm.FreeEverything();
                }
                HexFileHttpForm = null;
            }

            HexFileHttpForm = new GetHttpForm(MForm);
            string FileURI = @"http://www.device-updates.example/WiGi.enc";
            string FilePathAndName = MForm.GetMainDataDirectoryFixed() + "WiGi.enc";
            HexFileHttpForm.StartHttp(FileURI, FilePathAndName, true);

            DownloadTimer.Interval = 1000;
            DownloadTimer.Start();

        }//End of DownloadHexFile().

        /// <summary>
        /// Stops polling when the download form is missing, disposed or reports an error or cancel;
        /// when the file is done it hides and frees that form and then starts the install.
        /// </summary>
        private void DownloadTimer_Tick(object sender, EventArgs e)
        {
            if (HexFileHttpForm == null)
            {
                ShowStatus("There was an error downloading the firmware file.");
                DownloadTimer.Stop();
                return;
            }
            if (HexFileHttpForm.IsDisposed)
            {
                ShowStatus("There was an error downloading the firmware file.");
                DownloadTimer.Stop();
                return;
            }
            if (HexFileHttpForm.GetHadErrorOrCancel())
            {
                ShowStatus("There was an error downloading the firmware file.");
                DownloadTimer.Stop();
                return;
            }
            if (HexFileHttpForm.GetFileIsDone())
            {
                DownloadTimer.Stop();
                ShowStatus("The firmware file has been downloaded.");
                HexFileHttpForm.Hide();  //Hide to stop progress bar double displaying.
                HexFileHttpForm.FreeEverything();
                // With true passed, this call downloads again only if the file is missing.
                InstallGCFile(true);
            }
        }//End of DownloadTimer_Tick().
    }
}
