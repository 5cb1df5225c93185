using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
  public partial class ConvertAllStationsFilesForm : Form
  {
    #region // Vars

    private MainForm MForm;
    private StringBuilder MainSBuilder;
    /// <summary>
    /// Set by Escape or the Cancel menu item and never cleared. After a cancel, every later
    /// CheckEvents call fails for the life of this form.
    /// </summary>
    private bool Cancelled;
    /// <summary>
    /// Makes the conversion start only once for each form.
    /// </summary>
    private bool FormShownOnce;
    #endregion // Vars
    #region // Constructors and Dispose

    private ConvertAllStationsFilesForm()
    { // Constructor for inherited code - do not use
      InitializeComponent();
    } // Constructor for inherited code - do not use
    internal ConvertAllStationsFilesForm(MainForm UseForm)
    { // Form Constructor - called from MainForm
      InitializeComponent();
      MForm = UseForm;
      MainSBuilder = new StringBuilder();
    } // Form Constructor - called from MainForm
    #endregion // Constructors and Dispose
    #region // Form Functions

    private void closeToolStripMenuItem_Click(object sender, EventArgs e)
    { // Close Form
      Close();
    } // Close Form

    internal void ShowStatus(string Status)
    { // Add text to the form
      // Conversion runs on the UI thread while DoEvents lets the user close the form. Writing to a
      // disposed text box would throw.
      if (this.IsDisposed)
        return;

      MainTextBox.AppendText(Status + "\r\n");
    } // Add text to the form

    /// <summary>
    /// Pumps pending messages so key presses, menu clicks and repaints are handled during the long
    /// loops. Once cancelled it returns false and logs "Cancelled." on every call.
    /// </summary>
    internal bool CheckEvents()
    { // Check Form events
      Application.DoEvents();
      if (Cancelled)
      {
        ShowStatus("Cancelled.");
        return false;
      }
      return true;
    } // Check Form events

    /// <summary>
    /// Converts each matching file in turn. An exception shows one message box and skips the
    /// remaining files.
    /// </summary>
    private void ProcessOneDirectoryForAllFiles(string Path, string FileMatch)
    { // Process One Directory for data files
      try
      { // Begin Try
        if (!Directory.Exists(Path))
        { // No Directory
          ShowStatus("No directory for:");
          ShowStatus(Path);
          return;
        } // No Directory

        // Get Files to Process
        string[] Files = Directory.GetFiles(Path, FileMatch);
        foreach (string FileName in Files)
        { // Loop through Files
          if (!CheckEvents())
            return;

          ShowStatus(" "); ShowStatus(" "); ShowStatus(" "); ShowStatus(" ");
          ShowStatus("Converting: " + FileName.Replace(Path, ""));
          // Zero also comes back on a read error or a cancel, so those files are reported as empty
          // too.
          int LinesRead = ReadFileToMainSBuilder(FileName);
          if (LinesRead == 0)
          { // Empty File
            ShowStatus("No data in: " + FileName.Replace(Path, ""));
            ShowStatus(" ");
            continue;
          } // Empty File
          WriteMainSBuilderToFiles(FileName);
        } // Loop through Files
      } // End Try
      catch (Exception e)
      { // Catch
        MessageBox.Show("There was an error reading the files: " + e.Message, "GeigerGraph", MessageBoxButtons.OK);
      } // Catch
    } // Process One Directory for data files

    /// <summary>
    /// Replaces the buffer with the file's usable lines, each ending in '\r'. Lines without a tab
    /// are decrypted first. Lines with fewer than 14 tab-separated fields are dropped. Returns 0
    /// for a missing or unreadable file, or when cancelled.
    /// </summary>
    internal int ReadFileToMainSBuilder(string FileName)
    { // Read a File - return number of Lines read
      if (!File.Exists(FileName))
        return 0;
      MainSBuilder.Length = 0; // Erase contents - fast
      const int MinItems = 14;
      int LinesRead, LinesReadData;
      char[] TabDelim;
      try
      { // Begin Try
        LinesReadData = 0;
        // Read the file
        TabDelim = new char[] { '\t' };
        using (StreamReader sr = new StreamReader(FileName))
        { // Using
          LinesRead = 0;
          while (sr.Peek() >= 0)
          { // Read all lines
            ++LinesRead;
            // Checks for cancel on every 16th line (16, 32, 48...) to limit the cost of DoEvents.
            if ((LinesRead & 0xF) == 0 )
              if (!CheckEvents())
                return 0;
            string EncS = sr.ReadLine();
            if (EncS == null)
              continue;
            string MainLine;
            // Decrypt only lines without tabs
            if (!EncS.Contains("\t"))
              MainLine = MForm.LicenseEncrypt.DecryptString(EncS);
            else
              MainLine = EncS;
            if (MainLine.Length < MinItems)
              continue;
            string[] MainItems = MainLine.Split(TabDelim);
            if (MainItems.Length < MinItems)
              continue;
            // ReadLine strips line ends, so '\r' can serve as the record separator that is split
            // on later.
            MainSBuilder.Append(MainLine + "\r");
            ++LinesReadData;
          } // Read each file
        } // Using
      } // End Try
      catch (Exception ex)
      { // Catch
        ShowStatus("Could not read the file:");
        ShowStatus(FileName);
        ShowStatus(ex.Message);
        return 0;
      } // Catch
      return LinesReadData;
    } // Read a File - return number of lines read

    /// <summary>
    /// Writes one file for each distinct station. One pass collects the names, then each station
    /// gets a full pass over all lines. Returns false on cancel or error.
    /// </summary>
    private bool WriteMainSBuilderToFiles(string FileName)
    { // Write output file(s)
      try
      { // Begin try
        int LinesChecked = 0;
        // Get Stations
        SortedDictionary<string, int> AllStationNamesSD = new SortedDictionary<string, int>();
        char[] TabDelim, ReDelim;
        TabDelim = new char[] { '\t' };
        ReDelim = new char[] { '\r' };
        // The trailing '\r' leaves an empty last element, which the length check skips.
        string[] DataLinesSA = MainSBuilder.ToString().Split(ReDelim);
        if (DataLinesSA.Length < 1)
          return true;
        for (int i = 0; i < DataLinesSA.Length; ++i)
        { // Loop through
          ++LinesChecked;
          if ((LinesChecked & 0xF) == 0)
            if (!CheckEvents())
              return false;
          string OneLine = DataLinesSA[i];
          if (OneLine.Length < 2)
            continue;
          string[] MainItems = OneLine.Split(TabDelim);
          if (MainItems.Length < 2)
            continue;
          string StationName= MainItems[0].Trim();
          // The trimmed first field is the station key. The sorted dictionary keeps each name once
          // and sets the output order.
          AllStationNamesSD[StationName] = 1;
        } // Loop through
        foreach (KeyValuePair<string, int> OnePair in AllStationNamesSD)
        { // Loop through Station Names
          if (!CheckEvents())
            return false;
          ShowStatus("Writing data for: " + OnePair.Key);

          string OutFileName = "";
          // For station "North Hill", "AllStations_X.txt" becomes "GGStation_North_Hill_X.txt"
          // once spaces are replaced. Any existing file with that name is overwritten.
          OutFileName = System.IO.Path.GetFileName(FileName).Replace("AllStations_", "GGStation_" + OnePair.Key + "_");
          OutFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FileName), OutFileName.Replace(" ", "_"));

          // Write Output File
          using (StreamWriter sw = new StreamWriter(OutFileName))
          { // Using
            for (int i = 0; i < DataLinesSA.Length; ++i)
            { // Loop through
              ++LinesChecked;
              if ((LinesChecked & 0xF) == 0)
                if (!CheckEvents())
                  return false;
              string OneLine = DataLinesSA[i];
              if (OneLine.Length < 2)
                continue;
              string[] MainItems = OneLine.Split(TabDelim);
              if (MainItems.Length < 2)
                continue;
              string StationName = MainItems[0].Trim();
              if (OnePair.Key != StationName)
                continue;
              // Lines are written as read, untrimmed. Only the comparison uses the trimmed name.
              sw.WriteLine(OneLine);
            } // Loop through
          } // Using
        } // Loop through Station Names
      } // End try
      catch (Exception e)
      { // Catch
        ShowStatus("Error in WriteMainSBuilderToFiles():");
        ShowStatus(FileName);
        ShowStatus(e.Message);
        return false;
      } // Catch
      return true;
    } // Write output file(s)

    private void ConvertAllStationsFilesForm_KeyDown(object sender, KeyEventArgs e)
    { // Check For escape
      // KeyPreview is on, so Escape reaches the form even when the text box has focus.
      if (e.KeyCode == Keys.Escape)
        Cancelled = true;
    } // Check For escape

    private void ConvertAllStationsFilesForm_Shown(object sender, EventArgs e)
    { // Shown
      if (!FormShownOnce)
      { // Show for first time
        FormShownOnce = true;
        // Starting from Shown lets the window paint before the long conversion begins.
        StartConversion();
      } // Show for first time
    } // Shown

    private void StartConversion()
    { // Start conversion
      ShowStatus("Starting file conversion...");

      string Path = MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalStationData\\";

      ProcessOneDirectoryForAllFiles(Path, "AllStations_*.txt");
      // After a cancel this logs "Cancelled." again and skips the finish message.
      if (!CheckEvents())
        return;

      ShowStatus(" "); ShowStatus(" "); ShowStatus(" ");
      ShowStatus("Finished file conversion.");
    } // Start conversion

    private void cancelToolStripMenuItem_Click(object sender, EventArgs e)
    { // Cancel All Conversion Processing
      Cancelled = true;
    } // Cancel All Conversion Processing

    #endregion // Form Functions
  }
}
