using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;

namespace TelvoTor
{
	/// <summary>
	/// Line-based TCP client. Reads stay in InBufferS until parsed, X-CysaNia header lines are kept
	/// by lowercase keyword, and errors pile up until GetErrorString takes them.
	/// </summary>
	internal class BasicTCPClient
	{

		private NetworkStream NetStream;
		private TcpClient Client;

		private string InBufferS = "";
		private string AllInputS = "";

		protected string ErrorString = "";
		private string StatusString = "";

		Dictionary<string, string> LinesDictionary;
		
		ECTime LastReadWriteTime;

		public BasicTCPClient()
		{
			InBufferS = "";
			ErrorString = "";
			
			LinesDictionary = new Dictionary<string, string>();
			
			Client = new TcpClient();
			Client.ReceiveTimeout = 45 * 1000;
			Client.SendTimeout = 30 * 1000;
			
			LastReadWriteTime = new ECTime();
			LastReadWriteTime.SetToNow();
		} //end of constructor


		internal void FreeEverything()
		{
			InBufferS = "";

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


		internal string GetAllInputS()
		{
			return AllInputS;
		} //end of GetAllInputS()

		/// <summary>
		/// Reading the error also clears it.
		/// </summary>
		internal string GetErrorString()
		{
			string MyError = ErrorString;
			ErrorString = "";
			return MyError;
		} //end of GetErrorString()

		internal string GetStatusString()
		{
			string MyStatus = StatusString;
			StatusString = "";
			return MyStatus;
		} //end of GetStatusString()


		internal double GetLastReadWriteTimeSeconds()
		{
			return LastReadWriteTime.GetSecondsToNow();
		} // end of GetLastReadWriteTimeSeconds()


		/// <summary>
		/// A dropped connection releases the stream and client here. After that, Connect on this
		/// object returns false, so a new instance is needed.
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


		private int GetAvailable()
		{
			if (IsShutDown() == true)
				return 0;
			try
			{
				return Client.Available;
			}
			catch (Exception)
			{
				FreeEverything();
				return 0;
			}
		} //end of GetAvailable()


		internal bool Connect(string ServerIP, int ServerPort)
		{
			try
			{
				Client.Connect(ServerIP, ServerPort);
			}
			catch (Exception EE)
			{
				ErrorString += "Could not connect to the server: " + ServerIP + "\r\n";
				ErrorString += EE.Message + "\r\n";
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
				ErrorString += "Could not connect to the server (2): " + ServerIP + "\r\n";
				ErrorString += EE.Message + "\r\n";
				NetStream = null;
				return false;
			}
			
			LastReadWriteTime.SetToNow();
			return true;
		} //end of Connect()
		

		private bool WaitForData()
		{
			try
			{
				if (DataIsAvailable() == true) 
					return true;
				
				Thread.Sleep(100);
				if (DataIsAvailable() == true) 
					return true;
					
				return false;
			}
			catch
			{
				return false;
			}
		} // end of WaitForData()
		

		private bool DataIsAvailable()
		{
			if (NetStream == null)
				return false;
			try
			{
				if (NetStream.DataAvailable == true)
					return true;
				else
					return false;
			}
			catch
			{
				FreeEverything();
				return false;
			}
		} // end of DataIsAvailable()


		internal bool SendString(string Data)
		{
			if (IsShutDown() == true) 
				return false;
				
			if (NetStream == null)
			{
				ErrorString += "NetStream is null in SendString().";
				return false;
			} //end if NetStream is null
			
			byte[] Buffer = UTF8Strings.StringToBytes(Data);
			
			try
			{
				NetStream.Write(Buffer, 0, Buffer.Length);
			}
			catch
			{
				ErrorString += "Could not send string.";
				return false;
			}

			LastReadWriteTime.SetToNow();
			return true;
		} //end of SendString()


		internal bool SendBuffer(byte[] Buffer)
		{
			if (IsShutDown() == true) 
				return false;
				
			if (NetStream == null)
			{
				ErrorString += "NetStream is null in SendBuffer().";
				return false;
			} //end if NetStream is null
			
			try
			{
				NetStream.Write(Buffer, 0, Buffer.Length);
			}
			catch
			{
				ErrorString += "Could not send buffer.";
				return false;
			}

			LastReadWriteTime.SetToNow();
			return true;
		} //end of SendBuffer()




		internal void ReadToInBuffer()
		{
			if (IsShutDown() == true)
				return;

			try
			{
				if (Client.Connected == false) 
				{
					FreeEverything();
					return;
				}
				
				if (GetAvailable() == 0)
					return;
				
				if (NetStream == null)
					NetStream = Client.GetStream();
				
				if (DataIsAvailable() == false)
					return;
				
				Byte[] Buffer = new Byte[65536];
				
				// Each call reads at most 10 chunks of up to 65536 bytes each.
				for (int I = 0; I < 10; I++)
				{
					if (DataIsAvailable() == false) 
						break; 
					
					int NumBytesRead = NetStream.Read(Buffer, 0, Buffer.Length);
					
					if (NumBytesRead == 0)
						break;
					
					AddInput(Buffer, NumBytesRead);
				} //end of for I 
				LastReadWriteTime.SetToNow();
			}
			catch (Exception EE)
			{
				ErrorString += "Exception in ReadToInBuffer():\r\n";
				ErrorString += EE.Message + "\r\n";
				FreeEverything();
			} //end catch
			

		} //end of ReadToInBuffer()


		/// <summary>
		/// Keeps the NumBytesRead bytes that ReadToInBuffer read into Buffer; BinaryTcpClient keeps
		/// them as bytes instead.
		/// </summary>
		protected virtual void AddInput(byte[] Buffer, int NumBytesRead)
		{
			string NewS = UTF8Strings.BytesToString(Buffer, NumBytesRead);
			// AllInputS keeps every byte read since construction. InBufferS is the part
			// still waiting to be parsed.
			AllInputS += NewS;
			InBufferS += NewS;
		} //end of AddInput()
			
		
		private int InBufferLineEndPosition()
		{
			if (InBufferS.Length < 2)
				return -1;
			return InBufferS.IndexOf("\r\n");
		} //end of InBufferLineEndPosition()
		
		
		
		internal bool AddNextStringFromInBuffer()
		{
			int LineEndPosition = InBufferLineEndPosition();
			if (LineEndPosition < 0)
				return false;
			
			// An empty line is consumed and returns true, so the caller keeps reading lines.
			if (LineEndPosition == 0)
			{
				InBufferS = InBufferS.Remove(0, 2);
				return true;
			} //end if empty line
			

			string FirstPart = InBufferS;
			FirstPart = FirstPart.Remove(LineEndPosition);

			// Drops the line and its two-character CRLF. For example, "ab\r\ncd" has the line end
			// at 2, so 4 characters go and "cd" is left.
			InBufferS = InBufferS.Remove(0, LineEndPosition + 2);
			
			
			// Only X-CysaNia lines are stored. Any other complete line is still taken off the
			// buffer and dropped.
			if (FirstPart.Contains("X-CysaNia") == false)
				return true;
			
			
			string[] SplitParts;
			string KeyWord, ThisBody;

			string SplitString = FirstPart;

			SplitParts = SplitString.Split(new char[] { ':' }, 2);
			if (SplitParts.Length < 2) 
				return true;
				
			// Keywords are stored in lowercase, and GetLineByName lowercases its argument the same
			// way, so "X-CysaNiaStation" and "x-radnetstation" find the same entry.
			KeyWord = (SplitParts[0].Trim()).ToLower();
			ThisBody = (SplitParts[1].Trim());
			
			
			// Keyword length must be 2 to 30. Outside that the connection is closed and false is
			// returned, which ends FillIncomingLines.
			if (KeyWord.Length < 2)
			{
				ErrorString += "In CysaNiaCPMMessage. KeyWord.Length < 2.\r\n";
				FreeEverything();
				return false;
			} //end if too short
			
			if (KeyWord.Length > 30 )
			{
				ErrorString += "In CysaNiaCPMMessage. KeyWord is too long for protocol.\r\n";
				FreeEverything();
				return false;
			} //end if too long
			
			LinesDictionary[KeyWord] = ThisBody;
			
			return true;
		} //end of AddNextStringFromInBuffer()


		internal void FillIncomingLines()
		{
			ReadToInBuffer();
			// Parses at most 100 lines per call. It stops early at the first incomplete line,
			// which waits in InBufferS for more data.
			for (int I = 0; I < 100; I++)
			{
				if (AddNextStringFromInBuffer() == false)
					return;
			} //end loop
		} //end of FillIncomingLines()

		internal void ClearMessages()
		{
			LinesDictionary.Clear();
		} //end of ClearMessages()


		internal string GetLineByName(string Name)
		{
			Name = Name.Trim().ToLower();
			if (LinesDictionary.ContainsKey(Name) == false)
				return "";
			return LinesDictionary[Name];
		} //end of GetLineByName()


		/// <summary>
		/// Both the station and last lines must hold at least 2 characters. ClearMessages empties
		/// the keyword table.
		/// </summary>
		internal bool DataIsReady()
		{
			if (IsShutDown() == true)
				return false;
			string LastS;

			//don't write data until we know where from and timing info:
			LastS = GetLineByName("X-CysaNiaStation");
			if (LastS.Length < 2)
				return false;
			LastS = GetLineByName("X-CysaNiaLast");
			if (LastS.Length < 2)
				return false;

			return true;

		} //end DataIsReady()



	} //End of class BasicTCPClient

	
} //end of namespace
