/*
 * Counts Geiger pulses from one chosen source (the WiGi form, the Monitor4 USB form, a serial port
 * pulse object, a simulation timer, or none) and turns them into per-minute counts with history,
 * averages, alert checks and a daily tab-separated data file. Pulses enter through
 * UpdateFromPulse, which adds to CurrentCPM and then calls UpdateCPMChanges. CheckTimer about once
 * a second and the background worker's completion about every five seconds also call
 * UpdateCPMChanges, so a minute closes even when no pulse arrives. Closing a minute writes the
 * next slot of the circular CPMArray, copies it into the day archive, saves the file, and runs the
 * alert, action and detector-failure checks. The constructor allocates the arrays and reloads
 * today's file; StartListening must be called before any counting, and CloseAndDisableHardware or
 * FreeEverything stop it again.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class GeigerCounterForm : Form
    {
        /// <summary>
        /// Size of the circular per-minute history: three times
        /// CysaNiaAddFormConstants.MinutesInADay slots, indexed by LastCPMArray and wrapped back to
        /// slot 0 at the end, so once it is full each new minute overwrites the oldest one.
        /// </summary>
        internal const int CPMArraySize = CysaNiaAddFormConstants.MinutesInADay * 3;	//History for 3 days
        /// <summary>
        /// The day archive has one day of minutes plus 60 spare slots; AddArchiveCPMRec wraps when
        /// the next index plus one reaches the length, so the last slot is never written.
        /// </summary>
        private const int ArchiveCPMArraySize = CysaNiaAddFormConstants.MinutesInADay + 60;	//History for just the last day
        /// <summary>
        /// Looks up the hardware kind, equalization factor and pancake flag from a model name; it
        /// must exist before UpdateGeigerModel runs.
        /// </summary>
        internal GeigerModels GModels;
        /// <summary>
        /// Master gate: CheckTimer_Tick, OpenPort, DoSimulation, CheckDetectorFailure and the
        /// worker's completion handler all return early while it is false. Only StartListening sets
        /// it true; the constructor, CloseAndDisableHardware and FreeEverything set it false.
        /// </summary>
        private bool ConnectEnabled;
        private MainForm MForm;
        /// <summary>
        /// Pulse source in use. It is set from GModels by model name in the constructor and in
        /// OpenPort, and it decides which branch HardwareIsCreated, OpenPort and the alert checks
        /// take.
        /// </summary>
        private GeigerHardware Hardware = GeigerHardware.None;
        /// <summary>
        /// Pulses counted in the minute still open; UpdateCPMChanges moves it into LastCPM and sets
        /// it back to 0 when the minute closes.
        /// </summary>
        private int CurrentCPM;
        private int LastCPM;
        private int LastCPMAvg10Min;
        private int LastCPMAvg1Hr;
        /// <summary>
        /// TotalCPM divided by ElapsedMinutes and rounded, refreshed at each minute close;
        /// GetAlertLevelToShow scales it into an alert level.
        /// </summary>
        private int LastOverAllAverage;
        /// <summary>
        /// Start of counting, truncated to an even second by ClearAllValues; ElapsedMinutes and
        /// GetElapsedSeconds are both measured from it.
        /// </summary>
        private ECTime StartTime;
        /// <summary>
        /// Moment at which the open minute is due to close. Each close sets it 60 seconds after the
        /// time of closing, not after the old value, so a late close shifts every later minute
        /// boundary too.
        /// </summary>
        private ECTime EndOfMinute;
        private int ElapsedMinutes;
        private long TotalCPM;
        /// <summary>
        /// Time of the last counted pulse. UpdateFromPulse uses it for its clock check and its
        /// 30-second rule, and CheckDetectorFailure measures silence from it.
        /// </summary>
        private ECTime LastRealPulseTime;
        /// <summary>
        /// Circular history of closed minutes; a CPM of -1 marks a slot that has been cleared and
        /// not yet written. LastCPMArray is the next slot to write, so the newest record sits just
        /// before it.
        /// </summary>
        private GeigerCPMRec[] CPMArray;
        /// <summary>
        /// Parallel to CPMArray with the same index, holding the averages and totals worked out
        /// when that minute closed.
        /// </summary>
        private GeigerCPMDisplayRec[] CPMDisplayArray;
        private int LastCPMArray;
        /// <summary>
        /// Records of the current local day only, filled from slot 0; LastArchiveCPMArray is both
        /// the count and the next slot, and SaveDailyDataFile writes slots below it.
        /// </summary>
        private GeigerCPMRec[] ArchiveCPMArray;
        private int LastArchiveCPMArray;
        private int MaxCPM;
        /// <summary>
        /// Lowest closed-minute count; ClearAllValues starts it at 2,000,000,000 so the first
        /// minute always replaces it.
        /// </summary>
        private int MinCPM;
        private ECTime LastMaxCPM;
        private ECTime LastMinCPM;
        /// <summary>
        /// Time of the first alert since the last clear; a year of 1900 means no alert yet, which
        /// ShowAndDoAlerts tests with a year below 1901.
        /// </summary>
        private ECTime FirstAlertTime;
        private ECTime LastAlertTime;
        private string GeigerModel;
        /// <summary>
        /// Per-model factor from GModels, copied into every minute record and written to the daily
        /// file.
        /// </summary>
        private double Equalization;
        private bool Pancake;

        private SECMonitor4Form Monitor4Form;		//For secMonitor.net CPM3 and similar portable meter 
        private WiGiMessageForm WiGiForm;			//For Wi-Gi
        private SerialPortPulse SerialPulse;		//For PRM-7000 and similar serial port devices
        private ECTime NextSimTime;					//For simulation
        private System.Random Rand;					//Random number generator for simulation
        /// <summary>
        /// Limits the detector-failure display to one per minute; it starts at 1900 so the first
        /// failure shows at once.
        /// </summary>
        private ECTime LastDetectFailTime;

        /// <summary>
        /// Time of the last ReStartPulseCheck call; a gap of more than 30 seconds since then is
        /// reported as a timing error.
        /// </summary>
        private ECTime LastPulseCheckTime;

        /// <summary>
        /// Reused for URL alert actions and recreated when it is null or disposed.
        /// </summary>
        private GetHttpForm HttpForm1;

        /// <summary>
        /// Result of CheckAlertsLevel at the last minute close.
        /// </summary>
        private bool CurrentlyOnAlert;
        /// <summary>
        /// Baseline times alert multiple from the last CheckAlertsLevel run, stored before the
        /// under-5 substitution, and 0 when no baseline is set.
        /// </summary>
        private double LastTestLevelMult;

        //Used for graphing the active time graph.
        private GraphPoint[] ActiveTimesArray;
        /// <summary>
        /// Next slot to write in the 20-entry ring of pulse times passed to the active graph; it
        /// wraps to 0 after the last slot.
        /// </summary>
        private int ActiveTimesArrayLast;

        //Integretity checking variables
        private int LatestLocalDay;                 //Used to detect daylight savings time changes
        /// <summary>
        /// Last local minute value at which AddArchiveCPMRec considered saving, so it saves at most
        /// once per change of that value.
        /// </summary>
        private int LatestLocalMinute;              //Used to detect when a new minute has started - for CysaNiaMap saving
        /// <summary>
        /// Millisecond time of the previous pulse; 0 means no pulse yet, so the first pulse sets it
        /// without adding a graph point.
        /// </summary>
        private ulong LastActiveTotalMilliseconds;  //For updating the active graph
        /// <summary>
        /// Length of the current run of closed minutes whose LastCPM was above the effective alert
        /// level; it restarts at 1 after any minute at or below it.
        /// </summary>
        private int MinutesOverAlertLevel;
        private bool LastWasOverAlert;
        /// <summary>
        /// Only decides whether a late restart of the pulse check is reported; the five-second
        /// cycle runs either way.
        /// </summary>
        private bool PulseCheckEnabled;

        /// <summary>
        /// Builds the controls only; MForm, GModels, the arrays and the time fields stay null, so
        /// none of the counting methods can run on an instance made this way.
        /// </summary>
        private GeigerCounterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the arrays and ECTime objects must exist before ClearAllValues
        /// writes into them, and GModels must exist before UpdateGeigerModel. If an allocation
        /// throws, the constructor shows a message and returns, leaving the rest unset.
        /// </summary>
        public GeigerCounterForm( MainForm CallerForm )
        {
            InitializeComponent();
            MForm = CallerForm;
            GModels = new GeigerModels(MForm);
            // Stays hidden until ShowMalfunction makes it visible.
            MalfunctioningLabel.Visible = false;            
            PulseCheckBackgroundWorker.WorkerReportsProgress = true;
            PulseCheckBackgroundWorker.WorkerSupportsCancellation = true;
            try
            {
                // Ring of the 20 latest pulse times for the active graph.
                ActiveTimesArray = new GraphPoint[20];

                CPMArray = new GeigerCPMRec[CPMArraySize];
                CPMDisplayArray = new GeigerCPMDisplayRec[CPMArraySize];
                ArchiveCPMArray = new GeigerCPMRec[ArchiveCPMArraySize];
            }
            catch (Exception)
            {
                MessageBox.Show("There is not enough memory to run the GeigerGraph program.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            NextSimTime = new ECTime();
            LastDetectFailTime = new ECTime();
            StartTime = new ECTime();
            EndOfMinute = new ECTime();
            LastRealPulseTime = new ECTime();
            LastMaxCPM = new ECTime();
            LastMinCPM = new ECTime();
            FirstAlertTime = new ECTime();
            LastAlertTime = new ECTime();
            LastRealPulseTime.SetToNow();            

            // Resets counters and marks every history slot empty with -1.
            this.ClearAllValues();

            Rand = new System.Random();

            // GeigerModel is still null at this point, so any non-null model read from settings
            // counts as a change and clears the values and the main form's graph and CPM data.
            this.UpdateGeigerModel();
            this.ShowStatus("Geiger counter model is: " + GeigerModel);
            // Reassigned from the final model name; UpdateGeigerModel's own overrides also change
            // that name, so the kind chosen here agrees with them.
            Hardware = GModels.GetGeigerHardwareByName(GeigerModel);

            ECTime TempTime = new ECTime();
            TempTime.SetToNow();
            String FileName;
            String DirectoryName;
            // The alternate data path is used only when it has at least three characters;
            // otherwise the main data directory is used. SaveDailyDataFile applies the same rules,
            // so both read and write the same file.
            DirectoryName = MForm.GlobalProps.GetAlternateDataPath();
            if (DirectoryName.Length < 3) 
            {
                DirectoryName = MForm.GetMainDataDirectoryFixed();
            }
            DirectoryName += @"RawData\HistoricalData\";
            // If the folder under the chosen path does not exist, the main directory is used and
            // the alternate path setting is cleared for later runs.
            if (System.IO.Directory.Exists(DirectoryName) == false) 
            {
                DirectoryName = MForm.GetMainDataDirectoryFixed();
                DirectoryName += @"RawData\HistoricalData\";
                MForm.GlobalProps.SetAlternateDataPath("");
            }
            // Parts are not zero-padded: month 3 and day 7 give a name ending in _3_7.txt.
            FileName = DirectoryName + "GGData_" + 
                TempTime.GetLocalYear().ToString() + "_" +
                TempTime.GetLocalMonth().ToString() + "_" +
                TempTime.GetLocalDay().ToString()    + ".txt";

            // Reloads the records already saved for today, so the next save rewrites the file with
            // those minutes still in it.
            this.ReadArchiveDataFile(FileName);
            this.LastPulseCheckTime = new ECTime();
            // Nothing is polled or counted until StartListening turns this on.
            ConnectEnabled = false;
        }

		//==================================================================
        //Local public methods for getting information about what is happening.
        
        internal WiGiMessageForm GetWiGiMessageForm()
        {
            return WiGiForm;
        } //End of GetWiGiMessageForm

		//==================================================================
        internal int GetLastOverAllAverage()
        {
            return LastOverAllAverage;
        } //End of GetLastOverAllAverage

        //==================================================================
        internal bool GetCurrentlyOnAlert()
        {
            return CurrentlyOnAlert;
        } //End of GetCurrentlyOnAlert

        //==================================================================
        internal bool IsSimulation()
        {
            if ((Hardware == GeigerHardware.Simulation) || (Hardware == GeigerHardware.SimulationAlert))
            {
                return true;
            }
            return false;
        } //End of IsSimulation

        //==================================================================
        internal bool IsGeigerNone()
        {
            if (Hardware == GeigerHardware.None)
            {
                return true;
            }
            return false;
        } //End of IsGeigerNone

        //==================================================================
        private bool HardwareIsCreated()
        {
            // Reports whether the current source is live; when it is false CheckTimer_Tick calls
            // OpenPort to rebuild it. None always counts as live, so it is never reopened, and
            // both simulation kinds are judged by whether SimulationTimer is running.
            switch (Hardware)
            {
                case GeigerHardware.WiGi:  //No external hardware detected in the unit.
                    if (WiGiForm == null)
                    {
                        return false;
                    }
                    return WiGiForm.HasOpenFileHandle();

                case GeigerHardware.Monitor4USB:  //Portable meter from secmonitor.net
                    if (Monitor4Form == null)
                    {
                        return false;
                    }
                    return Monitor4Form.USBIsStarted();

                case GeigerHardware.SerialPulse:  //PRM7000 or other serial port detector.
                    if (SerialPulse == null)
                    {
                        return false;
                    }
                    if (SerialPulse.PortIsOpen()) 
                    {
                        return true;
                    }
                    return false;

                case GeigerHardware.Simulation:  //Fake Geiger counter - no alert.
                    if (this.SimulationTimer.Enabled)
                    {
                        return true;
                    }
                    return false;

                case GeigerHardware.SimulationAlert: //Fake Geiger counter with an alert.
                    if (this.SimulationTimer.Enabled)
                    {
                        return true;
                    }
                    return false;

                case GeigerHardware.None:
                    return true;
            } //End of switch
            return false;
        } //End of HardwareIsCreated

        //==================================================================
        internal GeigerCPMRec GetMostRecentCPMRec ( int Offset )
        {
            // Offset 0 is the newest closed minute, one slot before LastCPMArray. Example: with
            // LastCPMArray 1 and Offset 2, Index becomes 0 and then -2, and adding CPMArraySize
            // gives CPMArraySize - 2. A negative offset returns a record with CPM -1.
            int Index;
            if (Offset < 0)
            {
                GeigerCPMRec ReturnRec = new GeigerCPMRec();
                ReturnRec.CPM = -1;
                return ReturnRec;
            }

            Index = LastCPMArray;
            if (Index == 0)
            {
                Index = CPMArraySize - 1;
            }
            else
            {
                Index--;
            }
            Index -= Offset;
            if (Index < 0)
            {
                Index += CPMArraySize;
            }
            return CPMArray[Index];
        } //End of GetMostRecentCPMRec

        //==================================================================
        internal GeigerCPMRec GetGeigerCPMRec ( int Index )
        {
            // Indexes by array position rather than age. An index outside the array returns CPM
            // -1, the same value a cleared slot holds, so callers cannot tell the two apart.
            if (Index >= CPMArraySize)
            {
                GeigerCPMRec ReturnRec = new GeigerCPMRec();
                ReturnRec.CPM = -1;
                return ReturnRec;
            }
            if (Index < 0)
            {
                GeigerCPMRec ReturnRec = new GeigerCPMRec();
                ReturnRec.CPM = -1;
                return ReturnRec;
            }
            return CPMArray[Index];
        } //End of GetGeigerCPMRec

        //==================================================================
        internal GeigerCPMDisplayRec GetGeigerCPMDisplayRec ( int Index )
        {
            // Out-of-range indexes return a record whose CPMAvg10 is -1, matching a cleared slot.
            if (Index >= CPMArraySize)
            {
                GeigerCPMDisplayRec ReturnRec = new GeigerCPMDisplayRec();
                ReturnRec.CPMAvg10 = -1;
                return ReturnRec;
            }
            if (Index < 0)
            {
                GeigerCPMDisplayRec ReturnRec = new GeigerCPMDisplayRec();
                ReturnRec.CPMAvg10 = -1;
                return ReturnRec;
            }
            return CPMDisplayArray[Index];
        } //End of GetGeigerCPMDisplayRec

        //==================================================================
        internal int GetCurrentCPM()
        {
            return CurrentCPM;
        } //End of GetCurrentCPM

        //==================================================================
        internal int GetLastCPM()
        {
            return LastCPM;
        } //End of GetLastCPM

        //==================================================================
        internal int GetLastCPMAvg10Min ()
        {
            return LastCPMAvg10Min;
        } //End of GetLastCPMAvg10Min

        //==================================================================
        internal int GetLastCPMAvg1Hr()
        {
            return LastCPMAvg1Hr;
        } //End of GetLastCPMAvg1Hr

        //==================================================================
        internal int GetElapsedMinutes ()
        {
            return ElapsedMinutes;
        } //End of GetElapsedMinutes

        //==================================================================
        internal double GetElapsedSeconds()
        {
            // Measured live from StartTime, unlike ElapsedMinutes, which only changes when a
            // minute closes.
            return StartTime.GetSecondsToNow();
        } //End of GetElapsedSeconds

        //==================================================================
        internal int GetLastCPMArray ()
        {
            return LastCPMArray;
        } //End of GetLastCPMArray

        //==================================================================
        internal int GetMaxCPM()
        {
            return MaxCPM;
        } //End of GetMaxCPM

        //==================================================================
        internal int GetMinCPM()
        {
            return MinCPM;
        } //End of GetMinCPM

        //==================================================================
        internal int GetAverageSinceStart()
        {
            // Returns 0 before the first full minute so there is no division by zero. Example:
            // TotalCPM 125 over 4 minutes gives 31.25, which rounds to 31; Math.Round sends exact
            // halves to the even neighbour.
            if (ElapsedMinutes < 1)
            {
                return 0;
            }
            return (int)Math.Round ((double)TotalCPM / (double) ElapsedMinutes);
        } //End of GetAverageSinceStart

        //==================================================================
        internal long GetTotalCPM()
        {
            return TotalCPM;
        } //End of GetTotalCPM

        //==================================================================
        internal String GetGeigerModel()
        {
            return GeigerModel;
        } //End of GetGeigerModel

        //==================================================================
        internal double GetEqualization()
        {
            return Equalization;
        } //End of GetEqualization

        //==================================================================
        internal bool GetPancake()
        {
            return Pancake;
        } //End of GetPancake

        //==================================================================
        internal ulong GetLastRealPulseTimeIndex()
        {
            return LastRealPulseTime.GetIndex();
        } //End of GetLastRealPulseTimeIndex

        //==================================================================
        internal ulong GetStartTimeIndex()
        {
            return StartTime.GetIndex();
        } //End of GetStartTimeIndex

        //==================================================================
        internal ulong GetFirstAlertTimeIndex()
        {
            // Until the first alert this is the index of the year-1900 value set by
            // ClearAllValues.
            return FirstAlertTime.GetIndex();
        } //End of GetFirstAlertTimeIndex

        //==================================================================
        internal ulong GetLastAlertTimeIndex()
        {
            return LastAlertTime.GetIndex();
        } //End of GetLastAlertTimeIndex

        //==================================================================
        internal ulong GetLastMaxCPMIndex()
        {
            return LastMaxCPM.GetIndex();
        } //End of GetLastMaxCPMIndex

        //==================================================================
        internal ulong GetLastMinCPMIndex()
        {
            return LastMinCPM.GetIndex();
        } //End of GetLastMinCPMIndex

        //==================================================================
        //Show some message on the screen.
        internal void ShowStatus(String Status)
        {
            // The whole text is cleared once it passes 80,000 characters, so older status lines
            // are lost at that point.
            if (MainTextBox.Text.Length > 80000) //Keep it under 80,000 characters, so the box stays fast
            {
                MainTextBox.Text = "";
            }
            MainTextBox.AppendText(Status + "\r\n");
        } //End of ShowStatus

        //==================================================================
        //Disable changes to the Geiger Counter when the "Show Detailed Loggin Information" form is visible,
        //or when inspecting data, etc.
        internal void CloseAndDisableHardware()
        {
            // Counting stays off after this until StartListening is called again.
            this.CloseAndFreeHardware();
            ConnectEnabled = false;
        } //End of CloseAndDisableHardware

		//==================================================================
        //Check for pulses
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            // While disabled the timer is left running and each tick does nothing.
            if (ConnectEnabled == false)
            {
                return;
            }
            // Stopped during the work so a slow reopen cannot overlap the next tick; the finally
            // block restarts it on every path.
            CheckTimer.Stop();            
            try
            {
                if (!this.HardwareIsCreated())  //Reopen the port
                {
                    if (!this.OpenPort())
                    {
                        // A failed reopen slows retries to every five seconds; a successful one
                        // goes back to once a second.
                        CheckTimer.Interval = 5000;
                    }
                    else
                    {
                        this.CheckTimer.Interval = 1000;
                    }
                }
                // Runs on every tick, pulse or not, so a minute with no pulses still closes within
                // about a second of EndOfMinute.
                this.UpdateCPMChanges();  //Should have no impact on Monitor4 or Serial
                                          //Check to see if anything has come in.
            }
            finally
            {
                CheckTimer.Start ();
            }   
        } //End of CheckTimer_Tick

		//==================================================================
        //Do simulated Geiger pulses.
        private void DoSimulation()
        {
            // Runs on each 100 ms SimulationTimer tick but counts a pulse only once NextSimTime
            // has passed. ClearAllValues sets NextSimTime to 1900, so the first pulse comes at
            // once.
            if ((Hardware != GeigerHardware.Simulation) &&
                (Hardware != GeigerHardware.SimulationAlert))
            {
                return;
            }
            if (ConnectEnabled == false)
            {
                return;
            }
            //Pulses come at random intervals between 0.1 and 4 seconds.
            if (NextSimTime.GetSecondsToNow() >= 0) //Is it time for the next count?
            {
                int Offset;
                //After the first 5 minutes of an alert simulation, pulses come
                //much faster to create an alert.
                if ((ElapsedMinutes >= 5) &&
                    (Hardware == GeigerHardware.SimulationAlert))  //Add extra counts to make an alert... just for testing.
                {
                    // Rand.Next excludes its upper bound, so gaps run from 100 to 699 ms, about
                    // 400 ms on average, giving well over 100 counts a minute once five minutes
                    // have passed in alert mode.
                    Offset = Rand.Next(100, 700);
                }
                else
                {
                    // Gaps of 100 to 3999 ms average about two seconds, roughly 29 counts a minute
                    // before the tick delay is added.
                    Offset = Rand.Next(100, 4000);
                }
                NextSimTime.SetToNow();
                NextSimTime.AddMilliseconds(Offset);
                // Each simulated pulse goes through the same path as a real one.
                this.UpdateFromPulse(1);
            }
        } //End of DoSimulation

        //==================================================================
        //Regardless of whether we are doing simulation or real data from the
        //hardware, the same initializations are done and logging begins.
        internal void StartListening()
        {
            // ConnectEnabled must be true before OpenPort, which returns false without it. A
            // failed OpenPort is not handled here; CheckTimer_Tick retries through
            // HardwareIsCreated. LastPulseCheckTime is set just before ReStartPulseCheck so the
            // first start is not reported as late.
            LastRealPulseTime.SetToNow();
            ConnectEnabled = true;
            this.OpenPort();
            this.CheckTimer.Interval = 1000;
            this.CheckTimer.Start();
            this.PulseCheckEnabled = true;
            this.LastPulseCheckTime.SetToNow();
            this.ReStartPulseCheck();
        } //End of StartListening

        //==================================================================
        //What happens when we connect.
        private bool OpenPort()
        {
            // The early return comes before the try block, so CheckTimer is not restarted on that
            // path.
            if (ConnectEnabled == false)
            {
                return false;
            }
            this.CheckTimer.Stop();            
            try
            {
                // Any earlier source is closed and disposed first, so only one source feeds pulses
                // at a time.
                CloseAndFreeHardware();

                // The model is read again on each open; if it has changed, all counts and graph
                // data are cleared.
                UpdateGeigerModel();
                ShowStatus("Geiger counter model is: " + GeigerModel);
                Hardware = GModels.GetGeigerHardwareByName(GeigerModel);
                LastRealPulseTime.SetToNow();
                switch (Hardware)
                {
                    case GeigerHardware.WiGi:  //No external hardware detected in the unit.
                        ShowStatus("Starting: Wi-Gi");
                        // The form is kept even when OpenUSB fails; HardwareIsCreated then returns
                        // false, and the next tick's OpenPort disposes it and makes a new one.
                        WiGiForm = new WiGiMessageForm(MForm, this);
                        if (WiGiForm.OpenUSB())
                        {
                            return true;
                        }
                        return false;

                    case GeigerHardware.Monitor4USB:  //Portable meter from secmonitor.net
                        ShowStatus("Starting: " + GeigerModel);
                        Monitor4Form = new SECMonitor4Form(this, GeigerModel);
                        if (Monitor4Form.ConnectToMonitor4())
                        {
                            return true;
                        }
                        return false;

                    case GeigerHardware.SerialPulse:  //PRM7000 or other serial port detector.
                        String Port = MForm.GlobalProps.GetGeigerPort();
                        if (Port == "")
                        {
                            ShowStatus("A port has not been chosen for: " + GeigerModel);
                            return false;
                        }
                        ShowStatus("Starting: " + GeigerModel);
                        return this.OpenSerialPort();

                    case GeigerHardware.Simulation:  //Fake Geiger counter - no alert.
                        ShowStatus("Starting simulation with no alert.");
                        // 100 ms ticks set how precisely DoSimulation can follow its random pulse
                        // schedule.
                        this.SimulationTimer.Interval = 100;
                        this.SimulationTimer.Start();
                        return true;

                    case GeigerHardware.SimulationAlert: //Fake Geiger counter with an alert.
                        ShowStatus("Starting simulation with alert.");
                        this.SimulationTimer.Interval = 100;
                        this.SimulationTimer.Start();
                        return true;

                    // Returns true with no source, so HardwareIsCreated also stays true and
                    // CheckTimer never retries, though it keeps closing minutes.
                    case GeigerHardware.None:
                        ShowStatus("Geiger counter selected is: None");
                        return true;
                } //End of switch
                return false;
            }
            finally
            {
                // Runs on every return from inside the try, including the returns in each case.
                CheckTimer.Start ();
            }
        } //End of OpenPort

		//==================================================================
        //Start the serial port.
        internal bool OpenSerialPort()
        {
            //If it is already open, close it and free the memory.
            if (this.SerialPulse != null)
            {
                this.SerialPulse.CloseAndDispose(); //Have to close the port before disposing or could open up a second event handler.
                this.SerialPulse = null;
            }

            //Configure the serial port.
            String PortString = MForm.GlobalProps.GetGeigerPort();
            ShowStatus("Serial port is: " + PortString);
            // The object is created with the port name and then told to open that same port.
            this.SerialPulse = new SerialPortPulse(this.MForm, this, PortString);

            if (this.SerialPulse.OpenOnePort(PortString))
            {
                ShowStatus("Port is open on: " + PortString);
                return true;
            }
            else
            {
                ShowStatus("The serial port could not be opened on: " + PortString);
                // On failure it is closed and cleared, so HardwareIsCreated returns false and
                // CheckTimer retries five seconds later.
                this.SerialPulse.CloseAndDispose();
                this.SerialPulse = null;
                return false;
            }
        } //End of OpenSerialPort

		//==================================================================
        //Update the info about which Geiger Counter is in use.
        internal void UpdateGeigerModel()
        {
            // Rules run in order and later ones override earlier ones: demo mode picks simulation
            // when the trimmed registration has fewer than 7 characters and None otherwise; a
            // station name ending in Remote forces None unless the model is the no-alert
            // simulation; an empty model becomes simulation; a serial model with no port becomes
            // simulation. The Hardware values set here are replaced by callers from the final
            // name.
            String OldGeigerModel;
            OldGeigerModel = GeigerModel;
            GeigerModel = MForm.GlobalProps.GetGeigerModel();
            if (MForm.GetIsInDemoModeNoMessage())
            {
                String TempReg = MForm.GlobalProps.GetRegistration();
                if (TempReg.Trim().Length < 7)
                {
                    Hardware = GeigerHardware.Simulation;
                    GeigerModel = "Simulation (no Alert)";
                }
                else
                {
                    Hardware = GeigerHardware.None;
                    GeigerModel = "None";
                }
            }
            if (MForm.GlobalProps.GetStationName().EndsWith("Remote") &&
                (GeigerModel != "Simulation (no Alert)"))
            {
                Hardware = GeigerHardware.None;
                GeigerModel = "None";
            }
            if (GeigerModel == "")
            {
                Hardware = GeigerHardware.Simulation;
                GeigerModel = "Simulation (no Alert)";
            }
            if (((int)GModels.GetGeigerHardwareByName(GeigerModel) == (int)GeigerHardware.SerialPulse) &&
                ("" == MForm.GlobalProps.GetGeigerPort()))
            {
                Hardware = GeigerHardware.Simulation;
                GeigerModel = "Simulation (no Alert)";
            }
            // Equalization and the pancake flag come from the final name, after all overrides.
            Equalization = GModels.GetGeigerEqualizationByName(GeigerModel);
            Pancake = GModels.GetGeigerPancakeByName(GeigerModel);
            // A changed model wipes the counts and the main form's graphs, so readings from
            // different detectors never share one history.
            if (OldGeigerModel != GeigerModel)
            {
                ClearAllValues();
                MForm.ClearAllGraphAndCPMData();
            }
        } //End of UpdateGeigerModel

		//==================================================================
        //Clear out all the values.  Called when you change the geiger counter model used.
        internal void ClearAllValues()
        {
            // Clears the per-minute history and statistics; the day archive and the active-time
            // ring are left as they are.
            LastWasOverAlert = false;
            MinutesOverAlertLevel = 0;
            StartTime.SetToNow();
            StartTime.TruncateToEvenSeconds();
            // The first minute ends 60 seconds after the truncated start time.
            EndOfMinute.Copy(StartTime);
            EndOfMinute.AddSeconds(60); 
            LastRealPulseTime.SetToNow();
            LastMaxCPM.Copy(StartTime);
            LastMinCPM.Copy(StartTime);
            // Year 1900 marks "not yet": no alert so far, a simulated pulse due at once, and a
            // detector-failure message allowed immediately.
            FirstAlertTime.SetToYear1900();
            LastAlertTime.SetToYear1900();
            NextSimTime.SetToYear1900();
            LastDetectFailTime.SetToYear1900();

            // Writing starts again at slot 0.
            LastCPMArray = 0;
            TotalCPM = 0;
            CurrentCPM = 0;
            LastCPM = 0;
            LastCPMAvg10Min = 0;
            LastCPMAvg1Hr = 0;
            LastOverAllAverage = 0;
            ElapsedMinutes = 0;
            MaxCPM = 0;
            MinCPM = 2000000000;
            CurrentlyOnAlert = false;
            // -1 marks each slot empty; the averages skip counts of 0 or less, so cleared slots
            // never enter them.
            for (int Recnum = 0; Recnum < CPMArraySize; Recnum++)
            {
              CPMArray[Recnum].CPM = -1;
              CPMDisplayArray[Recnum].CPMAvg10 = -1;
              CPMDisplayArray[Recnum].CPMAvg1Hr = -1;
            }
        } //End of ClearAllValues

        //==================================================================
        //Do an actual pulse
        internal void UpdateFromPulse ( int HowMany )
        {
            //Make some checks first:
            if (HowMany == 0)
            {
                // A call with zero pulses does nothing, and no minute check runs either.
                return;
            }
            double SecondsFromLastPulse = LastRealPulseTime.GetSecondsToNow();
            // A last-pulse time more than 20 seconds in the future means the clock went backward;
            // the pulses are dropped and a timing error may be shown.
            if (SecondsFromLastPulse < -20)
            {
                ShowClockError("Seconds < -20" );
                return;
            }
            if (SecondsFromLastPulse > 30)
            {
                // After more than 30 seconds of silence, a batch counts as one pulse; for example
                // 5 pulses arriving after 45 quiet seconds add only 1.
                HowMany = 1;
            }

            //add this pulse time to graphics array
            ECTime tempTime = new ECTime();
            tempTime.SetToNow();    //Get the current time
            // A point is added only after a previous pulse exists and when the millisecond differs
            // from it; a second call in the same millisecond is still counted below but not
            // graphed.
            if ((LastActiveTotalMilliseconds != 0L) && 
                (LastActiveTotalMilliseconds != (ulong) tempTime.GetTotalMilliseconds())) //Only one per millisecond
            {
                ActiveTimesArray[ActiveTimesArrayLast].TimeMillisec = (ulong) tempTime.GetTotalMilliseconds();
                ActiveTimesArray[ActiveTimesArrayLast].TimeIndex = tempTime.GetIndex();
                ActiveTimesArray[ActiveTimesArrayLast].CPM = 
                    HowMany;  //Number of pulses that occurred at exactly that millisecond.
                ActiveTimesArrayLast++;
                if (ActiveTimesArrayLast >= ActiveTimesArray.Length)
                {
                    ActiveTimesArrayLast = 0;
                }
                // Receives the next write slot, so the oldest point sits at that index once the
                // ring has filled.
                MForm.UpdateActiveGraph(ActiveTimesArray, ActiveTimesArrayLast, ElapsedMinutes);
            }
            LastActiveTotalMilliseconds = (ulong) tempTime.GetTotalMilliseconds();

            //Do the CPM Calculations
            MForm.CloseDetectorFailForm();
            // The pulse joins the open minute before the minute check, so a pulse arriving after
            // EndOfMinute is counted in the minute being closed.
            CurrentCPM += HowMany;
            TotalCPM += HowMany;
            // During the first two minutes the starter graph gets the running total.
            if (this.ElapsedMinutes < 2)
            {
                this.MForm.UpdateStarterGraph((int)this.TotalCPM);
            }
            // Set after the checks above, so the next pulse measures its gap from this one.
            LastRealPulseTime.SetToNow();
            MForm.DoGeigerPulseLightAndSound();

            //Update the CPM array
            UpdateCPMChanges();
        } //End of UpdateFromPulse

		//==================================================================
        internal int GetMinutesOverAlertLevel() 
        {
            return MinutesOverAlertLevel;
        } //End of GetMinutesOverAlertLevel

        //==================================================================
        //Do checking if the CPM counting claims we are on one minute boundary.
        private void UpdateCPMChanges()
        {
            //Check to see that the CPM timer didn't screw up, and end the minutes.
            if (this.EndOfMinute.GetSecondsToNow() < 0)  //I haven't reached the next minute, so clean up lights
            {
                // EndOfMinute normally lies at most 60 seconds ahead, so more than 80 seconds
                // ahead means the clock moved backward; the minute still is not closed.
                if (this.EndOfMinute.GetSecondsToNow() < -(60+20))  //Timer didn't work - give error
                {
                    this.ShowClockError("EndOfMinute.GetSecondsToNow() < -(60 + 20)");
                }
                // false asks for a display refresh without forcing it.
                MForm.UpdateCPMDisplay(false);
                return;
            }

            //Make me do the CPM accounting, etc.
            ECTime tempTime = new ECTime();
            tempTime.SetToNow();
            // The next boundary is 60 seconds from now rather than from the old boundary, so
            // minutes are not aligned to clock minutes.
            this.EndOfMinute.Copy(tempTime);   //Reset for next minute
            this.EndOfMinute.AddSeconds(60);
            // The boundary was just set 60 seconds ahead, so this trips only if the clock jumps
            // forward by more than 150 seconds between the two reads.
            if (this.EndOfMinute.GetSecondsToNow() > 90)
            {
                this.ShowClockError("EndOfMinute.GetSecondsToNow() > 90");
            }
            // Whole minutes since StartTime; the cast drops the fraction.
            ElapsedMinutes = (int)StartTime.GetMinutesToNow();            
            LastCPM = CurrentCPM;
            CurrentCPM = 0;
            // Zero-count minutes take part, so MinCPM can be 0; the first closed minute sets both
            // MinCPM and MaxCPM.
            if (MinCPM > LastCPM) //Do special counting for min and max
            {
                MinCPM = LastCPM;
                LastMinCPM.SetToNow();
            }
            if (MaxCPM < LastCPM) //Do special counting for min and max
            {
                MaxCPM = LastCPM;
                LastMaxCPM.SetToNow();
            }

            //Update the Current CPM Array Record
            CPMArray[LastCPMArray].CPM = LastCPM;
            CPMArray[LastCPMArray].TimeIndex = tempTime.GetIndex();
            // Both averages run before LastCPMArray advances, so their windows end at the slot
            // just before the record written above.
            LastCPMAvg10Min = CalculateAvg10Min();
            LastCPMAvg1Hr = CalculateAvg1Hour();
            CPMDisplayArray[LastCPMArray].CPMAvg10 = LastCPMAvg10Min;
            CPMDisplayArray[LastCPMArray].CPMAvg1Hr = LastCPMAvg1Hr;
            CPMDisplayArray[LastCPMArray].TotalCPM = TotalCPM;
            LastOverAllAverage = GetAverageSinceStart();
            CPMDisplayArray[LastCPMArray].OverAllAverage = LastOverAllAverage;
            // Position and equalization are captured with each minute so the saved file keeps them
            // per record.
            CPMArray[LastCPMArray].Latitude = (float)MForm.GetLatitude();
            CPMArray[LastCPMArray].Longitude = (float)MForm.GetLongitude();
            CPMArray[LastCPMArray].Altitude = (float)MForm.GetAltitude();
            CPMArray[LastCPMArray].Equalization = (float)this.Equalization;
            CPMArray[LastCPMArray].HourOffset = 0;

            //Add the new record to the archive array, and save all these archive records
            //to the daily data file immediately.
            AddArchiveCPMRec(CPMArray[LastCPMArray], true);
            // Advance and wrap; once the ring is full the oldest minute is overwritten.
            LastCPMArray++;
            if (LastCPMArray >= CPMArraySize)
            {
                LastCPMArray = 0;
            }
            MForm.UpdateCPMDisplay(true);	//Force an update.
            MForm.RefreshAllMaps();
            SaveDailyDataFile();
            MForm.SaveSpreadSheetAuto();
            // Runs after the advance, so its scan ends at the record just written.
            CurrentlyOnAlert = CheckAlertsLevel();  //Find out if an alert has happened
                                                    //for this loop-cycle.
            int AlertLevel = MForm.GlobalProps.GetAlertLevel();
            int UserBaselineAlert = (int)(MForm.GlobalProps.GetFixedUserBaseline() * MForm.GlobalProps.GetAlertMultipleLevel());
            if (UserBaselineAlert < 5) UserBaselineAlert = AlertLevel;
            if (UserBaselineAlert < AlertLevel) AlertLevel = UserBaselineAlert;
            // Counts consecutive minutes strictly above the level; a minute at or below it ends
            // the run.
            if (LastCPM > AlertLevel)
            {
                if (!LastWasOverAlert)
                {
                    MinutesOverAlertLevel = 1;
                }
                else
                {
                    MinutesOverAlertLevel++;
                }
                LastWasOverAlert = true;
            }
            else
            {
                LastWasOverAlert = false;
            }
            // While the alert condition holds, the alert is logged and shown again at every minute
            // close.
            if (CurrentlyOnAlert == true)
            {
                this.ShowAndDoAlerts(LastCPM, AlertLevel);
            }
            MForm.StartCysaNiaCPMMessages(false);  //Start the messages if it's time.
            // File transfer is not attempted during the first two minutes.
            if (ElapsedMinutes >= 2)
            {
                MForm.CheckAndStartFTP();
            }
            // Uses its own configured count, independent of CurrentlyOnAlert.
            CheckExecuteAlerts(this.LastCPM);
            // Silence is not checked while an alert is active.
            if (CurrentlyOnAlert == false)
            {
                this.CheckDetectorFailure();
            }
        } //End of UpdateCPMChanges

        //==================================================================
        private void ShowClockError(String ToShow)
        {
            // Suppressed during the first two minutes; after that, each timing error adds the
            // whole message and brings the form to the front.
            if (ElapsedMinutes < 2)
            {
                return;  //Don't show errors the first 2 minutes.
            }
            ShowStatus(" ");
            ShowStatus("There was a timing error.  This timing error" );
            ShowStatus("usually means that your computer is bogging down." );
            ShowStatus("First make sure that you are showing only");
            ShowStatus("as many Map Layers on the Radiation Map as needed.");
            ShowStatus("Certain Map Layers use a lot of RAM while open.");
            ShowStatus("Then check that your computer has enough RAM");
            ShowStatus("to run GeigerGraph 5. (Press Control-Shift-Escape");
            ShowStatus("and click on the Performance tab.) If you are");
            ShowStatus("still getting the error, close other programs");
            ShowStatus("that may be RAM hogs.");
            ShowStatus("Timing error:" );
            ShowStatus ( ToShow );
            Show();
            this.BringToFront();
        } //ShowClockError

        //==================================================================
        //Add one minute's worth of Geiger counts to the archive.  This function
        //does both the minute record, and the daily record.
        internal bool AddArchiveCPMRec(GeigerCPMRec Rec, bool DoSave)
        {

            //We are saving it only if it is a new day.  Used to detect daylight savings time changes.
            //If this is a new day, then delete the archives and start fresh:
            ECTime tempTime = new ECTime();
            tempTime.SetToNow();
            int CurrentLocalDay = tempTime.GetLocalDay();
            // The check uses the current time, not the record's time; on a new local day the count
            // goes back to 0 so the archive holds only that day. Records loaded from the file are
            // all placed under today.
            if (CurrentLocalDay != this.LatestLocalDay)
            {
                this.LastArchiveCPMArray = 0;
                this.LatestLocalDay = CurrentLocalDay;
            }

            // The arrays are filled in place without creating elements, so GeigerCPMRec is a value
            // type and this stores a copy.
            ArchiveCPMArray[LastArchiveCPMArray] = Rec;
            LastArchiveCPMArray++;
            // With length L, slots 0 to L-2 are used. After a wrap the count starts at 0 again, so
            // the saved file then holds only the records added since the wrap.
            if (LastArchiveCPMArray + 1 >= ArchiveCPMArray.Length)
            {
                LastArchiveCPMArray = 0;
            }

            //Save every time it is past another minute.
            int CurrentLocalMinute = tempTime.GetLocalMinute();
            // Saving is tied to a change in the local minute. ReadArchiveDataFile passes false so
            // it does not write the file while it is reading it.
            if (CurrentLocalMinute != this.LatestLocalMinute)
            {
                this.LatestLocalMinute = CurrentLocalMinute;
                if (DoSave)
                {
                    SaveDailyDataFile();
                }
            }
            return true;
        } //End of AddArchiveCPMRec

		//==================================================================
        //Save the archive data to a file - We are doing this if we are in demo mode or not.
        private void SaveDailyDataFile()
        {
            // Simulated counts are never written to the daily file.
            if (IsSimulation() == true)
            {
                return;		//Don't save simulation data.
            }

            ECTime tempTime = new ECTime();
            tempTime.SetToNow();
            // Reused to decode each record's time index in the loop below.
            ECTime tempTime2 = new ECTime();
            int Day = tempTime.GetLocalDay();
            int Month = tempTime.GetLocalMonth();

            String FileName;
            String DirectoryName;
            // Same folder rules and fallback as the constructor, so the file written here is the
            // one read at startup.
            DirectoryName = MForm.GlobalProps.GetAlternateDataPath();
            if (DirectoryName.Length < 3)
            {
                DirectoryName = MForm.GetMainDataDirectoryFixed();
            }
            DirectoryName += @"RawData\HistoricalData\";
            if (System.IO.Directory.Exists(DirectoryName) == false)
            {
                DirectoryName = MForm.GetMainDataDirectoryFixed();
                DirectoryName += @"RawData\HistoricalData\";
                MForm.GlobalProps.SetAlternateDataPath("");
            }
            FileName = DirectoryName + "GGData_" + 
                tempTime.GetLocalYear().ToString() + "_" +
                Month.ToString() + "_" +
                Day.ToString()    + ".txt";

            try
            {
                // Each call rewrites the whole file from the archive array.
                using (StreamWriter outfile = new StreamWriter(FileName))
                {

                    // Tab-separated layout shared with ReadArchiveDataFile: count in field 1,
                    // latitude, longitude and altitude in fields 4 to 6, time index in 9,
                    // equalization in 10, with blank fields between them. The reader recognises
                    // this line by Count in field 1.
                    String DataLine = " \tCount\t \t \tLatitude\tLongitude\tAltitude\t \t \tTime Index\tEqualization\t";
                    outfile.WriteLine(DataLine);  //Write out the header line.
                    for (int ArrayIndex = 0; ArrayIndex < LastArchiveCPMArray; ArrayIndex++)
                    {
                        //Only save the ones that are from the current day.
                        tempTime2.SetFromIndex(ArchiveCPMArray[ArrayIndex].TimeIndex);
                        // Only the local day and month are compared, not the year.
                        if ((Day != tempTime2.GetLocalDay()) ||
                            (Month != tempTime2.GetLocalMonth()))
                        {
                            continue;
                        }

                        // The N formats use the current culture and add group separators, such as
                        // 1,234.567, which the reader removes by stripping commas before parsing.
                        DataLine = " \t" +
                            ArchiveCPMArray[ArrayIndex].CPM.ToString() + "\t" +
                            " \t" +
                            " \t" +
                            ArchiveCPMArray[ArrayIndex].Latitude.ToString("N6") + "\t" +
                            ArchiveCPMArray[ArrayIndex].Longitude.ToString("N6") + "\t" +
                            ArchiveCPMArray[ArrayIndex].Altitude.ToString("N3") + "\t" +
                            " \t" +
                            " \t" +
                            ArchiveCPMArray[ArrayIndex].TimeIndex.ToString() + "\t" +
                            ArchiveCPMArray[ArrayIndex].Equalization.ToString("N3") + "\t";
                        outfile.WriteLine(DataLine);  //Write out the data line.
                    } //End of for
                    // The closing line has no tab, so the reader skips it.
                    outfile.WriteLine(" ");

                } //end of using StreamWriter
            } //End of try
            catch (Exception)
            {
            }
        } //End of SaveDailyDataFile

		//==================================================================
        internal bool ReadArchiveDataFile(String FileName)
        {

            // The archive count is reset even when the file is missing, so a missing file leaves
            // an empty archive.
            this.LastArchiveCPMArray = 0;
            if (File.Exists(FileName) == false)
            {
                return false;
            }

            ECTime tempTime = new ECTime();
            CultureInfo FileCulture = Utility.DataFileCulture();

            try
            {
                using (StreamReader textFileIn = new StreamReader(FileName))
                {
                    while (textFileIn.Peek() >= 0)
                    {
                        string tempStr = textFileIn.ReadLine();
                        if (tempStr == null)
                        {
                            continue;
                        }
                        String[] GridStrings;
                        GeigerCPMRec ArchiveRec = new GeigerCPMRec();

                        // Lines without a tab are skipped.
                        if (tempStr.Contains("\t"))
                        {
                            GridStrings = tempStr.Split('\t');
                            // Needs at least 11 fields and skips the header by its Count label.
                            if ((GridStrings.Length >= 11) &&
                                (GridStrings[1] != "Count"))  //Skip the header
                            {
                                ArchiveRec = new GeigerCPMRec();

                                String CPMString = GridStrings[1];
                                // Removing commas undoes the group separators the N formats write;
                                // the count is parsed with the current culture, the decimal fields
                                // with FileCulture.
                                CPMString = CPMString.Replace(",", "");
                                try
                                {
                                    ArchiveRec.CPM = Int32.Parse(CPMString);
                                }
                                catch
                                {
                                    // A field that fails to parse skips the whole line; the lines
                                    // already read are kept.
                                    continue;
                                }

                                String LatitudeString = GridStrings[4];
                                LatitudeString = LatitudeString.Replace(",", "");
                                try
                                {
                                    ArchiveRec.Latitude = (float)Double.Parse(LatitudeString, FileCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                String LongitudeString = GridStrings[5];
                                LongitudeString = LongitudeString.Replace(",", "");
                                try
                                {
                                    ArchiveRec.Longitude = (float)Double.Parse(LongitudeString, FileCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                String AltitudeString = GridStrings[6];
                                AltitudeString = AltitudeString.Replace(",", "");
                                try
                                {
                                    ArchiveRec.Altitude = (float)Double.Parse(AltitudeString, FileCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                String IndexString = GridStrings[9];
                                IndexString = IndexString.Replace(",", "");
                                try
                                {
                                    // Parsed as a signed 64-bit value and cast to ulong.
                                    ArchiveRec.TimeIndex = (ulong)Int64.Parse(IndexString);
                                }
                                catch
                                {
                                    continue;
                                }

                                String EqualizationString = GridStrings[10];
                                EqualizationString = EqualizationString.Replace(",", "");
                                try
                                {
                                    ArchiveRec.Equalization = (float)Double.Parse(EqualizationString, FileCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                if (AddArchiveCPMRec(ArchiveRec, false) == false)  //Add the current data, but don't save it
                                //to avoid infinite loops.
                                {
                                    return false;
                                }

                            } //End of if we have enough fields.
                        } //End of if this line has fields on it.
                    } //End of for each line of input

                } //end of using StreamReader
            } //End of try
            catch (Exception)
            {
                // Records added before the error stay in the archive.
                return false;
            }

            return true;
        } //End of ReadArchiveDataFile

        //==================================================================
        //Find the level on which CysaNia alerts should be sent.
        internal int GetAlertLevelToShow ()
        {
            // Lower of the scaled overall average and the fixed AlertLevel. Example: average 30
            // with multiple 3 gives 90, and with AlertLevel 100 the result is 90. Before any
            // average exists the scaled value is 0, so the result is 0 unless AlertLevel is lower.
            int OverallAlertLevel = (int)(this.LastOverAllAverage * this.MForm.GlobalProps.GetAlertMultipleLevel());                
            int UserBaselineAlert = MForm.GlobalProps.GetAlertLevel();
            if (UserBaselineAlert < OverallAlertLevel) 
            {
                OverallAlertLevel = UserBaselineAlert;
            }
            return OverallAlertLevel;
        } //End of GetAlertLevelToShow

		//==================================================================
        //This function will execute a program or file after an alert
        //if the CPM test is over the threshold, and if the option has
        //been set in Option Menu Item Detector Failure and Other Features.
        private void CheckExecuteAlerts( int CPMTest )
        {
            // Called at every minute close, so the action runs again each minute while the count
            // stays at or above the configured value.
            if (this.MForm.GlobalProps.GetExecuteAlertIsEnabled() == false)
            {
                return;
            }
            if (CPMTest < this.MForm.GlobalProps.GetExecuteAlertCPM())
            {
                return;
            }

            String CommandToExecute = this.MForm.GlobalProps.GetExecuteAlertFile();
            // Commands shorter than two characters are ignored.
            if (CommandToExecute.Length < 2)
            {
                return;
            }
            // Only text containing http: goes through GetHttpForm, with the reply saved to
            // ExecutedURL.txt; anything else, including an https: address, goes to
            // StartProgramOrFile.
            if (CommandToExecute.Contains("http:") == true)
            {
                String Path = CommandToExecute;
                // One form is reused across alerts and recreated once it has been disposed.
                if (HttpForm1 == null)
                {
                    HttpForm1 = new GetHttpForm(MForm);
                }
                else if (HttpForm1.IsDisposed)
                {
                    HttpForm1 = new GetHttpForm(MForm);
                }
                String SavePath = this.MForm.GetMainDataDirectoryFixed() + "MyData\\ExecutedURL.txt";
                HttpForm1.StartHttp(Path, SavePath, true);
            }
            else
            {
                MForm.StartProgramOrFile(CommandToExecute, false);
            }
        } //End of CheckExecuteAlerts

		//==================================================================
        private void CheckDetectorFailure()
        {
            if (ConnectEnabled == false)
            {
                return;
            }

            // While the PRM log form is open, silence is not reported.
            if ((this.SerialPulse != null) && (this.SerialPulse.PRMLogFormIsOpen()))
            {
                return;  //Don't show these errors when a user is troubleshooting a PRM-7000.
            }

            if ((Hardware != GeigerHardware.None) &&
                (Hardware != GeigerHardware.Simulation) &&
                (Hardware != GeigerHardware.SimulationAlert))
            {
                // Only real hardware is checked. A failure means whole minutes since the last
                // pulse are at least the configured setting, and the message appears only when
                // more than one minute has passed since the last one.
                int CheckMinutes = MForm.GlobalProps.GetDetectFailMinutes();
                if ( CheckMinutes <= (int)LastRealPulseTime.GetMinutesToNow() )
                {
                    if ( LastDetectFailTime.GetMinutesToNow() > 1.0f ) //Bring up no more than once a minute.
                    {
                        MForm.ShowDetectorFailure();
                        LastDetectFailTime.SetToNow();
                    }
                }
            }
        } //End of CheckDetectorFailure

        //==================================================================
        //Do the alerts and show the alerts form.
        private void ShowAndDoAlerts ( int CPMTest, int AlertLevel )
        {
            // SimulationAlert is not excluded here, unlike None and Simulation.
            if (Hardware == GeigerHardware.None)
            {
                return;
            }
            if (Hardware == GeigerHardware.Simulation)
            {
                return;
            }

            // The year-1900 value from ClearAllValues marks that no alert has been recorded, so
            // only the first alert sets this.
            if (FirstAlertTime.GetYear() < 1901)
            {
                FirstAlertTime.SetToNow();
            }
            LastAlertTime.SetToNow();
            MForm.AddToAlertLog("Local Station", CPMTest, AlertLevel );
            MForm.ShowAlertForm(CPMTest, AlertLevel);
        } //End of ShowAndDoAlerts

        //==================================================================
        //Calculate Averages
        private int CalculateAvg10Min()
        {
            // Averages the 10 slots just before LastCPMArray, wrapping past slot 0. Counts of 0 or
            // less are skipped, so silent minutes and cleared slots both drop out. Example: 12, 0,
            // 15 and seven -1 slots give 27 / 2 = 13 by integer division. Returns -1 when no slot
            // is positive.
            int AvgCPM = 0;
            int Aves = 0;
            int Index = LastCPMArray - 10;
            if (Index < 0)
            {
                Index += CPMArraySize;
            }
            for (int i = 0; i < 10; i++)
            {
                GeigerCPMRec Rec = CPMArray[Index];
                if (Rec.CPM > 0)
                {
                    AvgCPM += Rec.CPM;
                    Aves++;
                }
                Index++;
                if (Index >= CPMArraySize)
                {
                    Index = 0;
                }
            }
            if (Aves == 0)
            {
                return -1;
            }
            return AvgCPM / Aves;
        } //End of CalculateAvg10Min

        //==================================================================
        //Calculate Averages
        private int CalculateAvg1Hour()
        {
            // Same method as the ten-minute average over the 60 slots before LastCPMArray; integer
            // division, and -1 when no slot in the window is positive.
            int AvgCPM = 0;
            int Aves = 0;
            int Index = LastCPMArray - 60;
            if (Index < 0)
            {
                Index += CPMArraySize;
            }
            for (int i = 0; i < 60; i++)
            {
                GeigerCPMRec Rec = CPMArray[Index];
                if (Rec.CPM > 0)
                {
                    AvgCPM += Rec.CPM;
                    Aves++;
                }
                Index++;
                if (Index >= CPMArraySize)
                {
                    Index = 0;
                }
            }
            if (Aves == 0)
            {
                return -1;
            }
            return AvgCPM / Aves;
        } //End of CalculateAvg1Hour

        //==================================================================
        //Make the form disappear instead of being deleted when the close button
        //is clicked and the form is closed.
        private void GeigerCounterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled and the form is only hidden, so it and its hardware
            // stay alive until FreeEverything.
            e.Cancel = true;
            this.Hide();
        }  //End of GeigerCounterForm_FormClosing 

        //==================================================================
        //Free up all of the resources used by the program.
        internal void FreeEverything()
        {
            // DoWork does not check for cancellation, so its sleep still runs out; the completion
            // handler then returns early because ConnectEnabled is set false below.
            if (PulseCheckBackgroundWorker.IsBusy)
            {
                if (PulseCheckBackgroundWorker.CancellationPending == false)
                {
                    PulseCheckBackgroundWorker.CancelAsync();
                }
            }
            this.CloseAndFreeHardware();
            ConnectEnabled = false;
        } //End of FreeEverything

        //==================================================================
        //Lets me close and reopen the port without deleting a lot of records.
        internal void CloseAndFreeHardware()
        {
            // Both timers stop first so no tick touches a source that is being disposed.
            // ConnectEnabled is not changed here; OpenPort restarts CheckTimer itself, while
            // CloseAndDisableHardware leaves it stopped.
            this.SimulationTimer.Stop();
            this.CheckTimer.Stop();

            if (WiGiForm != null)
            {
                WiGiForm.Hide();
                WiGiForm.FreeEverything();
                WiGiForm.Dispose();
                WiGiForm = null;
            }
            if (Monitor4Form != null)
            {
                Monitor4Form.Hide();
                Monitor4Form.FreeEverything();
                Monitor4Form.Dispose();
                Monitor4Form = null;
            }
            if (SerialPulse != null)
            {
                SerialPulse.CloseAndDispose();
                SerialPulse = null;
                System.Threading.Thread.Sleep(100);
            }
        } //End of CloseAndFreeHardware

        //==================================================================
        //Used to access the SEC USB connection.
        private void showMonitor4USBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows a message when no Monitor4 form exists, and restores it from minimized before
            // bringing it forward.
            if (Monitor4Form == null)
            {
                MessageBox.Show("The SEC USB device is closed.", "GeigerGraph", MessageBoxButtons.OK );
                return;
            }
            Monitor4Form.Show();
            if (Monitor4Form.WindowState == FormWindowState.Minimized)
            {
                Monitor4Form.WindowState = FormWindowState.Normal;
            }
            Monitor4Form.BringToFront();
        } //End of showMonitor4USBToolStripMenuItem_Click

        //==================================================================
        //Used for tracking alarms
        internal double GetLastTestLevelMult()
        {
            return LastTestLevelMult;
        }

        //==================================================================
        //Track the alarms
        internal bool CheckAlertsLevel()
        {
            // Returns false for None or Simulation, during the first two minutes, for a zero
            // minute, and before enough minutes exist for the consecutive count.
            if (Hardware == GeigerHardware.None)
            {
                return false;
            }
            if (Hardware == GeigerHardware.Simulation)
            {
                return false;
            }

            if (ElapsedMinutes < 2)
            {
                return false;  //Ignore the first full minute
            }

            if (LastCPM < 1)
            {
                return false;  //Ignore anything 0
            }
            
            //Use alarm settings now.
            int HowManyConsecutive = MForm.GlobalProps.GetConsecutiveAlertHowMany();
            if (ElapsedMinutes < HowManyConsecutive)
            {
                return false; //Don't overrun beginning of the data.
            }

            int AlertLevel = MForm.GlobalProps.GetAlertLevel();
            int Baseline = MForm.GlobalProps.GetFixedUserBaseline();
            int UserBaselineAlert = (int)(Baseline * MForm.GlobalProps.GetAlertMultipleLevel());
            // A baseline below 1 counts as unset, which makes the product 0 and then falls back to
            // AlertLevel through the under-5 rule.
            if (Baseline < 1)
            {
                UserBaselineAlert = 0;  //Baselines have not been set.
            }
            LastTestLevelMult = UserBaselineAlert;
            if (UserBaselineAlert < 5)
            {
                UserBaselineAlert = AlertLevel;
            }
            // Same effective level that UpdateCPMChanges works out for counting minutes over the
            // level.
            if (UserBaselineAlert < AlertLevel)
            {
                AlertLevel = UserBaselineAlert;
            }

            // Checks the last HowManyConsecutive + 1 minutes, newest at LastCPMArray - 1, and any
            // of them below the level ends the alert. Example: HowManyConsecutive 3 and
            // LastCPMArray 10 check slots 6 to 9. With LastCPMArray 1 it checks the three end
            // slots, then slot 0.
            int ArchivePos = LastCPMArray - HowManyConsecutive - 1;
            int TestsLeft = 0;
            if (ArchivePos < 0)
            {
                ArchivePos += CPMArraySize;
                for (int i = ArchivePos; i < CPMArraySize; i++)
                {
                    // A count equal to the level still passes; only a lower count stops the alert.
                    if ( CPMArray[i].CPM < AlertLevel )
                    {
                        return false;
                    }
                    TestsLeft++;
                }
                ArchivePos = 0;
            }
            for (int i = ArchivePos; i < LastCPMArray; i++)
            {
                if (TestsLeft > HowManyConsecutive)
                {
                    break;
                }
                if (CPMArray[i].CPM < AlertLevel)
                {
                    return false;
                }
                TestsLeft++;
            }

            return true;
        } //End of CheckAlertsLevel

		//==================================================================
        //Simulation timer controls when I do the counts.
        private void SimulationTimer_Tick(object sender, EventArgs e)
        {
            // Stopped during the work; if the source is no longer a simulation it stays stopped
            // until OpenPort starts it again.
            SimulationTimer.Stop();
            if ((Hardware != GeigerHardware.Simulation) &&
                (Hardware != GeigerHardware.SimulationAlert))
            {
                return;
            }
            DoSimulation();
            SimulationTimer.Start();
        } //End of SimulationTimer_Tick

        //==================================================================
        //Show the PRM Data Log form if a PRM serial port is connected.
        internal void OpenPRMDataLogForm()
        {
            // Does nothing in demo mode; otherwise it needs an open serial source.
            if (MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (SerialPulse == null)
            {
                String Message = "The connection to the PRM geiger counter is not open now. Make " +
                    "sure the PRM geiger counter is connected and turned on.";
                MessageBox.Show(Message, "GeigerGraph", MessageBoxButtons.OK );
                return;
            }
            SerialPulse.OpenPRMLogForm(true);
        } //End of OpenPRMDataLogForm

        //==================================================================
        internal void ShowWiGiForm()
        {
            // Creates the form when it is missing or disposed, even if no USB connection is open.
            if (WiGiForm == null)
            {
                WiGiForm = new WiGiMessageForm(MForm, this);
            }
            if (WiGiForm.IsDisposed)
            {
                WiGiForm = new WiGiMessageForm(MForm, this);
            }
            WiGiForm.Show();
            if (WiGiForm.WindowState == FormWindowState.Minimized)
            {
                WiGiForm.WindowState = FormWindowState.Normal;
            }
            WiGiForm.BringToFront();
        } //End of ShowWiGiForm

		//==================================================================
        //Used to check if it is OK to start the CPM messages from the CysaNiaStationForm
        internal bool WiGiIsRunning()
        {
            // Running means the form exists, is not disposed, and reports an open file handle; the
            // WiGi request methods below do nothing otherwise.
            if (WiGiForm == null)
            {
                return false;
            }
            if (WiGiForm.IsDisposed)
            {
                return false;
            }
            return WiGiForm.HasOpenFileHandle();
        } //End of WiGiIsRunning

		//==================================================================
        //Used to check if it is OK to start the CPM messages from the CysaNiaStationForm
        internal bool Monitor4IsRunning()
        {
            if (Monitor4Form == null)
            {
                return false;
            }
            if (Monitor4Form.IsDisposed)
            {
                return false;
            }
            return Monitor4Form.Monitor4IsRunning();
        } //End of Monitor4IsRunning

		//==================================================================
        internal String GetWiGiVersionString()
        {
            if (WiGiIsRunning() == false)
            {
                // An empty string means the WiGi is not running.
                return "";
            }
            return WiGiForm.GetWiGiVersionString();
        } //End of GetWiGiVersionString

        //==================================================================
        internal void SendWiGiVersionRequest()
        {
            if (WiGiIsRunning() == false)
            {
                return;
            }
            WiGiForm.SendVersionAndDateTimeMessage();
        } //End of SendWiGiVersionRequest

        //==================================================================
        internal void SendWiGiGPSStartStop( bool StartIt )
        {
            if (WiGiIsRunning() == false)
            {
                return;
            }
            WiGiForm.SendStartStopGPSMessage(StartIt);
        } //End of SendWiGiGPSStartStop

        //==================================================================
        internal void SendWiGiDataLogRequest()
        {
            if (WiGiIsRunning() == false)
            {
                return;
            }
            WiGiForm.SendLogDataRequestMessage();
        } //End of SendWiGiDataLogRequest

        //==================================================================
        internal void SendStartStopLogMessage( bool StartIt )
        {
            if (WiGiIsRunning() == false)
            {
                return;
            }
            WiGiForm.SendStartStopLogMessage(StartIt);
        } //End of SendStartStopLogMessage

        //==================================================================
        private void PulseCheckBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Only waits five seconds off the UI thread; the real work happens in the completion
            // handler, so the worker acts as a five-second timer. The argument passed in is not
            // read.
            System.Threading.Thread.Sleep(5000);
        } //End of PulseCheckBackgroundWorker_DoWork

        //==================================================================
        private void PulseCheckBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (ConnectEnabled == false)
            {
                // Returning here ends the cycle, since only the restart below starts the worker
                // again.
                return;  //StartListening restarts the cycle.
            }
            if (this.SerialPulse != null)
            {
                this.SerialPulse.DoPulseCheck();
            }
            // Same minute check that CheckTimer makes, so minutes keep closing on this five-second
            // cycle too.
            this.UpdateCPMChanges();
            this.ReStartPulseCheck();            
        }

        //==================================================================
        internal void DisablePulseCheck()
        {
            // The five-second cycle keeps running; only the late-restart warning is turned off.
            this.PulseCheckEnabled = false;
        } //End of DisablePulseCheck

        //==================================================================
        private void ReStartPulseCheck ()
        {
            try
            {
                // Restarts normally come about every five seconds, so a gap of more than 30 means
                // the UI thread was held up.
                double TimeToLastCheck = this.LastPulseCheckTime.GetSecondsToNow();
                if (this.PulseCheckEnabled && (TimeToLastCheck > 30))
                {
                    this.ShowClockError("Pulse Check seconds: " + TimeToLastCheck.ToString("N0"));
                }
                this.LastPulseCheckTime.SetToNow();

                // RunWorkerAsync throws if the worker is already running, so a start is skipped
                // while a run is active.
                if (PulseCheckBackgroundWorker.IsBusy == false)
                {
                    PulseCheckBackgroundWorker.RunWorkerAsync("No Parameter");   //Start the background worker.
                }
            }
            catch (Exception Err)
            {
                this.ShowStatus("Error starting Pulse Check background process.");
                this.ShowStatus(Err.Message );
            }
        } //End of ReStartPulseCheck

		//==================================================================
        private void showTroubleshootHistogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SerialPulse == null)
            {
                this.ShowStatus("The serial port is not connected with GG5 now.");
                return;
            }
            // Needs an open serial source; otherwise a status line is written instead.
            this.SerialPulse.ShowHistoGramArray();
        } //End of showTroubleshootHistogramToolStripMenuItem_Click

        //==================================================================
        internal void ShowMalfunction()
        {
            // No code in this form sets the label back to hidden once it has been shown.
            MalfunctioningLabel.Visible = true;
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
        }
    } //End of public partial class
} //End of namespace
