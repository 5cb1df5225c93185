/*
 * Runs the main form's e-mail, graph upload, help, tips, update-check, about and alert-log
 * features end to end, with each test driving private handlers by name through Priv and answering
 * any dialogs they raise through Dialogs. Each test builds a TestProgram, which supplies the data
 * directory whose ProgramDataOnly and MyData files the assertions then read back, so what a dialog
 * saved is checked on disk rather than only in memory. Network features talk to local endpoints:
 * FakeSmtp takes one SMTP session, a Python FTP server process receives uploads, and FakeWeb and
 * FakeOpener record HTTP requests and browser launches. Ports from LocalServer.FreePort with
 * nothing listening on them are used where a connection failure is wanted. The helpers at the end
 * build the grid rows, recipients, worker arguments and FTP records that the tests share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// E-mail alerts, graph upload, help pages, tips, update check, about and the alert log:
    /// Send Alerts by E-mail/Text, Upload Graph, the Help menu and View › Alert Log.
    /// </summary>
    public class MailUploadAndHelpJobsTests
    {
        // The e-mail dialog's OK stores the SMTP settings (port 587 by default) and the
        // recipient rows in ProgramDataOnly/EMailRecords.txt.
        [Fact]
        public void EMailConfigOK_StoresSettingsAndRecipients()
        {
            // Disposing the TestProgram at the end of the using block ends the test's program
            // instance.
            using (TestProgram P = new TestProgram())
            {
                // AnswerWith waits for the EMailConfigForm that the menu handler opens and fills
                // it in from inside the callback, so OK is clicked while the dialog is still up.
                Dialogs.AnswerWith<EMailConfigForm>(() => Priv.Click(P.Form, "sendAlertsByEMailToolStripMenuItem_Click"), F =>
                {
                    Box(F, "MailServerTextBox").Text = "smtp.mail.test";
                    Box(F, "PasswordTextBox").Text = "secret";
                    Box(F, "FromAddressTextBox").Text = "me@mail.test";
                    Box(F, "UserIDTextBox").Text = "me@mail.test";
                    Box(F, "DomainTextBox").Text = "mail.test";
                    ((NumericUpDown)Priv.Get(F, "DelayNumericUpDown")).Value = 12;
                    ((CheckBox)Priv.Get(F, "EnableSendingCheckBox")).Checked = true;
                    // The grid columns are name, address and Send flag; the second row's
                    // lower-case "no" is there to show that OK normalises it.
                    SetRow(F, 0, "Ann Alert", "ann@mail.test", "Yes");
                    SetRow(F, 1, "Bob", "bob@mail.test", "no");
                    Priv.Click(F, "OKButton_Click");
                });

                // No port is typed in this test, so the "EMailPort: 587" line checked below is the
                // dialog's default.
                string Props = File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/GlobalProperties.txt");
                foreach (string Line in new[] { "EMailSMTPServer: smtp.mail.test", "EMailFromAddress: me@mail.test",
                    "EMailDomain: mail.test", "EMailPort: 587", "EMailCycleDelay: 12", "EMailEnableSending: Yes" })
                    Assert.Contains(Line, Props);
                // Each recipient line is name, address and Send joined by tabs with a trailing
                // tab, and "no" comes back as "No"; the file also ends with a line holding a
                // single space, which this exact comparison pins.
                Assert.Equal(new[] { "Ann Alert\tann@mail.test\tYes\t", "Bob\tbob@mail.test\tNo\t", " " },
                    File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/EMailRecords.txt"));
                // The first row is enabled with "Yes", so it is also the first valid address
                // chosen for sending.
                Assert.Equal("ann@mail.test", P.Form.MailData.GetFirstValidAddressToSend());
            }
        }

        // E-mail dialog rules: an out-of-range port falls back to 587; with no enabled recipient, OK
        // turns sending off and says so, but still writes the recipient file.
        [Fact]
        public void EMailConfigOK_NoEnabledRecipient_DisablesSendingAndFixesPort()
        {
            // The form is built directly on the program's main form rather than through the menu,
            // so no AnswerWith is needed and OK is clicked from the test itself.
            using (TestProgram P = new TestProgram())
            using (EMailConfigForm F = new EMailConfigForm(P.Form))
            {
                // 70000 is above the highest TCP port, 65535, so OK replaces it with 587, as the
                // port assertion below checks.
                Box(F, "PortTextBox").Text = "70000";
                ((CheckBox)Priv.Get(F, "EnableSendingCheckBox")).Checked = true;
                // The only filled row has Send "No", so even with the enabled box ticked there is
                // no recipient to send to.
                SetRow(F, 0, "Zed", "zed@mail.test", "No");
                SetRow(F, 1, "", "", "");

                // Answer collects the text of every message box raised while the click runs, which
                // is how the warning below is found.
                List<string> Seen = Dialogs.Answer(() => Priv.Click(F, "OKButton_Click"));

                Assert.Contains(Seen, s => s.Contains("no valid and enabled e-mail addresses"));
                // P.Props is read straight after OK, so these two assertions check the settings
                // object, not only the file.
                Assert.False(P.Props.GetEMailEnableSending());
                Assert.Equal("587", P.Props.GetEMailPort());
                Assert.Equal("Zed\tzed@mail.test\tNo\t",
                    File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/EMailRecords.txt")[0]);
            }
        }

        // Behind the licence check: the alert e-mail worker talks SMTP to the server
        // (EHLO, AUTH LOGIN, MAIL, RCPT for the first enabled address and the enabled CC,
        // DATA with the CPM) and logs success.
        [Fact]
        public void AlertMailWorker_SendsCPMToEnabledRecipients()
        {
            // The listener picks a free loopback port itself, and that port is passed into the
            // program's properties so the worker connects to it.
            using (FakeSmtp Server = new FakeSmtp())
            using (TestProgram P = new TestProgram("EMailSMTPServer: 127.0.0.1", "EMailPort: " + Server.Port,
                "EMailUserID: me@mail.test", "EMailPassword: pw", "EMailFromAddress: me@mail.test",
                "EMailDomain: mail.test", "PersonMonitoring: Pat", "StationName: Stn"))
            using (SendMailForm F = new SendMailForm(P.Form))
            {
                // Three recipients give the worked case: the first enabled address becomes the To
                // address, the disabled middle one is left out entirely, and the third enabled one
                // goes on the CC lines.
                AddRecipient(P, "Ann", "ann@mail.test", "Yes");
                AddRecipient(P, "Off", "off@mail.test", "No");
                AddRecipient(P, "Cy", "cy@mail.test", "Yes");

                // The worker is started directly with a hand-built argument, which skips the
                // licence check that StartSending applies before it would start the worker.
                BackgroundWorker W = (BackgroundWorker)Priv.Get(F, "MailBackgroundWorker");
                W.RunWorkerAsync(WorkerInfoAsSendMailFormBuildsIt(P, 1234));
                // The wait ends when the worker is no longer busy, with a limit of 30000 ms.
                Dialogs.PumpUntil(() => !W.IsBusy, 30000);
                // Finish lets the server thread reach the end of the session, so Got holds every
                // line before the assertions read it.
                Server.Finish();

                string Log = Box(F, "MainTextBox").Text;
                Assert.Contains("SMTPSend returned true.", Log);
                Assert.Contains("AUTH LOGIN", Server.Got);
                // Under AUTH LOGIN the user ID travels Base64-encoded, so the test looks for the
                // encoded form of the configured user ID among the received lines.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("me@mail.test")), Server.Got);
                Assert.Contains("RCPT TO:<ann@mail.test>", Server.Got);
                Assert.Contains("RCPT TO:<cy@mail.test>", Server.Got);
                Assert.DoesNotContain("off@mail.test", Server.Got);
                // The CC header pairs the recipient's name with the address in angle brackets.
                Assert.Contains("Cc: Cy <cy@mail.test>", Server.Got);
                Assert.Contains("Monitoring Station: Stn", Server.Got);
                // ToString("N0") follows the current culture, so 1234 is expected with that
                // culture's group separator, for example "1,234" under en-US.
                Assert.Contains("Radiation Level: " + 1234.ToString("N0"), Server.Got);
                Assert.Contains("QUIT", Server.Got);
            }
        }

        // A failed send brings up the "E-mail Status" log by itself, and Help ›
        // Troubleshoot E-Mail Alerts shows the same log again after it was closed.
        [Fact]
        public void TroubleshootEMail_ShowsTheSendLog()
        {
            // The port comes from FreePort with nothing listening on it, so any connection attempt
            // fails.
            using (TestProgram P = new TestProgram("EMailEnableSending: Yes", "EMailSMTPServer: 127.0.0.1",
                "EMailPort: " + LocalServer.FreePort(), "PersonMonitoring: Pat", "StationName: Stn"))
            {
                AddRecipient(P, "Ann", "ann@mail.test", "Yes");
                // With sending enabled and one enabled recipient, this call creates the
                // SendMailForm held in MailAlertForm even though demo mode stops it before
                // sending.
                Priv.Call(P.Form, "CheckAndSendEMailAlerts");
                SendMailForm F = (SendMailForm)Priv.Get(P.Form, "MailAlertForm");
                // Demo mode: StartSending stops at the licence check, so nothing is logged.
                Assert.Equal("", Box(F, "MainTextBox").Text);

                // As in the previous test, the worker is run by hand to get past the licence
                // check, here so that a failed send is logged.
                BackgroundWorker W = (BackgroundWorker)Priv.Get(F, "MailBackgroundWorker");
                W.RunWorkerAsync(WorkerInfoAsSendMailFormBuildsIt(P, 500));
                // The wait also requires the form to be visible, since a failed send shows the log
                // without any user action.
                Dialogs.PumpUntil(() => !W.IsBusy && F.Visible, 30000);
                Assert.True(F.Visible);
                // Closing must not dispose the form: the menu click below has to find the very
                // same instance, still holding its log text.
                F.Close();
                Assert.False(F.Visible);

                Priv.Click(P.Form, "troubleshootEmailAlertsToolStripMenuItem_Click");

                // Same checks object identity, so the troubleshoot menu reuses the held form
                // instead of building a new one.
                Assert.Same(F, Priv.Get(P.Form, "MailAlertForm"));
                Assert.True(F.Visible);
                Assert.Equal("E-mail Status", F.Text);
                Assert.Contains("Could not connect to: 127.0.0.1", Box(F, "MainTextBox").Text);
                Assert.Contains("SMTPSend returned false.", Box(F, "MainTextBox").Text);
                // Hiding the form before the TestProgram is disposed keeps it from being left
                // visible.
                F.Hide();
            }
        }

        // User Setup › Upload Graph's OK stores the FTP settings and the
        // "Main Graph" record, which a new FTPManagerForm reads back from FTPRecords.txt.
        [Fact]
        public void UploadGraphConfigOK_StoresMainGraphRecordAndFTPSettings()
        {
            // The menu handler opens FTPConfigFileSendForm, which AnswerWith fills in and
            // confirms.
            using (TestProgram P = new TestProgram())
            {
                Dialogs.AnswerWith<FTPConfigFileSendForm>(() => Priv.Click(P.Form, "configureGraphUploadingToolStripMenuItem_Click"), F =>
                {
                    // Host and port are typed together in one field as host:port.
                    Box(F, "ServerTextBox").Text = "127.0.0.1:2121";
                    Box(F, "LoginNameTextBox").Text = "telvotor";
                    Box(F, "PasswordTextBox").Text = "telvotor-ftp";
                    ((CheckBox)Priv.Get(F, "EnableAllFTPSendCheckBox")).Checked = true;
                    // The space in this file name is turned into an underscore when saved, giving
                    // My_Graph.jpg, as asserted below.
                    Box(F, "SendToFileNameTextBox").Text = "My Graph.jpg";
                    Box(F, "SendToDirectoryTextBox").Text = "graphs";
                    ((NumericUpDown)Priv.Get(F, "FrequencyNumericUpDown")).Value = 7;
                    Priv.Click(F, "OKButton_Click");
                });

                // The FTP login settings go to GlobalProperties.txt, while the per-upload record
                // goes to a separate records file.
                string Props = File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/GlobalProperties.txt");
                foreach (string Line in new[] { "FTPServer: 127.0.0.1:2121", "FTPLoginName: telvotor",
                    "FTPPassword: telvotor-ftp", "FTPEnableSending: Yes" })
                    Assert.Contains(Line, Props);
                // A new FTPManagerForm is built so the record is read back from disk rather than
                // from the manager the program already holds.
                using (FTPManagerForm Fresh = new FTPManagerForm(P.Form))
                {
                    FTPPropertiesRec R = Fresh.GetFTPRecordByName("Main Graph");
                    Assert.Equal("Main Graph", R.KeyName);
                    Assert.Equal("My_Graph.jpg", R.SendToFileName);
                    Assert.Equal("graphs", R.SendToDirectory);
                    // The source path is not taken from the dialog; it always ends in the main
                    // graph's file name.
                    Assert.EndsWith("GGGraph.jpg", R.SourceFullPath);
                    Assert.Equal(7, R.Frequency);
                    Assert.True(R.Enabled);
                }
            }
        }

        // Once the interval has passed, CheckAndStartFTP saves the main
        // graph and uploads it; the same file arrives at an FTP server on 127.0.0.1.
        [Fact]
        public void AutomaticUpload_SendsMainGraphToFTPServer()
        {
            // The port is picked before the server process starts, and the same port goes both to
            // the server's command line and to the FTPServer property.
            int Port = LocalServer.FreePort();
            string Folder = NewTempDir();
            // StartFtpServer returns only after the port accepts connections, so the upload cannot
            // race the server's start-up.
            using (Process Ftp = StartFtpServer(Port, Folder))
            {
                try
                {
                    using (TestProgram P = new TestProgram("FTPServer: 127.0.0.1:" + Port, "FTPLoginName: telvotor",
                        "FTPPassword: telvotor-ftp", "FTPEnableSending: Yes"))
                    {
                        // The default Main Graph record is stored first, because CheckAndStartFTP
                        // acts on stored records.
                        P.Form.FTPMgrForm.UpdateFTPRecord(MainGraphRecord(P));

                        P.Form.CheckAndStartFTP();
                        // A non-null SendForm on the record shows that an upload was started.
                        FTPSendForm S = P.Form.FTPMgrForm.GetFTPRecordByName("Main Graph").SendForm;
                        Assert.NotNull(S);
                        Dialogs.PumpUntil(() => !S.ThreadIsBusy(), 30000);

                        string Saved = TestProgram.DataDir + "ProgramDataOnly/GGGraph.jpg";
                        Assert.True(TestProgram.IsJpeg(Saved), "GGGraph.jpg is a JPEG");
                        // The second argument is the manager's log, shown only if the assertion
                        // fails, to explain why no file arrived.
                        Assert.True(File.Exists(Folder + "/GGGraph.jpg"), Box(P.Form.FTPMgrForm, "MainTextBox").Text);
                        // A byte-for-byte comparison shows the uploaded file is exactly the JPEG
                        // that was saved locally.
                        Assert.Equal(File.ReadAllBytes(Saved), File.ReadAllBytes(Folder + "/GGGraph.jpg"));
                    }
                }
                finally
                {
                    // Cleanup runs even when an assertion fails: the server is killed first so its
                    // folder and log file are no longer in use when they are deleted.
                    Ftp.Kill();
                    Ftp.WaitForExit(5000);
                    Directory.Delete(Folder, true);
                    File.Delete(Folder + ".log");
                }
            }
        }

        // Upload rules: nothing is saved or sent while FTP sending is off, while the record is
        // disabled, or before Frequency minutes have passed since the last upload.
        [Fact]
        public void AutomaticUpload_Gates()
        {
            // FTP sending starts off, which is the first gate checked; the port has no server, so
            // an upload that slipped through would not reach anything.
            using (TestProgram P = new TestProgram("FTPServer: 127.0.0.1:" + LocalServer.FreePort(), "FTPEnableSending: No"))
            {
                // Each gate is shown by GGGraph.jpg never appearing, because the graph is only
                // saved when an upload goes ahead.
                string Graph = TestProgram.DataDir + "ProgramDataOnly/GGGraph.jpg";
                FTPPropertiesRec R = MainGraphRecord(P);
                P.Form.FTPMgrForm.UpdateFTPRecord(R);
                P.Form.CheckAndStartFTP();
                Assert.False(File.Exists(Graph), "sending off");

                // Each step opens one gate and closes the next, and the same record object is
                // changed and stored again with UpdateFTPRecord each time.
                P.Props.SetFTPEnableSending(true);
                R.Enabled = false;
                P.Form.FTPMgrForm.UpdateFTPRecord(R);
                P.Form.CheckAndStartFTP();
                Assert.False(File.Exists(Graph), "record disabled");

                R.Enabled = true;
                P.Form.FTPMgrForm.UpdateFTPRecord(R);
                ((ECTime)Priv.Get(P.Form, "LastFTPSendTime")).SetToNow();
                // The last upload time is now and Frequency is 5 minutes, so zero minutes have
                // passed and the check must do nothing.
                P.Form.CheckAndStartFTP();
                Assert.False(File.Exists(Graph), "interval not passed");
                // No SendForm on the record confirms that no upload was started, not just that the
                // graph was not saved.
                Assert.Null(P.Form.FTPMgrForm.GetFTPRecordByName("Main Graph").SendForm);
            }
        }

        // Help › Troubleshoot FTP Upload shows FTPManagerForm with the upload log,
        // including a failed upload's error.
        [Fact]
        public void TroubleshootFTP_ShowsUploadLog()
        {
            // Sending is on but nothing listens on the port, so the upload fails and its error is
            // logged.
            using (TestProgram P = new TestProgram("FTPServer: 127.0.0.1:" + LocalServer.FreePort(), "FTPEnableSending: Yes"))
            {
                // Three arbitrary bytes serve as the graph file, since this test only needs a file
                // to send, not a real image.
                File.WriteAllBytes(TestProgram.DataDir + "ProgramDataOnly/GGGraph.jpg", new byte[] { 1, 2, 3 });
                P.Form.FTPMgrForm.UpdateFTPRecord(MainGraphRecord(P));
                // SendFTPByName starts the upload directly, without CheckAndStartFTP's enable and
                // interval gates.
                P.Form.FTPMgrForm.SendFTPByName("Main Graph");
                FTPSendForm S = P.Form.FTPMgrForm.GetFTPRecordByName("Main Graph").SendForm;
                Dialogs.PumpUntil(() => !S.ThreadIsBusy(), 30000);

                // The troubleshoot menu only shows the manager form; the log lines below were
                // written during the upload.
                Priv.Click(P.Form, "troubleshootFTPToolStripMenuItem_Click");

                string Log = Box(P.Form.FTPMgrForm, "MainTextBox").Text;
                Assert.True(P.Form.FTPMgrForm.Visible);
                Assert.Contains("Saved the upload settings for Main Graph.", Log);
                Assert.Contains("Starting the upload of Main Graph.", Log);
                Assert.Contains("Main Graph: Error: ", Log);
                Assert.Contains("Main Graph: FTP background thread ended.", Log);
                P.Form.FTPMgrForm.Hide();
            }
        }

        // Each help/web menu hands its page's URL on to the browser
        // (through GoToWebSite; Mono's failure message also carries the URL).
        [Fact]
        public void WebPageMenus_HandOnTheirURLs()
        {
            // FakeOpener is created first, so it is already recording by the time any menu is
            // clicked.
            using (FakeOpener Opener = new FakeOpener())
            using (TestProgram P = new TestProgram())
            {
                var Pages = new[]
                {
                    new[] { "helpNarrativeToolStripMenuItem_Click", "http://www.monitorsite.example/GG5StdHelpNarrative.htm" },
                    new[] { "goToWebSiteToolStripMenuItem_Click", "http://www.detector-shop.example" },
                    new[] { "troubleshootDataCablesToolStripMenuItem_Click", "http://www.geigersupport.example/DataCables.htm" },
                    new[] { "licenseAgreementToolStripMenuItem_Click", "http://www.monitorsite.example/LicenseGGStd.htm" },
                    new[] { "privacyPolicyToolStripMenuItem_Click", "http://www.sensor-map.example/PrivacyPolicy.htm" },
                    new[] { "readMeToolStripMenuItem_Click", "http://www.monitor-hub.example/GG5StdReadme.htm" },
                };
                // Each pair is a handler name and the URL it must hand on; Contains allows the
                // launch text to carry more than the bare URL.
                foreach (string[] Page in Pages)
                    Assert.Contains(Page[1], Opener.Launched(() => Priv.Click(P.Form, Page[0])));
            }
        }

        // Help › Did You Know says the tips are not downloaded yet without the file;
        // with it, it shows the tips in sequence, closing one advancing to the next.
        [Fact]
        public void DidYouKnow_ShowsTipsFromFile()
        {
            // No tips file exists at first, so the first click only raises the not-downloaded
            // message.
            using (TestProgram P = new TestProgram())
            {
                List<string> Seen = Dialogs.Answer(() => Priv.Click(P.Form, "didYouKnowToolStripMenuItem_Click"));
                Assert.Contains(Seen, s => s.Contains("Tips information has not been downloaded yet."));

                // The blank line between the two tips is skipped: the second tip shown is "Second
                // tip.", not an empty text.
                File.WriteAllLines(TestProgram.DataDir + "ProgramDataOnly/GeigerGraphStdTips.txt",
                    new[] { "First tip.", "", "Second tip." });
                // With the file present the click shows a ShowTipsForm instead of a message box,
                // stored in TipsForm.
                Priv.Click(P.Form, "didYouKnowToolStripMenuItem_Click");
                ShowTipsForm Tips = (ShowTipsForm)Priv.Get(P.Form, "TipsForm");
                Assert.True(Tips.Visible);
                Assert.Equal("First tip.", Box(Tips, "GuideTextBox").Text);

                // Closing the form is what moves the sequence on, so the next click builds a form
                // showing the following tip.
                Tips.Close();
                Priv.Click(P.Form, "didYouKnowToolStripMenuItem_Click");
                Tips = (ShowTipsForm)Priv.Get(P.Form, "TipsForm");
                Assert.Equal("Second tip.", Box(Tips, "GuideTextBox").Text);
                // The last tips form is disposed by hand so it does not outlive the TestProgram.
                Tips.Dispose();
            }
        }

        // The daily check downloads TorradexOptions.txt and the tips file into
        // ProgramDataOnly, then shows the new-version notice for a later "Version Date Std",
        // whose button opens the download page.
        [Fact]
        public void DailyCheck_DownloadsOptionsAndTips_ShowsNewVersionNotice()
        {
            // FakeWeb serves the Pages dictionary and records each request.
            using (FakeWeb Web = new FakeWeb())
            using (FakeOpener Opener = new FakeOpener())
            using (TestProgram P = new TestProgram())
            {
                Web.Pages["/TorradexOptions.txt"] = "Version Date Std: 12/1/2015";
                Web.Pages["/GeigerGraphStdTips.txt"] = "Tip from the web.";
                // The first call only starts the two downloads through the GetHttpForm objects it
                // leaves in these fields.
                Priv.Call(P.Form, "CheckForTipsFile");
                GetHttpForm Options = (GetHttpForm)Priv.Get(P.Form, "TorradexOptionsHttpForm");
                GetHttpForm Tips = (GetHttpForm)Priv.Get(P.Form, "TipsHttpForm");
                // The wait goes on until both downloads report done, limited to 30000 ms.
                Dialogs.PumpUntil(() => Options.GetFileIsDone() && Tips.GetFileIsDone(), 30000);
                // The second call runs after the files exist and compares the downloaded Version
                // Date Std with the program's own, which brings up the notice.
                Priv.Call(P.Form, "CheckForTipsFile");

                Assert.Contains("GET http://www.monitorsite.example/TorradexOptions.txt", Web.Requests);
                Assert.Equal("Version Date Std: 12/1/2015",
                    File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/TorradexOptions.txt"));
                Assert.Equal("Tip from the web.",
                    File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/GeigerGraphStdTips.txt"));
                // The notice is checked for both existence and visibility, as the field may be
                // null when no newer version is found.
                NewVersionReadyForm Notice = (NewVersionReadyForm)Priv.Get(P.Form, "NewVersionForm");
                Assert.True(Notice != null && Notice.Visible, "new-version notice shown");
                Assert.Contains("http://www.geiger-news.example/GG5Download.htm",
                    Opener.Launched(() => Priv.Click(Notice, "GoToDownloadButton_Click")));
                Notice.Dispose();
            }
        }

        // Help › Check for Updates says "up to date" when "Version Date Std" is the
        // program's own date (the Net date is for level 10 only and is ignored here).
        [Fact]
        public void CheckForUpdates_SaysUpToDate()
        {
            using (TestProgram P = new TestProgram())
            {
                // The Std date written here is the program's own date, while the Net date is far
                // later; only the Std line is compared.
                File.WriteAllLines(TestProgram.DataDir + "ProgramDataOnly/TorradexOptions.txt",
                    new[] { "Version Date Std: 8/4/2014", "Version Date Net: 1/1/2030" });
                // The options are re-read from the file just written, so the menu check uses these
                // dates.
                P.Form.RaltelioOptions.ReadFromTextFile();

                List<string> Seen = Dialogs.Answer(() => Priv.Click(P.Form, "checkForNewVersionsToolStripMenuItem_Click"));

                Assert.Contains(Seen, s => s.Contains("This program is up to date."));
                // No notice form is created when the program is up to date.
                Assert.Null(Priv.Get(P.Form, "NewVersionForm"));
            }
        }

        // Help › About shows version 5.2 and its date 8/4/2014.
        [Fact]
        public void About_ShowsVersionAndDate()
        {
            using (TestProgram P = new TestProgram())
            {
                // All message texts are joined with newlines so one regex can search them
                // together.
                string Seen = string.Join("\n", Dialogs.Answer(() => Priv.Click(P.Form, "aboutToolStripMenuItem_Click")));

                // N1 formats 5.2 for the current culture, and Regex.Escape keeps its decimal
                // separator literal; the lookahead rejects a longer number such as 5.25.
                Assert.Matches("Version " + Regex.Escape(5.2.ToString("N1")) + @"(?!\d)", Seen);
                // The lookbehind and lookahead stop the date from matching inside a longer run of
                // digits.
                Assert.Matches(@"(?<!\d)8/4/2014(?!\d)", Seen);
            }
        }

        // Alerts given to AddToAlertLog are kept in MyData/AlertLogs and
        // View › Alert Log on a new AlertLogForm lists the local ones.
        [Fact]
        public void AlertLog_KeepsAlertsAndShowsLocalOnes()
        {
            using (TestProgram P = new TestProgram())
            {
                // The first alert is for the local station and the second for another station;
                // only the local one should appear in the grid.
                P.Form.AddToAlertLog("Local Station", 150, 100);
                P.Form.AddToAlertLog("Remote One", 900, 300);
                ((Form)Priv.Get(P.Form, "AlertLogF")).Dispose();

                // The form was disposed just before, so the grid checked below belongs to the form
                // the menu click leaves in AlertLogF.
                Priv.Click(P.Form, "alertLogToolStripMenuItem_Click");

                AlertLogForm Log = (AlertLogForm)Priv.Get(P.Form, "AlertLogF");
                DataGridView Grid = (DataGridView)Priv.Get(Log, "MainDataGridView");
                Assert.True(Log.Visible);
                // Only one row is shown although two alerts were added, because the view lists
                // only the local station's alerts.
                Assert.Equal(1, Grid.Rows.Count);
                Assert.Equal("Local Station", Grid.Rows[0].Cells[2].Value);
                // The grid cells hold the numbers as strings, so the expected values are strings
                // too.
                Assert.Equal("150", Grid.Rows[0].Cells[3].Value);
                Assert.Equal("100", Grid.Rows[0].Cells[4].Value);
                Assert.Equal("Alerts: 1", ((Label)Priv.Get(Log, "CountLabel")).Text);
                // GetAlerts(false) still returns both alerts, in the order they were added, so the
                // filter applies to the grid only.
                Assert.Equal(new[] { 150, 900 }, Log.GetAlerts(false).Select(a => a.CPM));
                // Summing the lines over every AlertLog_*.txt file gives 2, one line per alert,
                // whichever files they landed in.
                Assert.Equal(2, Directory.GetFiles(TestProgram.DataDir + "MyData/AlertLogs", "AlertLog_*.txt")
                    .Sum(f => File.ReadAllLines(f).Length));
                Log.Dispose();
            }
        }

        // ---- helpers ----

        static TextBox Box(Form F, string Name)
        {
            // The cast throws InvalidCastException if the named control is not a TextBox, which
            // makes a wrong control name fail loudly.
            return (TextBox)Priv.Get(F, Name);
        }

        /// <summary>
        /// Row must already exist in the grid; two rows are filled in the tests, so the form has to
        /// supply at least two.
        /// </summary>
        static void SetRow(EMailConfigForm F, int Row, string Name, string Address, string Send)
        {
            // Cells 0, 1 and 2 are name, address and Send, the same order as the tab-separated
            // fields in EMailRecords.txt.
            DataGridView Grid = (DataGridView)Priv.Get(F, "MainDataGridView");
            Grid.Rows[Row].Cells[0].Value = Name;
            Grid.Rows[Row].Cells[1].Value = Address;
            Grid.Rows[Row].Cells[2].Value = Send;
        }

        /// <summary>
        /// The recipient is added to the program's MailData directly, without going through the
        /// e-mail dialog.
        /// </summary>
        static void AddRecipient(TestProgram P, string Name, string Address, string Send)
        {
            // Comments is set to an empty string rather than left unset.
            EMailRec R = new EMailRec();
            R.Name = Name;
            R.Address = Address;
            R.Send = Send;
            R.Comments = "";
            P.Form.MailData.AddRecord(R);
        }

        /// <summary>The worker's argument as CheckAndSendEMailAlerts and StartSending fill it.</summary>
        static EMailWorkerInfo WorkerInfoAsSendMailFormBuildsIt(TestProgram P, int CPM)
        {
            EMailWorkerInfo I = new EMailWorkerInfo();
            I.SMTPServer = P.Props.GetEMailSMTPServer();
            I.UserID = P.Props.GetEMailUserID();
            I.Password = P.Props.GetEMailPassword();
            I.RealName = P.Props.GetPersonMonitoring();
            I.StationName = P.Props.GetStationName();
            I.FromAddress = P.Props.GetEMailFromAddress();
            // The To address is the first enabled valid one, and the CC header and recipient lists
            // hold the other enabled addresses.
            I.ToAddress = P.Form.MailData.GetFirstValidAddressToSend();
            I.CCHeaderLine = P.Form.MailData.GetEnabledCCHeaderList();
            I.CCRecipientLine = P.Form.MailData.GetEnabledCCRecipientList();
            I.Domain = P.Props.GetEMailDomain();
            // int.Parse throws if the stored port is not a number; the tests store either a
            // numeric port or keep 587.
            I.Port = int.Parse(P.Props.GetEMailPort());
            I.CPMLevel = CPM;
            // The alert time is the moment the argument is built, taken as an ECTime index.
            ECTime Now = new ECTime();
            Now.SetToNow();
            I.AlertTimeIndex = Now.GetIndex();
            return I;
        }

        /// <summary>The record configureGraphUploadingToolStripMenuItem_Click makes by default.</summary>
        static FTPPropertiesRec MainGraphRecord(TestProgram P)
        {
            // The field values here match the record the upload menu makes by default, so the
            // tests can store it without opening the dialog.
            FTPPropertiesRec R = new FTPPropertiesRec();
            R.KeyName = "Main Graph";
            R.SendToFileName = "GGGraph.jpg";
            R.SendToDirectory = "";
            // The source path is built from the program's data directory with a backslash before
            // the file name.
            R.SourceFullPath = P.Form.GetMainDataDirectoryFixed() + "ProgramDataOnly\\GGGraph.jpg";
            // Frequency 5 means five minutes between uploads, which the gate test relies on when
            // it sets the last send time to now.
            R.Frequency = 5;
            R.Enabled = true;
            return R;
        }

        /// <summary>
        /// Each call makes a new folder under the system temp path; the GUID in "N" format is 32
        /// hex digits with no dashes, so names do not collide between runs.
        /// </summary>
        static string NewTempDir()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "tt_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            return Dir;
        }

        /// <summary>
        /// Five levels above the test binaries' directory is taken as the repository root, which
        /// holds the stubs folder.
        /// </summary>
        static string RepoDir
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../..")); }
        }

        /// <summary>stubs/ftpserver.py (Debian's pyftpdlib) on 127.0.0.1:Port with Folder as its root.</summary>
        static Process StartFtpServer(int Port, string Folder)
        {
            // Paths are wrapped in double quotes so a folder containing spaces stays one argument;
            // the log file sits next to the folder, not inside it, so the folder holds only
            // uploaded files.
            ProcessStartInfo Info = new ProcessStartInfo("/usr/bin/python3",
                "\"" + RepoDir + "/stubs/ftpserver.py\" --port " + Port + " --dir \"" + Folder + "\" --log \"" + Folder + ".log\"");
            // Shell execution is turned off so the interpreter is started directly with these
            // arguments.
            Info.UseShellExecute = false;
            Process Ftp = Process.Start(Info);
            // Readiness is polled for up to 15 seconds, since the process may take a moment before
            // it accepts connections.
            DateTime End = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < End)
            {
                try
                {
                    // A successful connect proves the server is listening; the test connection is
                    // closed at once by the using block.
                    using (TcpClient C = new TcpClient("127.0.0.1", Port))
                        return Ftp;
                }
                catch (SocketException)
                {
                    // A refused connection means not listening yet, so it retries every 100 ms
                    // until the deadline.
                    Thread.Sleep(100);
                }
            }
            // On timeout the process is killed before throwing, so no server is left running.
            Ftp.Kill();
            throw new Exception("The FTP stand-in did not start.");
        }

        /// <summary>
        /// One SMTP session on 127.0.0.1: 220, 250 to EHLO, 334/334/235 for AUTH LOGIN, 250 to
        /// MAIL and RCPT, 354 to DATA, 250 after the ".", 221 to QUIT. Keeps every line received.
        /// </summary>
        sealed class FakeSmtp : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free loopback port, which the constructor then reads
            /// back.
            /// </summary>
            readonly TcpListener L = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// The session runs on its own thread so the test thread can run the program's mail
            /// worker at the same time.
            /// </summary>
            readonly Thread T;
            /// <summary>
            /// Lines is written by the server thread and read by the test thread, so every access
            /// locks on it.
            /// </summary>
            readonly StringBuilder Lines = new StringBuilder();
            /// <summary>
            /// Tests pass this port to the program as its SMTP port.
            /// </summary>
            internal readonly int Port;

            internal FakeSmtp()
            {
                // The listener starts before the thread does, so a client can connect as soon as
                // the constructor returns.
                L.Start();
                Port = ((IPEndPoint)L.LocalEndpoint).Port;
                // Being a background thread, it does not keep the process alive if the session
                // never ends.
                T = new Thread(Serve) { IsBackground = true };
                T.Start();
            }

            internal string Got
            {
                // Got returns a copy of the received lines taken under the lock, so it may be read
                // while the session is still going.
                get { lock (Lines) return Lines.ToString(); }
            }

            /// <summary>Waits for the session to end.</summary>
            internal void Finish()
            {
                // The join waits at most 10000 ms; if the session has not ended by then, Got may
                // hold only part of it.
                T.Join(10000);
            }

            static void Reply(Stream S, string Text)
            {
                // Each reply is sent as ASCII and ended with CR LF, as SMTP lines are.
                byte[] B = Encoding.ASCII.GetBytes(Text + "\r\n");
                S.Write(B, 0, B.Length);
            }

            void Serve()
            {
                try
                {
                    // Only one client is accepted, so each FakeSmtp instance serves exactly one
                    // session.
                    using (TcpClient C = L.AcceptTcpClient())
                    using (NetworkStream S = C.GetStream())
                    {
                        // The reader is never disposed separately; the using on the stream and
                        // client closes the connection.
                        StreamReader R = new StreamReader(S, Encoding.UTF8);
                        // The greeting is sent before any read, since an SMTP client waits for it
                        // before sending EHLO.
                        Reply(S, "220 fake ESMTP ready");
                        // InData is true between DATA and the closing "." line, while Auth counts
                        // the AUTH LOGIN steps: 0 before, 1 waiting for the user name, 2 waiting
                        // for the password, 3 done.
                        bool InData = false;
                        int Auth = 0;
                        string Line;
                        // ReadLine returns null when the client closes the connection, which ends
                        // the session without a QUIT.
                        while ((Line = R.ReadLine()) != null)
                        {
                            // Every line is kept, including message body lines and the encoded
                            // credentials, which is how the tests find the headers and the Base64
                            // user ID.
                            lock (Lines) Lines.AppendLine(Line);
                            // Message body lines get no reply, so a body line starting with a
                            // command word is not treated as a command.
                            if (InData)
                            {
                                if (Line == ".") { InData = false; Reply(S, "250 queued"); }
                                continue;
                            }
                            // The line after AUTH LOGIN is taken as the user name and the next one
                            // as the password, whatever they contain; each gets the next fixed
                            // reply.
                            if (Auth == 1) { Auth = 2; Reply(S, "334 UGFzc3dvcmQ6"); continue; }
                            if (Auth == 2) { Auth = 3; Reply(S, "235 authenticated"); continue; }
                            // Commands are compared in upper case, so a client sending lower-case
                            // commands gets the same replies.
                            string Cmd = Line.ToUpperInvariant();
                            if (Cmd.StartsWith("AUTH LOGIN")) { Auth = 1; Reply(S, "334 VXNlcm5hbWU6"); }
                            else if (Cmd.StartsWith("DATA")) { InData = true; Reply(S, "354 go ahead"); }
                            else if (Cmd.StartsWith("QUIT")) { Reply(S, "221 bye"); break; }
                            else Reply(S, "250 ok");
                        }
                    }
                }
                catch (Exception)
                {
                    // The client closed first.
                }
            }

            /// <summary>
            /// Stopping the listener makes a pending AcceptTcpClient throw, which Serve's catch
            /// absorbs, so a test that never connects still ends cleanly.
            /// </summary>
            public void Dispose()
            {
                L.Stop();
            }
        }
    }
}
