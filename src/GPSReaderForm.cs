/*
 * Reads NMEA sentences from a serial GPS device, or simulates movement, and keeps the current
 * position, altitude, ground speed, heading and a track of past positions that can be drawn over a
 * globe or flat map view. Received lines enter through ProcessGPSString, which dispatches on the
 * sentence prefix. A valid $GPRMC sets LastGPRMCWasValid, which gates the altitude and speed
 * parsers, and it also feeds CalcLastDistanceDirection and the track ring buffer. A one-second
 * timer either advances the simulation or steps through the available serial ports until one
 * delivers $GPRMC lines. Draw and DrawDetailed walk the ring buffer oldest first and turn each
 * kept point into pixels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace TelvoTor
{

 public class GPSReaderForm : System.Windows.Forms.Form {
  /// <summary>
  /// Start values lie outside the valid ranges: a latitude of 100 is at least 90, and a longitude
  /// of 900 is at least 180. They mark a position not known yet, and the range checks in
  /// CalcLastDistanceDirection rely on this.
  /// </summary>
  private double Latitude=100,Longitude=900,Altitude=-100000;
  private double LastLatitude=100,LastLongitude=900;
  /// <summary>
  /// Both stay at -1 until data arrives, and GroundSpeed is set back to -1 whenever the speed is
  /// unknown or below 2. GetGPSStatus reads a negative SatelliteCount as meaning no satellites
  /// reported.
  /// </summary>
  private int SatelliteCount=-1;
  private double GroundSpeed=-1;
  private MainForm MForm;
  private bool ShuttingDown;
  private SerialPortGPS SPortGPS;
  /// <summary>
  /// Set on every $GPRMC line, even a malformed one, so it measures whether the device is talking
  /// at all, not whether the fix is good.
  /// </summary>
  private ECTime LastGPRMCTime;
  private bool LastGPRMCWasValid;
  private ECTime PortOpeningTime;
  /// <summary>
  /// Sorted, de-duplicated names of the ports that passed SerialPortTest. CurrentPortIndex is the
  /// next one to try.
  /// </summary>
  private string[] PortsArray;
  private int CurrentPortIndex;
  /// <summary>
  /// Ring buffer of track points, one slot per second of a day (24*60*60 = 86400). TrackArrayLast
  /// is the next slot to write, and it wraps to 0.
  /// </summary>
  private GPSTrackRecord[] TrackArray;
  private int TrackArrayLast;
  private ECTime TrackRecordTime;
  private double DirectionAngle;
  private bool IsSimulating;
  /// <summary>
  /// Once a usable $GPVTG line has been parsed, speed comes from the device rather than from
  /// position differences. Nothing here sets it back to false.
  /// </summary>
  private bool ReceivingGPVTGLines;
  /// <summary>
  /// Holds the last three speeds computed from positions. A value of -1 marks an empty slot, so
  /// averages skip it.
  /// </summary>
  private double[] SpeedArray;
  private int SpeedArrayLast;
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.MenuStrip menuStrip1;
  private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
  private System.Windows.Forms.ToolStripMenuItem saveStatusToolStripMenuItem;
  private System.Windows.Forms.Timer StatusTimer;
  private System.Windows.Forms.Panel TopPanel;
  private System.Windows.Forms.TextBox MainTextBox;
  private System.Windows.Forms.Label PortStatusLabel;
  private System.Windows.Forms.Label DiagnosticsLabel;
  private System.Windows.Forms.CheckBox ShowAllLinesCheckBox;
  private GPSReaderForm() {
   InitializeComponent();
  }
  /// <summary>
  /// The order of steps matters here. SpeedArray and TrackArray must exist before ClearTrackData
  /// walks them, and SPortGPS must exist before the port search starts.
  /// </summary>
  internal GPSReaderForm(MainForm UseForm) {
   InitializeComponent();
   MForm=UseForm;
   SpeedArray=new double[3];
   ShowAllLinesCheckBox.Checked=false;
   ShowStatus("Starting GPS...");
   LastGPRMCTime=new ECTime();
   PortOpeningTime=new ECTime();
   TrackRecordTime=new ECTime();
   // Allocated before ClearTrackData, which loops over it.
   TrackArray=new GPSTrackRecord[24*60*60];
   ClearTrackData();
   PortOpeningTime.SetToNow();
   SPortGPS=new SerialPortGPS(MForm,this);
   // In demo mode the serial ports are never searched. The simulation starts at 60 and moves from
   // the fixed position in GlobalProps.
   if(MForm.GetIsInDemoModeNoMessage()) {
    IsSimulating=true;
    ShowStatus("Simulation mode.");
    StartSimulation(60);
   }
   else {
    ShowStatus("Searching for NMEA GPS device...");
    // The port search is skipped while MForm.GCounterForm.WiGiIsRunning() returns true. In that
    // case the timer tick skips it too.
    if(!MForm.GCounterForm.WiGiIsRunning()) {
     FillPortsList();
     OpenNextAvailablePort();
    }
   }
   // Each tick both advances the simulation and runs the port watchdog, so the simulation moves
   // one step per second.
   StatusTimer.Interval=1000;
   StatusTimer.Start();
  }                      //End of GPSReaderForm constructor.
  /// <summary>
  /// ShuttingDown is set first so that ShowStatus, the parsers and the timer tick become no-ops
  /// while the port is closed.
  /// </summary>
  internal void FreeEverything() {
   ShuttingDown=true;
   StatusTimer.Stop();
   SPortGPS.CloseAndDispose();
  }
  internal double GetLastGPRMCSecondsToNow() {
   // A small constant while simulating, so callers see the data as fresh.
   if(IsSimulating) return 0.1;
   return LastGPRMCTime.GetSecondsToNow();
  }
  internal bool GetIsSimulating() {return IsSimulating;}
  /// <summary>
  /// Does not reopen a port itself. The next timer tick finds the port closed and calls
  /// OpenNextAvailablePort, as long as WiGiIsRunning is false.
  /// </summary>
  internal void StopSimulation() {
   ClearTrackData();
   IsSimulating=false;
   Latitude=MForm.GlobalProps.GetLatitudeFixed();
   Longitude=MForm.GlobalProps.GetLongitudeFixed();
   Altitude=MForm.GlobalProps.GetAltitudeFixed();
   GroundSpeed=-1;
   DirectionAngle=0;
  }                      //End of StopSimulation
  /// <summary>
  /// Closes any open serial port so that real lines cannot mix with simulated ones. Position
  /// restarts at the fixed GlobalProps location.
  /// </summary>
  internal void StartSimulation(double Speed) {
   if(SPortGPS!=null) SPortGPS.CloseThePort();
   ClearTrackData();
   IsSimulating=true;
   Latitude=MForm.GlobalProps.GetLatitudeFixed();
   Longitude=MForm.GlobalProps.GetLongitudeFixed();
   Altitude=MForm.GlobalProps.GetAltitudeFixed();
   GroundSpeed=Speed;
   Random R=new Random();
   // Random.Next excludes its upper bound, so the start angle is a whole number from 0 to 358.
   int Angle=R.Next(0,359);
   DirectionAngle=Angle;
  }                      //End of StartSimulation
  /// <summary>
  /// Moves the simulated position by one second of travel at GroundSpeed along DirectionAngle, then
  /// appends a track point. For example, with DirectionAngle 90: 360-90=270, minus 270 gives 0, so
  /// Dir is 0. The sine is 0, so XChange is 0, and the cosine is 1, so YChange is positive because
  /// 0 is not between 90 and 270. Only Longitude grows.
  /// </summary>
  private void DoSimulationStep() {
   try {
    double DirT=360-DirectionAngle;
    DirT-=270;
    if(DirT<0) DirT+=360;
    ShowStatus("Angle: "+DirT.ToString("N1"));
    double Dir=DirT;
    DirT=(DirT/360)*(Math.PI*2);
    double LonPerFootP=8.983152841195214E-06;
    double LonPerFoot=LonPerFootP;
    // For example, a GroundSpeed of 60 gives 60*1000/3600 ≈ 16.67 per second.
    double FtPerSecond=(GroundSpeed*1000)/60.0/60.0;
    double XChange=FtPerSecond*LonPerFoot*Math.Abs(Math.Sin(DirT));
    if(Dir>180)XChange=-XChange;
    Latitude+=XChange;
    double YChange=FtPerSecond*LonPerFoot*Math.Abs(Math.Cos(DirT));
    if(Dir>90 && Dir<270)YChange=-YChange;
    Longitude+=YChange;
    ShowStatus("LatOffset: "+XChange.ToString("N10"));
    ShowStatus("LonOffset: "+YChange.ToString("N10"));
    TrackArray[TrackArrayLast].UseIt=true;
    double Lon=Longitude*(Math.PI/180);
    double Lat=Latitude*(Math.PI/180);
    // Stores the point as a unit vector on a sphere. At latitude 0 and longitude 0 this gives X=0,
    // Y=0, Z=1. Draw projects these vectors rather than the degrees.
    TrackArray[TrackArrayLast].X=(float)(Math.Sin(Lon)*Math.Cos(Lat));
    TrackArray[TrackArrayLast].Y=(float)Math.Sin(Lat);
    TrackArray[TrackArrayLast].Z=(float)(Math.Cos(Lon)*Math.Cos(Lat));
    TrackArray[TrackArrayLast].Latitude=Latitude;
    TrackArray[TrackArrayLast].Longitude=Longitude;
    TrackArray[TrackArrayLast].Altitude=Altitude;
    TrackRecordTime.SetToNow();
    TrackArray[TrackArrayLast].TimeIndex=TrackRecordTime.GetIndex();
    TrackArrayLast++;
    // Wraps the write index so the oldest point is overwritten after 86400 entries.
    if(TrackArrayLast>=TrackArray.Length) TrackArrayLast=0;
   }                     //End of try
   catch(Exception ex) {
    ShowStatus("Exception in DoSimulationStep().");
    ShowStatus(ex.Message);
   }
  }                     //End of DoSimulationStep
  internal bool GetLastGPRMCWasValid() {
   if(IsSimulating) return true;
   return LastGPRMCWasValid;
  }
  internal double GetDirectionAngle() {return DirectionAngle;}
  internal double GetLatitude() {return Latitude;}
  internal double GetLongitude() {return Longitude;}
  internal double GetAltitude() {return Altitude;}
  internal double GetGroundSpeed() {return GroundSpeed;}
  /// <summary>
  /// Resets PortOpeningTime and the fix flag before trying a port, so the timer gives each port 2.5
  /// seconds to produce $GPRMC. When the list is missing, empty or used up, the list is rebuilt and
  /// this call opens nothing. The next tick then starts again at index 0.
  /// </summary>
  private void OpenNextAvailablePort() {
   if(IsSimulating) return;
   if(MForm.GetIsInDemoModeNoMessage()) return;
   PortOpeningTime.SetToNow();
   LastGPRMCWasValid=false;
   if(PortsArray==null) {FillPortsList(); return;}
   if(PortsArray.Length==0) {FillPortsList(); return;}
   if(CurrentPortIndex>=PortsArray.Length) {FillPortsList(); return;}
   ClearTrackData();
   string PortName=PortsArray[CurrentPortIndex];
   // Advanced before the open attempt, so a port that fails is skipped the next time.
   CurrentPortIndex++;
   if(!SPortGPS.OpenOnePort(PortName)) {
    ShowStatus(PortName+" could not be opened.");
    PortStatusLabel.Text="Port Status: "+PortName+" could not be opened.";
    return;
   }                   //End of if we cannot open the port.
   PortStatusLabel.Text="Port Status: "+PortName+" opened.";
  }                     //End of OpenNextAvailablePort
  /// <summary>
  /// Stops the timer while scanning so that a tick cannot try to open ports halfway through. The
  /// finally block restarts it, even after the error box returns early.
  /// </summary>
  internal void FillPortsList() {
   if(IsSimulating) return;
   StatusTimer.Stop();
   try {
    PortStatusLabel.Text="Port Status: Checking for available ports.";
    CurrentPortIndex=0;
    if(SPortGPS!=null) SPortGPS.CloseThePort();
    try {
     SerialPort TestPort=new SerialPort();
     SortedDictionary<string,int> SortedList=
      new SortedDictionary<string,int>();
     SerialPortTest TestT=new SerialPortTest();
     // The SortedDictionary drops duplicate names and gives the names back in sorted order, so
     // ports are tried in a fixed order.
     foreach(string S in SerialPort.GetPortNames()) {
      if(TestT.PortIsAvailable(S)) {
       if(!SortedList.ContainsKey(S))
        SortedList.Add(S,0);
      }
     }                    //End of foreach name in list of port names.
     PortsArray=new string[SortedList.Count];
     int C=0;
     foreach(KeyValuePair<string,int> Pair in SortedList) {
      ShowStatus("Available COM port: "+Pair.Key);
      PortsArray[C]=Pair.Key;
      C++;
     }                   //End of foreach key in Dictionary
    }                    //End of try
    catch(Exception ex) {
     MessageBox.Show("Error getting serial port information for "+
      "GPS.\r\n"+ex.Message,"GeigerGraph",MessageBoxButtons.OK,
      MessageBoxIcon.Error);
     return;
    }                    //End of catch
   }                     //End of try
   finally {
    // Restarts the 2.5-second grace period so the first tick after a rescan does not report a
    // silent device at once.
    PortOpeningTime.SetToNow();
    StatusTimer.Start();
   }
  }                     //End of FillPortsList
  internal bool GetShuttingDown() {return ShuttingDown;}
  internal void ShowStatus(string Status) {
   if(ShuttingDown) return;
   // Clears the log once it passes 800000 characters, so it cannot grow without limit.
   if(MainTextBox.Text.Length>800000) MainTextBox.Text="";
   MainTextBox.AppendText(Status+"\r\n");
  }                     //End of ShowStatus
  private void GPSReaderForm_FormClosing(object sender,
   System.Windows.Forms.FormClosingEventArgs e) {
   // Cancels the close and only hides, so this instance and its timer keep running and the form
   // can be shown again.
   e.Cancel=true;
   this.Hide();
  }
  private void saveStatusToolStripMenuItem_Click(object sender, EventArgs e) {
   string FileName=MForm.GetMainDataDirectoryFixed()+@"MyData\GPSStatus.txt";
   SaveToFile(FileName);
  }                      //End of saveStatusToolStripMenuItem_Click
  /// <summary>
  /// Writes the log one line at a time, then asks MForm to open the saved file. Any write failure
  /// is reported in the log instead of being thrown.
  /// </summary>
  internal void SaveToFile(string FileName) {
   if(ShuttingDown) return;
   try {
    using(StreamWriter sw=new StreamWriter(FileName)) {
     foreach(string s in MainTextBox.Lines) sw.WriteLine(s);
    }                    //End of using a StreamWriter
    MForm.StartProgramOrFile(FileName,true);
   }                     //End of try
   catch(Exception ex) {
    ShowStatus("Error: Could not write the data to the file.");
    ShowStatus(FileName);
    ShowStatus(ex.Message);
   }                     //End of catch
  }                     //End of SaveToFile
  /// <summary>
  /// Lines are ignored while simulating. A prefix only counts when it starts at index 0. $GPTXT
  /// lines are always logged, so with the checkbox on they appear twice. Unrecognised sentences are
  /// dropped.
  /// </summary>
  internal void ProcessGPSString(string Line) {
   if(ShuttingDown) return;
   if(IsSimulating) return;
   if(Line.Length<2) return;
   if(ShowAllLinesCheckBox.Checked) ShowStatus(Line);
   if(Line.IndexOf("$GPTXT")==0) ShowStatus(Line);
   if(Line.IndexOf("$GPRMC")==0) {ProcessGPRMC(Line); return;}
   if(Line.IndexOf("$GPGGA")==0) {ProcessGPGGA(Line); return;}
   if(Line.IndexOf("$GPGSA")==0) {ProcessGPGSA(Line); return;}
   if(Line.IndexOf("$GPVTG")==0) {ProcessGPVTG(Line); return;}
  }                              //End of ProcessGPSString
  private void ProcessGPGSV(string Line) {
   if(ShuttingDown) return;
  }
  /// <summary>
  /// Takes the speed from field 7 only when field 8 is "K". For the sample line below, field 7 is
  /// 000.5, which is below 2, so GroundSpeed becomes -1.
  /// </summary>
  private void ProcessGPVTG(string Line) {
   if(ShuttingDown) return;
   if(!LastGPRMCWasValid) {GroundSpeed=-1; return;}
   //$GPVTG,094.0,T,098.2,M,000.2,N,000.5,K,A*31
   string[] Array=Line.Split(',');
   if(Array.Length<10) {
    ShowStatus("GPVTG message is in a bad format.");
    GroundSpeed=-1;
    return;
   }
   // Any other unit label, or a missing one, leaves the speed unknown.
   if("K"!=Array[8].Trim()) {GroundSpeed=-1; return;}
   double NewGroundSpeed=-1;
   try {
    NewGroundSpeed=double.Parse(Array[7].Trim(),CultureInfo.InvariantCulture);
   }
   catch {NewGroundSpeed=-1;}
   // Set even when parsing failed, so from now on position-based speed is no longer computed.
   ReceivingGPVTGLines=true;
   GroundSpeed=NewGroundSpeed;
   if(GroundSpeed<2) GroundSpeed=-1;
  }                     //End of ProcessGPVTG
  /// <summary>
  /// Counts the non-empty satellite fields 3 to 14. In the sample line below these are 01, 13, 14,
  /// 17, 22, 24 and 25, so the count is 7.
  /// </summary>
  private void ProcessGPGSA(string Line) {
   if(ShuttingDown) return;
   //$GPGSA,A,3,01,13,14,17,22,24,25,,,,,,3.29,1.93,2.66*0A
   string[] TextArray=Line.Split(',');
   if(TextArray.Length<15) {
    SatelliteCount=-1;
    return;
   }
   int Count=0;
   for(int C=3;C<15;C++) {
    if(TextArray[C].Trim().Length>0) Count++;
   }
   SatelliteCount=Count;
  }                     //End of ProcessGPGSA
  /// <summary>
  /// Fields used: 2 is the status ("A" means a valid fix), 3 and 4 are latitude and N/S, 5 and 6
  /// are longitude and E/W, and 12 must contain "*" before the sentence is used. An invalid status
  /// clears LastGPRMCWasValid, which then blocks the altitude and speed parsers.
  /// </summary>
  private void ProcessGPRMC(string Line) {
   if(ShuttingDown) return;
   LastGPRMCTime.SetToNow();
   string[] TextArray=Line.Split(',');
   if(TextArray.Length<13) return;
   string FixString=TextArray[12].Trim();
   if(FixString.Contains("*")==false) return;
   string AvailableS=TextArray[2].Trim();
   if(AvailableS=="A") LastGPRMCWasValid=true;
   else {
    LastGPRMCWasValid=false;
    ECTime T=new ECTime(); T.SetToNow();
    ShowStatus(T.ToLocalTimeString()+"   "+T.GetLocalSecond());
    ShowStatus("GPS doesn't have a good satellite signal yet.");
    return;
   }
   string LatitudeS=TextArray[3].Trim();
   string NorthSouthS=TextArray[4].Trim();
   string LongitudeS=TextArray[5].Trim();
   string Heading=TextArray[6].Trim();
   double Lat=GetLatitudeFromGPRMC(LatitudeS,NorthSouthS);
   // The converters return 100 or 1000 on a parse failure, so these range checks also reject
   // unreadable fields.
   if(Math.Abs(Lat)>=90) return;
   double Lon=GetLongitudeFromGPRMC(LongitudeS,Heading);
   if(Math.Abs(Lon)>=180) return;
   Latitude=Lat;
   Longitude=Lon;
   // Rounds to one decimal place. For example, 48.1173*10 = 481.173, which rounds to 481 and gives
   // 48.1.
   if(MForm.GlobalProps.GetUseLowResGPS()) {
    int SmallInt=(int)(Math.Round(Latitude*10));
    Latitude=SmallInt;
    Latitude/=10.0;
    SmallInt=(int)(Math.Round(Longitude*10));
    Longitude=SmallInt;
    Longitude/=10.0;
   }
   ShowStatus("Latitude: "+Latitude.ToString("N6"));
   ShowStatus("Longitude: "+Longitude.ToString("N6"));
   // Must run after Latitude and Longitude are updated and before the track point is written. It
   // compares the new position with LastLatitude and LastLongitude, then replaces them.
   CalcLastDistanceDirection();
     TrackArray[TrackArrayLast].UseIt=true;
     double Lon2=Longitude*(Math.PI/180);
     double Lat2=Latitude*(Math.PI/180);
     TrackArray[TrackArrayLast].X=(float)(Math.Sin(Lon2)*Math.Cos(Lat2));
     TrackArray[TrackArrayLast].Y=(float)Math.Sin(Lat2);
     TrackArray[TrackArrayLast].Z=(float)(Math.Cos(Lon2)*Math.Cos(Lat2));
     TrackArray[TrackArrayLast].Latitude=Latitude;
     TrackArray[TrackArrayLast].Longitude=Longitude;
     TrackArray[TrackArrayLast].Altitude=Altitude;
     TrackRecordTime.SetToNow();
     TrackArray[TrackArrayLast].TimeIndex=TrackRecordTime.GetIndex();
     TrackArrayLast++;
     if(TrackArrayLast>=TrackArray.Length) TrackArrayLast=0;
  }                     //End of ProcessGPRMC
  /// <summary>
  /// TrackArrayLast is not reset here. Cleared slots are skipped by their UseIt flag, so writing
  /// simply continues from the current index.
  /// </summary>
  private void ClearTrackData() {
   for(int C=0;C<TrackArray.Length;C++)
    TrackArray[C].UseIt=false;
   for(int C=0;C<SpeedArray.Length;C++)
    SpeedArray[C]=-1;
   SpeedArrayLast=0;
  }                     //End of ClearTrackData
  /// <summary>
  /// Field 9 is the altitude and field 10 its unit. The altitude is kept only when the unit is "M"
  /// and the number parses.
  /// </summary>
  private void ProcessGPGGA(string Line) {
   if(ShuttingDown) return;
   if(!LastGPRMCWasValid) return;
   string[] TextArray=Line.Split(',');
   if(TextArray.Length<11) return;
   //We want meters.
   string MetersStr=TextArray[10].Trim();
   if(MetersStr!="M") return;
   string BottomStr=TextArray[9].Trim();
   double AltitudeValue=-100000;
   try {
    AltitudeValue=double.Parse(BottomStr,CultureInfo.InvariantCulture);
   }
   catch {AltitudeValue=-100000;}
   // A parse failure leaves -100000, which fails this test, so the previous Altitude is kept and
   // logged again.
   if(AltitudeValue>-99999)Altitude=AltitudeValue;
   ShowStatus("Altitude in meters: "+Altitude.ToString("N0"));
  }                     //End of ProcessGPGGA
  /// <summary>
  /// Turns the ddmm.mmmm form into decimal degrees. For example, "4807.038" becomes 48.07038.
  /// Truncating gives 48, and 0.07038*100 = 7.038 minutes, divided by 60 gives 0.1173, so the
  /// result is 48.1173. "S" makes it negative.
  /// </summary>
  private double GetLatitudeFromGPRMC(string LatS,string NorthSouth) {
   double Latitude=100;
   try {
    Latitude=double.Parse(LatS,CultureInfo.InvariantCulture);
   }
   catch {return 100;}
   Latitude/=100;
   double Float1=Math.Truncate(Latitude);
   double Diff2=Latitude-Float1;
   Diff2*=100;
   Diff2/=60;
   Latitude=Float1+Diff2;
   if(NorthSouth=="S") Latitude=-Latitude;
   return Latitude;
  }                     //End of GetLatitudeFromGPRMC
  /// <summary>
  /// Same minutes-to-degrees conversion as for latitude, with "W" making the result negative. A
  /// parse failure gives 1000, which the caller rejects.
  /// </summary>
  private double GetLongitudeFromGPRMC(string LonS,string EastWest) {
   double Longitude=1000;
   try {
    Longitude=double.Parse(LonS,CultureInfo.InvariantCulture);
   }
   catch {return 1000;}
   Longitude/=100;
   double Float1=Math.Truncate(Longitude);
   double Diff2=Longitude-Float1;
   Diff2*=100;
   Diff2/=60;
   Longitude=Float1+Diff2;
   if(EastWest=="W") Longitude=-Longitude;
   return Longitude;
  }                     //End of GetLongitudeFromGPRMC
  /// <summary>
  /// Watchdog for the serial search. A closed port triggers the next open attempt. Once a port has
  /// been open for more than 2.5 seconds without a $GPRMC line in the last 2.5 seconds, the next
  /// port is tried.
  /// </summary>
  private void StatusTimer_Tick(object sender, EventArgs e) {
   if(ShuttingDown) return;
   if(IsSimulating) {
    DoSimulationStep();
    return;
   }
   if(!MForm.GCounterForm.WiGiIsRunning()) {
    if(SPortGPS.PortIsOpen()==false) OpenNextAvailablePort();
    if(PortOpeningTime.GetSecondsToNow()>2.5) {
     if(LastGPRMCTime.GetSecondsToNow()>2.5) {
      ShowStatus("The device is not sending GPS NMEA data.");
      OpenNextAvailablePort();
     }
    }
   }
  }                     //End of StatusTimer_Tick
  /// <summary>
  /// Checks run in priority order: shutdown, simulation, port and freshness (only when
  /// WiGiIsRunning is false), fix validity, then satellite count.
  /// </summary>
  internal string GetGPSStatus() {
   if(ShuttingDown) return "Shutting down";
   if(IsSimulating == true) return "Simulating GPS";
   if(!MForm.GCounterForm.WiGiIsRunning()) {
    if(SPortGPS.PortIsOpen()==false) return "Searching for GPS device.";
    if(LastGPRMCTime.GetSecondsToNow()>2) return "Searching for GPS device.";
   }
   if(!LastGPRMCWasValid) {
    if(SatelliteCount>=0)
     return "Not receiving good data. "+SatelliteCount.ToString()+" satellites.";
    else return "Not receiving good data. No satellites yet.";
   }
   if(SatelliteCount<0) return "No satellite data received yet.";
   return "Receiving data from "+SatelliteCount.ToString()+" satellites.";
  }                     //End of GetGPSStatus
  /// <summary>
  /// Computes the heading from the last position to the new one, in degrees where 0 is north. For
  /// example, a move only east gives an Atan of 0 and then π/2, which is 90. It also computes the
  /// great-circle distance and, when no $GPVTG speed is arriving, an average speed.
  /// </summary>
  private void CalcLastDistanceDirection() {
   if(!LastGPRMCWasValid) return;
   if(ShuttingDown) return;
   if(IsSimulating) return;
   try {
    // With no earlier valid position, it only stores the current one, so the first fix yields no
    // heading or speed.
    if(Math.Abs(LastLatitude)>=90 || Math.Abs(LastLongitude)>=180) {
     LastLongitude=Longitude; LastLatitude=Latitude;
     return;
    }
    double DiffLongDeg=Longitude-LastLongitude;
    double DiffLatDeg=Latitude-LastLatitude;
    double EarthRadius=6378137;                   //In meters.
    double DiffLongDist=DiffLongDeg*(Math.PI/180)*EarthRadius;
    double DiffLatDist=DiffLatDeg*(Math.PI/180)*EarthRadius;
    // Scales the east-west distance by the cosine of the latitude, because lines of longitude get
    // closer together away from the equator.
    DiffLongDist*=Math.Abs(Math.Cos(Latitude*(Math.PI/180)));//X=longitude
    if(Math.Abs(DiffLongDist)<0.0000001) {
     if(DiffLatDist>0)DirectionAngle=0;
     else DirectionAngle=Math.PI;
    }
    else {
     DirectionAngle=Math.Atan(Math.Abs(DiffLatDist)/Math.Abs(DiffLongDist));
     if(DiffLongDist<0) {
      if(DiffLatDist<0) DirectionAngle=4.71238898038469-DirectionAngle;
      else DirectionAngle=4.71238898038469+DirectionAngle;
     }                  //End of if West
     else {
      if(DiffLatDist<0)DirectionAngle=(Math.PI/2)+DirectionAngle;
      else DirectionAngle=(Math.PI/2)-DirectionAngle;
     }                  //End of else if East
    }                   //End of else if direction greater than zero.
    DirectionAngle*=180/Math.PI;
    if(DirectionAngle<0) DirectionAngle+=360;
 //http://www.movable-type.co.uk/scripts/latlong.html
    double Lon1=Longitude*(Math.PI/180);
    double Lat1=Latitude*(Math.PI/180);
    double Lon0=LastLongitude*(Math.PI/180);
    double Lat0=LastLatitude*(Math.PI/180);
    double Val2=Math.Sin(Lat0)*Math.Sin(Lat1);
    double Val3=Math.Cos(Lat0)*Math.Cos(Lat1);
    double Val4=Math.Cos(Lon0-Lon1);
    // Spherical law of cosines: the central angle times the radius gives the distance in meters.
    double Meters=Math.Acos(Val2+(Val3*Val4));
    Meters*=6378137;
    LastLongitude=Longitude; LastLatitude=Latitude;
    if(ReceivingGPVTGLines==false) {
     // Treats the distance as covered in one hour's worth of seconds divided by 1000. For example,
     // 10 meters between fixes stores 36.
     SpeedArray[SpeedArrayLast]=Meters*60*60/1000;
     SpeedArrayLast++;if(SpeedArrayLast>=SpeedArray.Length) SpeedArrayLast=0;
     double KphValue=SpeedArray[SpeedArrayLast];
     double MphValue=KphValue/1.609344;
     ShowStatus("Miles per hour: "+MphValue.ToString("N1"));
     GroundSpeed=0;
     int Count=0;
     // Averages only the slots filled so far (value 0 or more). Speeds below 2 are then reported
     // as -1.
     for(int C=0;C<SpeedArray.Length;C++) {
      if(SpeedArray[C]>=0) {
       GroundSpeed+=SpeedArray[C];
       Count++;
      }
     }
     if(Count>0) GroundSpeed/=Count;
     else GroundSpeed=-1;
    }
    if(GroundSpeed<2) GroundSpeed=-1;
   }
   catch(Exception ex) {
    ShowStatus("Error calculating the distance and direction.");
    ShowStatus(ex.Message);
   }
  }                     //End of CalcLastDistanceDirection
  /// <summary>
  /// Picks one of 16 sectors, each 22 degrees wide with centres 22 apart. N covers 0 to 11 and
  /// above 349 up to 360. For example, 100 degrees fails E, which is above 77 up to 99, and matches
  /// ESE, which is above 99 up to 121. NNW ends at 341, and angles above that up to 349 return "".
  /// </summary>
  internal string GetDirectionText() {
   if(ShuttingDown) return "";
   double Epsilon=11;
   double BaseVal=0.0;
   if(DirectionAngle<=0.0+Epsilon&&DirectionAngle>=0.0 ||
    DirectionAngle<=360 && DirectionAngle>360-Epsilon) return "N";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "NNE";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "NE";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "ENE";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "E";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "ESE";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "SE";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "SSE";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "S";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "SSW";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "SW";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "WSW";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "W";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "WNW";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "NW";
   BaseVal+=(Epsilon*2);
   if(DirectionAngle<=BaseVal+Epsilon && DirectionAngle>BaseVal-Epsilon)
    return "NNW";
   return "";
  }                     //End of GetDirectionText
  /// <summary>
  /// Plots the track on the globe view as one red polyline, with points oldest first. Each point is
  /// culled if it lies more than 70 degrees from the view centre, then projected through
  /// View.ProjectTo2D and added to Pixels.
  /// </summary>
  internal void Draw(GeoView View,Graphics DrawGraphics,int Height,
   int Width,PixelArrays Pixels) {
   // Nothing has been written yet: the index is at 0 and the last slot, which is filled once the
   // buffer wraps, is still unused.
   if(TrackArrayLast==0 && TrackArray[TrackArray.Length-1].UseIt==false) return;
   int Half1=Height>>1;
   int Half2=Width>>1;
   int MinX=10000,MaxX=-1;
   int MinY=10000,MaxY=-1;
   int XPixel=0,YPixel=0;
   Vector3 Vect3D=new Vector3(),Vect3DB=new Vector3();
   Pen P=new Pen(Brushes.Red);
   P.Width=3;
   P.LineJoin=LineJoin.Round;
   P.DashStyle=DashStyle.Solid;
   try {
    Point[] PointArray;
    Pixels.SetToStart();
//With the trackarraylast the code now leaves the start-most first 
//and then does the ones at the end of the loop.
    for(int C=TrackArrayLast;C<TrackArray.Length;C++) {
     if(TrackArray[C].UseIt) {
      GPSTrackRecord TrackRecord=TrackArray[C];
      double Val1=Math.Abs(-(View.SpinLong)-TrackRecord.Longitude);
      double Val2=360-Val1;
      // Points more than 70 degrees from the view centre, either way round the globe, are skipped.
      if(Val1>70 && Val2>70) continue;
      Val1=Math.Abs((View.SpinLat)-TrackRecord.Latitude);
      if(Val1>70) continue;
      Vect3DB.X=TrackRecord.X;
      Vect3DB.Y=TrackRecord.Y;
      Vect3DB.Z=TrackRecord.Z;
      View.ProjectTo2D(Vect3DB,ref Vect3D);
      // The projected coordinates are offsets from the centre of the drawing area and are
      // subtracted from the half-sizes to give pixels.
      XPixel=(int)Math.Round(Half2-Vect3D.X);
      YPixel=(int)Math.Round(Half1-Vect3D.Y);
      if(XPixel<MinX) MinX=XPixel;
      if(XPixel>MaxX) MaxX=XPixel;
      if(YPixel<MinY) MinY=YPixel;
      if(YPixel>MaxY) MaxY=YPixel;
      // If Pixels.AddPixels returns false, nothing is drawn at all. The finally block still
      // disposes the pen.
      if(Pixels.AddPixels(XPixel,YPixel)==false) return;
     }                   //End of if we should use this record.
    }                    //End of loop through the array.
    for(int C=0;C<TrackArrayLast;C++) {
     if(TrackArray[C].UseIt) {
      GPSTrackRecord TrackRecord=TrackArray[C];
      double Val1=Math.Abs(-(View.SpinLong)-TrackRecord.Longitude);
      double Val2=360-Val1;
      if(Val1>70 && Val2>70) continue;
      Val1=Math.Abs((View.SpinLat)-TrackRecord.Latitude);
      if(Val1>70) continue;
      Vect3DB.X=TrackRecord.X;
      Vect3DB.Y=TrackRecord.Y;
      Vect3DB.Z=TrackRecord.Z;
      View.ProjectTo2D(Vect3DB,ref Vect3D);
      XPixel=(int)Math.Round(Half2-Vect3D.X);
      YPixel=(int)Math.Round(Half1-Vect3D.Y);
      if(XPixel<MinX) MinX=XPixel;
      if(XPixel>MaxX) MaxX=XPixel;
      if(YPixel<MinY) MinY=YPixel;
      if(YPixel>MaxY) MaxY=YPixel;
      if(Pixels.AddPixels(XPixel,YPixel)==false) return;
     }                   //End of if we should use this record.
    }                    //End of loop through the array.
    // Skips drawing when the bounding box of all the points lies entirely off the top, left, right
    // or bottom of the area.
    if(MaxX<0) return;
    if(MaxY<0) return;
    if(MinX>Width) return;
    if(MinY>Height) return;
    int NumberOfPixels=Pixels.NumberOfPixels();
    if(NumberOfPixels<1) return;
    PointArray=new Point[NumberOfPixels];
    for(int C=0;C<NumberOfPixels;C++) {
     PointArray[C].X=Pixels.GetXPixel(C);
     PointArray[C].Y=Pixels.GetYPixel(C);
    }                    //End of filling up array.
    // A single point is drawn as a zero-length line so it still shows as a dot with the 3-pixel
    // pen.
    if(NumberOfPixels==1) DrawGraphics.DrawLine(P,PointArray[0],
     PointArray[0]);
    else DrawGraphics.DrawLines(P,PointArray);
   }                     //End of try
   finally {
    P.Dispose();
   }
  }                     //End of Draw
  /// <summary>
  /// Flat version of Draw for close-up views. Each point's offset in degrees from the view centre
  /// is multiplied by View.Scale and 0.12 to give pixels, without any spherical projection.
  /// </summary>
  internal void DrawDetailed(GeoView View,Graphics DrawGraphics,int Height,
   int Width,PixelArrays Pixels) {
   if(TrackArrayLast==0 && TrackArray[TrackArray.Length-1].UseIt==false) return;
   int Half1=Height>>1;
   int Half2=Width>>1;
   int MinX=10000,MaxX=-1;
   int MinY=10000,MaxY=-1;
   int XPixel=0,YPixel=0;
   double DPixelX=0,DPixelY=0;
   Pen P=new Pen(Brushes.Red);
   P.Width=3;
   P.LineJoin=LineJoin.Round;
   P.DashStyle=DashStyle.Solid;
   try {
    Point[] PointArray;
    Pixels.SetToStart();
//With the trackarraylast the code now leaves the start-most first 
//and then does the ones at the end of the loop.
    double LonScale=0.12;
    double LatScale=0.12;
    for(int C=TrackArrayLast;C<TrackArray.Length;C++) {
     if(TrackArray[C].UseIt) {
      GPSTrackRecord TrackRecord=TrackArray[C];
      double Val1=Math.Abs(-(View.SpinLong)-TrackRecord.Longitude);
      double Val2=Math.Abs(-(View.SpinLong)-TrackRecord.Latitude);
      if(Val1>70 && Val2>70) continue;
      Val1=Math.Abs((View.SpinLat)-TrackRecord.Latitude);
      if(Val1>70) continue;
      // The view's longitude is negated to compare with track longitudes, as in Draw. Y is
      // subtracted so that north points up.
      DPixelX=(TrackRecord.Longitude-(-View.SpinLong))*View.Scale*LonScale;
      DPixelY=(TrackRecord.Latitude-(View.SpinLat))*View.Scale*LatScale;
      XPixel=(int)Math.Round(Half2+DPixelX);
      YPixel=(int)Math.Round(Half1-DPixelY);
      if(XPixel<MinX) MinX=XPixel;
      if(XPixel>MaxX) MaxX=XPixel;
      if(YPixel<MinY) MinY=YPixel;
      if(YPixel>MaxY) MaxY=YPixel;
      if(Pixels.AddPixels(XPixel,YPixel)==false) return;
     }                   //End of if we should use this record.
    }                    //End of loop through the array.
    for(int C=0;C<TrackArrayLast;C++) {
     if(TrackArray[C].UseIt) {
      GPSTrackRecord TrackRecord=TrackArray[C];
      double Val1=Math.Abs(-(View.SpinLong)-TrackRecord.Longitude);
      double Val2=Math.Abs(-(View.SpinLong)-TrackRecord.Latitude);
      if(Val1>70 && Val2>70) continue;
      Val1=Math.Abs((View.SpinLat)-TrackRecord.Latitude);
      if(Val1>70) continue;
      DPixelX=(TrackRecord.Longitude-(-View.SpinLong))*View.Scale*LonScale;
      DPixelY=(TrackRecord.Latitude-(View.SpinLat))*View.Scale*LatScale;
      XPixel=(int)Math.Round(Half2+DPixelX);
      YPixel=(int)Math.Round(Half1-DPixelY);
      if(XPixel<MinX) MinX=XPixel;
      if(XPixel>MaxX) MaxX=XPixel;
      if(YPixel<MinY) MinY=YPixel;
      if(YPixel>MaxY) MaxY=YPixel;
      if(Pixels.AddPixels(XPixel,YPixel)==false) return;
     }                   //End of if we should use this record.
    }                    //End of loop through the array.
    if(MaxX<0) return;
    if(MaxY<0) return;
    if(MinX>Width) return;
    if(MinY>Height) return;
    int NumberOfPixels=Pixels.NumberOfPixels();
    if(NumberOfPixels<1) return;
    PointArray=new Point[NumberOfPixels];
    for(int C=0;C<NumberOfPixels;C++) {
     PointArray[C].X=Pixels.GetXPixel(C);
     PointArray[C].Y=Pixels.GetYPixel(C);
    }                    //End of filling up array.
    if(NumberOfPixels==1) DrawGraphics.DrawLine(P,PointArray[0],
     PointArray[0]);
    else DrawGraphics.DrawLines(P,PointArray);
   }                     //End of try
   finally {
    P.Dispose();
   }
  }                     //End of DrawDetailed

  /// <summary>
  /// Disposes the designer components, including StatusTimer, along with the form.
  /// </summary>
  protected override void Dispose(bool disposing) {
   if (disposing && (components != null)) {
    components.Dispose();
   }
    base.Dispose(disposing);
   }
 /// <summary>
 /// Designer layout: a menu with File &gt; Save Status, a top panel with port status, diagnostics
 /// and a show-all-lines checkbox, and a read-only log box filling the rest. It also wires up the
 /// timer tick and the closing handler.
 /// </summary>
 private void InitializeComponent()
 {
  this.components = new System.ComponentModel.Container();
  System.ComponentModel.ComponentResourceManager resources = new
   System.ComponentModel.ComponentResourceManager(typeof(GPSReaderForm));
  this.menuStrip1 = new System.Windows.Forms.MenuStrip();
  this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
  this.saveStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
  this.StatusTimer = new System.Windows.Forms.Timer(this.components);
  this.TopPanel = new System.Windows.Forms.Panel();
  this.DiagnosticsLabel = new System.Windows.Forms.Label();
  this.PortStatusLabel = new System.Windows.Forms.Label();
  this.MainTextBox = new System.Windows.Forms.TextBox();
  this.ShowAllLinesCheckBox = new System.Windows.Forms.CheckBox();
  this.menuStrip1.SuspendLayout();
  this.TopPanel.SuspendLayout();
  this.SuspendLayout();
  // 
  // menuStrip1
  // 
  this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
  this.fileToolStripMenuItem});
  this.menuStrip1.Location = new System.Drawing.Point(0, 0);
  this.menuStrip1.Name = "menuStrip1";
  this.menuStrip1.Size = new System.Drawing.Size(558, 28);
  this.menuStrip1.TabIndex = 1;
  this.menuStrip1.Text = "menuStrip1";
  // 
  // fileToolStripMenuItem
  // 
  this.fileToolStripMenuItem.DropDownItems.AddRange(new
   System.Windows.Forms.ToolStripItem[] {
   this.saveStatusToolStripMenuItem});
  this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
  this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
  this.fileToolStripMenuItem.Text = "&File";
  // 
  // saveStatusToolStripMenuItem
  // 
  this.saveStatusToolStripMenuItem.Name = "saveStatusToolStripMenuItem";
  this.saveStatusToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
  this.saveStatusToolStripMenuItem.Text = "&Save Status";
  this.saveStatusToolStripMenuItem.Click += new
   System.EventHandler(this.saveStatusToolStripMenuItem_Click);
  // 
  // StatusTimer
  // 
  this.StatusTimer.Tick += new System.EventHandler(this.StatusTimer_Tick);
  // 
  // TopPanel
  // 
  this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
  this.TopPanel.Controls.Add(this.ShowAllLinesCheckBox);
  this.TopPanel.Controls.Add(this.DiagnosticsLabel);
  this.TopPanel.Controls.Add(this.PortStatusLabel);
  this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
  this.TopPanel.Location = new System.Drawing.Point(0, 28);
  this.TopPanel.Name = "TopPanel";
  this.TopPanel.Size = new System.Drawing.Size(558, 92);
  this.TopPanel.TabIndex = 2;
  // 
  // DiagnosticsLabel
  // 
  this.DiagnosticsLabel.AutoSize = true;
  this.DiagnosticsLabel.Location = new System.Drawing.Point(6, 30);
  this.DiagnosticsLabel.Name = "DiagnosticsLabel";
  this.DiagnosticsLabel.Size = new System.Drawing.Size(90, 18);
  this.DiagnosticsLabel.TabIndex = 1;
  this.DiagnosticsLabel.Text = "Diagnostics:";
  // 
  // PortStatusLabel
  // 
  this.PortStatusLabel.AutoSize = true;
  this.PortStatusLabel.Location = new System.Drawing.Point(6, 4);
  this.PortStatusLabel.Name = "PortStatusLabel";
  this.PortStatusLabel.Size = new System.Drawing.Size(86, 18);
  this.PortStatusLabel.TabIndex = 0;
  this.PortStatusLabel.Text = "Port Status:";
  // 
  // MainTextBox
  // 
  this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
  this.MainTextBox.Location = new System.Drawing.Point(0, 120);
  this.MainTextBox.Multiline = true;
  this.MainTextBox.Name = "MainTextBox";
  this.MainTextBox.ReadOnly = true;
  this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
  this.MainTextBox.Size = new System.Drawing.Size(558, 241);
  this.MainTextBox.TabIndex = 3;
  // 
  // ShowAllLinesCheckBox
  // 
  this.ShowAllLinesCheckBox.AutoSize = true;
  this.ShowAllLinesCheckBox.Location = new System.Drawing.Point(6, 56);
  this.ShowAllLinesCheckBox.Name = "ShowAllLinesCheckBox";
  this.ShowAllLinesCheckBox.Size = new System.Drawing.Size(251, 22);
  this.ShowAllLinesCheckBox.TabIndex = 2;
  this.ShowAllLinesCheckBox.Text = "Show All Lines From GPS Device";
  this.ShowAllLinesCheckBox.UseVisualStyleBackColor = true;
  // 
  // GPSReaderForm
  // 
  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
  this.BackColor = System.Drawing.Color.LightGray;
  this.ClientSize = new System.Drawing.Size(558, 361);
  this.Controls.Add(this.MainTextBox);
  this.Controls.Add(this.TopPanel);
  this.Controls.Add(this.menuStrip1);
  this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F,
   System.Drawing.FontStyle.Regular,
   System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
  this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
  this.MainMenuStrip = this.menuStrip1;
  this.Name = "GPSReaderForm";
  this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
  this.Text = "GPS Status";
  this.FormClosing += new
   System.Windows.Forms.FormClosingEventHandler(this.GPSReaderForm_FormClosing);
  this.menuStrip1.ResumeLayout(false);
  this.menuStrip1.PerformLayout();
  this.TopPanel.ResumeLayout(false);
  this.TopPanel.PerformLayout();
  this.ResumeLayout(false);
  this.PerformLayout();
 }
 }

}
