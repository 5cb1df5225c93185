/*
 * Fetches a list of CPM entries from a Radiation Network server in one request. The caller
 * constructs it with a BackgroundWorker and an RNWorkerInfo, then calls Connect, ExchangeMessages,
 * GetCPMList and FreeEverything in that order. ExchangeMessages sends a header block with command
 * CPM2 (framed as HTTP on port 80). It then polls the TCP client until a reply arrives, the worker
 * is cancelled or the link stays idle past 45 seconds. If the reply's X-CysaNiaStation header
 * decrypts to contain ";Plain text.", its numbered X-CysaNiaCPM headers are decrypted into the
 * list, and WInfo.StationName and WInfo.CysaNia1 are rewritten along the way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Text;
namespace TelvoTor {
	internal class SendCPM2Message {
		#region "External"
		/// <summary>
		/// Every status message goes through ReportProgress with a percentage of 0, and its
		/// CancellationPending flag is checked before the send and on each poll.
		/// </summary>
		private BackgroundWorker Worker;
		/// <summary>
		/// Shared with the caller; ExchangeMessages writes new values into its StationName and
		/// CysaNia1, so those changes outlive this object.
		/// </summary>
		private RNWorkerInfo WInfo;
		/// <summary>
		/// Created in the constructor and set to null only by FreeEverything; Connect and
		/// ExchangeMessages dereference it directly, so both must run before FreeEverything.
		/// </summary>
		private BasicTCPClient MsgClient;
		private ECTime StartTime;
		/// <summary>
		/// Keyed from WInfo.Password at the start of ExchangeMessages, and the same key then
		/// decrypts the reply headers.
		/// </summary>
		private CFBEncrypt Encrypt;
		#endregion 
		#region "Internal"
		/// <summary>
		/// Stays null until ProcessCPMFromServer passes both station checks; a cancel while reading
		/// headers leaves the entries read so far.
		/// </summary>
		private List<String> CPMList;
		#endregion //"Internal"
		//================================================================
		//
		private SendCPM2Message() {;}
		//================================================================
		//
		public SendCPM2Message(BackgroundWorker UseWorker, RNWorkerInfo UseWInfo) {
			Worker		= UseWorker;
			WInfo		= UseWInfo;
			StartTime	= new ECTime();
			StartTime.SetToNow();
			Encrypt		= new CFBEncrypt();
			MsgClient	= new BasicTCPClient();
		} //end of constructor
		//================================================================
		//
		internal List<String> GetCPMList() {
			// Returns the field itself, so the caller gets null if no reply was accepted and
			// otherwise the same list object.
			return CPMList;
		} //end of GetCPMList()
		//================================================================
		//
		internal void FreeEverything() {
			// Clears the reference after releasing the client, so a second call finds null and
			// does nothing.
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
				// Releases the client's resources but keeps the MsgClient reference, so a later
				// FreeEverything calls it again on the same client.
				MsgClient.FreeEverything();
				return false;
			}
			Worker.ReportProgress(0, "Connected to Radiation Network Server: " + WInfo.ServerIP);
			return true;
		} //end of Connect
		//================================================================
		//
		internal Boolean ExchangeMessages() {
			// Connect must have succeeded first; a client already shut down ends the exchange
			// before anything is built or sent.
			if(MsgClient.IsShutDown() == true) {
				Worker.ReportProgress(0, "The client has been disconnected.");
				return false;
			}
			StringBuilder SBuilder	= new StringBuilder();
			Encrypt.SetKey(WInfo.Password);
			// VersionNumber counts hundredths: 125 gives 1.25, written as "1.25" by the N2 format
			// in the User-agent line.
			Double DoubleVersion	= (Double)WInfo.VersionNumber / 100.0;
			// Port 80 wraps the headers in an HTTP request line and Host so they can pass through
			// web proxies. On other ports only the X-CysaNia headers are sent.
			if(WInfo.ServerPort == 80) {
				// Reads WInfo.StationName before it is extended below; the encrypted text gets
				// ".pl" appended afterwards to form the request path.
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
			// The server must echo ";Plain text." back in its own X-CysaNiaStation header, and
			// ProcessCPMFromServer rejects the reply without it.
			String S1		= ECTime.GetRandomishTickCount().ToString() + ";Plain text.;" + WInfo.MachineName;
			// WInfo.StationName becomes "name;version;ciphertext", so "Alpha" with version 125
			// turns into "Alpha;125;" plus the ciphertext, and a second call on the same WInfo
			// appends another such suffix.
			WInfo.StationName	= WInfo.StationName + ";" + WInfo.VersionNumber.ToString() + ";" + Encrypt.EncryptString(S1);
			SBuilder.Append("X-CysaNiaStation: " + WInfo.StationName + "\r\n");
			if(WInfo.ServerPort == 80) {
				SBuilder.Append("User-agent: Radiation Network " + DoubleVersion.ToString("N2") + "\r\n");
				SBuilder.Append("Cache-Control: no-cache\r\n");
				SBuilder.Append("HTTP_CONNECTION: keep-alive\r\n");
			}
			SBuilder.Append("X-CysaNiaCommand: CPM2\r\n");
			// CysaNia1 is encrypted in place in WInfo, so calling this twice with the same WInfo
			// encrypts it twice.
			WInfo.CysaNia1	= Encrypt.EncryptString(WInfo.CysaNia1);
			SBuilder.Append("X-CysaNiaCPM: " + WInfo.CysaNia1 + "\r\n");
			// X-CysaNiaLast followed by the blank line marks the end of the header block.
			SBuilder.Append("X-CysaNiaLast: Last\r\n");
			SBuilder.Append("\r\n");
			
			if(Worker.CancellationPending == true) return false;
			// The whole header block goes out in one SendString call; on false the client's error
			// text is reported and the exchange ends.
			Boolean Flag	= MsgClient.SendString(SBuilder.ToString());
		 	
			if(Flag == false) {
				Worker.ReportProgress(0, "Could not send CPM2 message.");
				Worker.ReportProgress(0, MsgClient.GetErrorString());
				return false;
			}
			if(Worker.CancellationPending == true) return false;
			// Polls about every 100 ms and is left only by a return: cancel, shutdown, proxy page,
			// timeout or a processed reply.
			while(true) {
				if(Worker.CancellationPending == true) {
					Worker.ReportProgress(0, "CPM process was cancelled in the while loop.");
					return false;
				}
				if(MsgClient.IsShutDown() == true) {
					Worker.ReportProgress(0, "The connection to the Radiation Network server was disconnected.");
					return false;
				}
				MsgClient.FillIncomingLines();
				String S				= MsgClient.GetStatusString();
				
				if(S != "") Worker.ReportProgress(0, S);
				
				// Seconds since the client's last read or write; this drives the 40 and 45 second
				// limits below.
				Double DoubleCheckTimeSeconds	= MsgClient.GetLastReadWriteTimeSeconds();
				
				// After 40 idle seconds the received text is lowercased and searched for web error
				// page markers such as "404 not found"; any hit ends the exchange as a proxy
				// block, while 42.0 seconds with no marker keeps polling.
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
				// The proxy test runs first in the same pass, so at 46.0 seconds a page containing
				// "apache" is reported as a proxy block rather than a timeout.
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
				// The first time data is ready the reply is parsed once, and that result becomes
				// this method's result.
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
			S			= Encrypt.DecryptString(S);
			if(!S.Contains(";Plain text.")) {
				Worker.ReportProgress(0, "The server is sending bad CPM data.");
				return false;
			}
			// The not-unique notice is looked for only inside the decrypted station header, after
			// the marker check has passed.
			if(S.Contains("Station is not unique") == true) {
				Worker.ReportProgress(0, "<The server says the station is not unique.>");
				return false;
			}
			// Replies are read from headers X-CysaNiaCPM1, X-CysaNiaCPM2, and so on, in order. The
			// first one missing or shorter than 2 characters ends the list, so a gap hides any
			// later entries.
			CPMList				= new List<String>();
			Int32 Counter		= 1;
			while(true) {
				// Returning false here leaves the entries already added in CPMList.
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
				// Entries keep header order; with CPM1 and CPM2 present and CPM3 absent the list
				// holds two entries and true is returned.
				SBody			= Encrypt.DecryptString(SBody);
				CPMList.Add(SBody);
				++Counter;
			}
		} //end of ProcessCPMFromServer
		//================================================================
		//
	} //end of class SendCPM2Message
} //end of namespace TelvoTor
