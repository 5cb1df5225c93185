/*
 * Asks the server to check a registration key and reports whether it was accepted. After
 * construction, the caller runs Connect and then ExchangeMessages. ExchangeMessages builds a
 * header-style request (wrapped as HTTP on port 80), chooses its command from
 * WInfo.SubscriptionLevel, sends it and polls every 100 ms for a reply. While waiting it watches
 * for a dropped connection and for cancellation. After 85 seconds of silence it also looks for
 * signs of an HTML error page, and at 90 seconds it gives up. ProcessRegistrationFromServer counts
 * a reply as accepted only if its decrypted station line contains the ";Plain text." marker.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace TelvoTor
{
    class SendSetRegistrationKey
    {
        private BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private CFBEncrypt Encrypt;

        private SendSetRegistrationKey()
        {
        }//private constructor

        public SendSetRegistrationKey(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            this.Worker = UseWorker;
            this.WInfo = UseWInfo;

            this.StartTime = new ECTime();
            this.StartTime.SetToNow();

            this.Encrypt = new CFBEncrypt();

            this.MsgClient = new BasicTCPClient();

        }//public constructor

        internal void FreeEverything()
        {
            if (this.MsgClient != null)
            {
                this.MsgClient.FreeEverything();
                this.MsgClient = null;
            }
        }//FreeEverything()

        internal bool Connect()
        {
            // Connection progress is reported both before and after connecting, not only on
            // failure.
            this.Worker.ReportProgress(0, "About to connect to: " + this.WInfo.ServerIP);
            if (!this.MsgClient.Connect(this.WInfo.ServerIP, this.WInfo.ServerPort))
            {
                string SS;
                SS = "<Can't connect to the server.>\r\n"
                    + "Server IP is: " + this.WInfo.ServerIP + "\r\n"
                    + this.MsgClient.GetErrorString() + "\r\n"
                    + this.MsgClient.GetAllInputS() + "\r\n";

                this.Worker.ReportProgress(0, SS);
                this.MsgClient.FreeEverything();

                return false;
            }

            this.Worker.ReportProgress(0, "Connected to Radiation Network Server: " + this.WInfo.ServerIP);
            return true;
        }//Connect()

        internal bool ExchangeMessages()
        {
            if (this.MsgClient.IsShutDown())
            {
                this.Worker.ReportProgress(0, "The client has been disconnected.");
                return false;
            }

            StringBuilder Builder;
            string EncryptS;
            string Version;
            string Now;
            double LastReadWrite;
            string SendS;

            Builder = new StringBuilder();

            // The key is set from WInfo.Password before the path, the station token and CysaNia1
            // are encrypted, so all of them use the same key.
            this.Encrypt.SetKey(this.WInfo.Password);

            // The version is read as hundredths with two decimals, so 312 becomes "3.12"; it is
            // only sent in the port-80 User-agent header.
            Version = (this.WInfo.VersionNumber / (100.0)).ToString("N2");

            if (this.WInfo.ServerPort == 80)
            {
                string MacS;
                MacS = this.WInfo.StationName
                    + this.WInfo.MachineName
                    + this.WInfo.ProxyServerSequence
                    + ECTime.GetRandomishTickCount();

                EncryptS = this.Encrypt.EncryptString(MacS) + ".pl";
                if (this.WInfo.UseHTTPPost)
                {
                    Builder.Append("POST /" + EncryptS + " HTTP/1.1\r\n");
                }
                else
                {
                    Builder.Append("GET /" + EncryptS + " HTTP/1.1\r\n");
                }

                Builder.Append("Host: www.countdata.example\r\n");
            }

            // The token carries the ";Plain text." marker that ProcessRegistrationFromServer later
            // looks for in the decrypted reply.
            Now = ECTime.GetRandomishTickCount() + ";Plain text.;" + this.WInfo.MachineName;
            // WInfo.StationName is overwritten with name;version;token, so the shared RNWorkerInfo
            // keeps the combined value after this call.
            this.WInfo.StationName = this.WInfo.StationName
                + ";" + this.WInfo.VersionNumber
                + ";" + this.Encrypt.EncryptString(Now);
            Builder.Append("X-CysaNiaStation: " + this.WInfo.StationName + "\r\n");
            if (this.WInfo.ServerPort == 80)
            {
                Builder.Append("User-agent: Radiation Network " + Version + "\r\n");
                Builder.Append("Cache-Control: no-cache\r\n");
                Builder.Append("HTTP_CONNECTION: keep-alive\r\n");
            }
            // For example, level 9 sends GetRegistrationStd and level 10 sends GetRegistration.
            if (this.WInfo.SubscriptionLevel < 10)
            {
                // Use the standard registration system.
                Builder.Append("X-CysaNiaCommand: GetRegistrationStd\r\n");
            }
            else
            {
                // Use the premier registration system.
                Builder.Append("X-CysaNiaCommand: GetRegistration\r\n");
            }

            // WInfo.CysaNia1 is overwritten with its encrypted form, so calling this again with the
            // same WInfo encrypts it twice.
            this.WInfo.CysaNia1 = this.Encrypt.EncryptString(this.WInfo.CysaNia1);
            Builder.Append("X-CysaNia1: " + this.WInfo.CysaNia1 + "\r\n");
            Builder.Append("X-CysaNiaLast: Last\r\n");

            // The blank line ends the header block.
            Builder.Append("\r\n");

            if (this.Worker.CancellationPending)
                return false;

            // A send failure returns false with no progress report.
            if (!this.MsgClient.SendString(Builder.ToString()))
            {
                return false;
            }

            if (this.Worker.CancellationPending)
                return false;

            for (; ; )
            {
                if (this.MsgClient.IsShutDown())
                {
                    this.Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
                    return false;
                }

                if (this.Worker.CancellationPending)
                {
                    this.Worker.ReportProgress(0, "Registration process was cancelled while waiting for a response.");
                    return false;
                }

                this.MsgClient.FillIncomingLines();

                SendS = this.MsgClient.GetStatusString();
                if (SendS != "")
                    this.Worker.ReportProgress(0, SendS);

                LastReadWrite = this.MsgClient.GetLastReadWriteTimeSeconds();

                // Once silence exceeds 85 seconds, each 100 ms poll checks the input, cleaned with
                // a 4000 limit and lower-cased, for text typical of a web server error page. A
                // match ends the wait early as a blocked connection; otherwise the 90-second check
                // decides.
                if (LastReadWrite > 85.0)
                {
                    string Responses;
                    Responses = Utility.GetCleanUnicodeString(this.MsgClient.GetAllInputS(), 4000).ToLower();

                    if (Responses.Contains("404 not found")
                        || Responses.Contains("apache")
                        || Responses.Contains("!doctype html")
                        || Responses.Contains("localhost")
                        || Responses.Contains("the requested url")
                        || Responses.Contains("not found on this server")
                        || Responses.Contains("was encountered while trying")
                        || Responses.Contains("</body></html>"))
                    {
                        this.Worker.ReportProgress(0, "<A proxy server is blocking the connection to the Radiation Network server.>");
                        this.Worker.ReportProgress(0, "ErrorS: " + this.MsgClient.GetErrorString());
                        this.Worker.ReportProgress(0, "StatusS: " + this.MsgClient.GetStatusString());
                        this.Worker.ReportProgress(0, "InputS: " + Utility.GetCleanUnicodeString(this.MsgClient.GetAllInputS(), 4000));
                        // Both failure paths sleep one second on the worker thread before
                        // returning false.
                        Thread.Sleep(1000);
                        return false;
                    }
                }

                // Beyond 90 seconds the wait ends whatever the input holds, and the delay is shown
                // with one decimal, such as "90.1 seconds".
                if (LastReadWrite > 90.0)
                {
                    this.Worker.ReportProgress(0, "<Timed out waiting for the server on registration.>");
                    this.Worker.ReportProgress(0, "Delay time is: " + LastReadWrite.ToString("N1") + " seconds.");
                    this.Worker.ReportProgress(0, "ErrorS: " + this.MsgClient.GetErrorString());
                    this.Worker.ReportProgress(0, "StatusS: " + this.MsgClient.GetStatusString());
                    this.Worker.ReportProgress(0, "InputS: " + Utility.GetCleanUnicodeString(this.MsgClient.GetAllInputS(), 4000));
                    Thread.Sleep(1000);
                    return false;
                }

                if (this.MsgClient.DataIsReady())
                {
                    // The first ready reply decides the result; no further polling follows.
                    return this.ProcessRegistrationFromServer();
                }

                Thread.Sleep(100);
            }//for
        }//ExchangeMessages()

        private bool ProcessRegistrationFromServer()
        {
            this.Worker.ReportProgress(0, "Received a registration response from the server.");

            string SS;

            SS = this.MsgClient.GetLineByName("X-CysaNiaStation");
            SS = this.Encrypt.DecryptString(SS);

            // A missing marker is reported as a key that no longer works, and any reply that has
            // the marker counts as accepted.
            if (!SS.Contains(";Plain text."))
            {
                this.Worker.ReportProgress(0, "Please enter a new registration key.");
                this.Worker.ReportProgress(0, "The key being used now is no longer working.");
                return false;
            }

            this.Worker.ReportProgress(0, "The server responded with OK registration.");
            return true;
        }//ProcessRegistrationFromServer()
    }//class SendSetRegistrationKey
}//namespace TelvoTor
