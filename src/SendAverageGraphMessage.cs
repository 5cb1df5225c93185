/*
 * Fetches average graph data from a server over one TCP connection and reports each step as text
 * through a BackgroundWorker. The caller constructs it with a worker and settings, calls Connect,
 * then ExchangeMessages, and reads the result with GetAvgGraphLine before calling FreeEverything.
 * ExchangeMessages builds a header block, wrapped as an HTTP request when the port is 80, with
 * values encrypted under the configured password. It sends the block and polls until a reply
 * arrives. ProcessAverageGraphFromServer then decrypts the reply with the same key and keeps the
 * graph line.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace TelvoTor
{
    class SendAverageGraphMessage
    {
        /// <summary>
        /// All progress messages and cancellation checks go through this worker; ReportProgress is
        /// always called with 0 percent, so only the text carries meaning.
        /// </summary>
        private BackgroundWorker Worker;
        /// <summary>
        /// Empty until ProcessAverageGraphFromServer succeeds; GetAvgGraphLine returns whatever is
        /// held here.
        /// </summary>
        private string AvgGraphLine = "";
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private AESEncryption Encrypt;
        //===========================================================================================
        private SendAverageGraphMessage()
        {
        }
        //===========================================================================================
        public SendAverageGraphMessage(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            Worker = UseWorker;
            WInfo = UseWInfo;
            StartTime = new ECTime();
            StartTime.SetToNow();
            Encrypt = new AESEncryption();
            MsgClient = new BasicTCPClient();
        }
        //===========================================================================================
        internal string GetAvgGraphLine()
        {
            return AvgGraphLine;
        }
        //===========================================================================================
        internal void FreeEverything()
        {
            // The null check and reset let FreeEverything be called more than once; later calls do
            // nothing.
            if(MsgClient != null)
            {
                MsgClient.FreeEverything();
                MsgClient = null;
            }
        }
        //===========================================================================================
        internal bool Connect()
        {
            ECTime TimeNow = new ECTime();
            TimeNow.SetToNow();
            Worker.ReportProgress(0, "Time: " + TimeNow.ToLocalTimeString());

            Worker.ReportProgress(0, "About to connect: " + WInfo.ServerIP);
            // On failure the report includes the client's error string and any input already
            // received, then the method waits one second before freeing the client and returning
            // false.
            if(MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort) == false)
            {
                string S;
                S = "<Can't connect to the server.>\r\nServer IP is: " + 
                    WInfo.ServerIP + "\r\n\r\n" + 
                    MsgClient.GetErrorString() + "\r\n" + 
                    MsgClient.GetAllInputS() + 
                    "\r\n\r\n";

                Worker.ReportProgress(0, S);

                Thread.Sleep(1000);
                MsgClient.FreeEverything();
                return false;
            }//if client can't connect

            Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
            return true;
        }
        //===========================================================================================
        internal bool ExchangeMessages()
        {
            // Sends nothing when the connection is already shut down.
            if(MsgClient.IsShutDown() == true)
            {
                Worker.ReportProgress(0, "The client has been disconnected.");
                return false;
            }

            StringBuilder SB = new StringBuilder();

            // The key set here encrypts the outgoing values and also decrypts the reply lines in
            // ProcessAverageGraphFromServer, so it must be set before both.
            Encrypt.SetKey(WInfo.Password);

            double V;
            // VersionNumber is in hundredths: 123 becomes 1.23, which the N2 format shows as
            // "1.23".
            V = ((double)WInfo.VersionNumber) / 100.0;

            // Port 80 wraps the headers in an HTTP request line, Host, User-agent and cache
            // headers; on any other port only the X-CysaNia headers and the blank line are sent.
            if(WInfo.ServerPort == 80)
            {
                string FS;
                // The request path is the station name, machine name, proxy sequence and a tick
                // count, encrypted and given a ".pl" suffix. It reads StationName before that
                // value is extended below.
                FS = WInfo.StationName + WInfo.MachineName + WInfo.ProxyServerSequence.ToString() + 
                    ECTime.GetRandomishTickCount().ToString();
                FS = Encrypt.EncryptString(FS);
                FS += ".pl";
                if(WInfo.UseHTTPPost == true)
                {
                    SB.Append("POST /" + FS + " HTTP/1.1\r\n");
                }
                else
                {
                    SB.Append("GET /" + FS + " HTTP/1.1\r\n");
                }

                SB.Append("Host: www.graphserver.example\r\n");
            }//if port 80

            string StationLine;
            StationLine = ECTime.GetRandomishTickCount().ToString() + ";Plain text.;" + WInfo.MachineName;
            // The station header value joins the station name, the version number and the
            // encrypted station line with semicolons, and the result is written back into
            // WInfo.StationName.
            WInfo.StationName = WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" + 
                Encrypt.EncryptString(StationLine);
            SB.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");

            if(WInfo.ServerPort == 80)
            {
                SB.Append("User-agent: Radiation Network " + V.ToString("N2") + "\r\n");

                SB.Append("Cache-Control: no-cache\r\n");
                SB.Append("HTTP_CONNECTION: keep-alive\r\n");
            }
            SB.Append("X-CysaNiaCommand: AvgGraph\r\n");
            SB.Append("X-CysaNiaLast: Last\r\n");

            // The blank line ends the header block.
            SB.Append("\r\n");

            // Cancellation is checked before and after the send, so a cancelled worker returns
            // false without waiting for a reply.
            if(Worker.CancellationPending == true)
            {
                return false;
            }

            if(MsgClient.SendString(SB.ToString()) == false)
            {
                Worker.ReportProgress(0, "Could not send Average Graph message.");
                Worker.ReportProgress(0, MsgClient.GetErrorString());
                return false;
            }

            if(Worker.CancellationPending == true)
            {
                return false;
            }

            // Polls every 100 ms. The loop ends when data is ready, the connection drops, the
            // worker is cancelled, or more than 45 seconds pass since the last read or write.
            do
            {
                if (Worker.CancellationPending == true)
                {
                    Worker.ReportProgress(0, "Average Graph process was cancelled in the while loop.");
                    return false;
                }
                if(MsgClient.IsShutDown() == true)
                {
                    Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
                    return false;
                }
                MsgClient.FillIncomingLines();
                string TempS = MsgClient.GetStatusString();
                if (TempS != "")
                {
                    Worker.ReportProgress(0, TempS);
                }
                double Delay = MsgClient.GetLastReadWriteTimeSeconds();
                // A delay of 45.0 keeps waiting. At 45.1 the code reports the error, the status
                // and up to 4000 characters of cleaned server input, then fails after a one-second
                // pause.
                if(Delay > 45.0)
                {
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, "Timed out waiting for the server on Average Graph data.");
                    Worker.ReportProgress(0, "Delay time is: " + Delay.ToString("N1") + " seconds.");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, "ErrorS: " + MsgClient.GetErrorString());
                    Worker.ReportProgress(0, "StatusS: " + MsgClient.GetStatusString());
                    string TempS2 = Utility.GetCleanUnicodeString(MsgClient.GetAllInputS(), 4000);
                    Worker.ReportProgress(0, "Server Response:");
                    Worker.ReportProgress(0, ">" + TempS2 + "<");
                    Worker.ReportProgress(0, " ");
                    Worker.ReportProgress(0, " ");
                    Thread.Sleep(1000);
                    return false;
                }//if too much time has passed
                if (Worker.CancellationPending == true)
                {
                    return false;
                }
                if(MsgClient.DataIsReady() == true)
                {
                    // This is the only way the loop can succeed; the parse result becomes the
                    // return value.
                    return ProcessAverageGraphFromServer();
                }//if we got a response from the server
                if (Worker.CancellationPending == true)
                {
                    return false;
                }
                Thread.Sleep(100);

            } while (true);
        }
        //===========================================================================================
        private bool ProcessAverageGraphFromServer()
        {
            Worker.ReportProgress(0, "Starting ProcessAverageGraphFromServer().");

            string TempS = MsgClient.GetLineByName("X-CysaNiaStation");
            TempS = Encrypt.DecryptString(TempS);
            // The reply's station header must decrypt to text containing ";Plain text.", the same
            // marker this class puts in its own station line. Otherwise the reply is rejected and
            // AvgGraphLine is left unchanged.
            if(TempS.Contains(";Plain text.") == false)
            {
                Worker.ReportProgress(0, "The server is sending bad Average Graph data.");
                return false;
            }

            string Line = MsgClient.GetLineByName("X-CysaNiaAvgGraph");
            Line = Encrypt.DecryptString(Line);

            Worker.ReportProgress(0, " ");
            Worker.ReportProgress(0, "Line.Length is: " + Line.Length.ToString("N0"));
            // Each "$" becomes "@#@", which adds two characters. For example, "a$b" (length 3)
            // becomes "a@#@b" (length 5), and the two length reports show this growth.
            Line = Line.Replace("$","@#@");
            Worker.ReportProgress(0,"Line.Length 3 is: " + Line.Length.ToString("N0"));

            // The line is stored only on success, so after any failure GetAvgGraphLine returns the
            // earlier value, which starts out empty.
            AvgGraphLine = Line;

            Worker.ReportProgress(0, "Finished Average Graph Lines.");
            return true;
        }//ProcessAverageGraphFromServer
    }
    //*************************************************************************************************
}
