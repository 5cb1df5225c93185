using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// The Wi-Gi jobs: Graph Wi-Gi, Wi-Gi settings and status, the firmware update's hex
    /// reader and the SmartBasic relay. No Wi-Gi is plugged in here, and User Setup ›
    /// Wi-Gi Settings stops at the licence check, so the tests start at the settings / status
    /// screen and hand it the 64-byte frames the Wi-Gi sends, where its USB read would put them.
    /// </summary>
    public class WiGiJobsTests
    {
        // ---------------------------------------------------------------- helpers

        const int MessageNumberStringIn = 10;
        const int MessageNumberCPMLogData = 12;
        const int MessageNumberLogDataFinished = 13;
        const int MessageNumberLairdString = 16;

        /// <summary>User Setup › Wi-Gi Settings past its licence check: the settings / status screen.</summary>
        static WiGiMessageForm SettingsScreen(TestProgram P)
        {
            P.Form.GCounterForm.ShowWiGiForm();
            return P.Form.GCounterForm.GetWiGiMessageForm();
        }

        /// <summary>
        /// One frame from the Wi-Gi: 0x55, the message number, sequence 0, the payload from byte 4,
        /// the sum of bytes 1 to 60 in bytes 61 and 62, and 0xFF. The screen handles it as its
        /// timer does after a USB read.
        /// </summary>
        static void Receive(WiGiMessageForm WiGi, int MessageNumber, params byte[] Payload)
        {
            byte[] Frame = new byte[64];
            Frame[0] = 0x55;
            Frame[1] = (byte)MessageNumber;
            Payload.CopyTo(Frame, 4);
            int Sum = Frame.Skip(1).Take(60).Sum(b => b);
            Frame[61] = (byte)(Sum >> 8);
            Frame[62] = (byte)Sum;
            Frame[63] = 0xFF;

            byte[] InBuffer = (byte[])Priv.Get(WiGi, "InBuffer");
            int End = (int)Priv.Get(WiGi, "InBufferEnd");
            Frame.CopyTo(InBuffer, End);
            Priv.Set(WiGi, "InBufferEnd", End + 64);
            Assert.True((bool)Priv.Call(WiGi, "ProcessOneMessage"));
        }

        [DllImport("libc", SetLastError = true)]
        static extern int open(string Path, int Flags, int Mode);

        /// <summary>
        /// The relay port File › Start SmartBasic opens, with the SmartBasic terminal at its far end
        /// writing what it gets to a file. There is no COM port here, and Mono cannot open a pseudo
        /// terminal as one (its DTR/RTS call fails there), so Mono's own port stream is handed the
        /// file's descriptor in place of a device's.
        /// </summary>
        static SerialPortGeneral TerminalPort(MainForm Form, string TerminalFile)
        {
            SerialPortGeneral Relay = new SerialPortGeneral(Form, "SmartBasic", 9600);
            SerialPort Port = (SerialPort)Priv.Get(Relay, "SPort");
            object Stream = FormatterServices.GetUninitializedObject(typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream"));
            Priv.Set(Stream, "fd", open(TerminalFile, 0x241, Convert.ToInt32("644", 8))); // O_WRONLY | O_CREAT | O_TRUNC
            Priv.Set(Stream, "write_timeout", 500);
            Priv.Set(Port, "stream", Stream);
            Priv.Set(Port, "is_open", true);
            return Relay;
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void GraphWiGi_LoggedRecordsAreGraphedListedAndSavedBySaveData()
        {
            // Log-data frames reach WiGiDataLogForm through WiGiMessageForm; the log-finished
            // frame graphs them, the spreadsheet lists them and Save Data writes them.
            using (TestProgram P = new TestProgram())
            {
                WiGiMessageForm WiGi = SettingsScreen(P);
                // Month 3, day 14, hour 5, minute 20 and 21 above the 12-bit counts 30 and 40.
                Receive(WiGi, MessageNumberCPMLogData, 0x37, 0x15, 0x40, 0x1E);
                Receive(WiGi, MessageNumberCPMLogData, 0x37, 0x15, 0x50, 0x28);
                Dialogs.Answer(() => Receive(WiGi, MessageNumberLogDataFinished));

                WiGiDataLogForm Log = Application.OpenForms.OfType<WiGiDataLogForm>().Single();
                GraphSeries Cpm = ((WiGiDataLogGraph)Priv.Get(Log, "WiGiLogGraph")).CPMSeries;
                GraphPoint[] Points = (GraphPoint[])Priv.Get(Cpm, "GPointArray");
                Priv.Click(Log, "SpreadSheetButton_Click");
                DataGridView Grid = (DataGridView)Priv.Get(Priv.Get(Log, "WiGiSSheetForm"), "MainDataGridView");
                string Saved = TestProgram.DataDir + "MyData/GraphWiGiData/Saved.txt";
                Dialogs.Answer(() => Priv.Click(Log, "SaveButton_Click"), F =>
                {
                    ComboBox Name = Dialogs.AllControls(F).OfType<ComboBox>().First(c => c.Text == "WiGiLogData.txt");
                    Name.Text = Saved;
                    Dialogs.AllControls(F).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                });

                Assert.Equal(new[] { 30, 40 }, Points.Take(Cpm.GetGPointArrayLast()).Select(p => p.CPM).ToArray());
                Assert.Equal(2, Grid.RowCount);
                Assert.StartsWith("3/14/", (string)Grid.Rows[1].Cells[0].Value);
                Assert.Equal(new[] { "5:21:00 AM", "40", "30", "30" }, Grid.Rows[1].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value).ToArray());
                string[] Lines = File.ReadAllLines(Saved);
                Assert.Equal(2, Lines.Length);
                Assert.StartsWith("30\t30\t30\t", Lines[0]);
                Assert.StartsWith("40\t30\t30\t", Lines[1]);
            }
        }

        [Fact]
        public void WiGiSettings_FirmwareVersionIsShownAndSaveToFileWritesTheStatus()
        {
            // A string message naming the firmware version date sets the version shown;
            // File › Save To File writes the status log to ProgramDataOnly\WiGiStatus.txt.
            using (TestProgram P = new TestProgram())
            {
                WiGiMessageForm WiGi = SettingsScreen(P);
                Receive(WiGi, MessageNumberStringIn, Encoding.ASCII.GetBytes("Wi-Gi Firmware Version Date: 3/1/2014\r"));
                Dialogs.Answer(() => Priv.Click(WiGi, "saveToFileToolStripMenuItem_Click"));

                Assert.Equal("Wi-Gi Firmware Version Date: 3/1/2014", ((Label)Priv.Get(WiGi, "WiGiVersionLabel")).Text);
                string[] Status = File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/WiGiStatus.txt");
                Assert.Contains("Message from Wi-Gi:", Status);
                Assert.Contains("Wi-Gi Firmware Version Date: 3/1/2014", Status);
            }
        }

        [Fact]
        public void WiGiFirmware_HexFileBecomesTheFlashRowsSent()
        {
            // HexFileReader keeps the data lines of the flash range in 512-byte rows (the
            // type-4 line gives the upper address, read as 0x9D..), a line past a row's end goes on
            // in the next row, and each row goes out in frames of address, words and sum.
            string Hex =
                ":020000041D00DD\r\n" +                              // upper address 0x1D00
                ":0400000001020304F2\r\n" +                          // 0x9D000000: below the flash range
                ":1083F8000102030405060708090A0B0C0D0E0F10ED\r\n" +  // 0x9D0083F8: words 126 to 129
                ":00000001FF\r\n";
            using (TestProgram P = new TestProgram())
            using (WiGiBootLoaderForm Boot = new WiGiBootLoaderForm(P.Form))
            {
                HexFileReader Reader = new HexFileReader(Boot);
                Assert.True(Reader.ReadMemStreamForHexLines(new MemoryStream(Encoding.ASCII.GetBytes(Hex))));
                SortedDictionary<uint, FlashRow> Rows = (SortedDictionary<uint, FlashRow>)Priv.Get(Reader, "RowDictionary");

                Assert.Equal(new uint[] { 0x9D008200, 0x9D008400 }, Rows.Keys.ToArray());
                Assert.Equal(new uint[] { 0xFFFFFFFF, 0x04030201, 0x08070605 }, Rows[0x9D008200].Words.Skip(125).ToArray());
                Assert.Equal(new uint[] { 0x0C0B0A09, 0x100F0E0D, 0xFFFFFFFF }, Rows[0x9D008400].Words.Take(3).ToArray());

                // The first frame of the second row; no Wi-Gi takes it, so the send stops there.
                Priv.Call(Reader, "SendAWholeRow", 0x9D008400u, Rows[0x9D008400], new byte[52]);
                byte[] Frame = (byte[])Priv.Get(Boot, "OutBuffer");
                DiamondVeryLight Substitution = new DiamondVeryLight();
                byte[] Address = BitConverter.GetBytes(Substitution.Substitute(0x9D008400)).Reverse().ToArray();
                byte[] FirstWord = BitConverter.GetBytes(Substitution.Substitute(0x0C0B0A09));
                int Sum = Frame.Skip(1).Take(60).Sum(b => b);

                Assert.Equal(new byte[] { 0x55, 4 }, Frame.Take(2).ToArray());
                Assert.Equal(Address, Frame.Skip(4).Take(4).ToArray());
                Assert.Equal(FirstWord, Frame.Skip(8).Take(4).ToArray());
                Assert.Equal(new byte[] { (byte)(Sum >> 8), (byte)Sum, 0xFF }, Frame.Skip(61).ToArray());
            }
        }

        [Fact]
        public void WiGiFirmware_TwoWordLineAtARowsLastWordGoesOnInTheNextRow()
        {
            string Hex =
                ":020000041D00DD\r\n" +
                ":0881FC00010203040506070857\r\n" +  // 0x9D0081FC: words 127 and 128
                ":00000001FF\r\n";
            using (TestProgram P = new TestProgram())
            using (WiGiBootLoaderForm Boot = new WiGiBootLoaderForm(P.Form))
            {
                HexFileReader Reader = new HexFileReader(Boot);
                Assert.True(Reader.ReadMemStreamForHexLines(new MemoryStream(Encoding.ASCII.GetBytes(Hex))));
                SortedDictionary<uint, FlashRow> Rows = (SortedDictionary<uint, FlashRow>)Priv.Get(Reader, "RowDictionary");

                Assert.Equal(new uint[] { 0x9D008000, 0x9D008200 }, Rows.Keys.ToArray());
                Assert.Equal(0x04030201u, Rows[0x9D008000].Words[127]);
                Assert.Equal(0x08070605u, Rows[0x9D008200].Words[0]);
            }
        }

        [Fact]
        public void SmartBasicRelay_LairdStringReachesTheTerminalAsItsText()
        {
            // The payload of a Laird-string frame goes to the SmartBasic terminal port once,
            // as the text before its first zero byte.
            string Terminal = Path.GetTempFileName();
            try
            {
                using (TestProgram P = new TestProgram())
                {
                    WiGiMessageForm WiGi = SettingsScreen(P);
                    Priv.Set(WiGi, "SPortToSmartBTerminal", TerminalPort(P.Form, Terminal));
                    Receive(WiGi, MessageNumberLairdString, Encoding.ASCII.GetBytes("AT I 3\r"));
                    WiGi.FreeEverything(); // closes the relay port
                }

                Assert.Equal("AT I 3\r", File.ReadAllText(Terminal));
            }
            finally
            {
                File.Delete(Terminal);
            }
        }
    }
}
