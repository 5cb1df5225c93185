namespace TelvoTor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.ComponentModel;


    /// <summary>
    /// Same request and reply pattern as SendDailyFileMessage, but it uses AESEncryption and
    /// collects one line per station description.
    /// </summary>
    internal class SendDescriptionMessage
    {
        //******************
        //** Variables ****
        //******************
        private System.ComponentModel.BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private AESEncryption Encrypt;
        /// <summary>
        /// This list is only ever added to, and runs of ProcessDescriptionFromServer never clear
        /// it.
        /// </summary>
        List<string> DescriptList;


        //******************
        //** functions ****
        //******************
        private SendDescriptionMessage() { }   //  Make the default constructor private, so it can't be used.

        // This constructor is called from the main thread and passes in the
        // background worker and a copy of the WInfo object.
        public SendDescriptionMessage(System.ComponentModel.BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            Worker = UseWorker;
            WInfo = UseWInfo;

            StartTime = new ECTime(); StartTime.SetToNow();
            Encrypt = new AESEncryption();
            MsgClient = new BasicTCPClient();

            DescriptList = new List<string>();
        }

        internal List<string> GetDescriptList() { return DescriptList; }


        internal void FreeEverything()
        {
            if (MsgClient != null) { MsgClient.FreeEverything(); MsgClient = null; }
        }


        internal bool Connect()
        {
            // Make a connection to the Radiation Network server.

            // Can take a while for the server to initially respond.
            if (!MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort))
            {
                // Unlike SendDailyFileMessage, this method does not free the client on failure.
                // The caller's FreeEverything has to do it.
                string RptS = "Can't connect to the server.\r\nServer IP is: " + WInfo.ServerIP
                    + "\r\n" + MsgClient.GetErrorString() + "\r\n" + MsgClient.GetAllInputS() + "\r\n";
                Worker.ReportProgress(0, RptS);
                return false;
            }

            return true;
        }




        //  We are connected.  Get the descript list from the server.
        //  Send the descript request and fetch the response.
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

            double CurrentVersionAsNumber = WInfo.VersionNumber / 100.0;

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
            // This changes WInfo.StationName itself. Reusing the same WInfo would stack a second
            // suffix onto it.
            WInfo.StationName = WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" 
                                        + Encrypt.EncryptString(StationWithVersion);
            Rb.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");


            if (WInfo.ServerPort == 80)
            {
                Rb.Append("User-agent: Radiation Network " + CurrentVersionAsNumber.ToString("N2") + "\r\n");
                Rb.Append("Cache-Control: no-cache\r\n");
                Rb.Append("HTTP_CONNECTION: keep-alive\r\n");
            }

            Rb.Append("X-CysaNiaCommand: Descript2\r\n");


            // This overwrites WInfo.CysaNia1 with its encrypted form. A second call would encrypt
            // the value that is already encrypted.
            WInfo.CysaNia1 = Encrypt.EncryptString(WInfo.CysaNia1);
            Rb.Append("X-CysaNiaDescript: " + WInfo.CysaNia1 + "\r\n");


            //**********************
            //** EXCHANGE MESSAGES
            //**********************

            // End of message.
            // Blank line means message terminator.
            Rb.Append("X-CysaNiaLast: Last\r\n");
            Rb.Append("\r\n");
            
            if (Worker.CancellationPending) { return false; }   // A get out door...

            // Send out message.   Note that the string has to end in "\r\n".          
            if (!MsgClient.SendString(Rb.ToString())) { return false; }

            if (Worker.CancellationPending) { return false; }   // A get out door...

            //*********************
            //* GET THE RESPONSE
            //*********************
            // May take a while for server to return what it knows about stations.
            while (true)   
            {
                if (Worker.CancellationPending) { return false; }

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
                // Counted from the last read or write. Steady traffic keeps the wait going past 45
                // seconds.
                if (LastC > 45.0) { Worker.ReportProgress(0, "Timed out waiting for the server (on Description)."); return false; }

                if (Worker.CancellationPending) { return false; }   // A get out door...

                // Check to see a complete response has been gathered.
                if (MsgClient.DataIsReady()) { return ProcessDescriptionFromServer(); }

                if (Worker.CancellationPending) { return false; }   // A get out door...

                Thread.Sleep(100);
            }        
        }



        //*************************
        //** PROCESS THE RESPONSE
        //*************************
        private bool ProcessDescriptionFromServer()
        {
            string TempS = MsgClient.GetLineByName("X-CysaNiaStation");
            TempS = Encrypt.DecryptString(TempS);
            if (!TempS.Contains(";Plain text."))
            {
                Worker.ReportProgress(0, "The server is sending bad description data.");
                return false;
            }

            // A reply that passes the password check can still refuse the station. That case also
            // returns false, but reports nothing.
            if (TempS.Contains("Station is not unique")) { return false; }

            // Now, get all of the station descriptions that the server sends.
            // DO NOT delete the descriptions that are already in the list.
            int Ct = 1;
            while (true)
            {
                if (Worker.CancellationPending) { Worker.ReportProgress(0, "Descript list process cancelled."); return false; }

                string FieldS = "X-CysaNiaDescript" + Ct.ToString();
                string LineS = MsgClient.GetLineByName(FieldS);
                // A value shorter than 2 characters, including an empty one, counts as no field
                // and ends the loop.
                if (LineS.Length < 2)
                {
                    Worker.ReportProgress(0, "Finished descript Lines.");
                    break;
                }

                // The line is one station description.
                LineS = Encrypt.DecryptString(LineS);
                DescriptList.Add(LineS);

                Ct++;
            }


            return true;
        }
    }
}
