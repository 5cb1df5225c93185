/*
 * Checks that the stored registration key still works by sending a header-style text request over
 * BasicTCPClient and decrypting the server's reply with that key. A caller builds it with a
 * BackgroundWorker and RNWorkerInfo, calls Connect with the server address and port, then
 * ExchangeMessages, and finally FreeEverything. ExchangeMessages builds the request from WInfo,
 * rewriting WInfo.StationName and WInfo.CysaNia1 in place, sends it, and polls until data arrives,
 * a proxy page is detected, or 50 idle seconds pass. ProcessValidCodeFromServer then accepts the
 * reply only if its decrypted station line contains the marker text the request also carried.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace TelvoTor
{
    internal class SendGetTextValidCode
    {
        private BackgroundWorker Worker;
        private RNWorkerInfo     WInfo;
        private BasicTCPClient   MsgClient;
        private ECTime           StartTime;
        /// <summary>
        /// One AESEncryption both encrypts the request and decrypts the reply; its key is set in
        /// ExchangeMessages, so ProcessValidCodeFromServer depends on that call having run first.
        /// </summary>
        private AESEncryption    Encrypt;

        private SendGetTextValidCode()
        {
        }

        public SendGetTextValidCode(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            Worker       = UseWorker;
            WInfo        = UseWInfo;
            StartTime    = new ECTime();
            StartTime.SetToNow();

            Encrypt   = new AESEncryption();

            MsgClient = new BasicTCPClient();
        }

        /// <summary>
        /// Nulls the client after release, so a second call does nothing.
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
            Worker.ReportProgress(0, "Text Valid: About to connect to: " + WInfo.ServerIP);
            // Connects with an explicit port and, on failure, frees the client without pausing;
            // the report includes any input already received.
            if (!MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort))
            {
                string Temp = "<Can't connect to the server.>\r\n"
                            + "Server IP is: " + WInfo.ServerIP + "\r\n"
                            + MsgClient.GetErrorString() + "\r\n"
                            + MsgClient.GetAllInputS() + "\r\n";

                Worker.ReportProgress(0, Temp);

                MsgClient.FreeEverything();
                return false;
            }

            Worker.ReportProgress(0, "Text Valid: Connected to Radiation Network Server: " + WInfo.ServerIP);
            return true;
        }


        internal bool ExchangeMessages()
        {
            if (MsgClient.IsShutDown())
            {
                Worker.ReportProgress(0, "The client has been disconnected.");
                return false;
            }

            StringBuilder SB = new StringBuilder();

            // The registration key encrypts the token here and later decrypts the reply.
            Encrypt.SetKey(WInfo.RegistrationForEncryption);

            ulong TickR = ECTime.GetRandomishTickCount();
            // The token is a tick count, the marker ';Plain text.' and the machine name, separated
            // by ';'. For tick 123 and machine PC1 the plaintext is '123;Plain text.;PC1' before
            // encryption.
            string Temp = TickR.ToString() + ";Plain text." + ";" + WInfo.MachineName;
            // Overwrites the shared StationName with name;version;encrypted token; a second call
            // with the same WInfo would append another version and token.
            WInfo.StationName = WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" + Encrypt.EncryptString(Temp);

            // Each header is 'Name: value' ended by CRLF; the empty line appended after the last
            // header ends the request.
            SB.Append("X-CysaNiaStation: " + WInfo.StationName  + "\r\n");
            SB.Append("X-CysaNiaCommand: TextValidCode" + "\r\n");

            // CysaNia1 is replaced by its encrypted form, so the caller's plain value is gone
            // after this call and a repeat would encrypt it twice.
            WInfo.CysaNia1 = Encrypt.EncryptString(WInfo.CysaNia1);
            SB.Append("X-CysaNia1: " + WInfo.CysaNia1 + "\r\n");

            SB.Append("X-CysaNiaLast: Last" + "\r\n");

            SB.Append("\r\n");

            if (Worker.CancellationPending)
                return false;

            // A failed send returns false without a progress message.
            if (!MsgClient.SendString(SB.ToString()))
            {
                return false;
            }

            if (Worker.CancellationPending)
                return false;

            while (true)
            {
                if (MsgClient.IsShutDown())
                {
                    Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
                    return false;
                }

                if (Worker.CancellationPending)
                {
                    Worker.ReportProgress(0, "Text Valid Code process was cancelled while waiting for a response.");
                    return false;
                }

                MsgClient.FillIncomingLines();

                string TempI = MsgClient.GetStatusString();
                if (TempI != "")
                    Worker.ReportProgress(0, TempI);

                // Idle time since the last read or write drives two thresholds: after 45 seconds
                // the input so far is searched for web-page text, and after 50 seconds the wait
                // ends regardless. At 47 seconds with no such text the loop keeps polling; at 50.1
                // seconds it times out.
                double SecondsIdle = MsgClient.GetLastReadWriteTimeSeconds();
                if (SecondsIdle > 45.0)
                {
                    // Input is cleaned, capped at 4000 characters and lowercased, so the substring
                    // tests below ignore case.
                    string TempX = Utility.CleanAsciiTextField(MsgClient.GetAllInputS(), true, 4000);
                    TempX = TempX.ToLower();

                    if (  TempX.Contains("404 not found")
                        || TempX.Contains("apache")
                        || TempX.Contains("!doctype html")
                        || TempX.Contains("localhost")
                        || TempX.Contains("the requested url")
                        || TempX.Contains("not found on this server")
                        || TempX.Contains("was encountered while trying")
                        || TempX.Contains("</body></html>"))
                    {
                        Worker.ReportProgress(0, "<A proxy server is blocking the connection to the Radiation Network server.>");
                        Worker.ReportProgress(0, "ErrorS: "  + MsgClient.GetErrorString());
                        Worker.ReportProgress(0, "StatusS: " + MsgClient.GetStatusString());
                        Worker.ReportProgress(0, "InputS: "  + Utility.CleanAsciiTextField(MsgClient.GetAllInputS(), false, 4000));

                        System.Threading.Thread.Sleep(1000);

                        return false;
                    }
                }

                if (SecondsIdle > 50.0)
                {
                    Worker.ReportProgress(0, "<Timed out waiting for the server on Text Valid Code.>");
                    System.Threading.Thread.Sleep(1000);
                    return false;
                }

                // The first time any data is ready, the reply is processed once; there is no retry
                // if it fails the check.
                if (MsgClient.DataIsReady())
                {
                    return ProcessValidCodeFromServer();
                }

                System.Threading.Thread.Sleep(100);
            }
        }


        private bool ProcessValidCodeFromServer()
        {
            Worker.ReportProgress(0, "Received a Text msg code response from the server.");

            // Reads the reply's station header and decrypts it with the key set in
            // ExchangeMessages.
            string TempS = MsgClient.GetLineByName("X-CysaNiaStation");

            TempS = Encrypt.DecryptString(TempS);

            // Only the marker is checked; the tick count and machine name in the decrypted text
            // are not compared with what was sent. A reply that doesn't decrypt to text containing
            // the marker is reported as a registration key that no longer works.
            if (!TempS.Contains(";Plain text."))
            {
                Worker.ReportProgress(0, "Please enter a new registration key.");
                Worker.ReportProgress(0, "The key being used now is no longer working.");

                return false;
            }

            Worker.ReportProgress(0, "The server responded with OK on Valid Code.");

            return true;
        }


    }
}
