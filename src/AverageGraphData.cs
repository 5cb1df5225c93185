using System;
using System.Globalization;
using System.Windows.Forms;

namespace TelvoTor
{
  class AverageGraphData
  {
    MainForm MForm;
    AverageGraphRec[] AverageGraphArray;
    int[] SortIndexArray;
    int LastAverageGraphArray;
    ECTime LastDownloadTime;
    int HowManyStations;
    double PercentPancake;
    int AverageAltitude;

    AverageGraphData()
    {

    }

    internal AverageGraphData(MainForm UseForm)
    {
      MForm = UseForm;
      LastDownloadTime = new ECTime();
    }

    internal void FreeEverything()
    {
      LastAverageGraphArray = 0;
      AverageGraphArray = null;
      SortIndexArray = null;
    }

    internal int GetLastAverageGraphArray()
    {
      return LastAverageGraphArray;
    }

    internal AverageGraphRec[] GetAverageGraphArray()
    {
      return AverageGraphArray;
    }

    internal int[] GetSortIndexArray()
    {
      return SortIndexArray;
    }

    bool AddAverageGraphRec(AverageGraphRec Rec)
    {
      // Records with a CPM below 1 are dropped but still count as success, so the caller keeps
      // going.
      if (Rec.CPM < 1)
      {// something weird, no CPM value
        return true;
      }

      // gradually build up the array, and allocate more if necessary
      try
      {
        if (AverageGraphArray == null)
        { // first time, initialize
          LastAverageGraphArray = 0;
          AverageGraphArray = new AverageGraphRec[8192];
          SortIndexArray = new int[AverageGraphArray.Length];
        }

        // add a new record
        AverageGraphArray[LastAverageGraphArray] = Rec;
        SortIndexArray[LastAverageGraphArray] = LastAverageGraphArray;
        LastAverageGraphArray++;
        // Growing once only one free slot remains keeps the next write in range; both arrays grow
        // by 8192 together so SortIndexArray always matches AverageGraphArray in length.
        if (LastAverageGraphArray + 1 >= AverageGraphArray.Length)
        { // need to reallocate, both arrays, by the same amount
          try
          {
            Array.Resize<AverageGraphRec>(ref AverageGraphArray, AverageGraphArray.Length + 8192);
            Array.Resize<int>(ref SortIndexArray, AverageGraphArray.Length);
          }
          catch (Exception)
          {
            // On failure the count is reset, so callers see an empty data set.
            LastAverageGraphArray = 0;
            MessageBox.Show("Error: Not enough memory for the AverageGraphArray arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }
        }

        return true;
      }
      catch (Exception Ex)
      {
        LastAverageGraphArray = 0;
        MessageBox.Show("Error in AddAverageGraphArray():\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
    }

    internal int GetHowManyStations()
    {
      return HowManyStations;
    }

    internal double GetPercentPancake()
    {
      return PercentPancake;
    }

    internal int GetAverageAltitude()
    {
      return AverageAltitude;
    }

    // always start from beginning, return early if too short
    internal void AddFromServerLine(string AvgLine)
    {
      LastDownloadTime.SetToNow();

      // Each server line replaces the whole data set; the arrays are reused and refilled from
      // index zero.
      LastAverageGraphArray = 0;
      try
      {
        // get the first part, there are 2 main pieces
        // the first part is the summary info, HowManyStations, Percent Pancake, Average Altitude:
        string[] FirstParts = AvgLine.Split('!');
        // A line without the "!" separator leaves the data set empty.
        if (FirstParts.Length < 2)
        {
          return;
        }
        string[] SubParts = FirstParts[0].Split('\t');
        if (SubParts.Length < 3)
        {
          return;
        }
        // If any summary field fails to parse, all three summary values are zeroed together.
        try
        {
          HowManyStations = int.Parse(SubParts[0]);
          PercentPancake = double.Parse(SubParts[1], CultureInfo.InvariantCulture);
          AverageAltitude = (int)double.Parse(SubParts[2], CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          HowManyStations = 0;
          PercentPancake = 0;
          AverageAltitude = 0;
        }

        // now the main data set
        string[] CurlyArrayList = FirstParts[1].Split('@');
        if (CurlyArrayList.Length < 1)
        { // won't happen since we've already got the whole thing, but makes it general
          return;
        }
        // just for when we have to break up the lines
        char[] Tabs = new char[] { '\t' };
        // now look at all records
        ECTime TimeAndDate = new ECTime();
        int FieldCount = 3;
        string[] PieceArray = new string[FieldCount];
        string[] LastPieceArray = new string[FieldCount];
        ulong LastTimeIndex = 0;
        for (int i = 0; i < CurlyArrayList.Length; i++)
        {
          // The wait form is refreshed once every 8 records to keep UI updates cheap.
          if ((i & 7) == 0)
          {
            MForm.ShowHistoryWaitForm("Updating data: " + i.ToString("N0"));
          }
          string LineToSprint = CurlyArrayList[i].ToString();
          if (LineToSprint.Length < 1)
          {
            continue;
          }
          // Shorthand expansion must run before the tab split: "^" becomes a "+1" time step and
          // "#" becomes a "+1" step with both counts marked "~" to repeat the previous ones.
          LineToSprint = LineToSprint.Replace("^", "+1\t");
          LineToSprint = LineToSprint.Replace("#", "+1\t~\t~");
          string[] FieldArray = LineToSprint.Split(Tabs);
          if (FieldArray.Length < FieldCount)
          { // shouldn't happen
            MForm.ShowRNMsgStatus("FieldCount < 3");
            MForm.ShowRNMsgStatus(LineToSprint);
            MForm.ShowRNMsgStatus(" ");
            continue;
          }

          // first create a valid array to work from, detecting things like "+7\t"
          for (int j = 0; j < FieldCount; j++)
          {
            // A "~" field takes the previous record's value; on the first record LastPieceArray is
            // still null, so the later parse throws and that record is skipped.
            if (FieldArray[j] == "~")
            { // not specified, assume previous
              PieceArray[j] = LastPieceArray[j];
            }
            else
            {
              PieceArray[j] = FieldArray[j];
            }
            LastPieceArray[j] = PieceArray[j];
          }

          // now the heavy lifting:
          AverageGraphRec SprintRec = new AverageGraphRec();

          // time field first:
          try
          {
            string TimeString = PieceArray[0];
            ulong TryTimeIndex;
            // LastTimeIndex is zero only until the first time parses, so the first record must
            // carry an absolute time.
            if (LastTimeIndex == 0)
            { // the first time
              TryTimeIndex = (ulong)long.Parse(TimeString);
            }
            else
            {
              // After the first record a leading "+" gives a delta from the previous time, e.g.
              // previous 1000 and "+3" give 1003; a value without "+" is absolute.
              if (TimeString.StartsWith("+"))
              {
                string NoPlusString = TimeString.Replace("+", "");
                TryTimeIndex = (ulong)long.Parse(NoPlusString);
                TryTimeIndex += LastTimeIndex;
              }
              else
              {
                TryTimeIndex = (ulong)long.Parse(TimeString);
              }
            }
            LastTimeIndex = TryTimeIndex;
            // The parsed value is shifted left 22 bits to form the full TimeIndex that
            // ECTime.SetFromIndex reads back, so the wire value holds only the bits above those
            // 22.
            SprintRec.TimeIndex = TryTimeIndex << 22;
          }
          catch {
            continue;
          }

          TimeAndDate.SetFromIndex(SprintRec.TimeIndex);
          // The year check needs the shifted TimeIndex, so it has to come after the time field is
          // parsed.
          if (TimeAndDate.GetLocalYear() < 2010)
          { // dates before 2010 are not valid
            continue;
          }

          string CpmString = PieceArray[1];
          // a number could have a comma in it, remove it
          CpmString = CpmString.Replace(",", "");
          try
          {
            SprintRec.CPM = int.Parse(CpmString);
          }
          catch {
            continue;
          }

          CpmString = PieceArray[2];
          CpmString = CpmString.Replace(",", "");
          try
          {
            SprintRec.CPMEq = int.Parse(CpmString);
          }
          catch {
            continue;
          }

          AddAverageGraphRec(SprintRec);
        }
      }
      catch (Exception Ex)
      {
        MessageBox.Show("Exception in AddFromServerLine(): \r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    // want to try it only once per hour, since the server refreshes
    // once a hour
    internal bool CanDownloadNewData()
    {
      // With fewer than 10 records a download is always allowed, whatever the time since the last
      // one.
      if (LastAverageGraphArray < 10)
      {
        return true;
      }
      // LastDownloadTime is set at the start of every parse attempt, even one that returns early.
      if (LastDownloadTime.GetMinutesToNow() > 60)
      {
        return true;
      }
      return false;
    }

    internal void RemoveHighestPeak()
    {
      if (LastAverageGraphArray < 1)
      {
        return;
      }
      int LargestCPM = 0;
      int LargestIndex = 0;
      for (int i = 0; i < LastAverageGraphArray; i++)
      {
        if (AverageGraphArray[i].CPM > LargestCPM)
        {
          LargestCPM = AverageGraphArray[i].CPM;
          LargestIndex = i;
        }
      }

      // The peak is hidden by setting CPM and CPMEq to -1 rather than removing it, so indexes and
      // the count stay the same; calling again hides the next highest peak.
      if (LargestCPM > 0)
      {
        AverageGraphArray[LargestIndex].CPM = -1;
        AverageGraphArray[LargestIndex].CPMEq = -1;
      }
    }
  }
}
