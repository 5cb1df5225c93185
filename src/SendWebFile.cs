/*
 * Sends one local file to a server over TCP as a single encrypted packet, reporting every step
 * through a BackgroundWorker's progress messages. Connect must succeed before ExchangeMessages,
 * and FreeEverything releases the client afterwards. ExchangeMessages reads the file named by
 * WInfo.CysaNia2 and hashes its bytes. It prefixes a tab-separated info header, encrypts the whole
 * with AES CFB keyed from WInfo.Password, and prepends a plain station header carrying the
 * encrypted length. After sending, it polls the connection until the server reports data ready,
 * the link drops, 30 seconds pass with no traffic, or the worker is cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace TelvoTor
{
    class SendWebFile
    {
        /// <summary>
        /// Used both for progress text (always percent 0) and for polling CancellationPending
        /// between stages.
        /// </summary>
        private BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        //
        //Transmit stuff needs:
        private AESEncryption AESEncrypt;        

        /// <summary>
        /// Hidden so an instance always has a worker and connection info.
        /// </summary>
        private SendWebFile()
        {

        }
        //---------------------------------------------------------------------------
        public SendWebFile(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            //constructor
            Worker = UseWorker;
            WInfo = UseWInfo;
            StartTime = new ECTime();
            StartTime.SetToNow();
            AESEncrypt = new AESEncryption();
            MsgClient = new BasicTCPClient();
        }
        //--------------------------------------------------------------------------
        internal void FreeEverything()
        {
            // Nulling the client makes a second call do nothing, but Connect and ExchangeMessages
            // dereference MsgClient and cannot run after this.
            if (MsgClient != null)
            {
                MsgClient.FreeEverything();
                MsgClient = null;
            }
        }
        //------------------------------------------------------------
        internal bool Connect()
        {
            ECTime TheTime = new ECTime();
            TheTime.SetToNow();
            Worker.ReportProgress(0, "Time: " + TheTime.ToLocalTimeString());
            Worker.ReportProgress(0, "About to connect: " + WInfo.ServerIP);
            // On failure the report includes the client's error text and any input received, then
            // the client is released after a one-second pause.
            if (!MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort))
            {
                String TempS;
                TempS = "<Can't connect to the server.>\r\nServer IP is: " + WInfo.ServerIP + "\r\n\r\n" +
                        MsgClient.GetErrorString() + "\r\n" + MsgClient.GetAllInputS() + "\r\n\r\n";
                Worker.ReportProgress(0, TempS);
                Thread.Sleep(1000);
                MsgClient.FreeEverything();
                return false;
            }
            Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
            return true;
        }
        //--------------------------------------------------------------------------
        internal bool ExchangeMessages()
        {
            //This will exchange the messages with the server
            try
            {
                // A client already shut down ends the exchange before any file work is done.
                if (MsgClient.IsShutDown()) { Worker.ReportProgress(0, "The client has been disconnected."); return false; }
                Worker.ReportProgress(0, " ");
                Worker.ReportProgress(0, "About to send a web file.");
                //
                //Reads a data file to send with the RadiationData header
                //To make a data packet.
                //
                AESEncrypt.SetKey(WInfo.Password);
                byte[] WebBuffer;
                // Null means the file is missing (silently) or reading threw (reported inside
                // ReadFileToBuffer).
                WebBuffer = ReadFileToBuffer(WInfo.CysaNia2);
                if (WebBuffer == null) { return false; }

                //Now hash the code
                String Hash;
                // The hash covers only the raw file bytes, not the info header added below.
                Hash = AESEncrypt.GetHash(WebBuffer, WebBuffer.Length);

                String InfoString;
                // Fields are tab-separated and end with "\t~"; for a 1,000-byte file the fourth
                // field is "1000", the file's plaintext length.
                InfoString = WInfo.ProxyServerSequence + "\t" + "WebFile" + "\t" +
                    WInfo.CysaNia1 + "\t" + WebBuffer.Length + "\t" + Hash + "\t~";

                Worker.ReportProgress(0, "InfoString: " + InfoString);

                Byte[] InfoBuffer;
                InfoBuffer = UTF8Strings.StringToBytes(InfoString);
                if (InfoBuffer == null) { Worker.ReportProgress(0, "InfoBuffer was null."); return false; }

                //Make the encrypt in buffer

                Byte[] EncryptInBuffer = new byte[InfoBuffer.Length + WebBuffer.Length];
                // The first loop leaves EncryptIndex at InfoBuffer.Length - 1, and the increment
                // makes it the first free slot; with a 40-byte header, file bytes land at indices
                // 40 onward.
                int EncryptIndex = 0;
                for (int k = 0; k < InfoBuffer.Length; k++)
                {
                    EncryptInBuffer[k] = InfoBuffer[k];
                    EncryptIndex = k;
                }
                EncryptIndex++;
                for (int k = 0; k < WebBuffer.Length; k++)
                {
                    // Cannot trigger, since the buffer was sized to exactly header plus file
                    // length.
                    if (EncryptIndex >= EncryptInBuffer.Length) { Worker.ReportProgress(0, "This doesn't happen."); return false; }
                    EncryptInBuffer[EncryptIndex] = WebBuffer[k];
                    EncryptIndex++;
                }
                Worker.ReportProgress(0, "EncryptInBuffer.Length: " + EncryptInBuffer.Length.ToString("N0"));
                //
                Byte[] EncryptOutBuffer;
                // Output is 16 bytes (one AES block) longer than the input, and that full length
                // is what the station header announces and what is sent.
                EncryptOutBuffer = new byte[EncryptInBuffer.Length + 16];
                if (!AESEncrypt.CFBEncrypt(EncryptInBuffer, EncryptOutBuffer, EncryptInBuffer.Length))
                { Worker.ReportProgress(0, "Error encrypting ToSendBuffer."); return false; }

                // Cancellation is checked between stages so a cancel stops before the next costly
                // step.
                if (Worker.CancellationPending) { return false; }
                //
                String StationHeader;
                // Unencrypted framing, e.g. station "ABC" with a 1,056-byte encrypted buffer gives
                // ":ABC;1056@".
                StationHeader = ":" + WInfo.StationName + ";" + EncryptOutBuffer.Length + "@";

                Worker.ReportProgress(0, "StationHeader: " + StationHeader);

                Byte[] StationBuffer;
                StationBuffer = UTF8Strings.StringToBytes(StationHeader);
                if (StationBuffer == null) { Worker.ReportProgress(0, "StationBuffer was null."); return false; }

                // Same concatenation pattern as above: header bytes first, then the encrypted
                // bytes from the index after the header's last byte.
                Byte[] ToSendBuffer = new byte[StationBuffer.Length + EncryptOutBuffer.Length];
                Worker.ReportProgress(0, "StationBuffer.Length: " + StationBuffer.Length.ToString("N0"));
                Worker.ReportProgress(0, "EncryptOutBuffer.Length: " + EncryptOutBuffer.Length.ToString("N0"));
                Worker.ReportProgress(0, "ToSendBuffer.Length: " + ToSendBuffer.Length.ToString("N0"));
                EncryptIndex = 0;
                for (int k = 0; k < StationBuffer.Length; k++)
                {
                    ToSendBuffer[k] = StationBuffer[k];
                    EncryptIndex = k;
                }
                EncryptIndex++;
                for (int k = 0; k < EncryptOutBuffer.Length; k++)
                {
                    if (EncryptIndex >= ToSendBuffer.Length) { Worker.ReportProgress(0, "This doesn't happen 2."); return false; }
                    ToSendBuffer[EncryptIndex] = EncryptOutBuffer[k];
                    EncryptIndex++;
                }
                if (Worker.CancellationPending) { return false; }
                // The whole packet goes out in one SendBuffer call; a failure reports the client's
                // error and ends the exchange.
                if (!MsgClient.SendBuffer(ToSendBuffer))
                {
                    Worker.ReportProgress(0, "Could not do SendBuffer in send web file.");
                    Worker.ReportProgress(0, MsgClient.GetErrorString());
                    return false;
                }
                Worker.ReportProgress(0, "Got past Client SendBuffer.");
                //
                if (Worker.CancellationPending) { return false; }
                //
                while (true)
                {
                    // Wait loop: each pass checks cancel and shutdown, pulls pending input, and
                    // echoes any status text from the client.
                    if (Worker.CancellationPending)
                    {
                        Worker.ReportProgress(0, "SendWebFile process was cancelled in the while loop.");
                        return false;
                    }
                    if (MsgClient.IsShutDown()) { Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected."); return false; }
                    MsgClient.FillIncomingLines();
                    String TempOut;
                    TempOut = MsgClient.GetStatusString();
                    if (TempOut != "")
                    {
                        Worker.ReportProgress(0, TempOut);
                    }
                    Double Delay;
                    // Measured since the client's last read or write, so any incoming traffic
                    // restarts the 30-second window.
                    Delay = MsgClient.GetLastReadWriteTimeSeconds();
                    if (Delay > 30.0)
                    {
                        Worker.ReportProgress(0, " "); Worker.ReportProgress(0, " ");
                        Worker.ReportProgress(0, "Timed out waiting for the server on Send Web File.");
                        Worker.ReportProgress(0, "Delay time is: " + Delay.ToString("N1") + " seconds.");
                        Thread.Sleep(1000);
                        return false;
                    }
                    if (Worker.CancellationPending) { return false; }
                    // The only path that returns true; the sleep below makes polling roughly every
                    // 100 ms.
                    if (MsgClient.DataIsReady()) { Worker.ReportProgress(0, "Got Data is ready response."); return true; }
                    if (Worker.CancellationPending) { return false; }
                    Thread.Sleep(100);
                }
            }
            catch (Exception e1) { Worker.ReportProgress(0, "Error in ExchangeMessages() for sending the web file."); return false; }
            //
        }
        //---------------------------------------------------------------
        private Byte[] ReadFileToBuffer(String FileName)
        {
            // A missing file returns null without a progress message, unlike read errors.
            if (!File.Exists(FileName)) { return null; }
            try
            {
                // The buffer is sized from the stream length and filled with a single Read call.
                FileStream RFile = File.OpenRead(FileName);
                Byte[] Buff = new byte[RFile.Length];
                RFile.Read(Buff, 0, Buff.Length);
                RFile.Close();
                return Buff;
            }
            catch (Exception e2)
            {
                Worker.ReportProgress(0, "Error in ReadFileToBuffer: ");
                Worker.ReportProgress(0, e2.Message);
                return null;
            }
        }
        //---------------------------------------------------------------
    }
}
