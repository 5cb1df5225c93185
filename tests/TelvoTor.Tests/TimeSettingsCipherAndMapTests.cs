/*
 * Checks program helpers with xUnit facts: packing and ordering of the ECTime index, settings read
 * back through a second GlobalProperties, an options text file, two string ciphers and a byte
 * cipher, licence checks, text cleaners, a streets index file, the demo-mode text senders, and two
 * map dialogs. Several facts build a TestProgram in a using block, write their input files under
 * TestProgram.DataDir and dispose the program at the end. Private members are reached through
 * Priv, and message boxes are caught through Dialogs.Answer. UtcIndex packs calendar fields into
 * the bit layout that the time-index facts compare ECTime against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// The rules the jobs rest on: ECTime's time index, the settings and options files, the two
    /// ciphers and the licence check, the text cleaners, the streets index, the text-code senders
    /// in demo mode, and the map's search and pick dialogs.
    /// </summary>
    public class TimeSettingsCipherAndMapTests
    {
        // 2014-08-04 15:05:09.042 UTC, built the way the index packs it.
        static ulong UtcIndex(ulong Year, ulong Month, ulong Day, ulong Hour, ulong Minute, ulong Second, ulong Ms)
        {
            // Each field has its own bit range: ms in bits 0-9, second 10-15, minute 16-21, hour
            // 22-26, day 27-31, month 32-35 and year from 36 up. Higher fields sit in higher bits,
            // so numeric order matches time order. Shifting right by 16 keeps only year through
            // minute, and shifting by 22 keeps only year through hour.
            return (Year << 36) | (Month << 32) | (Day << 27) | (Hour << 22) | (Minute << 16) | (Second << 10) | Ms;
        }

        [Fact]
        public void ECTime_IndexRoundTripOrderAndMinuteHourKeys()
        {
            // Daily files, hourly spreadsheet, history graph: the time index rules.
            ECTime Now = new ECTime();
            Now.SetToNow();
            // Rebuilding from the index must give back the same index and the same total
            // milliseconds.
            ECTime Back = new ECTime(Now.GetIndex());
            Assert.Equal(Now.GetIndex(), Back.GetIndex());
            Assert.Equal(Now.GetTotalMilliseconds(), Back.GetTotalMilliseconds());

            ECTime T = new ECTime(UtcIndex(2014, 8, 4, 15, 5, 9, 42));
            ECTime SameMinute = new ECTime(T.GetIndex());
            SameMinute.AddSeconds(50);                 // 15:05:59.042
            ECTime NextMinute = new ECTime(T.GetIndex());
            NextMinute.AddMinutes(1);                  // 15:06:09.042
            ECTime NextHour = new ECTime(T.GetIndex());
            NextHour.AddMinutes(55);                   // 16:00:09.042
            // With the shift of 16, the 15:05:09 and 15:05:59 values match but the 15:06:09 value
            // does not, because its minute field changed.
            Assert.Equal(T.GetIndex() >> 16, SameMinute.GetIndex() >> 16);
            Assert.NotEqual(T.GetIndex() >> 16, NextMinute.GetIndex() >> 16);
            Assert.Equal(T.GetIndex() >> 22, NextMinute.GetIndex() >> 22);
            // The 55 minutes take minute 5 to 60, which carries into the hour, so the values above
            // the shift of 22 differ.
            Assert.NotEqual(T.GetIndex() >> 22, NextHour.GetIndex() >> 22);
            Assert.True(SameMinute.GetIndex() > T.GetIndex());
            Assert.True(NextHour.GetIndex() > NextMinute.GetIndex());

            // Order holds across the day, month and year boundaries too.
            ECTime YearEnd = new ECTime(UtcIndex(2014, 12, 31, 23, 59, 59, 999));
            ECTime NewYear = new ECTime(YearEnd.GetIndex());
            NewYear.AddMilliseconds(1);
            // One millisecond added to the last millisecond of the year must carry through every
            // lower field. The result is the next year with all lower fields zero.
            Assert.Equal(UtcIndex(2015, 1, 1, 0, 0, 0, 0), NewYear.GetIndex());
            Assert.True(NewYear.GetIndex() > YearEnd.GetIndex());
        }

        [Fact]
        public void ECTime_LocalPartsAndDateStringParsing()
        {
            // Daily drill-down, update check: local calendar values and "M/d/yyyy" parsing.
            ECTime T = new ECTime();
            // SetFromLocalValues takes no milliseconds argument. The getters return the local
            // values unchanged, and ToLocalDateString writes month and day without leading zeros.
            T.SetFromLocalValues(2014, 8, 4, 15, 5, 9);
            Assert.Equal(new[] { 2014, 8, 4, 15, 5 },
                new[] { T.GetLocalYear(), T.GetLocalMonth(), T.GetLocalDay(), T.GetLocalHour(), T.GetLocalMinute() });
            Assert.Equal("8/4/2014", T.ToLocalDateString());

            ECTime P = new ECTime();
            // A string with only a date parses to local midnight, so the hour reads 0.
            Assert.True(P.SetFromDateTimeString("8/4/2014"));
            Assert.Equal(new[] { 2014, 8, 4, 0 }, new[] { P.GetLocalYear(), P.GetLocalMonth(), P.GetLocalDay(), P.GetLocalHour() });
            ulong Before = P.GetIndex();
            // Text that is not a date, an impossible month and day, and an empty string each
            // return false.
            Assert.False(P.SetFromDateTimeString("not a date"));
            Assert.False(P.SetFromDateTimeString("13/45/2014"));
            Assert.False(P.SetFromDateTimeString(""));
            // None of the failed parses changed the index, so a bad string leaves the earlier
            // value in place.
            Assert.Equal(Before, P.GetIndex());
        }

        [Fact]
        public void GlobalProperties_SettingSurvivesNewInstanceAndDefaultsApply()
        {
            // The saved alert level and every setting: the settings file round trip.
            using (TestProgram P = new TestProgram())
            {
                P.Props.SetAlertLevel(250);
                // The path has a colon inside the value and the station name has CR, LF and a tab.
                // Reading them back unchanged requires the stored form to survive such characters.
                P.Props.SetAlternateDataPath("C:\\Data\\New: 1\\");
                P.Props.SetStationName("Line one\r\nLine\ttwo");

                // A new instance on the same form must get these values from what P.Props saved,
                // not from P.Props itself.
                GlobalProperties Again = new GlobalProperties(P.Form);

                Assert.Equal(250, Again.GetAlertLevel());
                Assert.Equal("C:\\Data\\New: 1\\", Again.GetAlternateDataPath());
                Assert.Equal("Line one\r\nLine\ttwo", Again.GetStationName());
                Assert.True(Again.GetUseLocalLoopBack()); // written by TestProgram
                // Absent settings give the callers' defaults.
                Assert.Equal("587", Again.GetEMailPort());
                Assert.Equal(2.5, Again.GetAlertMultipleLevel());
                Assert.Equal(5, Again.GetDetectFailMinutes());
                Assert.Equal("", Again.GetRegistrationKey());
            }
        }

        [Fact]
        public void TorradexOptions_ReadsPublishedValuesAbsentAndCut()
        {
            // Check for updates: "Version Date Std" read from ProgramDataOnly/TorradexOptions.txt.
            using (TestProgram P = new TestProgram())
            {
                // The file has a duplicate key, a line without a colon, and a literal backslash-n
                // inside a value.
                File.WriteAllLines(TestProgram.DataDir + "ProgramDataOnly/TorradexOptions.txt", new[]
                {
                    "Version Date Std: 8/4/2014",
                    "no colon here",
                    "Average Spreadsheet Header: Line 1\\nLine 2",
                    "Version Date Std: 1/1/2000"
                });

                P.Form.RaltelioOptions.ReadFromTextFile();

                // The first of the two duplicate lines wins, and the line without a colon is
                // ignored.
                Assert.Equal("8/4/2014", P.Form.RaltelioOptions.GetString("Version Date Std", 100));
                // The second argument caps the length, so a limit of 3 keeps the first three
                // characters.
                Assert.Equal("8/4", P.Form.RaltelioOptions.GetString("Version Date Std", 3));
                // A key that is absent from the file gives an empty string.
                Assert.Equal("", P.Form.RaltelioOptions.GetString("Version Date Net", 100));
                // The two-character sequence backslash-n in the file comes back as CR LF.
                Assert.Equal("Line 1\r\nLine 2", P.Form.RaltelioOptions.GetString("Average Spreadsheet Header", 4096));
            }
        }

        [Fact]
        public void Ciphers_RoundTripWrongKeyAndNoLineBreaks()
        {
            // Licence token, server messages: both string ciphers.
            string Text = "12345\tPC14\r\nsecond;line:@";
            CFBEncrypt Cfb = new CFBEncrypt();
            Cfb.SetKey("registration-key-0001");
            AESEncryption Aes = new AESEncryption();
            Aes.SetKey("registration-key-0001");

            // Each pair holds an encrypt and a decrypt method, so the loop runs the same checks on
            // both ciphers.
            foreach (Func<string, string>[] Pair in new[]
            {
                new Func<string, string>[] { Cfb.EncryptString, Cfb.DecryptString },
                new Func<string, string>[] { Aes.EncryptString, Aes.DecryptString }
            })
            {
                string Secret = Pair[0](Text);
                // The ciphertext has no tab, CR, LF, colon, semicolon or @, so it can sit inside a
                // delimited line or field.
                Assert.Equal(-1, Secret.IndexOfAny(new[] { '\t', '\r', '\n', ':', ';', '@' }));
                Assert.NotEqual(Secret, Pair[0](Text));      // a new IV each time
                Assert.Equal(Text, Pair[1](Secret));
                // Text that is not ciphertext decrypts to an empty string, and no exception is
                // thrown.
                Assert.Equal("", Pair[1]("plain text"));
                // Changing the last two characters of valid ciphertext also makes decryption
                // return empty.
                Assert.Equal("", Pair[1](Secret.Substring(0, Secret.Length - 2) + "AA"));
            }

            CFBEncrypt OtherCfb = new CFBEncrypt();
            OtherCfb.SetKey("registration-key-0002");
            AESEncryption OtherAes = new AESEncryption();
            OtherAes.SetKey("registration-key-0002");
            // The wrong key gives an empty string, not garbled text.
            Assert.Equal("", OtherCfb.DecryptString(Cfb.EncryptString(Text)));
            Assert.Equal("", OtherAes.DecryptString(Aes.EncryptString(Text)));
        }

        [Fact]
        public void AESEncryption_ByteFormFillsIVPlusLength()
        {
            // Binary server messages: CFBEncrypt(in, out, len) writes IV + len cipher bytes.
            AESEncryption Aes = new AESEncryption();
            Aes.SetKey("registration-key-0001");
            byte[] In = new byte[20];
            // The input holds the bytes 1 to 20.
            for (int i = 0; i < In.Length; i++) In[i] = (byte)(i + 1);
            byte[] Out = new byte[40];
            // The output is filled with 0xAA so that any byte left untouched can be seen.
            for (int i = 0; i < Out.Length; i++) Out[i] = 0xAA;

            Assert.True(Aes.CFBEncrypt(In, Out, 20));

            // With len 20 the call writes 16 IV bytes plus 20 cipher bytes, 36 in all, so bytes 36
            // to 39 must still be 0xAA.
            for (int i = 36; i < 40; i++) Assert.Equal(0xAA, Out[i]);
            byte[] IV = new byte[16];
            Array.Copy(Out, IV, 16);
            byte[] Cipher = new byte[20];
            Array.Copy(Out, 16, Cipher, 0, 20);
            // The cipher bytes must differ from the plaintext.
            Assert.NotEqual(In, Cipher);
            // The receiver takes the first 16 bytes as the IV and gets the input back.
            Assert.Equal(In, (byte[])Priv.Call(Aes, "CFBTransform", IV, Out, 16, 20, false));
            // An out buffer without room for the IV is refused.
            Assert.False(Aes.CFBEncrypt(In, new byte[35], 20));
        }

        [Fact]
        public void Licence_CopyProtectKeyFailsWithoutAValidKey()
        {
            // Licence: a fresh program and a 20-character registration without a key stay in demo.
            using (TestProgram P = new TestProgram())
            {
                // A fresh program has no registration key, so the check fails and demo mode holds.
                Assert.False(P.Form.RegRN.CopyProtectKeyIsGood());
                Assert.True(P.Form.GetIsInDemoModeNoMessage());

                // A 20-character registration on its own does not pass the check.
                P.Props.SetRegistration("ABCDEFGHIJ0123456789");
                Assert.False(P.Form.RegRN.CopyProtectKeyIsGood());

                // A key string that the program did not produce also fails, and the program stays
                // in demo mode.
                P.Props.SetRegistrationKey("not-a-key-made-by-this-program");
                Assert.False(P.Form.RegRN.CopyProtectKeyIsGood());
                Assert.True(P.Form.GetIsInDemoModeNoMessage());
            }
        }

        [Fact]
        public void Utility_TextCleanersKeepOnlyAllowedCharacters()
        {
            // Message fields, text code, uploaded file names: the cleaning rules.
            string Raw = "ab\tc\r\nd\u00e9e\u0001f";
            // Raw holds a tab, CR LF, é and control char 1. With tabs off, all of them are
            // dropped; with tabs on, only the tab is kept.
            Assert.Equal("abcdef", Utility.CleanAsciiTextField(Raw, false, 100));
            Assert.Equal("ab\tcdef", Utility.CleanAsciiTextField(Raw, true, 100));
            // The length limit counts the cleaned text, so "ab\tc" is the first four kept
            // characters.
            Assert.Equal("ab\tc", Utility.CleanAsciiTextField(Raw, true, 4));
            Assert.Equal("abcd", Utility.CleanAsciiTextField(Raw, false, 4));

            // The input is trimmed, é, DEL and CR LF are dropped, and the inner space is kept.
            Assert.Equal("code 12", Utility.GetCleanAsciiString("  code\u00e9 12\u007f\r\n ", 100));
            // The limit of 3 applies after trimming and gives "cod". A null input gives an empty
            // string.
            Assert.Equal("cod", Utility.GetCleanAsciiString("  code 12 ", 3));
            Assert.Equal("", Utility.GetCleanAsciiString(null, 10));

            // Spaces, slashes, backslashes and ? are removed. Letters, digits, dots including
            // "..", underscore and hyphen are kept.
            Assert.Equal("MyStation..x_1-2.jpg", Utility.CleanWebFileName("My Station/..\\x?_1-2.jpg"));
            Assert.Equal("", Utility.CleanWebFileName(null));
        }

        [Fact]
        public void StreetsIndex_ReadsIndexFileForCountiesAndFileNames()
        {
            // Download city streets: counties of a state and the street file of a county.
            using (TestProgram P = new TestProgram())
            {
                // No index file exists yet, so there are no counties.
                Assert.Empty(new StreetsIndex(P.Form).GetMatchingCounties("AZ"));

                Directory.CreateDirectory(TestProgram.DataDir + "ProgramDataOnly/Streets");
                // Each line is state, county, a third field and an area. "too,short" has too few
                // fields and is skipped.
                File.WriteAllLines(TestProgram.DataDir + "ProgramDataOnly/Streets/StreetsIndex.txt", new[]
                {
                    "AZ,Maricopa,0,AArea",
                    "too,short",
                    "AZ,Pima,0,AArea",
                    "NM,San Juan,0,BArea"
                });

                StreetsIndex Index = new StreetsIndex(P.Form);

                // Only AZ counties come back, in file order.
                Assert.Equal(new List<string> { "Maricopa", "Pima" }, Index.GetMatchingCounties("AZ"));
                // The file name is state_county_area.txt, with spaces in the county changed to
                // underscores.
                Assert.EndsWith("/AZ_Maricopa_AArea.txt", Index.GetStreetFileName("AZ", "Maricopa"));
                Assert.EndsWith("/NM_San_Juan_BArea.txt", Index.GetStreetFileName("NM", "San Juan"));
                // A state and county pair that is not in the file gives an empty string.
                Assert.Equal("", Index.GetStreetFileName("AZ", "San Juan"));
            }
        }

        [Fact]
        public void TextValidCode_NotSentInDemoMode()
        {
            // Text-message validation: both senders return at the demo check.
            using (TestProgram P = new TestProgram("StationName: Test Station",
                "Registration: ABCDEFGHIJ0123456789", "TextPhonePr: 5551234567"))
            {
                // The message form is fetched first so that its workers and text box can be
                // checked after the calls.
                object MessageForm = Priv.Get(P.Form, "RNMessageForm");
                Assert.NotNull(MessageForm);

                // Dialogs.Answer runs the calls and returns the dialogs they raised. An empty list
                // means no message box was shown.
                List<string> Seen = Dialogs.Answer(() =>
                {
                    P.Form.StartGetTextValidCode();
                    P.Form.StartSendTextValidCode("1234");
                });

                Assert.Empty(Seen);
                // Both workers are still null and no status text was written, so neither sender
                // got past the demo check.
                Assert.Null(Priv.Get(MessageForm, "TextValidCodeBackgroundWorker"));
                Assert.Null(Priv.Get(MessageForm, "SendTextValidCodeBackgroundWorker"));
                Assert.DoesNotContain("Text Valid Code", ((TextBox)Priv.Get(MessageForm, "MainTextBox")).Text);
            }
        }

        [Fact]
        public void FindCoordinates_ParsesGoodEntriesAndFallsBackOnBadOnes()
        {
            // Map search › Find Coordinates: the OK handler's parse that centres the map.
            // The parse follows the user's culture; the entries below are written with a '.'.
            TestProgram.InCulture(System.Globalization.CultureInfo.InvariantCulture, ParseCoordinates);
        }

        /// <summary>
        /// The invariant culture makes '.' the decimal separator for the parse.
        /// </summary>
        static void ParseCoordinates()
        {
            using (FindCoordinatesForm Frm = new FindCoordinatesForm())
            {
                ((TextBox)Priv.Get(Frm, "LatitudeTextBox")).Text = " 35.5 ";
                ((TextBox)Priv.Get(Frm, "LongitudeTextBox")).Text = "-106.25";
                // Surrounding spaces in the entries are accepted and the dialog closes with OK.
                Priv.Click(Frm, "OKButton_Click");
                Assert.Equal(DialogResult.OK, Frm.DialogResult);
                Assert.Equal(35.5, Frm.GetLatitude());
                Assert.Equal(-106.25, Frm.GetLongitude());
            }

            // The bad entries are words, out-of-range values (latitude 95, longitude 250) and an
            // empty longitude.
            foreach (string[] Bad in new[] { new[] { "north", "west" }, new[] { "95", "250" }, new[] { "5", "" } })
            {
                using (FindCoordinatesForm Frm = new FindCoordinatesForm())
                {
                    ((TextBox)Priv.Get(Frm, "LatitudeTextBox")).Text = Bad[0];
                    ((TextBox)Priv.Get(Frm, "LongitudeTextBox")).Text = Bad[1];
                    Priv.Click(Frm, "OKButton_Click");
                    // After each bad entry the getters give the fallback centre of 37.0 and -98.0.
                    Assert.Equal(37.0, Frm.GetLatitude());
                    Assert.Equal(-98.0, Frm.GetLongitude());
                }
            }
        }

        [Fact]
        public void GoToAContinent_ReturnsPickedNameOrEmpty()
        {
            // Map Go To › Continent: the name the map centres on.
            using (TestProgram P = new TestProgram())
            {
                using (GoToAContinentForm Frm = new GoToAContinentForm(P.Form))
                {
                    ListBox Names = (ListBox)Priv.Get(Frm, "NamesListBox");
                    // Selecting "Europe" and pressing OK returns that name.
                    Names.SelectedIndex = Names.Items.IndexOf("Europe");
                    Priv.Click(Frm, "OKButton_Click");
                    Assert.Equal(DialogResult.OK, Frm.DialogResult);
                    Assert.Equal("Europe", Frm.GetPickedName());
                }

                // Pressing OK with nothing selected gives an empty name.
                using (GoToAContinentForm Frm = new GoToAContinentForm(P.Form))
                {
                    Priv.Click(Frm, "OKButton_Click");
                    Assert.Equal("", Frm.GetPickedName());
                }
            }
        }
    }
}
