/*
 * Sends one alert e-mail over a raw SMTP session on a TCP socket and reports every step and server
 * reply as progress text through a BackgroundWorker. ConnectAndSend drives the exchange:
 * SMTPConnect reads the banner and sends EHLO and AUTH LOGIN, DoLoginAuth sends the encoded user
 * name and password, and SendAlertMail sends the envelope, headers, body and QUIT. Each step
 * checks the reply's status-code prefix and the worker's cancellation flag, and returns false
 * instead of throwing. Every reply comes through SMTPReadString, which gives an empty string on
 * timeout or cancellation, so a silent server fails the next prefix check. The socket and stream
 * are shared fields that ConnectAndSend closes and nulls after the send attempt, so an instance is
 * good for a single send.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

namespace TelvoTor {
    class SMTPSender {
        /// <summary>
        /// Receives all status messages through ReportProgress, always with 0 as the percentage,
        /// and its CancellationPending flag is polled between protocol steps.
        /// </summary>
        BackgroundWorker Worker = null;
        EMailWorkerInfo WInfo;
        TcpClient SMTPClient = null;
        /// <summary>
        /// Set only once the connection succeeds. The read and wait helpers return empty or false
        /// while it is null.
        /// </summary>
        NetworkStream SMTPNetStream = null;
        /// <summary>
        /// Used in both directions, for the base64 credentials and for decoding server replies.
        /// </summary>
        UTF8Encoding Encoder = null;
        /// <summary>
        /// Hidden so that every instance gets a worker and settings through the internal
        /// constructor.
        /// </summary>
        private SMTPSender() { }

        internal SMTPSender(BackgroundWorker UseWorker, EMailWorkerInfo UseWInfo) {
            this.Worker = UseWorker;
            this.WInfo = UseWInfo;
            this.Encoder = new UTF8Encoding();
            this.SMTPClient = new TcpClient();
            // 30 seconds, given in milliseconds, for blocking socket calls. The polling wait in
            // SMTPWaitForData applies its own 15-second limit before any read starts.
            this.SMTPClient.ReceiveTimeout = 1000 * 30;
            this.SMTPClient.SendTimeout = 1000 * 30;
        }

        /// <summary>
        /// Returns true only when every step up to the accepted message is acknowledged. The
        /// finally block runs only after SMTPConnect succeeds, whether the send succeeds, fails or
        /// throws.
        /// </summary>
        internal bool ConnectAndSend() {
            if (!SMTPConnect()) {
                return false;
            }
            try {
                return SendAlertMail();
            } finally {
                Thread.Sleep(200);
                // The stream is closed before its client, and both fields are nulled, so a later
                // call on this instance cannot reuse the closed socket.
                if (this.SMTPNetStream != null) {
                    this.SMTPNetStream.Close();
                    this.SMTPNetStream = null;
                }
                if (this.SMTPClient != null) {
                    this.SMTPClient.Close();
                    this.SMTPClient = null;
                }
            }
        }

        /// <summary>
        /// Checks the 220 banner, sends EHLO and expects 250, then sends AUTH LOGIN and expects 334
        /// before handing over to DoLoginAuth. Any exception other than a connect failure ends in
        /// the outer catch with false.
        /// </summary>
        private bool SMTPConnect() {
            if (Worker.CancellationPending) { return false; }

            try {
                Worker.ReportProgress(0, "Connecting to SMTP server: " + WInfo.SMTPServer);
                try {
                    // A SocketException is caught here so its full text is reported. Other
                    // exceptions from Connect reach the outer catch, which reports only the
                    // message.
                    SMTPClient.Connect(WInfo.SMTPServer, WInfo.Port);
                } catch (SocketException SckEx) {
                    Worker.ReportProgress(0, "Could not connect to: " + WInfo.SMTPServer);
                    Worker.ReportProgress(0, SckEx.ToString());
                    return false;
                }

                if (Worker.CancellationPending) { return false; }

                SMTPNetStream = SMTPClient.GetStream();

                // Banner
                string BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                // An empty string from a timed-out read fails this check as well.
                if (!BufferStr.StartsWith("220")) {
                    Worker.ReportProgress(0, "Error connecting to the server.");
                    return false;
                }
                if (Worker.CancellationPending) { return false; }

                // Check the connection before continuing.
                if (!SMTPClient.Connected) {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }

                // Send the domain.
                Worker.ReportProgress(0, "Sending EHLO.");
                this.SMTPSendString("EHLO " + WInfo.Domain);
                BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("250")) {
                    Worker.ReportProgress(0, "Error talking to the server.");
                    return false;
                }

                // Check connection again.
                if (!SMTPClient.Connected) {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }
                if (Worker.CancellationPending) { return false; }

                Worker.ReportProgress(0, "Sending AUTH LOGIN.");
                this.SMTPSendString("AUTH LOGIN");
                BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                // SMTPReadString returns only what had arrived when data stopped being available.
                // When this reply still starts with 250, one more read is taken, and that one must
                // carry the 334 prompt.
                if (BufferStr.StartsWith("250")) {
                    Worker.ReportProgress(0, "Got 250 after AUTH LOGIN.");
                    BufferStr = SMTPReadString();
                    Worker.ReportProgress(0, "Server sent: " + BufferStr);
                }
                if (!BufferStr.StartsWith("334")) {
                    Worker.ReportProgress(0, "Error with Login.");
                    return false;
                }
                Worker.ReportProgress(0, "Doing Auth login.");
                return DoLoginAuth();

            }catch(Exception Ex){
                Worker.ReportProgress(0, "Error in SMTP Connect:\r\n" + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends the user ID twice and the password, separated by NUL characters, as raw text
        /// without base64, and accepts only a 250 reply.
        /// </summary>
        private bool DoLoginPlain() {
            try {
                if (!SMTPClient.Connected) {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }
                if (Worker.CancellationPending) { return false; }
                
                Worker.ReportProgress(0, "Sending Plain login information for: " + WInfo.UserID);
                string LoginStr = WInfo.UserID + '\0' + WInfo.UserID + '\0' + WInfo.Password;
                SMTPSendString(LoginStr);
                string BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("250")) {
                    Worker.ReportProgress(0, "Error with the user name or password on plain login.");
                    return false;
                }
                if (!SMTPClient.Connected) {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }
                if (Worker.CancellationPending) { return false; }

                return true;
            } catch (Exception Ex) {
                Worker.ReportProgress(0, "Error in SMTP DoLoginPlain():\r\n" + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Answers the two AUTH LOGIN prompts with the UTF-8 bytes of the user ID and then the
        /// password, each base64-encoded. For example, "ab" becomes bytes 0x61 0x62 and is sent as
        /// "YWI=". The user name must draw 334 and the password 235.
        /// </summary>
        private bool DoLoginAuth() {
            try {
                if (!SMTPClient.Connected) {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }
                if (Worker.CancellationPending) { return false; }
                Worker.ReportProgress(0, "Sending user name: " + WInfo.UserID);
                SMTPSendString(Convert.ToBase64String(Encoder.GetBytes(WInfo.UserID)));
                string BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("334")) {
                    Worker.ReportProgress(0, "Error with the user name.");
                    return false;
                }
                if (!SMTPClient.Connected) {
                    Worker.ReportProgress(0, "The client has been disconnected.");
                    return false;
                }
                if (Worker.CancellationPending) { return false; }
                Worker.ReportProgress(0, "Sending password.");
                SMTPSendString(Convert.ToBase64String(Encoder.GetBytes(WInfo.Password)));
                BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("235")) {
                    Worker.ReportProgress(0, "Error with the password.");
                    return false;
                }
                return true;
            } catch (Exception Ex) {
                Worker.ReportProgress(0, "Error in SMTP DoLoginAuth():\r\n" + Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Polls every 100 ms until bytes are waiting. It returns false on cancellation or once
        /// more than 15 seconds have passed since the timer was set.
        /// </summary>
        private bool SMTPWaitForData() {
            if (SMTPNetStream == null) { return false; }
            ECTime MyTimer = new ECTime();
            MyTimer.SetToNow();

            while (!SMTPNetStream.DataAvailable) {
                if (Worker.CancellationPending) {
                    return false;
                }
                if (MyTimer.GetSecondsToNow() > 15.0) {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }
        /// <summary>
        /// Decodes whatever is available when the wait ends, in chunks of up to 1024 bytes, and
        /// stops as soon as no more bytes are waiting. A reply that arrives in pieces can therefore
        /// come back split across calls.
        /// </summary>
        private string SMTPReadString() {
            if (SMTPNetStream == null) { return String.Empty; }
            if (!SMTPWaitForData()) { return String.Empty; }
            string ReadStr = string.Empty;
            byte[] ReadBuffer = new byte[1024];
            while (SMTPNetStream.DataAvailable) {
                if (Worker.CancellationPending) { break; }
                int ReadBytes = this.SMTPNetStream.Read(ReadBuffer, 0, ReadBuffer.Length);
                // A zero-byte read means the remote side closed the connection, so the loop stops
                // with what it has.
                if (ReadBytes == 0) { break; }
                ReadStr += Encoder.GetString(ReadBuffer, 0, ReadBytes);
            }
            return ReadStr;
        }
        /// <summary>
        /// Appends CRLF to each line, so callers pass bare text. Write failures, including a null
        /// stream, are reported and turned into false. Callers check the next server reply instead
        /// of this result.
        /// </summary>
        private bool SMTPSendString(string Data) {
            Data += "\r\n";
            byte[] BufferData = Encoder.GetBytes(Data);
            try {
                this.SMTPNetStream.Write(BufferData, 0, BufferData.Length);
            } catch {
                Worker.ReportProgress(0, "Could not send SMTP string.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the envelope, the optional CC recipients, DATA, the headers, a blank line, the
        /// body and the end marker, and checks a reply after each command. QUIT is sent but its
        /// reply is not read.
        /// </summary>
        private bool SendAlertMail() {
            try {
                if (Worker.CancellationPending) { return false; }
                if (SMTPClient == null || !SMTPClient.Connected) {
                    Worker.ReportProgress(0,"Can't send e-mail.  The client socket is not connected.");
                    return false;
                }

                Worker.ReportProgress(0, "Sending MAIL FROM command.");
                string BufferStr = "MAIL FROM:<" + WInfo.FromAddress + ">";
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                BufferStr = this.SMTPReadString();
                Worker.ReportProgress(0,"Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("250")) {
                    Worker.ReportProgress(0, "There was an error:");
                    Worker.ReportProgress(0, "Check your e-mail configuration settings");
                    Worker.ReportProgress(0, "for the \"From Address\".");
                    return false;
                }

                Worker.ReportProgress(0, "Sending Rcpt To command.");
                BufferStr = "RCPT TO:<" + WInfo.ToAddress + ">";
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                BufferStr = this.SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("250")) {
                    Worker.ReportProgress(0, "There was an error:");
                    Worker.ReportProgress(0, "Check your e-mail configuration settings");
                    Worker.ReportProgress(0, "for the address(es) you are sending to.");
                    return false;
                }

                // Deal with multiple RCPT statements.
                if (WInfo.CCRecipientLine.Length > 2) {
                    string[] CCLines = WInfo.CCRecipientLine.Split('\t');
                    if (CCLines.Length > 0) {
                        int SendCount = 0;
                        for (int i = 0; i < CCLines.Length; i++) {
                            string CCLine = Utility.GetCleanUnicodeString(CCLines[i], 200);
                            // Entries shorter than 2 characters after cleaning are skipped and do
                            // not count toward the limit.
                            if (CCLine.Length >= 2) {
                                SendCount++;
                                // The count goes up before the test, so at most 99 CC entries are
                                // sent. The 100th valid entry reaches 100 and ends the loop
                                // unsent.
                                if (SendCount >= 100) { break; }
                                Worker.ReportProgress(0, "Sending Rcpt To command for CC.");
                                // No angle brackets are added here, so the cleaned entry is sent
                                // exactly as it is.
                                BufferStr = "RCPT TO:" + CCLine;
                                SMTPSendString(BufferStr);
                                Worker.ReportProgress(0, BufferStr);
                                BufferStr = this.SMTPReadString();
                                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                                if (!BufferStr.StartsWith("250")) {
                                    Worker.ReportProgress(0, "There was an error on CC recipient:");
                                    Worker.ReportProgress(0, "Check your addresses for correct addresses");
                                    Worker.ReportProgress(0, "for the address(es) you are sending to.");
                                    return false;
                                }
                            }
                        }
                    }
                }

                Worker.ReportProgress(0, "Sending Data command.");
                SMTPSendString("DATA");
                BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                // 354 means the server is ready for the message content. Every line after this is
                // data until the end marker.
                if (!BufferStr.StartsWith("354")) {
                    Worker.ReportProgress(0, "Sending error for DATA command.");
                    return false;
                }

                Worker.ReportProgress(0, "Sending Headers and body.");
                BufferStr = "X-Mailer: Radiation Network";
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                BufferStr = "TO: " + WInfo.ToAddress;
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                BufferStr = "FROM: \"" + WInfo.RealName + "\" <" + WInfo.FromAddress + ">";
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                BufferStr = "SUBJECT: Radiation Alert!";
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                // The Cc header is independent of the RCPT list above and is written only when its
                // line is longer than 2 characters.
                if (WInfo.CCHeaderLine.Length > 2) {
                    BufferStr = "Cc: " + WInfo.CCHeaderLine;
                    SMTPSendString(BufferStr);
                    Worker.ReportProgress(0, BufferStr);
                }
                BufferStr = "REPLY-TO: " + WInfo.FromAddress;
                SMTPSendString(BufferStr);
                Worker.ReportProgress(0, BufferStr);
                // The line containing only CRLF ends the headers, and everything after it is the
                // body.
                SMTPSendString("");

                ECTime AlertTime = new ECTime(WInfo.AlertTimeIndex);
                SMTPSendString("Radiation Alert");
                SMTPSendString("Monitoring Station: " + WInfo.StationName);
                // "N0" formats with group separators in the current culture and no decimals. For
                // example, 12345 is shown as "12,345" in an English culture.
                SMTPSendString("Radiation Level: " + WInfo.CPMLevel.ToString("N0"));
                SMTPSendString("Time of Alert: " + AlertTime.ToLocalTimeString());
                SMTPSendString("Date of Alert: " + AlertTime.ToLocalDateString());

                // With the appended CRLF this sends CRLF, dot, CRLF, the end-of-data marker, and a
                // blank body line goes before it. The reply must be 250 for the message to count
                // as accepted.
                SMTPSendString("\r\n.");
                BufferStr = SMTPReadString();
                Worker.ReportProgress(0, "Server sent: " + BufferStr);
                if (!BufferStr.StartsWith("250")) {
                    Worker.ReportProgress(0, "Sending error at the end of the message.");
                    return false;
                }

                Worker.ReportProgress(0, "Sending Quit command.");
                // Success is returned without waiting for the server's answer to QUIT.
                this.SMTPSendString("QUIT");
                Worker.ReportProgress(0, "Finished sending.");

                return true;
            } catch (Exception Ex) {
                Worker.ReportProgress(0, "Error sending e-mail:\r\n" + Ex.Message);
                return false;
            }
        }
    }
}
