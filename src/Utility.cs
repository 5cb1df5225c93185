/*
 * Static helpers for the program. They clean text fields down to ASCII or filtered Unicode, split
 * comma-separated lines, and convert an old data file into tab-separated text lines. They also
 * format and parse degree-minute-second coordinates, parse latitude, longitude and scale strings
 * with fixed fallback values, turn booleans into Yes/No text, and check names against an
 * exact-match list of bay, strait, sound and lake names. CleanAsciiTextField is the common filter:
 * the old-file converter, its length-limited overload, GetCleanAsciiString and the coordinate
 * parsers all pass text through it. The Show…InDegreeMinSec methods write the same "Dd M' S.SS\"
 * X" layout that the Get…FromDegreeMinSec methods take apart, so a change to one side must be
 * matched on the other.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;


namespace TelvoTor
    {
    static class Utility
        {
        /// <summary>
        /// Multiply degrees by this to get radians.
        /// </summary>
        internal const double DegreesToRadians = Math.PI / 180.0;

        /// <summary>
        /// The culture the daily data files are read with. A culture whose decimal mark is a dot
        /// reads its own N formats, such as 1'234.500; under any other culture the fields are read
        /// as dot decimals.
        /// </summary>
        internal static System.Globalization.CultureInfo DataFileCulture()
            {
            return (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                ? System.Globalization.CultureInfo.CurrentCulture : System.Globalization.CultureInfo.InvariantCulture;
            }

        /// <summary>
        /// Degrees between two longitudes the short way round the globe, from 0 to 180.
        /// </summary>
        internal static double LongitudeApart(double Long1, double Long2)
            {
            // IEEERemainder returns a value from -180 to 180, so its absolute value folds any
            // difference onto the short arc; for 170 and -170 the difference 340 has remainder
            // -20, giving 20.
            return Math.Abs(Math.IEEERemainder(Long1 - Long2, 360.0));
            }

        /// <summary>
        /// Splits one line at commas into Fields, which is cleared first and filled in order.
        /// Double quotes only toggle the quoted state and are never copied. A comma met while
        /// quoted is neither a split nor copied, so "1,5",x gives 15 and x. Spaces around fields
        /// are kept.
        /// </summary>
        internal static void ParseCsvString(string InString, List<string> Fields)
            {
            StringBuilder TextItem = new StringBuilder();
            Fields.Clear();
            bool InQuotes = false;

            for (int k = 0; k < InString.Length; k++)
                {
                if (InString[k] == '"')
                    InQuotes = !InQuotes;

                else if (InString[k] == ',')
                    {
                    if (InQuotes == false)
                        {
                        Fields.Add(TextItem.ToString());
                        TextItem.Length = 0;
                        }
                    }

                else
                    {
                    TextItem.Append(InString[k]);
                    }
                }

            // An empty field between two commas, as in "a,,b", is kept as an empty string, but
            // "a,b," yields only two fields. An empty line leaves Fields empty.
            if (TextItem.Length > 0)
                Fields.Add(TextItem.ToString()); // Last Field won't be empty and won't have comma after it.
            }
        /// <summary>
        /// Copies only characters from 32 through 127, so 127 itself is kept; every other control
        /// character and everything above 127 is dropped. A tab (9) is copied only when KeepTab is
        /// true. Callers that can receive null, such as GetCleanAsciiString, test for it before
        /// calling.
        /// </summary>
        internal static string CleanAsciiTextField(string InString, bool KeepTab)
            {
            StringBuilder Sb = new StringBuilder();

            for (int k = 0; k < InString.Length; k++)
                {
                if (InString[k] == 9) // tab
                    {
                    if (KeepTab == true)
                        Sb.Append(InString[k]);
                    }

                // below 32 is control, above 127 is extended ascii.  32 is blank space.
                else if (InString[k] <= 127 && InString[k] >= 32)
                    Sb.Append(InString[k]);
                }

            return Sb.ToString();
            }
        /// <summary>
        /// The same as above, then cut to at most MaxLength characters.
        /// </summary>
        internal static string CleanAsciiTextField(string InString, bool KeepTab, int MaxLength)
            {
            string Out = CleanAsciiTextField(InString, KeepTab);

            if (Out.Length > MaxLength)
                Out = Out.Remove(MaxLength);

            return Out;
            }
        /// <summary>
        /// Reads InFile as raw bytes in 4096-byte blocks and writes each non-empty text line to
        /// OutFile, overwriting it. Success and failure are both reported with a message box, and
        /// the bool tells the caller which happened. Any exception from opening, reading or writing
        /// lands in the catch.
        /// </summary>
        internal static bool ConvertFromOldGgdFile(String InFile, string OutFile)
            {
            try
                {
                // FileShare.None keeps other processes from opening the input while it is read.
                using (FileStream FStream = new FileStream(InFile, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                    using (StreamWriter SWriter = new StreamWriter(OutFile))
                        {
                        byte[] BFromFile = new byte[4096];
                        StringBuilder Sb = new StringBuilder();

                        while (true)
                            {
                            // Read may return fewer bytes than requested, so only the first
                            // BytesRead entries of the buffer are scanned below.
                            int BytesRead = FStream.Read(BFromFile, 0, BFromFile.Length);

                            // A zero-byte read means end of file. The text gathered since the last
                            // line break is flushed here, because no final CR or LF may follow it.
                            if (BytesRead == 0)
                                {
                                if (Sb.Length > 0)
                                    SWriter.WriteLine(CleanAsciiTextField(Sb.ToString(), true));

                                MessageBox.Show("Done with converting file.", "GeigerGraph", MessageBoxButtons.OK);
                                return true;
                                }

                            // Bytes below 127 are copied as characters, and any control bytes
                            // among them other than tab are dropped later by CleanAsciiTextField.
                            // Each byte of 127 or more becomes a tab, which that call keeps
                            // because KeepTab is true.
                            for (int k = 0; k < BytesRead; k++)
                                {
                                // CR and LF each end a line. The Length test skips the second byte
                                // of a CR LF pair as well as blank lines, so no empty lines reach
                                // OutFile.
                                if (BFromFile[k] == 13 || BFromFile[k] == 10) // CRLF
                                    {
                                    if (Sb.Length > 0)
                                        {
                                        SWriter.WriteLine(CleanAsciiTextField(Sb.ToString(), true));
                                        Sb.Length = 0;
                                        }
                                    }

                                // Lots of extraneous data in in old format.  Only copy the parts that are good.
                                // Below 32 is control character, range we want is from 32 up to 126.
                                else if (BFromFile[k] < 127)
                                    Sb.Append((char)BFromFile[k]);
                                else
                                    Sb.Append((char)9); // need to mark end of number.  I use 'tab' for that.
                                }
                            }
                        }
                    }
                }

            catch (Exception Ex)
                {
                MessageBox.Show("Error reading the file: \r\n" + InFile + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }

            }
        /// <summary>
        /// Formats a signed decimal longitude as whole degrees, whole minutes and seconds to two
        /// decimals. E is used for positive values and W for zero or negative ones, so -122.5 gives
        /// 122d 30' 0.00" W. Values beyond ±200 give an empty string. The seconds use the current
        /// culture's N2 format.
        /// </summary>
        internal static string ShowLongitudeInDegreeMinSec(double Longitude)
            {
            if (Math.Abs(Longitude) > 200.0)
                return "";

            // Truncating before Abs keeps the degree part of a negative value whole: -122.5 gives
            // 122, not 123.
            int WholeDegree = (int)Math.Abs(Math.Truncate(Longitude));

            string EW = "W";
            if (Longitude > 0.0)
                EW = "E";
            // Abs before subtracting keeps the fraction positive: for -122.5 it is 0.5, which
            // becomes 30 minutes and then 0 seconds.
            double FracP = Math.Abs(Longitude) - WholeDegree;  // fractional part

            FracP = FracP * 60.0; // convert from degrees to minutes

            int MinutesWhole = (int)Math.Truncate(FracP);

            FracP = FracP - MinutesWhole;

            double Seconds = FracP * 60.0;

            return WholeDegree.ToString() + "d " + MinutesWhole.ToString() + "\' " + Seconds.ToString("N2") + "\" " + EW;
            }
        /// <summary>
        /// Same steps as ShowLongitudeInDegreeMinSec, but the sign picks N for zero or positive and
        /// S for negative. The same ±200 limit applies here rather than ±90.
        /// </summary>
        internal static string ShowLatitudeInDegreeMinSec(double Latitude)
            {
            if (Math.Abs(Latitude) > 200.0)
                return "";

            int WholeDegree = (int)Math.Abs(Math.Truncate(Latitude));

            string NS = "N";
            if (Latitude < 0.0)
                NS = "S";

            double FracP = Math.Abs(Latitude) - WholeDegree;  // fractional part

            FracP = FracP * 60.0; // convert from degrees to minutes

            int MinutesWhole = (int)Math.Truncate(FracP);

            FracP = FracP - MinutesWhole;

            double Seconds = FracP * 60.0;

            return WholeDegree.ToString() + "d " + MinutesWhole.ToString() + "\' " + Seconds.ToString("N2") + "\" " + NS;
            }
        /// <summary>
        /// Reverses ShowLongitudeInDegreeMinSec. After cleaning, the apostrophe, quote and letter d
        /// marks are deleted, so 122d 30' 15.50" W becomes 122 30 15.50 W. That string splits into
        /// degrees, minutes, seconds and direction. Fewer than four parts, or any number that fails
        /// to parse, returns -180.0.
        /// </summary>
        internal static double GetLongFromDegreeMinSec(string InString)
            {
            string s = Utility.CleanAsciiTextField(InString, false);
            s = s.Replace("\'", "");
            s = s.Replace("\"", "");
            s = s.Replace("d", "");
            // Splitting on each single space means two spaces in a row leave an empty part, which
            // then fails to parse at its position.
            string [] Longs = s.Split(' ');

            if (Longs.Length < 4)
                return -180.0;

            double degree;
            try
                {
                // Double.Parse uses the current culture, matching the N2 seconds written by the
                // Show method under the same culture.
                degree = Double.Parse(Longs[0]);
                }
            catch
               {
               return -180.0;
               }
            

            double MinToDeg;
            try
                {
                MinToDeg = Double.Parse(Longs[1]);
                }
            catch
               {
               return -180.0;
               }

            // Minutes and seconds are not range-checked, so 122 90 0 E reads as 123.5.
            MinToDeg = MinToDeg / 60;

            double seconds;
            try
                {
                seconds = Double.Parse(Longs[2]);
                }
            catch
               {
               return -180.0;
               }


            double SecondsToDeg;
            SecondsToDeg = seconds / 3600;

            double Longitude;
            // The direction is applied after summing, so minutes and seconds add to the degree
            // magnitude: 122, 30 and 15.5 give about 122.5043, negated for W.
            Longitude = degree + MinToDeg + SecondsToDeg;


            // A fourth part containing W in either case makes the result negative; any other text
            // leaves it positive.
            if (Longs[3].Contains("W") || Longs[3].Contains("w"))
                Longitude = -Longitude;
            
            return Longitude;

            }
        /// <summary>
        /// Same parsing as GetLongFromDegreeMinSec, except that failure returns 90.0 and a fourth
        /// part containing S or s makes the latitude negative.
        /// </summary>
        internal static double GetLatFromDegreeMinSec(string InString)
            {
            string s = Utility.CleanAsciiTextField(InString, false);
            s = s.Replace("\'", "");
            s = s.Replace("\"", "");
            s = s.Replace("d", "");
            string[] Lats = s.Split(' ');

            if (Lats.Length < 4)
                return 90.0;


            double degree;
            try
                {
                degree = Double.Parse(Lats[0]);
                }
            catch
                {
                return 90.0;
                }
            
            double MinToDeg;
            try
                {
                MinToDeg = Double.Parse(Lats[1]);
                }
            catch
                {
                return 90.0;
                }
            

            MinToDeg = MinToDeg / 60;

            double seconds;
            try
                {
                seconds = Double.Parse(Lats[2]);
                }
            catch
                {
                return 90.0;
                }
            

            double SecondsToDeg;
            SecondsToDeg = seconds / 3600;

            double Latitude;
            Latitude = degree + MinToDeg + SecondsToDeg;


            if (Lats[3].Contains("S") || Lats[3].Contains("s"))
                Latitude = -Latitude;

            return Latitude;

            }
        /// <summary>
        /// Exact, case-sensitive comparison against a fixed set of bay, strait, sound, inlet and
        /// lake names. Any other spelling, an extra space, or null returns false.
        /// </summary>
        internal static bool IsInLakeNamesList(string Name)
            {
            if (Name == "Anchor Bay") // St. Clair River
                return true;

            if (Name == "Balch Passage")
                return true;

            if (Name == "Bellingham Bay")
                return true;

            if (Name == "Bellingham Channel")
                return true;

            if (Name == "Big Bay De Noc")
                return true;

            if (Name == "Birch Bay")
                return true;

            if (Name == "Black River Bay") // St. Clair River
                return true;

            if (Name == "Boundary Pass")
                return true;

            if (Name == "Budd Inlet")
                return true;

            if (Name == "Carr Inlet")
                return true;

            if (Name == "Case Inlet")
                return true;

            if (Name == "Chaumont Bay")
                return true;

            if (Name == "Chequamegon Bay")
                return true;

            if (Name == "Colvos Passage")
                return true;

            if (Name == "Dabob Bay")
                return true;

            if (Name == "Discovery Bay")
                return true;

            if (Name == "Drayton Harbor")
                return true;

            if (Name == "Drayton Passage")
                return true;

            if (Name == "Dungeness Bay")
                return true;

            if (Name == "Dyes Inlet")
                return true;

            if (Name == "East Arm Grand Traverse Bay")
                return true;

            if (Name == "East Sound")
                return true;

            if (Name == "Eld Inlet")
                return true;

            if (Name == "Elliot Bay")
                return true;

            if (Name == "Good Harbor Bay")
                return true;

            if (Name == "Grand Traverse Bay")
                return true;

            if (Name == "Half Passage")
                return true;

            if (Name == "Hammersley Inlet")
                return true;

            if (Name == "Haro Strait")
                return true;

            if (Name == "Henderson Bay")
                return true;

            if (Name == "Henderson Inlet")
                return true;

            if (Name == "Holmes Harbor")
                return true;

            if (Name == "Hood Canal")
                return true;

            if (Name == "Huron Bay") // St. Clair River
                return true;

            if (Name == "Keweenaw Bay")
                return true;

            if (Name == "Kilisut Harbor")
                return true;

            if (Name == "Liberty Bay")
                return true;

            if (Name == "Little Bay de Noc")
                return true;

            if (Name == "Little Traverse Bay")
                return true;

            if (Name == "Lopez Sound")
                return true;

            if (Name == "Lummi Bay")
                return true;

            if (Name == "Maumee Bay")
                return true;

            if (Name == "Nisqually Reach")
                return true;

            if (Name == "North Channel") // St. Clair River
                return true;

            if (Name == "North Maumee Bay")
                return true;

            if (Name == "Oak Bay")
                return true;

            if (Name == "Oakland Bay")
                return true;

            if (Name == "Padilla Bay")
                return true;

            if (Name == "Penn Cove")
                return true;

            if (Name == "Pitt Passage")
                return true;

            if (Name == "Port Angeles Harbor")
                return true;

            if (Name == "Port Madison") // Wash
                return true;

            if (Name == "Port Orchard")
                return true;

            if (Name == "Port Susan")
                return true;

            if (Name == "Port Townsend")
                return true;

            if (Name == "Port Washington Narrows")
                return true;

            if (Name == "Possession Sound")
                return true;

            if (Name == "Potagannissing Bay") // St. Clair River
                return true;

            if (Name == "Puget Sound")
                return true;

            if (Name == "Rich Passage")
                return true;

            if (Name == "Rosario Strait")
                return true;

            if (Name == "Saginaw Bay") // St Clair River, might be part of Lake Huron
                return true;

            if (Name == "Saint Croix Flowage")
                return true;

            if (Name == "Saint Martin Bay") // St. Clair River
                return true;

            if (Name == "Samish Bay")
                return true;

            if (Name == "San Juan Channel")
                return true;

            if (Name == "Sandusky Bay")
                return true;

            if (Name == "Saratoga Passage")
                return true;

            if (Name == "Semiahmoo Bay")
                return true;

            if (Name == "Sequim Bay")
                return true;

            if (Name == "Sinclair Inlet")
                return true;

            if (Name == "Skagit Bay")
                return true;

            if (Name == "Sodus Bay")
                return true;

            if (Name == "Straight of Juan De Fuca")
                return true;

            if (Name == "Strait Of Georgia")
                return true;

            if (Name == "Strait Of Georgia")
                return true;

            if (Name == "Straits of Mackinac")
                return true;

            if (Name == "Sturgeon Bay")
                return true;

            if (Name == "Sturgeon Bay")
                return true;

            if (Name == "Superior Bay")
                return true;

            if (Name == "The Narrows")
                return true;

            if (Name == "Thunder Bay") // Huron
                return true;

            if (Name == "Torch Lake")
                return true;

            if (Name == "Totten Inlet")
                return true;

            if (Name == "West Arm Grand Traverse Bay")
                return true;

            if (Name == "West Sound")
                return true;

            if (Name == "Whitefish Bay")
                return true;

            if (Name == "Lake Erie")
                return true;

            if (Name == "Lake George")
                return true;

            if (Name == "Lake Huron")
                return true;

            if (Name == "Lake Michigan")
                return true;

            if (Name == "Lake Nicolet")
                return true;

            if (Name == "Lake Ontario")
                return true;

            if (Name == "Lake Saint Clair")
                return true;

            if (Name == "Lake Saint Lawrence")
                return true;

            if (Name == "Lake Superior")
                return true;

            if (Name == "Little Lake George")
                return true;


            if (Name == "Munuscong Lake")  // St. Clair River
                return true;

            if (Name == "Muskegon Lake")
                return true;


            if (Name == "North Pond")  // St. Clair River
                return true;

            if (Name == "Pere Marquette Lake")
                return true;

            if (Name == "Portage Lake")
                return true;

            if (Name == "Torch Lake")
                return true;

            return false;
            }
        /// <summary>
        /// Keeps every character up to 127, control characters included, and drops all others.
        /// Unlike CleanAsciiTextField, it leaves tabs and line breaks in place.
        /// </summary>
        internal static string GetAsciiOnly(string InString)
            {
            StringBuilder Sb = new StringBuilder();

            for (int k = 0; k < InString.Length; k++)
                {
                if (InString[k] <= 127) // extended ascii
                    Sb.Append(InString[k]);
                }

            return Sb.ToString();
            }
        /// <summary>
        /// Null gives an empty string. Tabs anywhere in the text are removed before trimming, so "
        /// a\tb " becomes "ab".
        /// </summary>
        internal static string RemoveTabAndTrim(string InString)
            {
            if (InString == null)
                return "";

            StringBuilder Sb = new StringBuilder();

            for (int k = 0; k < InString.Length; k++)
                {
                if (InString[k] != (char)9) // tab
                    Sb.Append(InString[k]);
                }

            return Sb.ToString().Trim();
            }
        /// <summary>
        /// Subtracts Z from X and adds Z to Y, writing the results into OutVect with Z set to zero;
        /// (1, 2, 3) gives (-2, 5, 0).
        /// </summary>
        internal static void ProjectToOrtho2D(Vector3 InVect, ref Vector3 OutVect)
            {
            OutVect.X = InVect.X - InVect.Z;
            OutVect.Y = InVect.Y + InVect.Z;
            OutVect.Z = 0.0;
            }
        /// <summary>
        /// Strips everything up to and including the first dot when the name has at least two dots.
        /// mail.example.com gives example.com, and smtp.mail.example.com gives mail.example.com. A
        /// name with one dot or none comes back unchanged.
        /// </summary>
        internal static string GetDomainFromSMTPServer(string Server)
            {
            int LastDotIndex = -1;
            int HowManyDots = 0;
            // The loop runs from the end, so LastDotIndex finishes at the dot with the lowest
            // index while HowManyDots counts all of them.
            for (int k = Server.Length - 1; k >= 0; k--)
                {
                if (Server[k] == '.')
                    {
                    LastDotIndex = k;
                    HowManyDots++;
                    }
                }

            // LastDotIndex > 0 leaves a name that starts with a dot untouched.
            if (HowManyDots >= 2 && LastDotIndex > 0)
                {
                try
                    {
                    Server = Server.Remove(0, LastDotIndex + 1);
                    }
                catch(Exception)
                    {
                    }
                }

            return Server;
            }
        /// <summary>
        /// Null gives an empty string. After trimming, it drops control characters below 32, every
        /// char at 55296 or above, and those strictly between 10240 and 10495, then cuts to HowLong
        /// characters. Both halves of a UTF-16 surrogate pair are at or above 55296, so characters
        /// needing a pair are dropped whole rather than split.
        /// </summary>
        internal static string GetCleanUnicodeString(string InString, int HowLong)
            {

            if (InString == null)
                return "";

            InString = InString.Trim();

            StringBuilder S = new StringBuilder();
            for (int k = 0; k < InString.Length; k++)
                {
                char C = InString[k];

                if (C < 32)
                    continue;

                if (C >= 55296)  // empty box
                    continue;

                if (C > 10240 && C < 10495) // checker board
                    continue;

                S.Append(C);
                }

            string Out = S.ToString();

            if (Out.Length > HowLong)
                Out = Out.Remove(HowLong);

            return Out;
            }
        /// <summary>
        /// Null gives an empty string. The input is trimmed, only printable ASCII (32 through 126)
        /// is kept, and the result is cut to HowLong characters.
        /// </summary>
        internal static string GetCleanAsciiString(string InString, int HowLong)
            {
            if (InString == null)
                return "";

            // DEL (127) is removed here because CleanAsciiTextField would keep it.
            return CleanAsciiTextField(InString.Trim().Replace("\x7f", ""), false, HowLong);
            }
        /// <summary>
        /// Null gives an empty string. Keeps spaces, digits and ASCII letters only, skips any
        /// digits or spaces before the first letter, and cuts the result to 50 characters; " 12
        /// Main St." becomes "Main St".
        /// </summary>
        internal static string CleanStationName(string InString)
            {

            if (InString == null)
                return "";

            InString = InString.Trim();

            StringBuilder S = new StringBuilder();
            for (int k = 0; k < InString.Length; k++)
                {
                char C = InString[k];

                // The range runs from '0' to 'z', and the inner tests exclude the punctuation
                // between '9' and 'A' and between 'Z' and 'a'.
                if (C == ' ' || (C >= '0' && C <= 'z' && (C <= '9' || C >= 'A') && (C <= 'Z' || C >= 'a')))
                    {
                    // S stays empty until a letter is appended, so a name made only of digits and
                    // spaces comes back empty.
                    if ((S.Length == 0) && ((C >= '0' && C <= '9') || C == ' '))
                        continue; // can't start with a number or space

                    S.Append(C);
                    }
                }

            string Out = S.ToString();

            if (Out.Length > 50)
                Out = Out.Remove(50);

            return Out;
            }
        /// <summary>
        /// Keeps only ASCII letters, digits, '.', '-' and '_', so the name is safe in a web path.
        /// </summary>
        internal static string CleanWebFileName(string InString)
            {
            if (InString == null)
                return "";

            StringBuilder S = new StringBuilder();
            // Every other character is dropped rather than replaced: "My File (1).txt" becomes
            // "MyFile1.txt".
            foreach (char C in InString)
                {
                if ((C >= 'a' && C <= 'z') || (C >= 'A' && C <= 'Z') || (C >= '0' && C <= '9') ||
                    C == '.' || C == '-' || C == '_')
                    S.Append(C);
                }

            return S.ToString();
            }
        /// <summary>
        /// Accepts a password of at least seven characters that has no tab and, ignoring case, none
        /// of the listed common substrings; null is rejected. "MyQwerty99" fails because its
        /// lowercase form contains qwerty.
        /// </summary>
        internal static bool IsGoodPassword(string Password)
            {
            if (Password == null)
                return false;

            if (Password.Length < 7)
                return false;

            if (Password.ToLower().Contains("\t"))
                return false;

            if (Password.ToLower().Contains("testing"))
                return false;

            if (Password.ToLower().Contains("password"))
                return false;

            if (Password.ToLower().Contains("passw0rd"))
                return false;

            if (Password.ToLower().Contains("12345"))
                return false;

            if (Password.ToLower().Contains("qwerty"))
                return false;

            return true;
            }
        /// <summary>
        /// Parses a decimal latitude with the current culture. Input under two characters after
        /// trimming, text that fails to parse, or a value beyond ±90 all give 37.0, so "5" returns
        /// 37.0. InString must not be null, since Trim is called on it.
        /// </summary>
        internal static double GetLatitudeFromString(string InString)
            {
            string S = InString.Trim();

            double FusionLatitude = 37;

            if (S.Length < 2)
                return 37.0;

            try
                {
                FusionLatitude = Double.Parse(S);
                }

            catch (Exception)
                {
                FusionLatitude = 37.0;
                }

            if (Math.Abs(FusionLatitude) > 90.0)
                FusionLatitude = 37.0;

            return FusionLatitude;
            }
        /// <summary>
        /// Same pattern as GetLatitudeFromString, with -98.0 as the fallback and ±200 as the
        /// accepted range.
        /// </summary>
        internal static double GetLongitudeFromString(string InString)
            {
            string S = InString.Trim();

            double FusionLongitude = -98.0;

            if (S.Length < 2)
                return FusionLongitude;

            try
                {
                FusionLongitude = Double.Parse(S);
                }

            catch(Exception)
                {
                FusionLongitude = -98.0;
                }
	
	        if (Math.Abs(FusionLongitude) > 200.0)
                FusionLongitude = -98.0;

            return FusionLongitude;
            }
        /// <summary>
        /// Same pattern again with 60.1 as the fallback; a parsed value is kept only from 1.0
        /// through 10,000,000.
        /// </summary>
        internal static double GetScaleFromString(string InString)
            {
 	        string S = InString.Trim();

	        double Scale = 60.1;

	        if (S.Length < 2)
                return 60.1;

	        try
                {
                Scale = Double.Parse(S);
                }

	        catch (Exception)
                {
                Scale = 60.1;
                }

	        if (Scale > 10000000.0)
                Scale = 60.1;

	        if (Scale < 1.0)
                Scale = 60.1;

	        return Scale;
            }
        internal static string BooleToString(bool Val)
            {
            if (Val)
                return "Yes";

            else
                return "No";
            }
        /// <summary>
        /// Only the exact string "No" gives false; null, empty, "no" or any other text gives true.
        /// </summary>
        internal static bool StringToBooleDefaultYes(string Val)
            {
            if (Val == "No")
                return false;

            else
                return true; // blank = True (the default)

            }
        /// <summary>
        /// Only the exact string "Yes" gives true; "yes", null or anything else gives false.
        /// </summary>
        internal static bool StringToBooleDefaultNo(string Val)
            {
            if (Val == "Yes")
                return true;

            else
                return false; // blank = False (the default)
            }
        }
    }
