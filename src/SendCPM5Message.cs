/*
 * Performs one CPM5 request to the Radiation Network server over a BasicTCPClient and turns the
 * reply into a list of decrypted strings, reporting progress through a BackgroundWorker. Callers
 * are expected to call Connect, then ExchangeMessages, then read GetCPMList, and finally
 * FreeEverything. ExchangeMessages sends header lines encrypted with the AES key from WInfo, then
 * polls until a reply arrives, the wait times out, cancellation is requested or the link drops.
 * ProcessCPMFromServer checks the reply's station header and collects the numbered CPM header
 * values in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace TelvoTor
{
    class SendCPM5Message
    {
        private BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private AESEncryption AESEncrypt;
        /// <summary>
        /// Stays null until ProcessCPMFromServer gets past both of its header checks.
        /// </summary>
        List<string> CPMList;

        /// <summary>
        /// Being private, this constructor forces callers to supply a worker and a WInfo.
        /// </summary>
        private SendCPM5Message()
        {
            //Dummy constructor to discourage use.
        }//SendCPM5Message constructor.

        public SendCPM5Message(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            Worker = UseWorker;
            WInfo = UseWInfo;

            StartTime = new ECTime();
            StartTime.SetToNow();

            AESEncrypt = new AESEncryption();

            MsgClient = new BasicTCPClient();
        }//SendCPM5Message constructor.

        /// <summary>
        /// Returns null if no reply was processed, or if the reply failed a check. After a
        /// successful exchange it holds the values in header-number order.
        /// </summary>
        internal List<string> GetCPMList()
        {
            return CPMList;
        }

        /// <summary>
        /// Every other method dereferences MsgClient, so calling them after this throws.
        /// </summary>
        internal void FreeEverything()
        {
            if (MsgClient != null)
            {
                MsgClient.FreeEverything();
                MsgClient = null;
            }//if *** != null.
        }//FreeEverything.

        /// <summary>
        /// Every outcome is reported through Worker.ReportProgress. On failure, the message
        /// includes the client's error text and any input it received. The method then waits one
        /// second and frees the client.
        /// </summary>
        internal bool Connect()
        {
            ECTime CurrentTime = new ECTime();
            CurrentTime.SetToNow();
            Worker.ReportProgress(0, @"Time: " + CurrentTime.ToLocalTimeString());

            //Resolve the server and connect.
            Worker.ReportProgress(0, @"About to connect: " + WInfo.ServerIP);

            if (MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort) == false)
            {
                string TempS = @"<Can't connect to the server.>" + "\r\nServer IP is: " + WInfo.ServerIP + "\r\n\r\n" + MsgClient.GetErrorString() + "\r\n" + MsgClient.GetAllInputS() + "\r\n\r\n";
                Worker.ReportProgress(0, TempS);
                Thread.Sleep(1000);

                MsgClient.FreeEverything();
                return false;
            }//if can't connect to server.

            Worker.ReportProgress(0, @"Connected to Radiation Network Server: " + WInfo.ServerIP);

            return true;
        }//Connect.

        /// <summary>
        /// Returns true only when a reply arrives and ProcessCPMFromServer accepts it. A shutdown,
        /// cancellation, send failure or timeout gives false.
        /// </summary>
        internal bool ExchangeMessages()
        {
            if (MsgClient.IsShutDown())
            {
                Worker.ReportProgress(0, @"The client has been disconnected.");
                return false;
            }//if should abort.

            StringBuilder Builder = new StringBuilder();

            AESEncrypt.SetKey(WInfo.RegistrationForEncryption);

            string TempS;

            // The encrypted part is "tick;Plain text.;machine". The header value becomes
            // StationName;VersionNumber;ciphertext, and it is stored back into WInfo.StationName.
            TempS = "" + ECTime.GetRandomishTickCount();
            TempS += ";";
            TempS += "Plain text.";
            TempS += ";";
            TempS += WInfo.MachineName;
            WInfo.StationName += ";";
            WInfo.StationName += WInfo.VersionNumber;
            WInfo.StationName += ";";
            WInfo.StationName += AESEncrypt.EncryptString(TempS);
            Builder.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");

            Builder.Append("X-CysaNiaCommand: CPM5" + "\r\n");

            // CysaNia1 is overwritten with its ciphertext, so the plain value is no longer held in
            // WInfo after this call.
            WInfo.CysaNia1 = AESEncrypt.EncryptString(WInfo.CysaNia1);
            Builder.Append("X-CysaNiaCPM: " + WInfo.CysaNia1 + "\r\n");

            Builder.Append("X-CysaNiaLast: Last\r\n");
            // The empty line ends the header block sent to the server.
            Builder.Append("\r\n");


            //Send the header.
            if (Worker.CancellationPending)
            {
                return false;
            }

            if (MsgClient.SendString(Builder.ToString()) == false)
            {
                Worker.ReportProgress(0, "Could not send CPM message.");
                Worker.ReportProgress(0, MsgClient.GetErrorString());
                return false;
            }//If couldn't send descript.

            if (Worker.CancellationPending)
            {
                return false;
            }

            //Loop until the server answers.
            while (true)
            {
                if (Worker.CancellationPending)
                {
                    Worker.ReportProgress(0, @"CPM process was cancelled in the while loop.");
                    return false;
                }

                if (MsgClient.IsShutDown())
                {
                    Worker.ReportProgress(0, @"The connection to the Radiation Network server was disconnected.");
                    return false;
                }//If should abort.

                MsgClient.FillIncomingLines();

                string StatusString = MsgClient.GetStatusString();
                if (StatusString != "")
                {
                    Worker.ReportProgress(0, StatusString);
                }//if status string not empty.

                double GetLastReadWriteTimeSeconds = MsgClient.GetLastReadWriteTimeSeconds();

                // After 40 seconds without traffic, any input received so far is checked for text
                // typical of web pages or proxy errors. If such text is found, the method reports
                // a blocking proxy and stops. Otherwise the check repeats on each poll until the
                // 45-second limit.
                if (GetLastReadWriteTimeSeconds > 40)
                {
                    string LowerString = Utility.CleanAsciiTextField(MsgClient.GetAllInputS(), true, 4000);
                    LowerString = LowerString.ToLower();

                    if ((LowerString.Contains(@"404 not found") == true) || (LowerString.Contains(@"apache") == true) || (LowerString.Contains(@"!doctype html") == true) || (LowerString.Contains(@"localhost") == true) || (LowerString.Contains(@"the requested url") == true) || (LowerString.Contains(@"not found on this server") == true) || (LowerString.Contains(@"was encountered while trying") == true) || (LowerString.Contains(@"</body></html>") == true))
                    {
                        Worker.ReportProgress(0, @"<A proxy server is blocking the connection to the Radiation Network server.>");
                        Worker.ReportProgress(0, MsgClient.GetErrorString());
                        Worker.ReportProgress(0, MsgClient.GetStatusString());
                        Worker.ReportProgress(0, Utility.CleanAsciiTextField(MsgClient.GetAllInputS(), true, 4000));
                        Thread.Sleep(1000);
                        return false;
                    }//if error indicator found.
                }//if long enough delay.

                // For example, a delay of 46.2 seconds is reported as "46.2" seconds, followed by
                // the error, status and received text before false is returned.
                if (GetLastReadWriteTimeSeconds > 45)
                {
                    Worker.ReportProgress(0, @" ");
                    Worker.ReportProgress(0, @" ");
                    Worker.ReportProgress(0, @"Timed out waiting for the server on CPM.");
                    Worker.ReportProgress(0, @"Delay time is: " + GetLastReadWriteTimeSeconds.ToString(@"N1") + @" seconds.");
                    Worker.ReportProgress(0, @"<Can't connect to the server.>");
                    Worker.ReportProgress(0, @" ");
                    Worker.ReportProgress(0, @" ");
                    Worker.ReportProgress(0, @"ErrorS: " + MsgClient.GetErrorString());
                    Worker.ReportProgress(0, @"StatusS: " + MsgClient.GetStatusString());

                    string FilteredString = Utility.CleanAsciiTextField(MsgClient.GetAllInputS(), true, 4000);
                    Worker.ReportProgress(0, @"Server Response:");
                    Worker.ReportProgress(0, @">" + FilteredString + @"<");
                    Worker.ReportProgress(0, @" ");
                    Worker.ReportProgress(0, @" ");
                    Thread.Sleep(1000);

                    return false;
                }//if long enough delay.

                if (Worker.CancellationPending)
                {
                    return false;
                }

                if (MsgClient.DataIsReady() == true)
                {
                    return ProcessCPMFromServer();
                }//if data is ready.

                if (Worker.CancellationPending)
                {
                    return false;
                }

                Thread.Sleep(100);
            }//while true loop.

        }//ExchangeMessages.

        /// <summary>
        /// Uses the same AES key that ExchangeMessages set. Each header value is read by name from
        /// the lines the client has buffered.
        /// </summary>
        private bool ProcessCPMFromServer()
        {
            Worker.ReportProgress(0, @"Starting ProcessCPMFromServer().");

            string ServerVersion = MsgClient.GetLineByName("X-CysaNiaStation");
            ServerVersion = AESEncrypt.DecryptString(ServerVersion);
            // The decrypted station value must contain the same ";Plain text." marker the client
            // encrypts into its own header, otherwise the reply is rejected. The "not unique" test
            // below is therefore only reached for replies that pass this one.
            if (ServerVersion.Contains(";Plain text.") == false)
            {
                Worker.ReportProgress(0, "The server is sending bad CPM data.");
                return false;
            }//if bad return data.

            if (ServerVersion.Contains(@"Station is not unique") == true)
            {
                Worker.ReportProgress(0, "<The server says the station is not unique.>");
                return false;
            }//if station is not unique.

            CPMList = new List<string>();

            int Index = 1;
            while(true)
            {
                if (Worker.CancellationPending)
                {
                    Worker.ReportProgress(0, "CPM list process cancelled.");
                    return false;
                }//if cancellation is pending.

                // Headers are read in order as X-CysaNiaCPM1, X-CysaNiaCPM2 and so on. Reading stops
                // at the first value shorter than two characters, which covers a missing header. A
                // reply with no numbered lines gives an empty list and true.
                string TestName = "X-CysaNiaCPM" + Index.ToString();
                string ReturnCPM = MsgClient.GetLineByName(TestName);
                if (ReturnCPM.Length < 2)
                {
                    Worker.ReportProgress(0, @"Finished CPM Lines.");
                    return true;
                }

                //Decrypt ReturnCPM.
                ReturnCPM = AESEncrypt.DecryptString(ReturnCPM);
                // For example, a reply carrying CPM1 to CPM3 yields three entries, in that order.
                CPMList.Add(ReturnCPM);

                ++Index;
            }//while done.
        }//ProcessCPMFromServer.
    }//SendCPM5Message class.
}//TelvoTor namespace.
