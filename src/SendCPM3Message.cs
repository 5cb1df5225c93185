/*
 * Requests CPM entries from a Radiation Network server with command CPM3, using AESEncryption for
 * every encrypted field. Callers run Connect, then ExchangeMessages, then GetCPMList, and release
 * the connection with FreeEverything. ExchangeMessages rewrites WInfo.StationName and
 * WInfo.CysaNia1, sends one header block and waits in a polling loop that ends on cancel,
 * shutdown, a detected proxy page, 45 idle seconds or ready data. Ready data is handed to
 * ProcessCPMFromServer, which checks the decrypted X-CysaNiaStation header and collects decrypted
 * X-CysaNiaCPM1, X-CysaNiaCPM2 and later headers into the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Text;
namespace TelvoTor {
	internal class SendCPM3Message {
		#region "External"
		/// <summary>
		/// Receives all progress text with percentage 0 and is asked for CancellationPending
		/// throughout the exchange.
		/// </summary>
		private BackgroundWorker Worker;
		/// <summary>
		/// Held by reference; ExchangeMessages overwrites its StationName and CysaNia1, which the
		/// caller will see.
		/// </summary>
		private RNWorkerInfo WInfo;
		private BasicTCPClient MsgClient;
		private ECTime StartTime;
		/// <summary>
		/// Gets its key from WInfo.Password in ExchangeMessages; the reply is decrypted with that
		/// same key.
		/// </summary>
		private AESEncryption AESEncrypt;
		#endregion 
		#region "Internal"
		/// <summary>
		/// Null until a reply passes the station checks; a cancel during header reading keeps a
		/// partial list.
		/// </summary>
		private List<String> CPMList;
		#endregion //"Internal"
		//================================================================
		//
		private SendCPM3Message() {;}
		//================================================================
		//
		public SendCPM3Message(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo) {
			Worker		= UseWorker;
			WInfo		= UseWInfo;
			StartTime	= new ECTime();
			StartTime.SetToNow();
			AESEncrypt	= new AESEncryption();
			MsgClient	= new BasicTCPClient();
		} //end of constructor
		//================================================================
		//
		internal List<String> GetCPMList() {
			// Gives out the field directly, null if no reply was accepted.
			return CPMList;
		} //end of GetCPMList()
		//================================================================
		//
		internal void FreeEverything() {
			// A repeated call does nothing, because the reference is already null.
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
			// Connects to WInfo.ServerIP on WInfo.ServerPort; the failure report includes the
			// client's error text and any input already received.
			Boolean Flag	= MsgClient.Connect(WInfo.ServerIP, WInfo.ServerPort);
			if(!Flag) {
				String S = "<Can't connect to the server.>\r\nServer IP is: " + WInfo.ServerIP + "\r\n\r\n" +
					MsgClient.GetErrorString() + "\r\n" + MsgClient.GetAllInputS() + "\r\n\r\n";
				Worker.ReportProgress(0, S);
				Thread.Sleep(1000);
				// Frees the client's resources while keeping the reference, so FreeEverything
				// still reaches it afterwards.
				MsgClient.FreeEverything();
				return false;
			}
			Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
			return true;
		} //end of Connect
		//================================================================
		//
		internal Boolean ExchangeMessages() {
			// Requires a successful Connect; a shut-down client ends the call before any header is
			// built.
			if(MsgClient.IsShutDown() == true) {
				Worker.ReportProgress(0, "The client has been disconnected.");
				return false;
			}
			StringBuilder SBuilder	= new StringBuilder();
			// The key is set again on each call, before any of the encryption below.
			AESEncrypt.SetKey(WInfo.Password);
			// A VersionNumber of 250 becomes 2.50, written "2.50" by N2 in the User-agent line.
			Double DoubleVersion	= (Double)WInfo.VersionNumber / 100.0;
			// On port 80 the request is framed as HTTP so it can pass through web proxies. Other
			// ports get only the X-CysaNia headers.
			if(WInfo.ServerPort == 80) {
				// Built from the station name before it is extended below; the encrypted result
				// plus ".pl" is the request path.
				String S = WInfo.StationName + WInfo.MachineName + WInfo.ProxyServerSequence.ToString() +
					ECTime.GetRandomishTickCount().ToString();
				S = AESEncrypt.EncryptString(S);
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
			// The station name in WInfo becomes "name;version;ciphertext", e.g. "Beta;250;"
			// followed by the ciphertext, and calling again appends a second suffix.
			WInfo.StationName	= WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" + AESEncrypt.EncryptString(S1);
			SBuilder.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");
			if(WInfo.ServerPort == 80) {
				SBuilder.Append("User-agent: Radiation Network " + DoubleVersion.ToString("N2") + "\r\n");
				SBuilder.Append("Cache-Control: no-cache\r\n");
				SBuilder.Append("HTTP_CONNECTION: keep-alive\r\n");
			}
			SBuilder.Append("X-CysaNiaCommand: CPM3\r\n");
			// CysaNia1 is replaced by its ciphertext, so repeated calls with one WInfo encrypt it
			// again.
			WInfo.CysaNia1	= AESEncrypt.EncryptString(WInfo.CysaNia1);
			SBuilder.Append("X-CysaNiaCPM: " + WInfo.CysaNia1 + "\r\n");
			SBuilder.Append("X-CysaNiaLast: Last\r\n");
			SBuilder.Append("\r\n");
			
			if(Worker.CancellationPending == true) return false;
			// One SendString call carries the whole block; on false the client's error is reported
			// and false returned.
			Boolean Flag	= MsgClient.SendString(SBuilder.ToString());
		 	
			if(Flag == false) {
				Worker.ReportProgress(0, "Could not send CPM3 message.");
				Worker.ReportProgress(0, MsgClient.GetErrorString());
				return false;
			}
			if(Worker.CancellationPending == true) return false;
			// Waits in 100 ms steps; only a return leaves this loop.
			while(true) {
				if(Worker.CancellationPending == true) {
					Worker.ReportProgress(0, "CPM3 process was cancelled in the while loop.");
					return false;
				}
				if(MsgClient.IsShutDown() == true) {
					Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
					return false;
				}
				MsgClient.FillIncomingLines();
				String S				= MsgClient.GetStatusString();
				
				if(S != "") Worker.ReportProgress(0, S);
				
				// Idle seconds since the client's last read or write, checked against 40 and 45.
				Double DoubleCheckTimeSeconds	= MsgClient.GetLastReadWriteTimeSeconds();
				
				// Beyond 40 idle seconds, lowercased input containing any listed web page marker
				// such as "the requested url" is treated as a proxy block.
				if(DoubleCheckTimeSeconds > 40.0) {
					String SLower	= Utility.GetCleanUnicodeString(MsgClient.GetAllInputS(), 4000);
					SLower	= SLower.ToLower();
					if(SLower.Contains("404 not found")	||
						SLower.Contains("apache")			||
						SLower.Contains("!doctype html")	||
						SLower.Contains("localhost")		||
						SLower.Contains("the requested url")||
						SLower.Contains("not found on this server") ||
						SLower.Contains("was encountered while trying") ||
						SLower.Contains("</body></html>")	) {
						Worker.ReportProgress(0, "<A proxy server is blocking the connection to the Radiation Network server.>");
						Worker.ReportProgress(0, MsgClient.GetErrorString());
						Worker.ReportProgress(0, MsgClient.GetStatusString());
						Worker.ReportProgress(0, Utility.GetCleanUnicodeString(MsgClient.GetAllInputS(), 4000));
						Thread.Sleep(1000);
						return false;
					}
				}
				// At 47.5 seconds with no marker in the input this branch reports a timeout; with
				// a marker the branch above has already returned.
				if(DoubleCheckTimeSeconds > 45.0) {
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, " ");
					Worker.ReportProgress(0, "Timed out waiting for the server on CPM.");
					Worker.ReportProgress(0, "Delay time is: " + DoubleCheckTimeSeconds.ToString("N1") + " seconds.");
					Worker.ReportProgress(0, "<Can't connect to the server.>");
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
				// Ready data is processed once and its outcome is returned directly.
				Flag	= MsgClient.DataIsReady();
				if(Flag == true) {
					return ProcessCPMFromServer();
				}
				if(Worker.CancellationPending == true) return false;
				Thread.Sleep(100);
			} //end of infinite loop
		} //end of ExchangeMessages
		//================================================================
		//
		private Boolean ProcessCPMFromServer() {
			Worker.ReportProgress(0, "Starting ProcessCPMFromServer().");
			String S	= MsgClient.GetLineByName("X-CysaNiaStation");
			// Decrypted with the same key that encrypted the request.
			S			= AESEncrypt.DecryptString(S);
			if(!S.Contains(";Plain text.")) {
				Worker.ReportProgress(0, "The server is sending bad CPM3 data.");
				return false;
			}
			// Checked only after the ";Plain text." marker has been found.
			if(S.Contains("Station is not unique") == true) {
				Worker.ReportProgress(0, "<The server says the station is not unique.>");
				return false;
			}
			// Numbered headers from X-CysaNiaCPM1 upward. A missing or shorter-than-2 body stops
			// reading, so numbering must have no gaps.
			CPMList				= new List<String>();
			Int32 Counter		= 1;
			while(true) {
				// Cancelling here returns false and keeps whatever entries were already added.
				if(Worker.CancellationPending == true) {
					Worker.ReportProgress(0, "CPM list process cancelled.");
					return false;
				}
				String SHeader	= "X-CysaNiaCPM" + Counter.ToString();
				String SBody	= MsgClient.GetLineByName(SHeader);
				if(SBody.Length < 2) {
					Worker.ReportProgress(0, "Finished CPM Lines.");
					return true;
				}
				// With headers CPM1, CPM2 and CPM3 present and CPM4 missing, three decrypted
				// entries are kept in order and true is returned.
				SBody			= AESEncrypt.DecryptString(SBody);
				CPMList.Add(SBody);
				++Counter;
			}
		} //end of ProcessCPMFromServer
		//================================================================
		//
	} //end of class SendCPM3Message
} //end of namespace TelvoTor
