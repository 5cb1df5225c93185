/*
 * Fetches one hourly history line for the station named in WInfo.CysaNia1 from a Radiation Network
 * server, using CFBEncrypt keyed from WInfo.Password. Callers construct it, then call Connect,
 * ExchangeMessages and GetHistoryLine, and finish with FreeEverything. ExchangeMessages sends
 * command CPMHourly, appends an encrypted check value to WInfo.StationName and polls until cancel,
 * shutdown, 45 idle seconds or ready data. On a timeout it also reports what the server sent. A
 * reply whose decrypted X-CysaNiaStation header holds ";Plain text." has its decrypted
 * X-CysaNiaHistory header stored as the result.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Text;
namespace TelvoTor {
	class SendCPMHourlyHistoryMessage {
		#region "External"
		private BackgroundWorker Worker;
		private RNWorkerInfo WInfo;
		private BasicTCPClient MsgClient;
		private ECTime StartTime;
		/// <summary>
		/// Keyed in ExchangeMessages from WInfo.Password; that key also decrypts both reply
		/// headers.
		/// </summary>
		private CFBEncrypt Encrypt;
		#endregion 
		#region "Internal"
		/// <summary>
		/// Empty until a reply is accepted, so GetHistoryLine returns "" before then or after a
		/// rejected reply.
		/// </summary>
		private String HistoryLine	= "";
		#endregion //"Internal"
		//================================================================
		//
		private SendCPMHourlyHistoryMessage() {;}
		//================================================================
		//
		public SendCPMHourlyHistoryMessage(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo) {
			Worker		= UseWorker;
			WInfo		= UseWInfo;
			StartTime	= new ECTime();
			StartTime.SetToNow();
			Encrypt		= new CFBEncrypt();
			MsgClient	= new BasicTCPClient();
		} //end of constructor
		//================================================================
		//
		internal String GetHistoryLine() {
			return HistoryLine;
		} //end of GetHistoryLine()
		//================================================================
		//
		internal void FreeEverything() {
			// Clearing the reference makes any repeat call a no-op, and Connect and
			// ExchangeMessages cannot be used afterwards.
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
				// Frees the client's resources but keeps the reference, so a later FreeEverything
				// still reaches it.
				MsgClient.FreeEverything();
				return false;
			}
			Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
			return true;
		} //end of Connect
		//================================================================
		//
		internal Boolean ExchangeMessages() {
			// A successful Connect must come first; a client already shut down ends the call
			// before anything is sent.
			if(MsgClient.IsShutDown() == true) {
				Worker.ReportProgress(0, "The client has been disconnected.");
				return false;
			}
			StringBuilder SBuilder	= new StringBuilder();
			// Set on every call, before any value below is encrypted.
			Encrypt.SetKey(WInfo.Password);
			// Hundredths to units: a VersionNumber of 99 is written "0.99" by N2 in the User-agent
			// line.
			Double DoubleVersion	= (Double)WInfo.VersionNumber / 100.0;
			if(WInfo.ServerPort == 80) {
				// Taken from the station name before the extension further down; ".pl" is appended
				// after encryption to form the request path.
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
			// WInfo.StationName becomes "name;version;ciphertext", e.g. "Gamma;99;" plus the
			// ciphertext, and each repeat call on the same WInfo adds another suffix.
			WInfo.StationName	= WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" + Encrypt.EncryptString(S1);
			SBuilder.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");
			if(WInfo.ServerPort == 80) {
				SBuilder.Append("User-agent: Radiation Network " + DoubleVersion.ToString("N2") + "\r\n");
				SBuilder.Append("Cache-Control: no-cache\r\n");
				SBuilder.Append("HTTP_CONNECTION: keep-alive\r\n");
			}
			SBuilder.Append("X-CysaNiaCommand: CPMHourly\r\n");
			// The station id goes unencrypted and WInfo.CysaNia1 is left as it was.
			SBuilder.Append("X-CysaNiaWhichStation: " + WInfo.CysaNia1 + "\r\n");
			Worker.ReportProgress(0, "Getting hourly history data for: " + WInfo.CysaNia1);
			SBuilder.Append("X-CysaNiaLast: Last\r\n");
			SBuilder.Append("\r\n");
			
			if(Worker.CancellationPending == true) return false;
			// The full header block goes out in a single call; on false the client's error text is
			// reported and false returned.
			Boolean Flag	= MsgClient.SendString(SBuilder.ToString());
		 	
			if(Flag == false) {
				Worker.ReportProgress(0, "Could not send CPM hourly history message.");
				Worker.ReportProgress(0, MsgClient.GetErrorString());
				return false;
			}
			if(Worker.CancellationPending == true) return false;
			// Polls every 100 ms with no proxy page test, so only the 45 second idle limit, a
			// cancel, a shutdown or ready data ends the wait.
			while(true) {
				if(Worker.CancellationPending == true) {
					Worker.ReportProgress(0, "CPM hourly history process was cancelled in the while loop.");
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
				
				// For example, 46.0 idle seconds lands here, and the report shows the error, the
				// status and the received text between ">" and "<".
				if(DoubleCheckTimeSeconds > 45.0) {
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, "Timed out waiting for the server on CPM hourly history.");
					Worker.ReportProgress(0, "Delay time is: " + DoubleCheckTimeSeconds.ToString("N1") + " seconds.");
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					
					Worker.ReportProgress(0, "ErrorS: " + MsgClient.GetErrorString());
					Worker.ReportProgress(0, "StatusS: " + MsgClient.GetStatusString());
					String S2		= Utility.GetCleanUnicodeString(MsgClient.GetAllInputS(), 4000);
					Worker.ReportProgress(0, "Server Response:");
					Worker.ReportProgress(0, ">" + S2 +"<");
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					Thread.Sleep(1000);
					return false;
				}
				if(Worker.CancellationPending == true) return false;
				// Ready data is parsed once and its result is returned as the result of the
				// exchange.
				Flag	= MsgClient.DataIsReady();
				if(Flag == true) {
					return ProcessCPMhourlyHistoryFromServer();
				}
				if(Worker.CancellationPending == true) return false;
				Thread.Sleep(100);
			} //end of infinite loop
		} //end of ExchangeMessages
		//================================================================
		//
		private Boolean ProcessCPMhourlyHistoryFromServer() {
			Worker.ReportProgress(0, "Starting ProcessCPMhourly HistoryFromServer().");
			String S	= MsgClient.GetLineByName("X-CysaNiaStation");
			S			= Encrypt.DecryptString(S);
			// The marker is the only test; no not-unique notice is checked here.
			if(!S.Contains(";Plain text.")) {
				Worker.ReportProgress(0, "The server is sending bad CPM history data.");
				return false;
			}
			
			// A single X-CysaNiaHistory header holds the whole hourly history.
			String S1	= MsgClient.GetLineByName("X-CysaNiaHistory");
			S1			= Encrypt.DecryptString(S1);
			// Overwrites the previous value only when the marker check passed.
			HistoryLine	= S1;
			
			Worker.ReportProgress(0, "Finished CPM hourly history Lines.");
			return true;
		} //end of ProcessCPMhourlyHistoryFromServer
		//================================================================
		//
	} //end of class SendCPMHourlyHistoryMessage
} //end of namespace TelvoTor
