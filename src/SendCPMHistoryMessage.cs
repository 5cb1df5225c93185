/*
 * Fetches one history line for a station named in WInfo.CysaNia1 from a Radiation Network server.
 * After construction the caller runs Connect and ExchangeMessages, reads GetHistoryLine and ends
 * with FreeEverything. ExchangeMessages sends command CPMHistory2 with the station id in plain
 * text, keys AESEncryption from WInfo.Password, and extends WInfo.StationName with an encrypted
 * check value. It polls until cancel, shutdown, 45 idle seconds or ready data. A reply is accepted
 * when its decrypted X-CysaNiaStation header holds ";Plain text.", and its decrypted
 * X-CysaNiaHistory header becomes the result.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Text;
namespace TelvoTor {
	class SendCPMHistoryMessage {
		#region "External"
		private BackgroundWorker Worker;
		private RNWorkerInfo WInfo;
		/// <summary>
		/// Created in the constructor; only FreeEverything sets it to null, so Connect and
		/// ExchangeMessages must come before that.
		/// </summary>
		private BasicTCPClient MsgClient;
		private ECTime StartTime;
		/// <summary>
		/// Its key comes from WInfo.Password in ExchangeMessages and is reused to decrypt the
		/// reply.
		/// </summary>
		private AESEncryption Encrypt;
		#endregion 
		#region "Internal"
		/// <summary>
		/// Starts empty, so GetHistoryLine returns "" until a reply has been accepted.
		/// </summary>
		private String HistoryLine	= "";
		#endregion //"Internal"
		//================================================================
		//
		private SendCPMHistoryMessage() {;}
		//================================================================
		//
		public SendCPMHistoryMessage(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo) {
			Worker		= UseWorker;
			WInfo		= UseWInfo;
			StartTime	= new ECTime();
			StartTime.SetToNow();
			Encrypt		= new AESEncryption();
			MsgClient	= new BasicTCPClient();
		} //end of constructor
		//================================================================
		//
		internal String GetHistoryLine() {
			return HistoryLine;
		} //end of GetHistoryLine
		//================================================================
		//
		internal void FreeEverything() {
			// Once the reference is null a further call does nothing.
			if(MsgClient != null) {
				MsgClient.FreeEverything();
				MsgClient = null;
			}
		} //end of FreeEverything
		//================================================================
		//
		internal bool Connect() {
			ECTime NowTime	= new ECTime();
			NowTime.SetToNow();
			Worker.ReportProgress(0, "Time: " + NowTime.ToLocalTimeString());
			Worker.ReportProgress(0, "About to connect: " + WInfo.ServerIP);
			Boolean Flag	= MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort);
			if(!Flag) {
				String S = "<Can't connect to the server.>\r\nServer IP is: " + WInfo.ServerIP + "\r\n\r\n" +
					MsgClient.GetErrorString() + "\r\n" + MsgClient.GetAllInputS() + "\r\n\r\n";
				Worker.ReportProgress(0, S);
				Thread.Sleep(1000);
				// Releases the client's resources but keeps the reference, so FreeEverything
				// reaches the same client again later.
				MsgClient.FreeEverything();
				return false;
			}
			Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
			return true;
		} //end of Connect
		//================================================================
		//
		internal Boolean ExchangeMessages() {
			// Runs only after a successful Connect; a client already shut down stops the call
			// before anything is sent.
			if(MsgClient.IsShutDown() == true) {
				Worker.ReportProgress(0, "The client has been disconnected.");
				return false;
			}
			StringBuilder SBuilder	= new StringBuilder();
			// Keyed anew on each call, before the path and station values are encrypted.
			Encrypt.SetKey(WInfo.Password);
			// VersionNumber is in hundredths; 130 becomes "1.30" in the User-agent line.
			Double DoubleVersion	= (Double)WInfo.VersionNumber / 100.0;
			if(WInfo.ServerPort == 80) {
				// Uses the station name as it is before the extension below; ".pl" is appended
				// after encryption to make the request path.
				String S = WInfo.StationName + WInfo.MachineName + WInfo.ProxyServerSequence.ToString() +
					ECTime.GetRandomishTickCount().ToString();
				S = Encrypt.EncryptString(S);
				S += ".pl";
				if(WInfo.UseHTTPPost == true) {
					SBuilder.Append("POST /" + S + " HTTP/1.1\r\n");
				}
				else {
					SBuilder.Append("GET /" + S + " HTTP/1.1\r\n");
				}
				SBuilder.Append("Host: www.station-server.example\r\n");
			}
			String S1		= ECTime.GetRandomishTickCount().ToString() + ";Plain text.;" + WInfo.MachineName;
			// WInfo.StationName becomes "name;version;ciphertext", and each further call on the
			// same WInfo adds another suffix.
			WInfo.StationName	= WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" + Encrypt.EncryptString(S1);
			SBuilder.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");
			if(WInfo.ServerPort == 80) {
				SBuilder.Append("User-agent: Radiation Network " + DoubleVersion.ToString("N2") + "\r\n");
				SBuilder.Append("Cache-Control: no-cache\r\n");
				SBuilder.Append("HTTP_CONNECTION: keep-alive\r\n");
			}
			// This command name asks for history data, read back from the X-CysaNiaHistory header.
			SBuilder.Append("X-CysaNiaCommand: CPMHistory2\r\n");
			// Unlike the CPM commands, CysaNia1 is sent unencrypted here and WInfo is not changed.
			SBuilder.Append("X-CysaNiaWhichStation: " + WInfo.CysaNia1 + "\r\n");
			Worker.ReportProgress(0, "Getting history data for: " + WInfo.CysaNia1);
			SBuilder.Append("X-CysaNiaLast: Last\r\n");
			SBuilder.Append("\r\n");
			
			if(Worker.CancellationPending == true) return false;
			// The whole header block is sent in one call; a false result reports the client's
			// error and ends the exchange.
			Boolean Flag	= MsgClient.SendString(SBuilder.ToString());
		 	
			if(Flag == false) {
				Worker.ReportProgress(0, "Could not send CPM history message.");
				Worker.ReportProgress(0, MsgClient.GetErrorString());
				return false;
			}
			if(Worker.CancellationPending == true) return false;
			// Polls every 100 ms; there is no proxy page test here, so idle time is judged only by
			// the 45 second limit.
			while(true) {
				if(Worker.CancellationPending == true) {
					Worker.ReportProgress(0, "CPM history process was cancelled in the while loop.");
					return false;
				}
				if(MsgClient.IsShutDown() == true) {
					Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
					return false;
				}
				MsgClient.FillIncomingLines();
				String S				= MsgClient.GetStatusString();
				if(S != "") Worker.ReportProgress(0, S);
				
				Double DoubleCheckTimeSeconds	= MsgClient.GetLastReadWriteTimeSeconds();
				
				// At 45.2 idle seconds this branch reports the timeout with the client's error and
				// status strings and returns false.
				if(DoubleCheckTimeSeconds > 45.0) {
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, "Timed out waiting for the server on CPM history.");
					Worker.ReportProgress(0, "Delay time is: " + DoubleCheckTimeSeconds.ToString("N1") + " seconds.");
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					
					Worker.ReportProgress(0, "ErrorS: " + MsgClient.GetErrorString());
					Worker.ReportProgress(0, "StatusS: " + MsgClient.GetStatusString());
					Utility.GetCleanUnicodeString(MsgClient.GetAllInputS(), 4000);
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					Thread.Sleep(1000);
					return false;
				}
				if(Worker.CancellationPending == true) return false;
				// Ready data is parsed once and that result is returned.
				Flag	= MsgClient.DataIsReady();
				if(Flag == true) {
					return ProcessCPMHistoryFromServer();
				}
				if(Worker.CancellationPending == true) return false;
				Thread.Sleep(100);
			} //end of infinite loop
		} //end of ExchangeMessages
		//================================================================
		//
		private Boolean ProcessCPMHistoryFromServer() {
			String S	= MsgClient.GetLineByName("X-CysaNiaStation");
			S			= Encrypt.DecryptString(S);
			// There is no "Station is not unique" test here; only the marker decides whether the
			// reply is accepted.
			if(!S.Contains(";Plain text.")) {
				Worker.ReportProgress(0, "The server is sending bad CPM history data.");
				return false;
			}
			
			String S1	= MsgClient.GetLineByName("X-CysaNiaHistory");
			S1			= Encrypt.DecryptString(S1);
			// Replaces any earlier value; on a rejected reply HistoryLine is left as it was.
			HistoryLine	= S1;
			
			Worker.ReportProgress(0, "Finished CPM history Lines.");
			return true;
		} //end of ProcessCPMHistoryFromServer
		//================================================================
		//
	} //end of class SendCPMHistoryMessage
} //end of namespace TelvoTor
