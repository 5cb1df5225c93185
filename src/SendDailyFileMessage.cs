namespace TelvoTor
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.ComponentModel;

    /// <summary>
    /// Runs on a background worker thread: Connect, then ExchangeMessages, then GetDailyFileLine,
    /// then FreeEverything. Progress goes back to the UI only through ReportProgress, always with
    /// percent 0.
    /// </summary>
    internal class SendDailyFileMessage
    {
        //******************
        //** Variables ****
        //******************
        private System.ComponentModel.BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private CFBEncrypt Encrypt;
        private string DailyFileLine = "";


        //******************
        //** functions ****
        //******************
        private SendDailyFileMessage() { }   //  Make the default constructor private, so it can't be used.

        // This constructor is called from the main thread and passes in the
        // background worker and a copy of the WInfo object.
        public SendDailyFileMessage(System.ComponentModel.BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            Worker = UseWorker;
            WInfo = UseWInfo;

            StartTime = new ECTime(); StartTime.SetToNow();
            Encrypt = new CFBEncrypt();
            MsgClient = new BasicTCPClient();
        }


        /// <summary>
        /// Stays empty unless ProcessDailyFileFromServer succeeded. Check the bool result from
        /// ExchangeMessages before using this.
        /// </summary>
        internal string GetDailyFileLine() { return DailyFileLine; }


        /// <summary>
        /// Can be called more than once. The null check makes a second call do nothing. After this
        /// call the object cannot connect again.
        /// </summary>
        internal void FreeEverything()
        {
            if (MsgClient != null) { MsgClient.FreeEverything(); MsgClient = null; }
        }


        internal bool Connect()
        {
            // Make a connection to the Radiation Network server.
            ECTime now = new ECTime(); now.SetToNow();
            Worker.ReportProgress(0, "Time: " + now.ToLocalTimeString());

            Worker.ReportProgress(0, "About to connect: " + WInfo.ServerIP);

            // On failure the error text and any partial input are read before the client is freed,
            // because freeing discards them.
            if (!MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort))
            {
                string RptS = "Can't connect to the server.\r\nServer IP is: " + WInfo.ServerIP
                    + "\r\n\r\n" + MsgClient.GetErrorString() + "\r\n" + MsgClient.GetAllInputS() + "\r\n\r\n";

                Worker.ReportProgress(0, RptS);

                // Free resources allocated for this thread only.
                Thread.Sleep(1000);
                MsgClient.FreeEverything();
                return false;
            }

            Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
            return true;
        }




        //  We are connected.  Get the daily file.
        //  Send the daily file request and fetch the response.
        internal bool ExchangeMessages()
        {   // Note that the strings sent and received are ASCII strings. 

            if (MsgClient.IsShutDown())
            {   // We were disconnected.
                Worker.ReportProgress(0, "The client has been disconnected.");
                return false;
            }

            // Use a stringbuilder to gather lines to send.
            StringBuilder Rb = new StringBuilder();

            //******************
            //** COMPOSE MESSAGE
            //******************
      
            // Set the encryption key.
            Encrypt.SetKey(WInfo.Password);

            // VersionNumber is held in hundredths, so 123 becomes 1.23 in the User-agent line.
            double CurrentVersionAsNumber = WInfo.VersionNumber / 100.0;

            // Port 80 alone selects the HTTP wrapping. Any other port sends only the X-CysaNia
            // header lines.
            if (WInfo.ServerPort == 80)
            {
                // We are sending to port 80 so standard http calls are assumed.
                // We are sending this to a web page based server.
                // Set the header for this type of use.
                string s = WInfo.StationName + WInfo.MachineName
                    + WInfo.ProxyServerSequence.ToString() + ECTime.GetRandomishTickCount();
                s = Encrypt.EncryptString(s); 
                s += ".pl";

                if (WInfo.UseHTTPPost == true) { Rb.Append("POST /" + s + " HTTP/1.1\r\n"); }
                else { Rb.Append("GET /" + s + " HTTP/1.1\r\n"); }

                // Add HOST field to the header.
                Rb.Append("Host: www.stationserver.example\r\n");
            }

            // The station name sent is: StationName;Version;encrypted check string.
            string StationWithVersion = ECTime.GetRandomishTickCount().ToString() + ";Plain text.;" + WInfo.MachineName;
            // This changes WInfo.StationName itself. A second call on the same WInfo would add
            // another version and check string, so build each request from a fresh copy.
            WInfo.StationName = WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";"
                       + Encrypt.EncryptString(StationWithVersion);
            Rb.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");


            if (WInfo.ServerPort == 80)
            {
                Rb.Append("User-agent: Radiation Network " + CurrentVersionAsNumber.ToString("N2") + "\r\n");
                Rb.Append("Cache-Control: no-cache\r\n");
                Rb.Append("HTTP_CONNECTION: keep-alive\r\n");
            }

            Rb.Append("X-CysaNiaCommand: DailyFile\r\n");


            // WInfo.CysaNia1 names the requested day. Only its encrypted form is sent; the plain
            // value is kept for the progress message.
            string TempS = Encrypt.EncryptString(WInfo.CysaNia1);
            Rb.Append("X-CysaNiaWhichFile: " + TempS + "\r\n");
            Worker.ReportProgress(0, "Getting daily file data for: " + WInfo.CysaNia1);


            //**********************
            //** EXCHANGE MESSAGES
            //**********************

            // End of message.
            // Blank line means message terminator.
            Rb.Append("X-CysaNiaLast: Last\r\n");
            Rb.Append("\r\n");
            
            // Cancellation is checked before and after the send, so a cancel during composing
            // sends nothing.
            if (Worker.CancellationPending) { return false; }   // A get out door...

            // Send out message.   Note that the string has to end in "\r\n".
            if (!MsgClient.SendString(Rb.ToString()))
            {
                Worker.ReportProgress(0, "Could not send daily file message.");
                Worker.ReportProgress(0, MsgClient.GetErrorString());
                return false;
            }

            if (Worker.CancellationPending) { return false; }   // A get out door...

            //*********************
            //* GET THE RESPONSE
            //*********************
            // May take a while for the server to return the daily file.
            while (true)   
            {
                if (Worker.CancellationPending) { Worker.ReportProgress(0, "Daily file process was cancelled in the while loop."); return false; }

                if (MsgClient.IsShutDown())
                {   // We were disconnected.
                    Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
                    return false;
                }

                MsgClient.FillIncomingLines();
                
                string RW1 = MsgClient.GetStatusString(); 
                if (RW1 != "") { Worker.ReportProgress(0, RW1); }

                // See what the remote reader is doing.
                double LastC = MsgClient.GetLastReadWriteTimeSeconds();
                // The limit counts seconds since the last read or write, not since the start. A
                // slow but steady reply never times out here.
                if (LastC > 45.0)
                {
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, "Timed out waiting for the server on Daily files.");
                    Worker.ReportProgress(0, "Delay time is: " + LastC.ToString("N1") + " seconds.");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, "ErrorS: " + MsgClient.GetErrorString());
                    Worker.ReportProgress(0, "StatusS: " + MsgClient.GetStatusString());
                    // The raw reply is cut to 4000 characters so a large reply cannot flood the
                    // progress log.
                    string TS = Utility.GetCleanUnicodeString(MsgClient.GetAllInputS(), 4000);
                    Worker.ReportProgress(0, "Server Response:");
                    Worker.ReportProgress(0, ">" + TS + "<");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, " ");
                    Thread.Sleep(1000);
                    return false;
                }

                if (Worker.CancellationPending) { return false; }   // A get out door...

                // Check to see a complete response has been gathered.
                if (MsgClient.DataIsReady()) { return ProcessDailyFileFromServer(); }

                if (Worker.CancellationPending) { return false; }   // A get out door...

                Thread.Sleep(100);
            }        
        }



        //*************************
        //** PROCESS THE RESPONSE
        //*************************
        private bool ProcessDailyFileFromServer()
        {
            Worker.ReportProgress(0, "Starting ProcessDailyFileFromServer().");

            // The echoed station line proves the server holds the same password. Without ";Plain
            // text." the reply is rejected before any file data is used.
            string TempS = MsgClient.GetLineByName("X-CysaNiaStation");
            TempS = Encrypt.DecryptString(TempS);
            if (!TempS.Contains(";Plain text."))
            {
                Worker.ReportProgress(0, "The server is sending bad daily file data.");
                return false;
            }

            // The whole day's data arrives as a single encrypted header value and is stored
            // decrypted, unsplit.
            string DailyFileS = MsgClient.GetLineByName("X-CysaNiaDailyFile");
            DailyFileS = Encrypt.DecryptString(DailyFileS);
            DailyFileLine = DailyFileS;


            Worker.ReportProgress(0, "Finished daily file Lines.");
            return true;
        }
    }



}
