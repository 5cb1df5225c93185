using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TelvoTor
{
    /// <summary>
    /// Byte-buffer sibling of BasicTCPClient, used by SendForPublicKey and SendForValidStationName.
    /// SendBuffer writes the bytes as they are. A reply message is framed like the web file header
    /// of SendWebFile: ":" + Command + ";" + payload byte count + "@" followed by that many payload
    /// bytes (UTF-8 text for GetPayloadString), e.g. ":Get-Public-Key;5@ABCDE". Bytes read wait in
    /// RawData until GetOuterHeaderFromRawData finds a whole message. Errors and notes pile up in
    /// the status string until GetStatusString takes them.
    /// </summary>
    internal class BinaryTcpClient
    {
        /// <summary>
        /// The port of the Radiation Network message server when port 80 is not used (the
        /// callers pass only the IP, and the Start* methods use 2014 unless UsePort80 is set).
        /// </summary>
        internal const int DefaultServerPort = 2014;

        private const int MaxHeaderLength = 200;

        private NetworkStream NetStream;
        private TcpClient Client;

        private int ServerPort;
        private List<byte> RawData;
        private string StatusString = "";
        private string Command = "";
        private byte[] Payload;

        ECTime LastReadWriteTime;

        public BinaryTcpClient()
        {
            ServerPort = DefaultServerPort;
            RawData = new List<byte>();
            Payload = new byte[0];

            Client = new TcpClient();
            Client.ReceiveTimeout = 45 * 1000;
            Client.SendTimeout = 30 * 1000;

            LastReadWriteTime = new ECTime();
            LastReadWriteTime.SetToNow();
        } //end of constructor


        internal void FreeEverything()
        {
            RawData.Clear();

            if (NetStream != null)
            {
                NetStream.Close();
                NetStream = null;
            } //end if not null

            if (Client != null)
            {
                Client.Close();
                Client = null;
            } //end if not null

        } //end of FreeEverything()


        /// <summary>
        /// Reading the status also clears it.
        /// </summary>
        internal string GetStatusString()
        {
            string MyStatus = StatusString;
            StatusString = "";
            return MyStatus;
        } //end of GetStatusString()


        internal double GetLastReadWriteTimeSecondsToNow()
        {
            return LastReadWriteTime.GetSecondsToNow();
        } //end of GetLastReadWriteTimeSecondsToNow()


        /// <summary>
        /// A dropped connection releases the stream and client here. After that a new instance is
        /// needed.
        /// </summary>
        internal bool IsShutDown()
        {
            if (Client == null)
                return true;
            if (Client.Connected == false)
            {
                FreeEverything();
                return true;
            } //end if client is not connected
            return false;
        } //end of IsShutDown()


        internal bool Connect(string ServerIP)
        {
            if (Client == null)
            {
                StatusString += "The client was already freed. Could not connect to the server: " + ServerIP + "\r\n";
                return false;
            } //end if no client

            try
            {
                Client.Connect(ServerIP, ServerPort);
            }
            catch (Exception EE)
            {
                StatusString += "Could not connect to the server: " + ServerIP + "\r\n";
                StatusString += EE.Message + "\r\n";
                return false;
            }

            //give the client time to start up, to be safe:
            Thread.Sleep(200);
            try
            {
                NetStream = Client.GetStream();
            }
            catch (Exception EE)
            {
                StatusString += "Could not connect to the server (2): " + ServerIP + "\r\n";
                StatusString += EE.Message + "\r\n";
                NetStream = null;
                return false;
            }

            LastReadWriteTime.SetToNow();
            return true;
        } //end of Connect()


        internal bool SendBuffer(byte[] Buffer)
        {
            if (IsShutDown() == true)
                return false;

            if (NetStream == null)
            {
                StatusString += "NetStream is null in SendBuffer().\r\n";
                return false;
            } //end if NetStream is null

            if (Buffer == null)
            {
                StatusString += "The buffer is null in SendBuffer().\r\n";
                return false;
            } //end if Buffer is null

            try
            {
                NetStream.Write(Buffer, 0, Buffer.Length);
            }
            catch (Exception EE)
            {
                StatusString += "Could not send the buffer.\r\n";
                StatusString += EE.Message + "\r\n";
                return false;
            }

            LastReadWriteTime.SetToNow();
            return true;
        } //end of SendBuffer()


        private bool DataIsAvailable()
        {
            if (NetStream == null)
                return false;
            try
            {
                return NetStream.DataAvailable;
            }
            catch
            {
                FreeEverything();
                return false;
            }
        } // end of DataIsAvailable()


        /// <summary>
        /// Appends whatever has arrived to RawData, at most 10 chunks of 65536 bytes per call.
        /// Returns at once when nothing is waiting.
        /// </summary>
        internal void ReadToRawBuffer()
        {
            if (IsShutDown() == true)
                return;

            try
            {
                if (NetStream == null)
                    NetStream = Client.GetStream();

                if (DataIsAvailable() == false)
                    return;

                byte[] Buffer = new byte[65536];

                for (int I = 0; I < 10; I++)
                {
                    if (DataIsAvailable() == false)
                        break;

                    int NumBytesRead = NetStream.Read(Buffer, 0, Buffer.Length);

                    if (NumBytesRead == 0)
                        break;

                    for (int J = 0; J < NumBytesRead; J++)
                        RawData.Add(Buffer[J]);
                } //end of for I
                LastReadWriteTime.SetToNow();
            }
            catch (Exception EE)
            {
                StatusString += "Exception in ReadToRawBuffer():\r\n";
                StatusString += EE.Message + "\r\n";
                FreeEverything();
            } //end catch

        } //end of ReadToRawBuffer()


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
                    StatusString += "The message header from the server was too long.\r\n";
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
                StatusString += "Bad message header from the server: " + Header + "\r\n";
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
