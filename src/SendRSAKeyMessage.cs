/*
 * Gets two key strings from the server and keeps them for GetRSAKey and GetRSAKey2. Like the other
 * message senders, it is built with a BackgroundWorker and an RNWorkerInfo, calls Connect, and
 * ends with FreeEverything, with every report going through Worker.ReportProgress at progress 0.
 * ProcessRSAKeyFromServer reads the station line of a received reply and rejects plain-text
 * refusals before decrypting. It then decrypts both key headers and keeps the second tab-separated
 * field of each.
 */
namespace TelvoTor
{
    using System;
    using System.ComponentModel;

    internal class SendRSAKeyMessage
    {
        private BackgroundWorker Worker;
        private RNWorkerInfo WInfo;
        private BasicTCPClient MsgClient;
        private ECTime StartTime;
        private CFBEncrypt Encrypt;
        /// <summary>
        /// Both keys stay null until ProcessRSAKeyFromServer reaches them, and each is set to ""
        /// when its decrypted header has no tab.
        /// </summary>
        private string RSAKey;
        private string RSAKey2;

        private SendRSAKeyMessage()
        {
        }//private constructor

        public SendRSAKeyMessage(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo)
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
            if (!this.MsgClient.Connect(this.WInfo.ServerIP, this.WInfo.ServerPort))
            {
                // On failure it sends three separate reports; the first is wrapped in angle
                // brackets like the other refusals this class reports.
                this.Worker.ReportProgress(0, "<Can't connect to the server.>");
                this.Worker.ReportProgress(0, "Could not connect to Radiation Network server: " + this.WInfo.ServerIP);
                this.Worker.ReportProgress(0, this.MsgClient.GetErrorString());
                this.MsgClient.FreeEverything();

                return false;
            }

            return true;
        }//Connect()

        private bool ProcessRSAKeyFromServer()
        {
            this.Worker.ReportProgress(0, "Starting ProcessRSAKeyFromServer().");

            string SS;
            string[] Fields;

            SS = this.MsgClient.GetLineByName("X-CysaNiaStation");

            // The refusal phrases are matched in the header text before any decryption.
            if (SS.Contains("Send Station Name"))
            {
                this.Worker.ReportProgress(0, "<The server says the station name is bad.>");
                return false;
            }

            if (SS.Contains("Send Pass Word"))
            {
                this.Worker.ReportProgress(0, "<The server says the password is bad.>");
                return false;
            }

            SS = this.Encrypt.DecryptString(SS);

            // A decrypted station line without the marker stops processing before either key
            // header is read.
            if (!SS.Contains(";Plain text."))
            {
                this.Worker.ReportProgress(0, "The server is sending bad RSA data.");
                return false;
            }

            if (SS.Contains("Station is not unique"))
            {
                this.Worker.ReportProgress(0, "<The server says the station is not unique.>");
                return false;
            }

            this.RSAKey = this.MsgClient.GetLineByName("X-CysaNiaRSAKey");
            this.RSAKey = this.Encrypt.DecryptString(this.RSAKey);
            // A key header must decrypt to text holding at least one tab, and only the second
            // field is kept: "x\tKEY\ty" yields KEY.
            Fields = this.RSAKey.Split('\t');
            if (Fields.Length < 2)
            {
                this.Worker.ReportProgress(0, "Received bad RSAKey.");
                this.RSAKey = "";
                return false;
            }
            // The kept field is cleaned with a limit of 10000 before being stored and echoed in a
            // report.
            this.RSAKey = Utility.GetCleanUnicodeString(Fields[1], 10000);
            this.Worker.ReportProgress(0, "RSAKey: " + this.RSAKey);

            // RSAKey2 is read only after RSAKey has been accepted, so a bad first key leaves
            // RSAKey2 unchanged.
            this.RSAKey2 = this.MsgClient.GetLineByName("X-CysaNiaKey2");
            this.RSAKey2 = this.Encrypt.DecryptString(this.RSAKey2);
            Fields = this.RSAKey2.Split('\t');
            if (Fields.Length < 2)
            {
                this.Worker.ReportProgress(0, "Received bad RSAKey2.");
                this.RSAKey2 = "";
                return false;
            }
            this.RSAKey2 = Utility.GetCleanUnicodeString(Fields[1], 10000);
            this.Worker.ReportProgress(0, "RSAKey2: " + this.RSAKey2);

            return true;
        }//ProcessRSAKeyFromServer()

        internal string GetRSAKey()
        {
            return this.RSAKey;
        }//GetRSAKey()

        internal string GetRSAKey2()
        {
            return this.RSAKey2;
        }//GetRSAKey2()
    }//class SendRSAKeyMessage
}//namespace TelvoTor
