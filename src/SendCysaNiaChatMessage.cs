/*
 * Sends one chat exchange to the server over a BasicTCPClient and collects the chat lines that
 * come back. The caller builds it with a BackgroundWorker and an RNWorkerInfo, calls Connect, then
 * ExchangeMessages, reads GetChatList, and finishes with FreeEverything. ExchangeMessages builds a
 * header-style request, wrapped as an HTTP request when the server port is 80. It sends the
 * request, then polls every 100 ms until a reply is ready, the connection drops, 45 seconds pass
 * without traffic, or the worker is cancelled. Every status and error goes out through
 * Worker.ReportProgress with progress 0.
 */
namespace TelvoTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;
    using System.Threading;

    internal class SendCysaNiaChatMessage
    {
        private BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private AESEncryption Encrypt;
        /// <summary>
        /// Stays null until ProcessChatFromServer gets past its marker checks; each such reply
        /// replaces it with a new list, so GetChatList returns null before that.
        /// </summary>
        private List<string> ChatList;

        private SendCysaNiaChatMessage()
        {
        }//private constructor

        public SendCysaNiaChatMessage(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
        {
            this.Worker = UseWorker;
            this.WInfo = UseWInfo;

            this.StartTime = new ECTime();
            this.StartTime.SetToNow();

            this.Encrypt = new AESEncryption();

            this.MsgClient = new BasicTCPClient();
        }//public constructor

        internal List<string> GetChatList()
        {
            return this.ChatList;
        }//GetChatList()

        /// <summary>
        /// Sets MsgClient to null, so Connect and ExchangeMessages cannot be used on this object
        /// afterwards; a second call does nothing.
        /// </summary>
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
            if (!this.MsgClient.Connect(this.WInfo.ServerIP, this.WInfo.ServerPort))
            {
                string SS;
                // The single failure report combines the server IP, the client's error text and
                // whatever input it had collected, and then the client's resources are released.
                SS = "Can't connect to the server.\r\n"
                    + "Server IP is: " + this.WInfo.ServerIP + "\r\n"
                    + this.MsgClient.GetErrorString() + "\r\n"
                    + this.MsgClient.GetAllInputS() + "\r\n";

                this.Worker.ReportProgress(0, SS);
                this.MsgClient.FreeEverything();

                return false;
            }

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
            string[] Fields;
            int I;
            int Index;
            string EncryptS;
            string Version;
            string Now;
            double LastReadWrite;
            string SendS;

            Builder = new StringBuilder();

            // The key is set from WInfo.Password before anything is encrypted, so the request
            // path, the station token and the chat fields all use the same key.
            this.Encrypt.SetKey(this.WInfo.Password);

            // The version number is read as hundredths and shown with two decimals: 312 becomes
            // "3.12".
            Version = (this.WInfo.VersionNumber / (100.0)).ToString("N2");

            // Only on port 80 does the request get an HTTP request line, a Host header and the
            // browser-style headers; on other ports it starts directly with X-CysaNiaStation.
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

            // The token carries ";Plain text." between the tick count and the machine name, the
            // same marker ProcessChatFromServer looks for after decrypting the reply.
            Now = ECTime.GetRandomishTickCount() + ";Plain text.;" + this.WInfo.MachineName;
            // WInfo.StationName itself is overwritten with name;version;token, so the combined
            // value goes into the header and also stays in the shared RNWorkerInfo after this
            // call.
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
            Builder.Append("X-CysaNiaCommand: Chat2\r\n");

            // Each '|' field containing a tab becomes X-CysaNiaChat1, 2 and so on; numbering stops
            // at the first field with no tab.
            Fields = this.WInfo.CysaNia1.Split('|');
            // For CysaNia1 "a\tb|c\td|e", Chat1 and Chat2 are sent and the loop stops at "e".
            for (I = 0; I < Fields.Length; ++I)
            {
                if (!Fields[I].Contains("\t"))
                    break;

                Index = I + 1;
                EncryptS = this.Encrypt.EncryptString(Fields[I]);
                Builder.Append("X-CysaNiaChat" + Index + ":" + EncryptS + "\r\n");
            }

            Builder.Append("X-CysaNiaLast: Last\r\n");

            // The blank line ends the header block.
            Builder.Append("\r\n");

            if (this.Worker.CancellationPending)
                return false;

            if (!this.MsgClient.SendString(Builder.ToString()))
            {
                this.Worker.ReportProgress(0, "Could not send Chat message.");
                this.Worker.ReportProgress(0, this.MsgClient.GetErrorString());
                return false;
            }

            if (this.Worker.CancellationPending)
                return false;

            for (; ; )
            {
                if (this.Worker.CancellationPending)
                    return false;

                if (this.MsgClient.IsShutDown())
                {
                    this.Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
                    return false;
                }

                this.MsgClient.FillIncomingLines();

                SendS = this.MsgClient.GetStatusString();
                if (SendS != "")
                    this.Worker.ReportProgress(0, SendS);

                LastReadWrite = this.MsgClient.GetLastReadWriteTimeSeconds();
                // A value above 45.0 ends the wait, so 45.1 seconds without a read or write times
                // out and exactly 45.0 keeps polling.
                if (LastReadWrite > 45.0)
                {
                    this.Worker.ReportProgress(0, "Timed out waiting for the server on chat.");
                    return false;
                }

                if (this.Worker.CancellationPending)
                    return false;

                if (this.MsgClient.DataIsReady())
                {
                    // The first ready reply is processed and its result ends ExchangeMessages;
                    // there is no further polling.
                    return this.ProcessChatFromServer();
                }

                if (this.Worker.CancellationPending)
                    return false;

                Thread.Sleep(100);
            }//for
        }//ExchangeMessages()

        /// <summary>
        /// Rebuilds ChatList from X-CysaNiaChat1, 2, ... and stops at the first header whose value
        /// is shorter than 2 characters.
        /// </summary>
        private bool ProcessChatFromServer()
        {
            string SS;
            string Confirm;
            string NumberS;

            SS = this.MsgClient.GetLineByName("X-CysaNiaStation");
            SS = this.Encrypt.DecryptString(SS);

            if (!SS.Contains(";Plain text."))
            {
                this.Worker.ReportProgress(0, "The server is sending bad Chat data.");
                return false;
            }

            if (SS.Contains("Station is not unique"))
            {
                //this is not an error
                return false;
            }

            // The list is replaced before the loop, so a cancelled run leaves a partly filled list
            // that GetChatList still returns.
            this.ChatList = new List<string>();
            for (int I = 1; ; ++I)
            {
                if (this.Worker.CancellationPending)
                {
                    this.Worker.ReportProgress(0, "Chat list process cancelled.");
                    return false;
                }

                NumberS = "X-CysaNiaChat" + I;
                Confirm = this.MsgClient.GetLineByName(NumberS);
                // For example, values for Chat1 and Chat2 followed by a Chat3 value under two
                // characters give a two-item list and true.
                if (Confirm.Length < 2)
                    return true;

                Confirm = this.Encrypt.DecryptString(Confirm);
                this.ChatList.Add(Confirm);
            }
        }//ProcessChatFromServer()


    }//class SendCysaNiaChatMessage
}//namespace TelvoTor
