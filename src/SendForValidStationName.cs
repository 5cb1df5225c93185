/*
 * Asks a server whether the configured station name is valid. It uses the same encrypted
 * request-and-poll exchange over BinaryTcpClient as the public-key request, but sends the station
 * name as payload. The caller constructs it with a BackgroundWorker and RNWorkerInfo, calls
 * Connect, then ExchangeMessages, reads the server's answer through GetStationValid and releases
 * the connection with FreeEverything. The answer is kept as the raw payload string; nothing here
 * interprets it. Failures, cancellation and timeouts are reported through the worker and end in
 * false.
 */
using System;
using System.ComponentModel;

namespace TelvoTor
{
    internal class SendForValidStationName
    {
        private BackgroundWorker Worker;
        private RNWorkerInfo     WInfo;
        /// <summary>
        /// Holds the raw reply payload; empty until a reply with the matching command arrives.
        /// </summary>
        private string           StationValid = "";
        private BinaryTcpClient  MsgClient;
        private ECTime           StartTime;

        private SendForValidStationName()
        {
        }

        public SendForValidStationName(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            Worker       = UseWorker;
            WInfo        = UseWInfo;
            StartTime    = new ECTime();
            StartTime.SetToNow();

            MsgClient = new BinaryTcpClient();
        }

        /// <summary>
        /// Nulls MsgClient after freeing it, so repeated calls are harmless; no other method checks
        /// for null.
        /// </summary>
        internal void FreeEverything()
        {
            if (MsgClient != null)
            {
                MsgClient.FreeEverything();
                MsgClient = null;
            }
        }

        internal bool Connect()
        {
            ECTime ConnectTime = new ECTime();
            ConnectTime.SetToNow();

            // A failed connect reports the address and client status, waits one second and frees
            // the client, which leaves the object unusable for ExchangeMessages.
            if (!MsgClient.Connect(WInfo.ServerIP))
            {
                string Temp = "<Can't connect to the server.>\r\n"
                            + "Server IP is: " + WInfo.ServerIP + "\r\n\r\n"
                            + MsgClient.GetStatusString() + "\r\n";

                Worker.ReportProgress(0, Temp);

                System.Threading.Thread.Sleep(1000);
                MsgClient.FreeEverything();

                return false;
            }

            return true;
        }

        internal bool ExchangeMessages()
        {
            try
            {
                string Key = "ENCRYPTION_KEY";

                if (MsgClient.IsShutDown())
                {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }

                // Request layout is ':' and the command, then ';0@', the station name and a
                // closing '@'. For a station name 'AB' that is ':Get-Valid-Station;0@AB@', 24
                // bytes, which gives a 40-byte send buffer below; non-ASCII names take more bytes
                // than characters.
                string SendS = ":Get-Valid-Station;0@" + WInfo.StationName + "@";

                byte[] StationBuffer = UTF8Strings.StringToBytes(SendS);
                if (StationBuffer == null)
                {
                    Worker.ReportProgress(0, "StationBuffer was null.");
                    return false;
                }

                // Sized at the plaintext length plus 16 bytes; only the plaintext length is passed
                // to CFBEncrypt, yet the full buffer is sent.
                byte[] SendBBuf = new byte[StationBuffer.Length + 16];
  
                if (Worker.CancellationPending)
                    return false;

                AESEncryption Encrypt = new AESEncryption();
                Key += "_PLACEHOLDER";
                // Each call builds its own AESEncryption and sets the key from the two joined
                // literals before encrypting.
                Encrypt.SetKey(Key);

                if (!Encrypt.CFBEncrypt(StationBuffer, SendBBuf, StationBuffer.Length))
                {
                    Worker.ReportProgress(0, @"Error encrypting Buffer in SendForPublicyKey.ExchangeMessages().");
                    return false;
                }

                if (!MsgClient.SendBuffer(SendBBuf))
                {
                    Worker.ReportProgress(0, "Could not do SendBuffer to send for public key.");
                    Worker.ReportProgress(0, MsgClient.GetStatusString());

                    return false;
                }

                if (Worker.CancellationPending)
                    return false;

                // Same poll as the public-key exchange, except that the parsed command is logged
                // on every pass, so a slow reply produces one 'Command is:' line per 100 ms poll.
                while (true)
                {
                    if (Worker.CancellationPending)
                    {
                        Worker.ReportProgress(0, "SendWebFile process was cancelled in the while loop.");
                        return false;
                    }

                    if (MsgClient.IsShutDown())
                    {
                        Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
                        return false;
                    }

                    MsgClient.ReadToRawBuffer();

                    string Temp = MsgClient.GetStatusString();
                    if (Temp != "")
                        Worker.ReportProgress(0, Temp);

                    MsgClient.GetOuterHeaderFromRawData();
                    string RecCommand = MsgClient.GetCommand();
                    Worker.ReportProgress(0, "Command is: " + RecCommand);

                    if (RecCommand == "Get-Valid-Station")
                    {
                        // The payload is stored as received and logged; the caller decides what it
                        // means.
                        StationValid = MsgClient.GetPayloadString();

                        Worker.ReportProgress(0, "StationValid is: " + StationValid);

                        return true;
                    }

                    // Fails once more than 15 seconds pass since the client last read or wrote.
                    double SecondsIdle = MsgClient.GetLastReadWriteTimeSecondsToNow();
                    if (SecondsIdle > 15.0)
                    {
                        Worker.ReportProgress(0, " ");
                        Worker.ReportProgress(0, " ");
                        Worker.ReportProgress(0, "Timed out waiting for the server on Send for Get-Valid-Station.");
                        Worker.ReportProgress(0, "Delay time is: " + SecondsIdle.ToString("N1") + " seconds.");
                        System.Threading.Thread.Sleep(1000);
                        return false;
                    }

                    if (Worker.CancellationPending)
                        return false;
   
                    System.Threading.Thread.Sleep(100);
                }

            }
            catch (Exception)
            {
                // Catches all exceptions, so a null or freed client shows up only as this message
                // and false.
                Worker.ReportProgress(0, "Error in ExchangeMessages() for send for Get-Valid-Station.");
                return false;
            }
        }

        /// <summary>
        /// Empty string unless the last ExchangeMessages returned true.
        /// </summary>
        internal string GetStationValid()
        {
            return StationValid;
        }
    }
}
