using System.Collections.Generic;
using System.Text;

namespace TelvoTor
{
    /// <summary>
    /// BasicTCPClient for byte messages, used by SendForPublicKey and SendForValidStationName. It
    /// connects, sends (SendBuffer writes the bytes as they are) and shuts down as BasicTCPClient
    /// does; only what it keeps of a read differs. A reply message is framed like the web file header
    /// of SendWebFile: ":" + Command + ";" + payload byte count + "@" followed by that many payload
    /// bytes (UTF-8 text for GetPayloadString), e.g. ":Get-Public-Key;5@ABCDE". Bytes read wait in
    /// RawData until GetOuterHeaderFromRawData finds a whole message. Errors pile up until
    /// GetStatusString takes them.
    /// </summary>
    internal class BinaryTcpClient : BasicTCPClient
    {
        /// <summary>
        /// The port of the Radiation Network message server when port 80 is not used (the
        /// callers pass only the IP, and the Start* methods use 2014 unless UsePort80 is set).
        /// </summary>
        internal const int DefaultServerPort = 2014;

        private const int MaxHeaderLength = 200;

        private List<byte> RawData = new List<byte>();
        private string Command = "";
        private byte[] Payload = new byte[0];


        internal bool Connect(string ServerIP)
        {
            return Connect(ServerIP, DefaultServerPort);
        } //end of Connect()


        /// <summary>
        /// The errors of the connection and of the message framing; reading them also clears them.
        /// </summary>
        internal new string GetStatusString()
        {
            return GetErrorString();
        } //end of GetStatusString()


        internal double GetLastReadWriteTimeSecondsToNow()
        {
            return GetLastReadWriteTimeSeconds();
        } //end of GetLastReadWriteTimeSecondsToNow()


        /// <summary>
        /// Appends whatever has arrived to RawData, at most 10 chunks of 65536 bytes per call.
        /// Returns at once when nothing is waiting.
        /// </summary>
        internal void ReadToRawBuffer()
        {
            ReadToInBuffer();
        } //end of ReadToRawBuffer()


        protected override void AddInput(byte[] Buffer, int NumBytesRead)
        {
            for (int J = 0; J < NumBytesRead; J++)
                RawData.Add(Buffer[J]);
        } //end of AddInput()


        /// <summary>
        /// Takes one whole message (":" Command ";" Length "@" and Length payload bytes) off the
        /// front of RawData. Until a whole message is there the command stays "" and the bytes
        /// wait for more data. Bytes before the first ':' are dropped, and so is a header that is
        /// too long or has a bad length.
        /// </summary>
        internal void GetOuterHeaderFromRawData()
        {
            Command = "";
            Payload = new byte[0];

            int Start = RawData.IndexOf((byte)':');
            if (Start < 0)
            {
                RawData.Clear();
                return;
            } //end if no header start

            if (Start > 0)
                RawData.RemoveRange(0, Start);

            int AtPos = RawData.IndexOf((byte)'@');
            if ((AtPos < 0) || (AtPos > MaxHeaderLength))
            {
                if (RawData.Count > MaxHeaderLength)
                {
                    ErrorString += "The message header from the server was too long.\r\n";
                    RawData.Clear();
                } //end if too long
                return;
            } //end if no complete header

            byte[] HeaderBytes = RawData.GetRange(1, AtPos - 1).ToArray();
            string Header = Encoding.UTF8.GetString(HeaderBytes);
            int SemiPos = Header.LastIndexOf(';');
            int Length;
            if ((SemiPos < 1) ||
                (!int.TryParse(Header.Substring(SemiPos + 1).Trim(), out Length)) ||
                (Length < 0))
            {
                ErrorString += "Bad message header from the server: " + Header + "\r\n";
                RawData.RemoveRange(0, AtPos + 1);
                return;
            } //end if bad header

            // Waits until the whole payload is in.
            if ((RawData.Count - (AtPos + 1)) < Length)
                return;

            Command = Header.Substring(0, SemiPos).Trim();
            Payload = RawData.GetRange(AtPos + 1, Length).ToArray();
            RawData.RemoveRange(0, AtPos + 1 + Length);
        } //end of GetOuterHeaderFromRawData()


        /// <summary>
        /// The command of the message found by the last GetOuterHeaderFromRawData, or "".
        /// </summary>
        internal string GetCommand()
        {
            return Command;
        } //end of GetCommand()


        internal string GetPayloadString()
        {
            return Encoding.UTF8.GetString(Payload);
        } //end of GetPayloadString()

    } //end of class BinaryTcpClient
} //end of namespace
