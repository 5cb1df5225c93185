/*
 * Talks to a USB HID device found by a fixed vendor and product ID, exchanging 64-byte frames made
 * of 0x55, a type byte, a big-endian two-byte sequence number, 57 payload bytes, a two-byte
 * checksum and a closing 0xFF. OpenUSB resets all link state, opens the device, sends the
 * clock-setting frame and starts a 50 ms timer. Each tick relays any bytes from the optional
 * serial port to the device, then runs ProcessOneMessage up to ten times. That method pulls raw
 * reports into the circular InBuffer and lets IsValidMessage find, check and consume one frame
 * into MessageBuffer. It then dispatches on the type byte to count updates, GPS and text
 * forwarding, log records or error status. The Send methods build outgoing frames in the shared
 * OutBuffer, and every status line goes to a capped text box that can be saved to a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.IO.Ports;


namespace TelvoTor
{
public class WiGiMessageForm : System.Windows.Forms.Form
{
  /// <summary>
  /// Type codes carried in byte 1 of every frame in both directions; ProcessOneMessage compares
  /// against them, and each Send method writes one and also uses it as the starting value of its
  /// checksum.
  /// </summary>
  private const UInt32 MessageNumberBoot = 2;
  private const UInt32 MessageNumberError = 6;
  private const UInt32 MessageNumberPing = 8;
  private const UInt32 MessageNumberCPM = 9;
  private const UInt32 MessageNumberStringIn = 10;
  private const UInt32 MessageNumberVersionRequest = 11;
  private const UInt32 MessageNumberCPMLogData = 12;
  private const UInt32 MessageNumberLogDataFinished = 13;
  private const UInt32 MessageNumberStartStopLogData = 14;
  private const UInt32 MessageNumberStartStopGPS = 15;
  private const UInt32 MessageNumberLairdString = 16;

  /// <summary>
  /// The main form receives GPS text and log records; the counter form receives count increases
  /// through UpdateFromPulse.
  /// </summary>
  MainForm MForm;
  GeigerCounterForm GCounterForm;
  /// <summary>
  /// Set only by the internal constructor; while false, OpenUSB, ReadToInBuffer and the timer tick
  /// return at once.
  /// </summary>
  bool IsEnabled;

  /// <summary>
  /// Circular receive buffer of 32768 bytes. Unread bytes lie from InBufferStart (next unread) up
  /// to InBufferEnd (next free slot), and equal indexes mean empty, so at most 32767 unread bytes
  /// fit.
  /// </summary>
  Byte[] InBuffer;
  /// <summary>
  /// Holds one 64-byte frame copied out of InBuffer by IsValidMessage; each handler reads its
  /// fields from here and zeroes it before returning.
  /// </summary>
  Byte[] MessageBuffer;
  /// <summary>
  /// One outgoing 64-byte frame, shared by every Send method and fully rewritten on each call.
  /// </summary>
  Byte[] OutBuffer;

  private System.ComponentModel.IContainer components;
  private MenuStrip menuStrip1;
  private ToolStripMenuItem fileToolStripMenuItem;
  private ToolStripMenuItem closeToolStripMenuItem;
  private System.Windows.Forms.Timer CheckTimer;
  private ToolStripMenuItem saveToFileToolStripMenuItem;
  private Panel StatusPanel;
  private Panel SettingsPanel;
  private TextBox MainTextBox;
  bool Cancelled;
  int InBufferStart;
  int InBufferEnd;
  OpenHidInfo Info;
  long TotalBytesRead;
  DateTime LastReadTime;
  DateTime LastTimerCheckTime;
  UInt32 MessagesReceived;
  /// <summary>
  /// Sequence number of the last accepted frame; OpenUSB sets it to 0, meaning none yet, which
  /// turns off the gap check for the first frame.
  /// </summary>
  UInt32 LastMessageInSequence;
  DateTime LastValidMessageTime;
  /// <summary>
  /// Sequence written into outgoing frames, masked to 14 bits after each send so it runs 0 to 16383
  /// and then wraps to 0.
  /// </summary>
  UInt32 OutSequence;
  UInt32 ErrorStatus;
  UInt32 RecentPingValue;
  int HowManyPings;
  int GeigerCounts;
  /// <summary>
  /// Running total from the previous CPM frame; 0 means no baseline yet.
  /// </summary>
  int LastGeigerCounts;
  /// <summary>
  /// Minute decoded from the last CPM frame's time word; a change triggers a save of the status
  /// log.
  /// </summary>
  UInt32 LastMinuteSaved;

  private Button StopLoggingButton;
  private Button StartLogButton;
  private Button UpdateFirmwareButton;
  private Label WiGiVersionLabel;
  private Label WiGiConnectedLabel;
  private Button SaveButton;
  private TextBox GuideTextBox;
  string WiGiVersionString = "";
  private ToolStripMenuItem startSmartBasicToolStripMenuItem;
  private ToolStripMenuItem testToolStripMenuItem;
  /// <summary>
  /// Optional serial port opened by SetupPorts; bytes read from it are relayed to the device, and
  /// Laird string frames from the device are written back to it.
  /// </summary>
  SerialPortGeneral SPortToSmartBTerminal;
  string[] PortsArray;
  /// <summary>
  /// First part of a GPS sentence that arrived without a carriage return, held until a following
  /// string with one completes it.
  /// </summary>
  string LastGPSLine = "";

  /// <summary>
  /// Leaves MForm, GCounterForm and all buffers null, so only the internal constructor yields a
  /// form that can open the device.
  /// </summary>
  private WiGiMessageForm()
  {
    InitializeComponent();
  }

  internal WiGiMessageForm(MainForm UseMainForm, GeigerCounterForm UseGeigerCounterForm)
  {
    InitializeComponent();
    MForm = UseMainForm;
    GCounterForm = UseGeigerCounterForm;
    InBuffer = new Byte[32768];
    OutBuffer = new Byte[64];
    MessageBuffer = new Byte[65];
    LastReadTime = DateTime.Now;    
    GuideTextBox.Text = "Guide text...";
    WiGiConnectedLabel.Text = " ";
    // Until this is set, the open, read and tick paths do nothing.
    IsEnabled = true;
  }

  internal string GetWiGiVersionString()
  {
    return WiGiVersionString;
  }

  private void closeToolStripMenuItem_Click(object sender, EventArgs e)
  {
    Hide();
  }


  /// <summary>
  /// Pumps pending window messages so an Escape press can reach the KeyDown handler, then returns
  /// false once Cancelled is set, so a long loop that calls this can stop.
  /// </summary>
  internal bool CheckEvents()
  {
    Application.DoEvents();
    if (Cancelled) { return false; }
    return true;
  }

  internal void ShowStatus(string Status)
  {
    // Clears the whole log once it passes 800000 characters so the text box cannot grow without
    // limit; those earlier lines are then also missing from any later SaveToFile.
    if( MainTextBox.Text.Length > 800000 ) { MainTextBox.Text = ""; }
    MainTextBox.AppendText(Status + "\r\n");
  }

  /// <summary>
  /// An invalid handle is also dropped to null here, so later null checks treat the device as
  /// disconnected.
  /// </summary>
  internal bool HasOpenFileHandle()
  {
    if (Info.DeviceHandle == null) { return false; }
    if (Info.DeviceHandle.IsInvalid)
    {
      Info.DeviceHandle = null;
      return false;
    }
    return true;
  }

  internal DateTime GetLastValidMessageTime()
  {
    return LastValidMessageTime;
  }

  internal uint GetErrorStatus()
  {
    return ErrorStatus;
  }

  
  /// <summary>
  /// Stops the poll timer first so no tick runs against a half-closed device, then releases the
  /// serial relay and the HID handle. Each is set to null afterwards, so a second call does nothing
  /// more.
  /// </summary>
  internal void FreeEverything()
  {
    CheckTimer.Stop();

    if (SPortToSmartBTerminal != null)
    {
      SPortToSmartBTerminal.CloseAndDispose();
      SPortToSmartBTerminal = null;
    }

    if (Info.DeviceHandle != null)
    {
      if (!(Info.DeviceHandle.IsInvalid))
      {
        Info.DeviceHandle.Close();
      }

      Info.DeviceHandle = null;
    }
	}

  /// <summary>
  /// Resets every link counter before opening, so sequence checks, count increases and buffer
  /// indexes start fresh. Returns true only when a handle was obtained. Because FreeEverything runs
  /// first, a reconnect also closes the serial relay port.
  /// </summary>
  internal bool OpenUSB()
  {
      if (!(IsEnabled)) { return false; }

      FreeEverything();
      GeigerCounts = 0;
      LastGeigerCounts = 0;
      ErrorStatus = 0;
      InBufferStart = 0;
      InBufferEnd = 0;
      MessagesReceived = 0;
      LastMessageInSequence = 0;
      OutSequence = 0;
      LastValidMessageTime = DateTime.Now;
      LastTimerCheckTime = DateTime.Now;
      LastReadTime = DateTime.Now;

      Info = new OpenHidInfo();
      Info.DevicePathName = "";
      Info.DeviceHandle = null;

      string OutString = "";

      try
      {
          ShowStatus("Started USB connection.");

          // Fixed vendor and product IDs that GetDeviceHandle searches for.
          UInt32 VendorIDToUseInt = Convert.ToUInt32(0x04D8);
          UInt32 ProductIDToUseInt = Convert.ToUInt32(0xF90E);
          TotalBytesRead = 0;
          OutString = "";
          Info = UsbHid.GetDeviceHandle(ref OutString, VendorIDToUseInt, ProductIDToUseInt);
          OutString = "";

          // Does a USB exist?
          if ((Info.InReportLength < 1))
          {
              // A report length below 1 is treated as no device; the handle is released before
              // returning.
              ShowStatus("Could not open the Wi-Gi USB connection.");
              FreeEverything();
              return false;
          }
          else
          {
              // Was a DeviceHandle returned?
              if (Info.DeviceHandle == null)
              {
                  // The timer stays stopped here, since FreeEverything ran at the top and nothing
                  // restarts it on this path.
                  ShowStatus("The Wi-Gi was not found.");                  
                  return false;
              }

              LastReadTime = DateTime.Now;
              ShowStatus("Found the Wi-Gi.");

              // The clock frame goes out before polling starts, so the device gets local time as
              // the first frame, with sequence 0.
              SendVersionAndDateTimeMessage();

              // 50 ms between ticks; each tick can handle up to ten frames.
              CheckTimer.Interval = 50;
              CheckTimer.Start();
              return true;
          } // Was a DeviceHandle returned?
      } // Does a USB exist?
      catch (Exception ex)
      {
          ShowStatus("Error in opening USB connection to the Wi-Gi:");
          ShowStatus(ex.Message);
          ShowStatus(OutString);
          FreeEverything();
          return false;
      }
  }

  /// <summary>
  /// Appends one HID read to the ring and returns its byte count. It returns 0 when nothing was
  /// read or the ring overran, and -1 when the read threw. Reads of zero bytes count toward a
  /// 50-second silence limit, after which OpenUSB reconnects and resets all state.
  /// </summary>
  internal int ReadToInBuffer()
  {
      if (!(IsEnabled)) { return 0; }
      string ReadReport = "";

      if (Info.DeviceHandle == null) { return 0; }

      try
      {
          // Passed by ref, so the read can supply its own array; only the first NumberOfBytesRead
          // bytes are copied into the ring.
          byte[] ToReadReport = new byte[16];
          Int32 NumberOfBytesRead = UsbHid.ReadData(ref ReadReport, Info, ref ToReadReport, 64);

          DateTime Now = DateTime.Now;

          if (NumberOfBytesRead > 0)
          {
              LastReadTime = Now;
              TotalBytesRead += NumberOfBytesRead;
              if(ReadReport != "") { ShowStatus(ReadReport); }

              for (int i = 0; i < NumberOfBytesRead; i++)
              {
                  InBuffer[InBufferEnd] = ToReadReport[i];
                  InBufferEnd++;
                  // Wraps the end index back to 0 at 32768 so the array is used as a ring.
                  if (InBufferEnd >= InBuffer.Length) { InBufferEnd = 0; }
                  // End catching up with start means the ring is full; since equal indexes also
                  // mean empty, the unread bytes now count as gone.
                  if (InBufferEnd == InBufferStart)
                  {
                      ShowStatus("Error: The InBuffer was over-run.");
                      return 0;
                  }
              }

              return NumberOfBytesRead;
          }
          else // NumberOfBytesRead <= 0
          {
              // Example: with LastReadTime 51 seconds ago and nothing read now, the device is
              // reopened. OpenUSB stops the timer, and the tick's finally restarts it.
              if (Now.Subtract(LastReadTime).TotalSeconds > 50)
              {
                  ShowStatus("Wi-Gi is unplugged or is not");
                  ShowStatus("sending any data.");
                  OpenUSB();
                  return 0;
              }
              return 0;
          }
          
      }
      catch (Exception ex)
      {
          ShowStatus("Error in USB ReadToInBuffer():");
          ShowStatus(ex.Message);
          return -1;
      }
  }

  /// <summary>
  /// Cancelling the close and hiding keeps the form, its handle and its timer alive, so polling
  /// goes on while the window is hidden.
  /// </summary>
  private void WiGiMessageForm_FormClosing(object sender, FormClosingEventArgs e)
  {
    e.Cancel = true;
    Hide();
  }

  /// <summary>
  /// Stops the timer while it works and restarts it in finally even if a step throws, so ticks
  /// never overlap. While the device handle is missing or invalid the tick returns before stopping
  /// anything, so the serial relay is not read either.
  /// </summary>
  private void CheckTimer_Tick(System.Object sender, System.EventArgs e)
    {
        if (!(IsEnabled)) { return; }
        if (Info.DeviceHandle == null) { return; }
        if (Info.DeviceHandle.IsInvalid) { return; }
        CheckTimer.Stop();

    try {
      DateTime Now = DateTime.Now;
      if ((Now.Subtract(LastTimerCheckTime).TotalSeconds) >= 1)
      {
        LastTimerCheckTime = Now;
      }

      // Check for any messages that should be returned from a Smart Basic program running on the LBM module.
      if (SPortToSmartBTerminal != null)
      {
          Byte[] InFromSmBasicTerminal = SPortToSmartBTerminal.ReadFromBuffer();
          if (InFromSmBasicTerminal != null)
          {
              // 57 bytes is the payload space of one frame, bytes 4 through 60; longer input is
              // reported and dropped rather than split.
              if( InFromSmBasicTerminal.Length > 57 )
              {
                  ShowStatus("Smart B terminal sent over 57 characters.");
              }
              else
              {
                  string TerminalStringToSend = UTF8Strings.BytesToString(InFromSmBasicTerminal, InFromSmBasicTerminal.Length);
                  ShowStatus("Forwarding from SPortToSmartBTerminal: " + TerminalStringToSend);
                  SendLairdStringToWiGi(TerminalStringToSend);
              }
          }
      }

      // Handles at most ten frames per tick and stops early as soon as no complete valid frame is
      // available.
      for (int i = 0; i < 10; i++)
      {
        if (!(ProcessOneMessage()))
        {
          break;
        }
      }

    }
    finally {
      CheckTimer.Start();
    }
  }

  void ClearMessageBuffer()
  {
    for (int i = 0; i < MessageBuffer.Length; i++)
    {
      MessageBuffer[i] = 0;
    }
  }

  /// <summary>
  /// Returns false when no valid frame could be extracted, or when a Laird string fails to convert,
  /// which ends the tick's loop. Every dispatched or unknown frame returns true after MessageBuffer
  /// is cleared.
  /// </summary>
  bool ProcessOneMessage()
    {
    string OutString = "";
    int i;

    // Reads at most four reports before trying to frame, stopping at the first read that yields
    // nothing or fails.
    for (i = 0; i < 4; i++) { if (ReadToInBuffer() < 1) break; }

    if (!(IsValidMessage())) { return false; }
    MessagesReceived++;


        // Sequence is big-endian in bytes 2 and 3: bytes 0x01 and 0x2C give 300.
        UInt32 InSequence = Convert.ToUInt32(MessageBuffer[2]);
        InSequence = InSequence << 8;
        InSequence |= Convert.ToUInt32(MessageBuffer[3]);
        // A gap is only logged and the frame is still processed. Example: last 41 and incoming 43
        // logs one skipped frame.
        if ((LastMessageInSequence != 0) && (InSequence != (LastMessageInSequence + 1)))
        {
            ShowStatus(" ");
            ShowStatus("InSequence != (LastMessageInSequence + 1).");
            ShowStatus("InSequence: " + InSequence.ToString("N0"));
            ShowStatus("LastMessageInSequence: " + LastMessageInSequence.ToString("N0"));
            ShowStatus(" ");
        }
        LastMessageInSequence = InSequence;

        // Payload bytes 4 to 60 are read one char per byte up to the first zero. Only at that
        // zero, and only with a relay port open, is the string re-encoded and written to the port.
        // Without a zero in the payload or without a port, nothing is sent.
        if (MessageBuffer[1] == MessageNumberLairdString)
        {
            ShowStatus("Got a Laird string message.");
            OutString = "";
            for (i = 4; i < 61; i++)
            {
                if ((MessageBuffer[i] == 0) && (SPortToSmartBTerminal != null))
                {
                    if (OutString.Contains("\r")) { ShowStatus("ShowS has CR."); }
                    else { ShowStatus("ShowS does not have CR."); }
                    byte[] FromWiGiBytes = UTF8Strings.StringToBytes(OutString);
                    if (FromWiGiBytes == null)
                    {
                        return false;
                    }
                    SPortToSmartBTerminal.WriteBytesToPort(FromWiGiBytes, FromWiGiBytes.Length);
                    break;
                }
                OutString = OutString + Char.ToString((char)MessageBuffer[i]);
            } // for (i = 4; i < 61; i++)

            ClearMessageBuffer();
            return true;
        } // if (MessageBuffer[1] == 16)

        // Device text, ended by the first zero in the payload; with no zero nothing is shown.
        // Strings starting with "$GP" go to the GPS reader when they hold a carriage return;
        // otherwise they are kept as the first part. The next string with a carriage return is
        // then appended to it and forwarded.
        if (MessageBuffer[1] == MessageNumberStringIn)
        {
            OutString = "";
            for (i = 4; i < 61; i++)
            {
                if (MessageBuffer[i] == 0)
                {
                    if (OutString.IndexOf("$GP") == 0)
                    {
                        if (OutString.Contains("\r"))
                        {
                            MForm.ForwardStringToGPSReader(OutString);
                        }
                        else
                        {
                            LastGPSLine = OutString;
                        }
                    }
                    else if ((LastGPSLine.Length > 0) && (OutString.Contains("\r")))
                    {
                        string ToSend = LastGPSLine + OutString;
                        MForm.ForwardStringToGPSReader(ToSend);
                        LastGPSLine = "";
                    }

                    // Trimmed only after the GPS handling, so forwarded sentences keep their line
                    // ending.
                    OutString = OutString.Trim();
                    ShowStatus(" ");
                    ShowStatus("Message from Wi-Gi:");
                    ShowStatus(OutString);
                    ShowStatus(" ");

                    // A version string is stored for GetWiGiVersionString and refreshes both
                    // status labels.
                    if (OutString.Contains("Wi-Gi Firmware Version Date:"))
                    {
                        WiGiVersionString = OutString;
                        UpdateStatusLabels();
                    }

                    break;
                }

                char CharToAdd = (char)MessageBuffer[i];
                OutString = OutString + Char.ToString(CharToAdd);
            } // for (i = 4; i < 61; i++)

            ClearMessageBuffer();
            return true;
        } // if (MessageBuffer[1] == 10)

    // Bytes 4-7 hold a running count, 8-11 a date word and 12-15 a time word, all big-endian.
    if (MessageBuffer[1] == MessageNumberCPM)
    {

      GeigerCounts = MessageBuffer[4];
      GeigerCounts <<= 8;
      GeigerCounts |= MessageBuffer[5];
      GeigerCounts <<= 8;
      GeigerCounts |= MessageBuffer[6];
      GeigerCounts <<= 8;
      GeigerCounts |= MessageBuffer[7];

      UInt32 DateSent = MessageBuffer[8];
      DateSent <<= 8;
      DateSent |= MessageBuffer[9];
      DateSent <<= 8;
      DateSent |= MessageBuffer[10];
      DateSent <<= 8;
      DateSent |= MessageBuffer[11];

      UInt32 TimeSent = MessageBuffer[12];
      TimeSent <<= 8;
      TimeSent |= MessageBuffer[13];
      TimeSent <<= 8;
      TimeSent |= MessageBuffer[14];
      TimeSent <<= 8;
      TimeSent |= MessageBuffer[15];

      ShowDateTimeIndexFromWiGi(DateSent, TimeSent, GeigerCounts);


      // An unchanged total reports no pulses.
      if (LastGeigerCounts == GeigerCounts)
      {
        ShowStatus("The count has not changed.");
        ClearMessageBuffer();
        return true;
      }

      // After OpenUSB zeroes the baseline, the first total becomes the new baseline and a single
      // pulse is reported instead of the whole total.
      if (LastGeigerCounts == 0)
      {
        LastGeigerCounts = GeigerCounts;
        GCounterForm.UpdateFromPulse(1);
        ClearMessageBuffer();
        return true;
      }

      // A total smaller than the previous one is taken as a new baseline, again reporting one
      // pulse.
      if (LastGeigerCounts > GeigerCounts)
      {
        LastGeigerCounts = GeigerCounts;
        GCounterForm.UpdateFromPulse(1);
        ClearMessageBuffer();
        return true;
      }

      // Example: previous 1000 and now 1025 passes 25 to the counter form.
      int CountsToUse = GeigerCounts - LastGeigerCounts;
      LastGeigerCounts = GeigerCounts;
      GCounterForm.UpdateFromPulse(CountsToUse);
      ClearMessageBuffer();
      return true;
    } // if (MessageBuffer[1] == MessageNumberCPM)

    // Keeps a count of pings and the first payload byte of the latest one.
    if (MessageBuffer[1] == MessageNumberPing)
    {
      HowManyPings++;
      RecentPingValue = MessageBuffer[4];
      ClearMessageBuffer();
      return true;
    }

    // Error status is a big-endian 32-bit value in bytes 4-7, shown in hex; GetErrorStatus returns
    // the latest one.
    if (MessageBuffer[1] == MessageNumberError)
    {
      ShowStatus("Received an error message from the Wi-Gi.");
      ErrorStatus = MessageBuffer[4];
      ErrorStatus <<= 8;
      ErrorStatus |= MessageBuffer[5];
      ErrorStatus <<= 8;
      ErrorStatus |= MessageBuffer[6];
      ErrorStatus <<= 8;
      ErrorStatus |= MessageBuffer[7];
      ShowStatus("Error Status: " + ErrorStatus.ToString( "X" ));
      ClearMessageBuffer();
      return true;
    }

    // No return here: control falls past the next check, which cannot match, to the final clear
    // and return true.
    if (MessageBuffer[1] == MessageNumberLogDataFinished)
    {
      ShowStatus("Received a log finished message from the Wi-Gi.");
      MForm.FinishWiGuDataLog();
    }

    // Bytes 4-7 pack, from the low bits up: 12 bits of count, 6 bits of seconds, 5 of minutes, 5
    // of hours and 4 of day. A count field of all ones (0xFFF) means the full count is in bytes
    // 8-11 instead.
    if (MessageBuffer[1] == MessageNumberCPMLogData)
    {
      UInt32 MdHmsWithLong = MessageBuffer[4];
      MdHmsWithLong <<= 8;
      MdHmsWithLong |= MessageBuffer[5];
      MdHmsWithLong <<= 8;
      MdHmsWithLong |= MessageBuffer[6];
      MdHmsWithLong <<= 8;
      MdHmsWithLong |= MessageBuffer[7];

      UInt32 HStoLat = MessageBuffer[8];
      HStoLat <<= 8;
      HStoLat |= MessageBuffer[9];
      HStoLat <<= 8;
      HStoLat |= MessageBuffer[10];
      HStoLat <<= 8;
      HStoLat |= MessageBuffer[11];

      int StoLatToUse = (Int32)HStoLat;
      // Example: low 12 bits 0x123 give CPM 291; low bits 0xFFF keep the 32-bit value from bytes
      // 8-11.
      if ((MdHmsWithLong & 0xFFF) != 0xFFF)
      {
        StoLatToUse = (Int32)MdHmsWithLong & 0xFFF;
      }
      MdHmsWithLong = MdHmsWithLong >> 12;

      int sec = (Int32)MdHmsWithLong & 0x3F;
      MdHmsWithLong = MdHmsWithLong >> 6;

      int min = (Int32)MdHmsWithLong & 0x1F;
      MdHmsWithLong = MdHmsWithLong >> 5;

      int hour = (Int32)MdHmsWithLong & 0x1F;
      MdHmsWithLong = MdHmsWithLong >> 5;

      int day = (Int32)MdHmsWithLong & 0x0F;
      ECTime CurrentTime = new ECTime();
      CurrentTime.SetToNow();
      // The frame carries no year, so the current local year is used.
      int year = CurrentTime.GetLocalYear();


      ECTime TimeRecorded = new ECTime();
      TimeRecorded.SetFromLocalValues(year, day, hour, min, sec, 0);
      WiGiDataRec NewLogData;
      NewLogData = new WiGiDataRec();
      NewLogData.DateTimeIndex = (UInt64)(TimeRecorded.GetIndex());
      NewLogData.CPM = StoLatToUse;
      MForm.AddWiGiDataRec(NewLogData);
      ClearMessageBuffer();
      return true;
    }

    // Unknown types, such as boot, are dropped but still return true, so the tick's loop keeps
    // going.
    ClearMessageBuffer();
    return true;
  }


  /// <summary>
  /// Drops the low byte of the time word, then reads it as BCD: seconds in bits 8-14, minutes in
  /// 16-22, hours in 24-29. Example: 0x14253600 gives 36 seconds, 25 minutes, and an hour of units
  /// 4 with tens 1. The date word is split the same way into day, month and two year digits. Only
  /// the minute has any effect: when it differs from LastMinuteSaved the log is written to
  /// WiGiStatus.txt. Always returns 0.
  /// </summary>
  private ulong ShowDateTimeIndexFromWiGi(UInt32 DateSent, UInt32 TimeSent, int CPM)
  {
    TimeSent >>= 8;
    UInt32 TimeFirstOne = TimeSent & 0x0F;
    TimeSent >>= 4;
    UInt32 TimeIndex = TimeSent & 0x07;
    UInt32 ToShowSecond = (TimeIndex * 10) + TimeFirstOne;

    TimeSent >>= 4;
    UInt32 TimeFirstMinute = TimeSent & 0x0F;
    TimeSent >>= 4;
    UInt32 TimeSecondIndex = TimeSent & 0x07;
    UInt32 ToShowMinute = (TimeSecondIndex * 10) + TimeFirstMinute;

    TimeSent >>= 4;
    UInt32 TimeFirstHour = TimeSent & 0x0F;
    TimeSent >>= 4;
    UInt32 TimeThirdIndex = TimeSent & 0x03;

    DateSent >>= 8;
    UInt32 DateFirstDay = DateSent & 0x0F;
    DateSent >>= 4;
    UInt32 DateFourthIndex = DateSent & 0x03;
    DateSent >>= 4;
    UInt32 DateFirstMonth = DateSent & 0x0F;
    DateSent >>= 4;
    UInt32 DateFifthIndex = DateSent & 0x01;
    UInt32 ToShowMonth = (DateFifthIndex * 10) + DateFirstMonth;

    DateSent >>= 4;
    UInt32 DateSecondYear = DateSent & 0x0F;
    DateSent >>= 4;
    UInt32 DateThirdYear = DateSent & 0x0F;

    string ShowMonth = ToShowMonth.ToString();
    if (ShowMonth.Length == 1) { ShowMonth = "0" + ShowMonth; }

    string ShowMinute = ToShowMinute.ToString();
    if (ShowMinute.Length == 1) { ShowMinute = "0" + ShowMinute; }

    string ShowSecond = ToShowSecond.ToString();
    if (ShowSecond.Length == 1) { ShowSecond = "0" + ShowSecond; }

    // While CPM frames arrive, this saves about once per minute of device time; LastMinuteSaved
    // starts at 0, so a first minute of 00 does not save.
    if (LastMinuteSaved != ToShowMinute)
    {
      LastMinuteSaved = ToShowMinute;
      string OutputFileName = MForm.GetMainDataDirectoryFixed() + @"ProgramDataOnly\WiGiStatus.txt";
      SaveToFile(OutputFileName);
    }


    // The devices local time that was sent with the current count is not saved, so we will return 0.
    return 0;
  }

  /// <summary>
  /// Consumes nothing and returns false when fewer than 64 bytes follow the start marker, so a
  /// partial frame waits for more reads. On a bad trailer or checksum only the leading 0x55 is
  /// dropped, so the next scan can find a later 0x55 that may be the real start. On success all 64
  /// bytes are zeroed and consumed.
  /// </summary>
  bool IsValidMessage()
  {
    if (InBufferEnd == InBufferStart) { return false; }

    // Bytes before the next 0x55 are discarded by FindMessageStart.
    if (InBuffer[InBufferStart] != 0x55)
    {
      if (!(FindMessageStart()))
      {
        return false;
      }
    }

    int BufStart = InBufferStart;
    for (int i = 0; i < 64; i++)
    {
      if (InBufferEnd == BufStart) { return false; }
      MessageBuffer[i] = InBuffer[BufStart];
      BufStart++;
      if (BufStart >= InBuffer.Length) { BufStart = 0; }
    }

    if (MessageBuffer[63] != 0xFF)
    {
      ShowStatus("MessageBuffer[63] != 0xFF. Skipping past corrupt message.");
      InBuffer[InBufferStart] = 0;
      InBufferStart++;
      if (InBufferStart >= InBuffer.Length) { InBufferStart = 0; }
      return false;
    }

    if (!(IsValidSum()))
    {
      ShowStatus("Invalid Sum. Skipping past corrupt message.");
      InBuffer[InBufferStart] = 0;
      InBufferStart++;
      if (InBufferStart >= InBuffer.Length) { InBufferStart = 0; }
      return false;
    }

    // At this point we have a valid message. Empty out the bytes from the InBuffer.

    for (int i = 0; i < 64; i++)
    {
      InBuffer[InBufferStart] = 0;
      InBufferStart++;
      if (InBufferStart >= InBuffer.Length) { InBufferStart = 0; }
    }

    LastValidMessageTime = DateTime.Now;
    return true;
  }

  /// <summary>
  /// Moves InBufferStart past bytes that are not 0x55, zeroing each one. Returns true with the
  /// start on a 0x55, or false once the ring is empty.
  /// </summary>
  bool FindMessageStart()
  {
    for (int i = 0; i < InBuffer.Length; i++)
    {
      if (InBufferStart == InBufferEnd)
      {
        return false;
      }

      if (InBuffer[InBufferStart] == 0x55)
      {
        return true;
      }
      InBuffer[InBufferStart] = 0;
      InBufferStart++;
      if (InBufferStart >= InBuffer.Length) { InBufferStart = 0; }
    }
    ShowStatus("Went past end in FindMessageStart().");
    return false;
  }

  /// <summary>
  /// Adds bytes 1 through 60, so the type, sequence and payload but not the 0x55 or the trailer.
  /// The sum is compared with the big-endian 16-bit value in bytes 61-62. The largest possible sum,
  /// 60 × 255 = 15300, fits in 16 bits, so nothing is lost by the split.
  /// </summary>
  bool IsValidSum()
  {
    uint CheckSum = MessageBuffer[1];
    for (int i = 2; i < 61; i++)
    {
      CheckSum += MessageBuffer[i];
    }
    UInt32 RecordedValue = (UInt32)MessageBuffer[61];
    RecordedValue <<= 8;
    RecordedValue |= MessageBuffer[62];
    if (RecordedValue == CheckSum) { return true; }
    return false;
  }

    /// <summary>
    /// All Send methods build the same frame: 0x55, type, sequence high and low, payload, zero
    /// padding to byte 60, checksum of bytes 1-60 in bytes 61-62, then 0xFF. This one has an
    /// all-zero payload. A write of 0 bytes is only logged.
    /// </summary>
    internal void SendLogDataRequestMessage()
  {
    OutBuffer[0] = 0x55;
    OutBuffer[1] = Convert.ToByte(MessageNumberCPMLogData);
    UInt32 CheckSum = MessageNumberCPMLogData;
    byte b = (byte)(OutSequence >> 8);
     OutBuffer[2] = b;
    CheckSum += b;
    b = (byte)(OutSequence & 0xFF);
    OutBuffer[3] = b;
    CheckSum += b;
    // Example: after sending sequence 16383 the counter becomes 16384 & 0x3FFF = 0.
    OutSequence++;
    OutSequence &= 0x3FFF;
    int EndIndex;
    for (EndIndex = 4; EndIndex < 61; EndIndex++) { OutBuffer[EndIndex] = 0; }
    OutBuffer[61] = (byte)(CheckSum >> 8);
    OutBuffer[62] = (byte)(CheckSum & 0xFF);
    OutBuffer[63] = 0xFF;
    string Output = "";
    int bytesWritten = UsbHid.WriteData64(ref Output, Info, OutBuffer);
    if( bytesWritten == 0 )
    {
        ShowStatus("Error on WriteData64().");
        ShowStatus(">" + Output + "<");
    }
  }


  /// <summary>
  /// Sends local time as one decimal digit per byte, tens first, in bytes 4-15. The order is hour,
  /// minute, second, two-digit year, month, day, with the day-of-week value in byte 16. Example:
  /// hour 14 puts 1 in byte 4 and 4 in byte 5.
  /// </summary>
  internal void SendVersionAndDateTimeMessage()
  {
    OutBuffer[0] = 0x55;
    OutBuffer[1] = Convert.ToByte(MessageNumberVersionRequest);
    UInt32 CheckSum = MessageNumberVersionRequest;
    byte b = (byte)(OutSequence >> 8);
    OutBuffer[2] = b;
    CheckSum += b;
    b = (byte)(OutSequence & 0xFF);
    OutBuffer[3] = b;
    CheckSum += b;
    OutSequence++;
    OutSequence &= 0x3FFF;

    ECTime TimeNow = new ECTime();
    TimeNow.SetToNow();

    UInt32 ToStore = (UInt32)TimeNow.GetLocalHour();
    b = (byte)(ToStore / 10);
    OutBuffer[4] = b;
    CheckSum += b;
    b = (byte)(ToStore % 10);
    OutBuffer[5] = b;
    CheckSum += b;

    ToStore = (UInt32)TimeNow.GetLocalMinute();
    b = (byte)(ToStore / 10);
    OutBuffer[6] = b;
    CheckSum += b;
    b = (byte)(ToStore % 10);
    OutBuffer[7] = b;
    CheckSum += b;

    ToStore = (UInt32)TimeNow.GetLocalSecond();
    b = (byte)(ToStore / 10);
    OutBuffer[8] = b;
    CheckSum += b;
    b = (byte)(ToStore % 10);
    OutBuffer[9] = b;
    CheckSum += b;

    ToStore = (UInt32)(TimeNow.GetLocalYear());
    // Only the last two digits of the year are sent.
    ToStore %= 100;
    b = (byte)(ToStore / 10);
    OutBuffer[10] = b;
    CheckSum += b;
    b = (byte)(ToStore % 10);
    OutBuffer[11] = b;
    CheckSum += b;

    ToStore = (UInt32)TimeNow.GetLocalMonth();
    b = (byte)(ToStore / 10);
    OutBuffer[12] = b;
    CheckSum += b;
    b = (byte)(ToStore % 10);
    OutBuffer[13] = b;
    CheckSum += b;

    ToStore = (UInt32)TimeNow.GetLocalDay();
    b = (byte)(ToStore / 10);
    OutBuffer[14] = b;
    CheckSum += b;
    b = (byte)(ToStore % 10);
    OutBuffer[15] = b;
    CheckSum += b;

    ToStore = (UInt32)TimeNow.GetLocalDayOfWeek();
    b = (byte)ToStore;
    OutBuffer[16] = b;
    CheckSum += b;

    int EndIndex;
    for (EndIndex = 17; EndIndex < 61; EndIndex++) { OutBuffer[EndIndex] = 0; }
    OutBuffer[61] = (byte)(CheckSum >> 8);
    OutBuffer[62] = (byte)(CheckSum & 0xFF);
    OutBuffer[63] = 0xFF;

    string Output = "";
    int bytesWritten = UsbHid.WriteData64(ref Output, Info, OutBuffer);
    if( bytesWritten == 0 )
    {
        ShowStatus("Error on WriteData64().");
        ShowStatus(">" + Output + "<");
    }
  }



  internal void SendPingMessage()
  {
    OutBuffer[0] = 0x55;
    OutBuffer[1] = Convert.ToByte(MessageNumberPing);
    UInt32 CheckSum = MessageNumberPing;
    byte b = (byte)(OutSequence >> 8);
    OutBuffer[2] = b;
    CheckSum += b;
    b = (byte)(OutSequence & 0xFF);
    OutBuffer[3] = b;
    CheckSum += b;
    OutSequence++;
    OutSequence &= 0x3FFF;
    int EndIndex;
    for (EndIndex = 4; EndIndex < 61; EndIndex++) { OutBuffer[EndIndex] = 0; }
    OutBuffer[61] = (byte)(CheckSum >> 8);
    OutBuffer[62] = (byte)(CheckSum & 0xFF);
    OutBuffer[63] = 0xFF;

    string Output = "";
    int bytesWritten = UsbHid.WriteData64(ref Output, Info, OutBuffer);
    if( bytesWritten == 0 )
    {
        ShowStatus("Error on WriteData64().");
        ShowStatus(">" + Output + "<");
    }
  }

  /// <summary>
  /// Byte 4 is 1 to start logging and 0 to stop; the rest of the payload is zero.
  /// </summary>
  internal void SendStartStopLogMessage(bool StartIt)
  {
    OutBuffer[0] = 0x55;
    OutBuffer[1] = Convert.ToByte(MessageNumberStartStopLogData);
    UInt32 CheckSum = MessageNumberStartStopLogData;
    byte b = (byte)(OutSequence >> 8);
    OutBuffer[2] = b;
    CheckSum += b;
    b = (byte)(OutSequence & 0xFF);
    OutBuffer[3] = b;
    CheckSum += b;
    OutSequence++;
    OutSequence &= 0x3FFF;
    if (StartIt) { b = 1; } else { b = 0; }
    OutBuffer[4] = b;
    CheckSum += b;
    int EndIndex;
    for (EndIndex = 5; EndIndex < 61; EndIndex++) { OutBuffer[EndIndex] = 0; }
    OutBuffer[61] = (byte)(CheckSum >> 8);
    OutBuffer[62] = (byte)(CheckSum & 0xFF);
    OutBuffer[63] = 0xFF;
    string Output = "";
    int bytesWritten = UsbHid.WriteData64(ref Output, Info, OutBuffer);
    if( bytesWritten == 0 )
    {
        ShowStatus("Error on WriteData64().");
        ShowStatus(">" + Output + "<");
    }
  }


    /// <summary>
    /// Same layout as the logging frame, with 1 or 0 in byte 4 to start or stop GPS.
    /// </summary>
    internal void SendStartStopGPSMessage(bool StartIt)
    {
        OutBuffer[0] = 0x55;
        OutBuffer[1] = Convert.ToByte(MessageNumberStartStopGPS);
        UInt32 CheckSum = MessageNumberStartStopGPS;
        byte b = (byte)(OutSequence >> 8);
        OutBuffer[2] = b;
        CheckSum += b;
        b = (byte)(OutSequence & 0xFF);
        OutBuffer[3] = b;
        CheckSum += b;
        OutSequence++;
        OutSequence &= 0x3FFF;
        if (StartIt) { b = 1; } else { b = 0; }
        OutBuffer[4] = b;
        CheckSum += b;
        int EndIndex;
        for (EndIndex = 5; EndIndex < 61; EndIndex++) { OutBuffer[EndIndex] = 0; }
        OutBuffer[61] = (byte)(CheckSum >> 8);
        OutBuffer[62] = (byte)(CheckSum & 0xFF);
        OutBuffer[63] = 0xFF;
        string Output = "";
        int bytesWritten = UsbHid.WriteData64(ref Output, Info, OutBuffer);
        if (bytesWritten == 0)
        {
            ShowStatus("Error on WriteData64().");
            ShowStatus(">" + Output + "<");
        }
    }


    /// <summary>
    /// Null or empty strings send nothing. Each char is cast to one byte, keeping only its low 8
    /// bits, and at most 57 chars fit, so longer strings are cut without notice. A string that
    /// fills all 57 bytes leaves no zero terminator before the checksum.
    /// </summary>
    internal void SendLairdStringToWiGi(string ToSend)
    {
        if (ToSend == null) { return; }
        if (ToSend.Length < 1) { return; }
        OutBuffer[0] = 0x55;
        OutBuffer[1] = Convert.ToByte(MessageNumberLairdString);
        UInt32 CheckSum = MessageNumberLairdString;
        byte b = (byte)(OutSequence >> 8);
        OutBuffer[2] = b;
        CheckSum += b;
        b = (byte)(OutSequence & 0xFF);
        OutBuffer[3] = b;
        CheckSum += b;
        OutSequence++;
        OutSequence &= 0x3FFF;
        // Starts at 4 because the string is known to be non-empty, so byte 4 is always written.
        int HighestNonZeroIndex = 4;
        int ToRead = 0;
        for (int i = 4; i < 61; i++)
        {
            // Send the string.
            if (ToRead >= ToSend.Length) { break; }
            b = (byte)(ToSend[ToRead]);
            ToRead++;
            CheckSum += b;
            HighestNonZeroIndex = i;
            OutBuffer[i] = b;
        }

        // Now padd out with zeroes.
        int EndIndex;
        // Pads from just after the last written byte, so nothing from an earlier, longer frame
        // stays in OutBuffer.
        for (EndIndex = HighestNonZeroIndex + 1; EndIndex < 61; EndIndex++)
        {
            OutBuffer[EndIndex] = 0;
        }

        OutBuffer[61] = (byte)(CheckSum >> 8);
        OutBuffer[62] = (byte)(CheckSum & 0xFF);
        OutBuffer[63] = 0xFF;
        string Output = "";
        int bytesWritten = UsbHid.WriteData64(ref Output, Info, OutBuffer);
        if (bytesWritten == 0)
        {
            ShowStatus("Error on WriteData64().");
            ShowStatus(">" + Output + "<");
        }
    }


  private void WiGiMessageForm_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Escape)
    {
      Cancelled = true;
    }
  }


  /// <summary>
  /// Saves the log, then asks the main form to open the saved file.
  /// </summary>
  private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
  {
    string FileName = MForm.GetMainDataDirectoryFixed() + @"ProgramDataOnly\WiGiStatus.txt";
    SaveToFile(FileName);
    MForm.StartProgramOrFile(FileName, true);
  }


    /// <summary>
    /// Overwrites the file with the text box's lines. Write errors are logged to the text box
    /// itself, not thrown. Returns at once on a disposed form.
    /// </summary>
    internal void SaveToFile(string FileName)
    {
        if (IsDisposed)
        {
            return;
        }

        try
        {
            using (StreamWriter tw = new StreamWriter(FileName))
            {
                foreach( string OneLine in this.MainTextBox.Lines )
                {
                    tw.WriteLine(OneLine);
                }
            }
        }
        catch (Exception ex)
        {
            ShowStatus("Error: Could not write the data to the file.");
            ShowStatus(FileName);
            ShowStatus(ex.Message);
        }
    }

    /// <summary>
    /// The button's caption is Close; it hides the form without saving.
    /// </summary>
    private void SaveButton_Click(object sender, EventArgs e)
    {
      Hide();
    }

    private void UpdateStatusLabels()
    {
        if(HasOpenFileHandle()) { WiGiConnectedLabel.Text = "Wi-Gi is connected."; }
        else { WiGiConnectedLabel.Text = "Wi-Gi is not connected."; }

        if(WiGiVersionString == "") { WiGiVersionLabel.Text = "Wi-Gi Firmware Version: n/a"; }
        else { WiGiVersionLabel.Text = WiGiVersionString; }
    }

    /// <summary>
    /// Asks for confirmation, then leaves the update to the main form.
    /// </summary>
    private void UpdateFirmwareButton_Click(object sender, EventArgs e)
    {
        string msg = "This will update the firmware in the Wi-Gi. Check the version date to see if you need to update your firmware to a newer version.";
        msg += "\r\n\r\n";
        msg += "If you are sure you want to update your firmware, click OK when ready.";
        if (DialogResult.OK != MessageBox.Show( msg, "GeigerGraph",
          MessageBoxButtons.OKCancel)) {return;}
        MForm.UpdateWiGiFirmware();
    }

    /// <summary>
    /// Checks through the counter form that the device is running, then sends the start request
    /// through that form, not through this form's own send method.
    /// </summary>
    private void StartLogButton_Click(object sender, EventArgs e)
    {
        if (!(MForm.GCounterForm.WiGiIsRunning()))
        {
            MessageBox.Show( "The Wi-Gi is not connected and running now.", "GeigerGraph",
              MessageBoxButtons.OK);
            return;
        }
        MForm.GCounterForm.SendStartStopLogMessage(true);
    }

    /// <summary>
    /// Same as the start button, with false to stop logging.
    /// </summary>
    private void StopLoggingButton_Click(object sender, EventArgs e)
    {
        if (!(MForm.GCounterForm.WiGiIsRunning()))
        {
            MessageBox.Show( "The Wi-Gi is not connected and running now.", "GeigerGraph",
              MessageBoxButtons.OK);
            return;
        }
        MForm.GCounterForm.SendStartStopLogMessage(false);
    }

    internal void SetupPorts()
    {
        // The timer is held off while the relay port is replaced, so a tick cannot read from it
        // mid-setup. The early return when no ports are found still restarts the timer through
        // finally. A relay port opened by an earlier Start is closed first, so the scan finds it
        // free again.
        CheckTimer.Stop();
        if (SPortToSmartBTerminal != null)
        {
            SPortToSmartBTerminal.CloseAndDispose();
            SPortToSmartBTerminal = null;
        }

        try
        {
              ShowStatus("Checking for available ports.");
            try
            {
                SerialPort sp = new SerialPort();

                string[] DevNames = SerialPort.GetPortNames();

                // The SortedDictionary removes duplicate names and orders them with the default
                // string comparer, so COM10 comes before COM3. The first entry in that order is
                // the port opened, at 9600 baud.
                SortedDictionary<string, Int32> PortsSortedDict1 = new SortedDictionary<string, int>();
                SerialPortTest SPTest = new SerialPortTest();
                foreach (string s in DevNames)
                {
                    // Only ports the test reports as available are kept.
                    if (SPTest.PortIsAvailable(s))
                    {
                        if (!(PortsSortedDict1.ContainsKey(s)))
                        {
                            PortsSortedDict1.Add(s, 0);
                        }
                    }
                }

                if (PortsSortedDict1.Count < 1)
                {
                    MessageBox.Show( "There are no ports available.", "GeigerGraph",
                     MessageBoxButtons.OK);
                    return;
                }

                PortsArray = new string[PortsSortedDict1.Count];
                {
                    int Index = 0;
                    foreach (KeyValuePair<string, Int32> PortFound in PortsSortedDict1)
                    {
                        ShowStatus("Available COM port: " + PortFound.Key);
                        PortsArray[Index] = PortFound.Key;
                        Index++;
                    }

                    SPortToSmartBTerminal = new SerialPortGeneral(MForm, PortsArray[0], 9600);
                    ShowStatus("This is using port: " + PortsArray[0]);
                    SPortToSmartBTerminal.OpenPort();
                }
            } // try data setup
            catch (Exception ex)
            {
                MessageBox.Show( "Error setting up serial ports.\r\n" + ex.Message,
                   "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        } // try
        finally
        {
            CheckTimer.Start();
        }
    }

    private void startSmartBasicToolStripMenuItem_Click(object sender, EventArgs e)
    {
        SetupPorts();
    }

    private void testToolStripMenuItem_Click(object sender, EventArgs e)
    {

    }

    //////////////////  Boilerplate. ////////////////////    
    protected override void Dispose(bool disposing)
    {
      // Disposing the container also disposes the poll timer, which was created inside it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a menu, a settings panel with status labels and buttons, and a read-only
    /// log text box docked at the bottom. It also wires every event handler, including the timer's
    /// Tick and the closing and key handlers.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiGiMessageForm));
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.startSmartBasicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.CheckTimer = new System.Windows.Forms.Timer(this.components);
        this.StatusPanel = new System.Windows.Forms.Panel();
        this.MainTextBox = new System.Windows.Forms.TextBox();
        this.SettingsPanel = new System.Windows.Forms.Panel();
        this.StopLoggingButton = new System.Windows.Forms.Button();
        this.StartLogButton = new System.Windows.Forms.Button();
        this.UpdateFirmwareButton = new System.Windows.Forms.Button();
        this.WiGiVersionLabel = new System.Windows.Forms.Label();
        this.WiGiConnectedLabel = new System.Windows.Forms.Label();
        this.SaveButton = new System.Windows.Forms.Button();
        this.GuideTextBox = new System.Windows.Forms.TextBox();
        this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuStrip1.SuspendLayout();
        this.StatusPanel.SuspendLayout();
        this.SettingsPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // menuStrip1
        // 
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
        this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.Size = new System.Drawing.Size(490, 28);
        this.menuStrip1.TabIndex = 0;
        this.menuStrip1.Text = "menuStrip1";
        // 
        // fileToolStripMenuItem
        // 
        this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToFileToolStripMenuItem,
            this.startSmartBasicToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.testToolStripMenuItem});
        this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
        this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
        this.fileToolStripMenuItem.Text = "&File";
        // 
        // saveToFileToolStripMenuItem
        // 
        this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
        this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size(186, 24);
        this.saveToFileToolStripMenuItem.Text = "&Save To File";
        this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
        // 
        // startSmartBasicToolStripMenuItem
        // 
        this.startSmartBasicToolStripMenuItem.Name = "startSmartBasicToolStripMenuItem";
        this.startSmartBasicToolStripMenuItem.Size = new System.Drawing.Size(186, 24);
        this.startSmartBasicToolStripMenuItem.Text = "Start SmartBasic";
        this.startSmartBasicToolStripMenuItem.Click += new System.EventHandler(this.startSmartBasicToolStripMenuItem_Click);
        // 
        // closeToolStripMenuItem
        // 
        this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
        this.closeToolStripMenuItem.Size = new System.Drawing.Size(186, 24);
        this.closeToolStripMenuItem.Text = "&Close";
        this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
        // 
        // CheckTimer
        // 
        this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
        // 
        // StatusPanel
        // 
        this.StatusPanel.Controls.Add(this.MainTextBox);
        this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.StatusPanel.Location = new System.Drawing.Point(0, 335);
        this.StatusPanel.Name = "StatusPanel";
        this.StatusPanel.Size = new System.Drawing.Size(490, 100);
        this.StatusPanel.TabIndex = 1;
        // 
        // MainTextBox
        // 
        this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.MainTextBox.Location = new System.Drawing.Point(0, 0);
        this.MainTextBox.Multiline = true;
        this.MainTextBox.Name = "MainTextBox";
        this.MainTextBox.ReadOnly = true;
        this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.MainTextBox.Size = new System.Drawing.Size(490, 100);
        this.MainTextBox.TabIndex = 0;
        // 
        // SettingsPanel
        // 
        this.SettingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.SettingsPanel.Controls.Add(this.StopLoggingButton);
        this.SettingsPanel.Controls.Add(this.StartLogButton);
        this.SettingsPanel.Controls.Add(this.UpdateFirmwareButton);
        this.SettingsPanel.Controls.Add(this.WiGiVersionLabel);
        this.SettingsPanel.Controls.Add(this.WiGiConnectedLabel);
        this.SettingsPanel.Controls.Add(this.SaveButton);
        this.SettingsPanel.Controls.Add(this.GuideTextBox);
        this.SettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.SettingsPanel.Location = new System.Drawing.Point(0, 28);
        this.SettingsPanel.Name = "SettingsPanel";
        this.SettingsPanel.Size = new System.Drawing.Size(490, 307);
        this.SettingsPanel.TabIndex = 2;
        // 
        // StopLoggingButton
        // 
        this.StopLoggingButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.StopLoggingButton.Location = new System.Drawing.Point(8, 200);
        this.StopLoggingButton.Name = "StopLoggingButton";
        this.StopLoggingButton.Size = new System.Drawing.Size(224, 26);
        this.StopLoggingButton.TabIndex = 16;
        this.StopLoggingButton.Text = "Stop Logging Data";
        this.StopLoggingButton.UseVisualStyleBackColor = true;
        this.StopLoggingButton.Click += new System.EventHandler(this.StopLoggingButton_Click);
        // 
        // StartLogButton
        // 
        this.StartLogButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.StartLogButton.Location = new System.Drawing.Point(8, 168);
        this.StartLogButton.Name = "StartLogButton";
        this.StartLogButton.Size = new System.Drawing.Size(224, 26);
        this.StartLogButton.TabIndex = 15;
        this.StartLogButton.Text = "Start Logging Data";
        this.StartLogButton.UseVisualStyleBackColor = true;
        this.StartLogButton.Click += new System.EventHandler(this.StartLogButton_Click);
        // 
        // UpdateFirmwareButton
        // 
        this.UpdateFirmwareButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.UpdateFirmwareButton.Location = new System.Drawing.Point(8, 234);
        this.UpdateFirmwareButton.Name = "UpdateFirmwareButton";
        this.UpdateFirmwareButton.Size = new System.Drawing.Size(224, 26);
        this.UpdateFirmwareButton.TabIndex = 13;
        this.UpdateFirmwareButton.Text = "&Update Wi-Gi Firmware";
        this.UpdateFirmwareButton.UseVisualStyleBackColor = true;
        this.UpdateFirmwareButton.Click += new System.EventHandler(this.UpdateFirmwareButton_Click);
        // 
        // WiGiVersionLabel
        // 
        this.WiGiVersionLabel.AutoSize = true;
        this.WiGiVersionLabel.Location = new System.Drawing.Point(6, 140);
        this.WiGiVersionLabel.Name = "WiGiVersionLabel";
        this.WiGiVersionLabel.Size = new System.Drawing.Size(194, 18);
        this.WiGiVersionLabel.TabIndex = 12;
        this.WiGiVersionLabel.Text = "Wi-Gi Firmware Version: n/a";
        // 
        // WiGiConnectedLabel
        // 
        this.WiGiConnectedLabel.AutoSize = true;
        this.WiGiConnectedLabel.Location = new System.Drawing.Point(6, 114);
        this.WiGiConnectedLabel.Name = "WiGiConnectedLabel";
        this.WiGiConnectedLabel.Size = new System.Drawing.Size(138, 18);
        this.WiGiConnectedLabel.TabIndex = 11;
        this.WiGiConnectedLabel.Text = "Wi-Gi is connected.";
        // 
        // SaveButton
        // 
        this.SaveButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.SaveButton.Location = new System.Drawing.Point(10, 268);
        this.SaveButton.Name = "SaveButton";
        this.SaveButton.Size = new System.Drawing.Size(75, 26);
        this.SaveButton.TabIndex = 10;
        this.SaveButton.Text = "&Close";
        this.SaveButton.UseVisualStyleBackColor = true;
        this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
        // 
        // GuideTextBox
        // 
        this.GuideTextBox.Location = new System.Drawing.Point(8, 8);
        this.GuideTextBox.Multiline = true;
        this.GuideTextBox.Name = "GuideTextBox";
        this.GuideTextBox.ReadOnly = true;
        this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.GuideTextBox.Size = new System.Drawing.Size(472, 98);
        this.GuideTextBox.TabIndex = 9;
        // 
        // testToolStripMenuItem
        // 
        this.testToolStripMenuItem.Name = "testToolStripMenuItem";
        this.testToolStripMenuItem.Size = new System.Drawing.Size(186, 24);
        this.testToolStripMenuItem.Text = "Test";
        this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
        // 
        // WiGiMessageForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.Color.LightGray;
        this.ClientSize = new System.Drawing.Size(490, 435);
        this.Controls.Add(this.SettingsPanel);
        this.Controls.Add(this.StatusPanel);
        this.Controls.Add(this.menuStrip1);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MainMenuStrip = this.menuStrip1;
        this.Name = "WiGiMessageForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Wi-Gi Settings / Status";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WiGiMessageForm_FormClosing);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WiGiMessageForm_KeyDown);
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        this.StatusPanel.ResumeLayout(false);
        this.StatusPanel.PerformLayout();
        this.SettingsPanel.ResumeLayout(false);
        this.SettingsPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
  }

}
