/*
 * Carries the main window's server requests for station history, average-graph data, daily files,
 * text validation codes and file uploads to RNMessageForm, and feeds the reply lines back into
 * Stations and AvgGraphData. Each outgoing request first returns quietly if RNMessageForm is null
 * or the application is shutting down, and the data requests also need SubscriptionLevel of at
 * least 10 and GlobalProps reporting the join. Data requests show a wait form before handing off,
 * and the reply handlers parse each line and then show or refresh the matching form. Each cached
 * form is reused while open and rebuilt once disposed. The remaining members are menu, button and
 * timer handlers.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;

namespace TelvoTor
{
    public partial class MainForm : Form
    {
    /// <summary>
    /// When GetNewData is false and Stations says no new hourly data can be fetched for the
    /// station, the stored data is shown as a graph or a spreadsheet, depending on ShowGraph, and
    /// nothing is sent. Otherwise the wait form is put up before RNMessageForm starts, so it is
    /// visible while the download runs.
    /// </summary>
    internal void StartSendingForHourlyHistory(
        string StationNameToGet,
        bool GetNewData, 
        bool ShowGraph)
    {
        if (RNMessageForm == null)
            return ;
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (GlobalProps.GetHasJoinedCysaNia() == false)
            return ;
        if (GetNewData == false && Stations.CanDownloadHourlyHistoryDataByName(StationNameToGet) == false)
        {
            if (ShowGraph)
                Stations.ShowHistoryGraphByName(StationNameToGet) ;
            else
                Stations.ShowHistorySpreadsheetByName(StationNameToGet) ;
            return ;
        }
        ShowHistoryWaitForm("Downloading historical data...");
        RNMessageForm.StartSendingForHourlyHistory(StationNameToGet, ShowGraph) ;
    }

    /// <summary>
    /// Uses the same gates and cache rule as the hourly history request, but asks AvgGraphData
    /// whether new data can be fetched and falls back to showing the existing average graph.
    /// </summary>
    internal void StartSendingForAverageGraph(bool GetNewData)
    {
        if (RNMessageForm == null)
            return ;
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (GlobalProps.GetHasJoinedCysaNia() == false)
            return ;
        if (GetNewData == false && AvgGraphData.CanDownloadNewData() == false)
        {
            ShowAvgGraphForm() ;
            return ;
        }
        ShowHistoryWaitForm("Downloading Average Graph data...");
        RNMessageForm.StartSendingForAverageGraph() ;
    }

    /// <summary>
    /// The form is rebuilt when it is null or disposed, for example after the user closed it.
    /// UpdateGraph runs before Show so the window opens with current data, and CheckSendFTP runs
    /// only after the form is shown and restored.
    /// </summary>
    internal void ShowAvgGraphForm()
    {
        if (AvgGraphForm == null)
            AvgGraphForm = new AverageGraphForm(this) ;
        if (AvgGraphForm.IsDisposed)
            AvgGraphForm = new AverageGraphForm(this) ;
        AvgGraphForm.UpdateGraph() ;
        AvgGraphForm.Show() ;
        if (AvgGraphForm.WindowState == FormWindowState.Minimized)
            AvgGraphForm.WindowState = FormWindowState.Normal ;
        AvgGraphForm.CheckSendFTP() ;
    }

    /// <summary>
    /// Returns false when there is no message form or shutdown has begun, so callers then treat
    /// history as not busy.
    /// </summary>
    internal bool CheckCurrentHistoryIsBusy()
    {
        if (RNMessageForm == null)
            return false ;
        if (ShuttingDown)
            return false ;
        return RNMessageForm.CheckCurrentHistoryIsBusy() ;
    }

    /// <summary>
    /// Null lines and low subscription levels are dropped silently, and only the line is passed on
    /// to Stations.
    /// </summary>
    internal void UpdateFromCurrentHistoryMessages(string CPMHistoryLine, CysaNiaMessageForm MsgForm)
    {
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (CPMHistoryLine == null)
            return ;
        Stations.UpdateFromCurrentHistoryMessages(CPMHistoryLine) ;
    }

    internal void UpdateFromHourlyHistoryMessages(string HistoryLine, CysaNiaMessageForm MsgForm)
    {
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (HistoryLine == null)
            return ;

        Stations.UpdateFromHourlyHistoryMessages(HistoryLine) ;
    }

    /// <summary>
    /// A reply line holds the station name and the file data separated by '$'. For example
    /// "StationA$NoData" splits into ["StationA","NoData"] and only a message box appears, while a
    /// line without '$' gives one part and a status message. Parts after the second are not read.
    /// </summary>
    internal void UpdateFromDailyFileMessages(string DailyFileLine, CysaNiaMessageForm MsgForm)
    {
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (DailyFileLine == null)
            return ;
        string[] Parts = DailyFileLine.Split('$') ;
        if (Parts.Length < 2)
        {
            ShowRNMsgStatus("Bad Daily File Line.") ;
            return ;
        }
        string SName = Parts[0] ;
        string FileData = Parts[1] ;
        if (FileData == "NoData")
        {
            string TempS = "There was no data found for " + SName + " for the date selected." ;
            MessageBox.Show(TempS, MainForm.MessageBoxTitle, MessageBoxButtons.OK);
            return ;
        }

        ShowRNMsgStatus("SName: " + SName) ;
        Stations.UpdateDailyFileLineByName(SName, FileData) ;
    }

    private void convertToDailyFilesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Stations.ConvertToDailyFiles() ;
    }

    /// <summary>
    /// Only an explicit No cancels. Otherwise the setup program is started from the application's
    /// startup folder.
    /// </summary>
    private void instalFTDIDriverToolStripMenuItem_Click(object sender, EventArgs e)
    {
        string InstMsg = "" ;
        InstMsg = "This will install the device driver software for the FTDI cable. If you are not using the FTDI cable click No. To install it click Yes." + "\r\n" + "\r\n" ;
        InstMsg += "The FTDI Device Driver software comes from Future Technology Devices International, LTD.  It is not a product of Torradex and Torradex can not provide technical support for it. For more on the FTDI device driver software see:" + "\r\n" + "\r\n" ;
        InstMsg += "http://www.ftdichip.com/Drivers/VCP.htm" ;
        if (DialogResult.No == MessageBox.Show(InstMsg, MainForm.MessageBoxTitle, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            return ;
        string FilePath = Application.StartupPath + "\\CDM20830_Setup.exe" ;
        StartProgramOrFile(FilePath, true) ;
    }

    /// <summary>
    /// Reuses the history wait form unless it is null or disposed. The text is set after Show, and
    /// BringToFront keeps the form above the main window.
    /// </summary>
    internal void ShowHistoryWaitForm(string ShowText)
    {
        if (HistoryWaitForm == null)
            HistoryWaitForm = new PleaseWaitForm();
        if (HistoryWaitForm.IsDisposed)
            HistoryWaitForm = new PleaseWaitForm();
        HistoryWaitForm.Show() ;
        HistoryWaitForm.SetMainText(ShowText);
        if (HistoryWaitForm.WindowState == FormWindowState.Minimized)
            HistoryWaitForm.WindowState = FormWindowState.Normal ;
        HistoryWaitForm.BringToFront();
    }

    /// <summary>
    /// Setting the field to null after Dispose makes the next ShowHistoryWaitForm build a fresh
    /// form.
    /// </summary>
    internal void FreeHistoryWaitForm()
    {
        if (HistoryWaitForm != null)
        {
            HistoryWaitForm.Hide() ;
            HistoryWaitForm.Dispose() ;
            HistoryWaitForm = null ;
        }
    }

    /// <summary>
    /// Unlike the history requests, there is no cached-data check, so a request goes out whenever
    /// the gates pass.
    /// </summary>
    internal void StartSendingForDailyFile(string FileToGet)
    {
        if (RNMessageForm == null)
            return ;
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (GlobalProps.GetHasJoinedCysaNia() == false)
            return ;
        ShowDailyFileWaitForm("Downloading daily data...");
        RNMessageForm.StartSendingForDailyFile(FileToGet) ;
    }

    /// <summary>
    /// The phone number is read from GlobalProps at call time.
    /// </summary>
    internal void StartGetTextValidCode()
    {
        if (RNMessageForm == null)
            return ;
        if (ShuttingDown)
            return ;
        RNMessageForm.StartGetTextValidCode(GlobalProps.GetTextPhonePr()) ;
    }

    internal void StartSendTextValidCode(string Code)
    {
        if (RNMessageForm == null)
            return ;
        if (ShuttingDown)
            return ;
        RNMessageForm.StartSendTextValidCode(Code) ;
    }

    internal void SendFileToServer(string Key, string FullPath)
    {
        if (RNMessageForm == null)
            return ;
        if (ShuttingDown)
            return ;
        RNMessageForm.StartSendingWebFile(Key, FullPath) ;
    }

    /// <summary>
    /// Kept separate from the history wait form, so freeing one download's wait form leaves the
    /// other open.
    /// </summary>
    internal void ShowDailyFileWaitForm(string ShowText)
    {
        if (DailyFileWaitForm == null)
            DailyFileWaitForm = new PleaseWaitForm();
        if (DailyFileWaitForm.IsDisposed)
            DailyFileWaitForm = new PleaseWaitForm();
        DailyFileWaitForm.Show() ;
        DailyFileWaitForm.SetMainText(ShowText);
        if (DailyFileWaitForm.WindowState == FormWindowState.Minimized)
            DailyFileWaitForm.WindowState = FormWindowState.Normal ;
        DailyFileWaitForm.BringToFront();
    }

    internal void FreeDailyFileWaitForm()
    {
        if (DailyFileWaitForm != null)
        {
            DailyFileWaitForm.Hide() ;
            DailyFileWaitForm.Dispose() ;
            DailyFileWaitForm = null ;
        }
    }

    private void HistoricalGraphButton_Click(object sender, EventArgs e)
    {
        historicalGraphToolStripMenuItem_Click(sender, e) ;
    }

    /// <summary>
    /// The timer is stopped before the modal question. This stops later ticks from raising the
    /// prompt again while it is open, and the prompt is asked only once per timer start whatever
    /// the answer.
    /// </summary>
    private void GG4ImportTimer_Tick(object sender, EventArgs e)
    {
        GG4ImportTimer.Stop() ;
        string Msg = "Would you like to import old GG4 data?";
        if (DialogResult.Yes != MessageBox.Show(Msg, "Radiation Network", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            return ;
        DoGG4Import() ;
    }

    private void checkForNewVersionsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        CheckVersionDate(true, false) ;
    }

    private void privacyPolicyToolStripMenuItem_Click(object sender, EventArgs e)
    {
        GoToWebSite("http://www.sensor-map.example/PrivacyPolicy.htm") ;
    }

    /// <summary>
    /// The wait form covers the parse in AddFromServerLine. It is freed before the average graph is
    /// shown with the new data.
    /// </summary>
    internal void UpdateFromAverageGraphMessages(string AvgGraphLine)
    {
        if (ShuttingDown)
            return ;
        if (SubscriptionLevel < 10)
            return ; 
        if (AvgGraphLine == null)
            return ;
        ShowHistoryWaitForm("Updating data...");
        AvgGraphData.AddFromServerLine(AvgGraphLine) ;
        FreeHistoryWaitForm() ;
        ShowAvgGraphForm() ;
    }

    /// <summary>
    /// Rows are filled before Show, so the spreadsheet never opens empty or stale. Like the graph
    /// form, it is rebuilt once disposed.
    /// </summary>
    internal void ShowAverageSpreadSheetForm()
    {
        if (AvgSSForm == null)
            AvgSSForm = new AverageSpreadsheetForm(this);
        if (AvgSSForm.IsDisposed)
            AvgSSForm = new AverageSpreadsheetForm(this);
        AvgSSForm.FillRows() ;
        AvgSSForm.Show();
        if (AvgSSForm.WindowState == FormWindowState.Minimized)
            AvgSSForm.WindowState = FormWindowState.Normal;
        AvgSSForm.BringToFront();
    }

    private void testHTTPToolStripMenuItem_Click(object sender, EventArgs e)
    {
        TestHTTPForm TheForm = new TestHTTPForm() ;
        TheForm.Show() ;
    }

    /// <summary>
    /// The designer components are released only on an explicit dispose, and the base Form cleanup
    /// always runs afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose() ;
        base.Dispose(disposing) ;
    }
    }
}
