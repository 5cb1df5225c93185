/*
 * Keeps a table of country records, translates between two-letter ISO codes, FIPS codes, names and
 * colours, and places country labels on a map view. The constructor makes the code index, then
 * fills the table in a set order through the single add routine, which also precomputes each
 * record's point on a unit sphere. Records fill a growable array up to the count field, and a
 * sorted dictionary maps each ISO code to its slot. ISO lookups use the dictionary; FIPS and name
 * lookups scan the array, first hit winning. Two drawing routines filter that array by zoom and
 * view distance and centre the surviving labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Every method reads only slots 0 to NamesArrayLast - 1 of NamesArray, and IDDictionary holds
    /// slot numbers into that same array, so the three fields must change together. Within this
    /// class only AddCountryNameRec changes them, and nothing here removes, reorders or replaces a
    /// record once it is counted. The order in which records are added is the array order, and that
    /// order decides what the FIPS and name scans find first, what GetNamesList returns, and which
    /// label is painted last where two labels overlap.
    /// </summary>
    internal class CountryNames
    {
        /// <summary>
        /// Backing store in insertion order, null until the first add and then sized in steps of
        /// 1024. Its Length is capacity, not count: slots from NamesArrayLast upward are unused and
        /// may still hold a record whose add was rejected. For that reason every loop here is
        /// bounded by NamesArrayLast and never by NamesArray.Length.
        /// </summary>
        internal CountryNameRec[] NamesArray;
        /// <summary>
        /// Number of counted records, and equally the index the next record will be written to. It
        /// starts at zero, is set to zero again when the array is first allocated, and rises by one
        /// only after a record is in both the array and the dictionary.
        /// </summary>
        internal int NamesArrayLast;
        /// <summary>
        /// Maps each record's ISOCode2 to its slot in NamesArray. Keys are unique because
        /// AddCountryNameRec inserts with Add, and they compare with the default string comparer,
        /// so lookups are case-sensitive: "DE" finds Germany while "de" finds nothing. Only ISO
        /// codes are keys, so a FIPS code passed to a lookup here can land on a different country,
        /// as the notes on the records below show.
        /// </summary>
        internal System.Collections.Generic.SortedDictionary<string, int> IDDictionary;
        /// <summary>
        /// The dictionary has to exist before SetUpData runs, because each add writes into it.
        /// Construction finishes even when SetUpData stops early; the only sign of that is a
        /// message box already shown, after which the object simply holds fewer records than the
        /// built-in list.
        /// </summary>
        public CountryNames()
        {
            IDDictionary = new System.Collections.Generic.SortedDictionary<string, int>();
            SetUpData();
        }
        /// <summary>
        /// Maps a FIPS code to the record's ISOCode2 by scanning the array from slot 0 and
        /// returning at the first equal FIPSCode, so when several records share a FIPS code the
        /// earliest one answers: "ZZ" gives "ZZ" from the first record. Matching is exact string
        /// equality, so "gm" finds nothing while "GM" gives "DE". A miss shows a modal message box
        /// and then returns "US", which the caller cannot tell apart from a real hit on the United
        /// States record.
        /// </summary>
        internal string GetISOCode2FromFips(string Fips)
        {
            for (int i = 0; i < NamesArrayLast; i++)
            {
                if (NamesArray[i].FIPSCode == Fips)
                {
                    return NamesArray[i].ISOCode2;
                }
            }
            MessageBox.Show("No match for FIPS: " + Fips, "GeigerGraph", MessageBoxButtons.OK);
            return "US";
        }
        /// <summary>
        /// Returns the long Name, not the map Label, for an ISO two-letter code, using the
        /// dictionary to go straight to the slot. The key is ISO, not FIPS: "GM" returns "Gambia"
        /// even though GetISOCode2FromFips treats "GM" as Germany. A null ID raises a message box
        /// and returns an empty string; an unknown ID returns an empty string silently, so callers
        /// testing for failure should compare with "" rather than rely on an exception.
        /// </summary>
        internal string GetNameFromID(string ID)
        {
            // The null test has to come before ContainsKey, because a SortedDictionary throws
            // ArgumentNullException when asked about a null key.
            if (ID == null)
            {
                MessageBox.Show("CountryNames ID can't be null in GetNameFromID().", "GeigerGraph", MessageBoxButtons.OK);
                return "";
            }
            // Unknown codes are not reported to the user: "UK" returns "" because the United
            // Kingdom is stored under its ISO code "GB".
            if (!IDDictionary.ContainsKey(ID))
            {
                return "";
            }
            // ContainsKey has just confirmed the key, so the indexer cannot throw here, and the
            // slot it gives is below NamesArrayLast because this class only indexes records that
            // it also counts.
            int i = IDDictionary[ID];
            return NamesArray[i].Name;
        }
        /// <summary>
        /// Returns the UseColor of the record stored under an ISO two-letter code, for example "US"
        /// gives the colour built from 160, 255, 128, and Color.Black for any code not in the
        /// table. There is no null test like the one in GetNameFromID, so a null ID must not be
        /// passed: SortedDictionary.ContainsKey throws ArgumentNullException for it.
        /// </summary>
        internal Color GetColorFromID(string ID)
        {
            if (!IDDictionary.ContainsKey(ID))
            {
                return Color.Black;
            }
            int i = IDDictionary[ID];
            return NamesArray[i].UseColor;
        }
        /// <summary>
        /// Appends one record and returns true, or false if memory could not be allocated or its
        /// ISOCode2 is already a key. The caller sets Latitude and Longitude in degrees; this
        /// method overwrites X, Y and Z from them, so any values the caller put there are lost.
        /// Order of steps: allocate on first use, fill the sphere point, write the slot, index the
        /// code, count the record, then grow the array ahead of the next call.
        /// </summary>
        internal bool AddCountryNameRec(CountryNameRec Rec)
        {
            // Lazy first allocation: the array and the count start together, at 1024 slots and
            // zero. If the allocation throws, NamesArray stays null, so the next call tries again
            // from the same starting point.
            if (NamesArray == null)
            {
                NamesArrayLast = 0;
                // Any exception from the allocation, typically OutOfMemoryException, is turned
                // into an error message box and a false result instead of reaching the caller.
                try
                {
                    NamesArray = new CountryNameRec[1024];
                }
                catch (System.Exception e)
                {
                    System.Windows.Forms.MessageBox.Show("Not enough memory for the Country Names arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Converts degrees to radians; the first record's longitude of 21 degrees becomes
            // about 0.36652 and its latitude of 42.5 about 0.74176. Both values are cast to double
            // first, so the trigonometry runs in double precision and only the final results are
            // narrowed to float.
            double aRasLong = (double)Rec.Longitude * 0.017453292519943295; // (pi/180)
            double aRasLat = (double)Rec.Latitude * 0.017453292519943295; // (pi/180)
            // Maps latitude and longitude to a point on the unit sphere: X = sin(long) * cos(lat),
            // Y = sin(lat), Z = cos(long) * cos(lat). The squares of the three sum to one, so the
            // point always has length 1. Longitude 0 on the equator gives (0, 0, 1), longitude 90
            // east on the equator gives (1, 0, 0), and the north pole gives Y = 1 with X and Z at
            // zero.
            Rec.X = (float)(System.Math.Sin(aRasLong) * System.Math.Cos(aRasLat));
            // Y carries the sign of the latitude, so every southern-hemisphere record gets a
            // negative Y; Antarctica's latitude of -82.3571 gives about -0.991.
            Rec.Y = (float)(System.Math.Sin(aRasLat));  // Negative OK
            // Worked case, the United States record at latitude 37 and longitude -100: cos(lat) is
            // about 0.7986 and sin(lat) about 0.6018, sin(long) about -0.9848 and cos(long) about
            // -0.1736, giving X about -0.7865, Y about 0.6018 and Z about -0.1387. Draw later
            // copies these three floats rather than recomputing any trigonometry per frame.
            Rec.Z = (float)(System.Math.Cos(aRasLong) * System.Math.Cos(aRasLat));

            // The record goes into the slot before its code is checked. If the dictionary then
            // rejects it, the slot keeps that record but NamesArrayLast does not move, so the next
            // successful add overwrites it and no loop ever reads it.
            NamesArray[NamesArrayLast] = Rec;
            try
            {
                // Add, unlike assignment through the indexer, throws ArgumentException when the
                // code is already a key, so a second record with the same ISOCode2 cannot silently
                // redirect lookups meant for the first. The stored value is the slot number the
                // record was just written to.
                IDDictionary.Add(Rec.ISOCode2, NamesArrayLast);
            }
            catch (System.Exception)
            {
                // Reports the clashing code and fails the add; the dictionary still maps that code
                // to the earlier record, and SetUpData stops adding at this false.
                MessageBox.Show("Duplicate Country ID symbol: " + Rec.ISOCode2, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The count rises only after the record is in both the array and the dictionary, so
            // the two agree on every counted record.
            NamesArrayLast++;

            // Grows while one spare slot still remains, so the slot at NamesArrayLast always
            // exists for the next add. With 1024 slots, the add that fills index 1022 leaves
            // NamesArrayLast at 1023; 1023 + 1 is not below 1024, so the array grows to 2048
            // before index 1023 is ever written.
            if ((NamesArrayLast + 1) >= NamesArray.Length)
            {
                try
                {
                    // Array.Resize makes a larger array and copies the existing elements into it
                    // at the same indexes, so the slot numbers held in IDDictionary stay correct.
                    Array.Resize(ref NamesArray, NamesArray.Length + 1024);
                }
                catch (System.Exception e)
                {
                    // If growing fails, the record has already been stored, indexed and counted,
                    // yet the method returns false, which still makes SetUpData stop adding.
                    MessageBox.Show("Not enough memory to resize the Country Names arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        // Note that we are using these two-character codes as symbols, so don't have duplicates after trimming
        private void SetUpData()
        {
            // Holds one freshly created record per block; each block starts with new
            // CountryNameRec(), so no field set for one country can carry over into the next.
            CountryNameRec Rec;
            // Legal FIPSCodes: http://en.wikipedia.org/wiki/List_of_FIPS_country_codes

            Rec = new CountryNameRec();
            // Name is the text GetNamesList returns and GetNameRecByName matches, while Label is
            // what both draw routines paint. In this first entry the two differ, so the name list
            // shows "Un-named polygons" while the map shows the Label text at latitude 42.5,
            // longitude 21.
            Rec.Name = "Un-named polygons";
            Rec.ISOCode3 = "ZZ";
            // Sitting in slot 0, this entry answers every FIPS lookup for "ZZ", and
            // GetNameFromID("ZZ") returns its Name; GetColorFromID("ZZ") returns the colour set
            // just below.
            Rec.ISOCode2 = "ZZ";
            Rec.FIPSCode = "ZZ";
            Rec.Label = "Macedonia (Northern)";
            Rec.Scale = 1.0F;
            Rec.UseColor = Color.FromArgb(0, 136, 255);
            // With latitude 42.5 and longitude 21, AddCountryNameRec stores X about 0.2642, Y
            // about 0.6756 and Z about 0.6883 for this entry.
            Rec.Latitude = 42.5F;
            Rec.Longitude = 21.00F;
            // On a false result the remaining blocks are skipped; the same guard follows every add
            // except the last one.
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "United States Minor Outlying Islands";
            Rec.ISOCode3 = "UM";
            Rec.ISOCode2 = "UM";
            Rec.FIPSCode = "BQ";
            // A single-space Label passes every filter in Draw and is measured and drawn like any
            // other, but paints nothing visible; the entry still answers lookups by ISO "UM" and
            // by FIPS "BQ". Its Scale of 1.0 means it clears the zoom test only once View.Scale
            // reaches 72.5.
            Rec.Label = " ";
            Rec.Scale = 1.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 255);
            Rec.Latitude = 1.0F;
            // Close to the 180 meridian: longitude -171.04865 at latitude 1 gives X about -0.1556,
            // Y about 0.0175 and Z about -0.9877, so the point sits almost directly opposite
            // longitude 0 on the sphere.
            Rec.Longitude = -171.04865F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Serbia";
            Rec.ISOCode3 = "SRB";
            Rec.ISOCode2 = "RS";
            // FIPS and ISO codes overlap here: GetISOCode2FromFips("RI") gives "RS", and "RS" used
            // as a dictionary key returns Serbia, yet "RS" given as a FIPS code returns "RU" from
            // the Russian Federation entry further down.
            Rec.FIPSCode = "RI";
            Rec.Label = "Serbia";
            Rec.Scale = 1.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 255);
            Rec.Latitude = 44.0F;
            Rec.Longitude = 21.00F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Palestinian Territory";
            Rec.ISOCode3 = "PSE";
            Rec.ISOCode2 = "PS";
            // GetISOCode2FromFips("GZ") returns "PS", and the ISO key "PS" also reaches this
            // entry; FIPS "PS", however, belongs to the Palau entry further down and returns "PW".
            Rec.FIPSCode = "GZ";
            Rec.Label = "Palestinian Territory";
            Rec.Scale = 1.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 255);
            Rec.Latitude = 32.7287F;
            Rec.Longitude = 35.0486F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Montenegro";
            Rec.ISOCode3 = "MNE";
            Rec.ISOCode2 = "ME";
            // GetISOCode2FromFips("MJ") returns "ME", but no record uses "MJ" as its ISO code, so
            // GetNameFromID("MJ") returns an empty string.
            Rec.FIPSCode = "MJ";
            Rec.Label = "Montenegro";
            Rec.Scale = 1.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 255);
            Rec.Latitude = 43.0F;
            Rec.Longitude = 19.0F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Isle of Man";
            Rec.ISOCode3 = "IMN";
            Rec.ISOCode2 = "IM";
            Rec.FIPSCode = "IM";
            Rec.Label = "Isle of Man";
            // A Scale of 6.0 puts this entry's zoom threshold at 6.0 * 50 * 1.45 = 435, so its
            // label stays hidden until View.Scale is at least 435; entries with large Scale values
            // appear only at close zoom.
            Rec.Scale = 6.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 255);
            Rec.Latitude = 54.2750F;
            Rec.Longitude = -4.4740F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            // Assign display scale, in places where we can:
            Rec = new CountryNameRec();
            Rec.Name = "Afghanistan";
            Rec.ISOCode3 = "AFG";
            Rec.ISOCode2 = "AF";
            Rec.FIPSCode = "AF";
            Rec.Label = "Afghanistan";
            // Threshold worked out: 1.46 * 72.5 = 105.85. Both Draw and DrawDetailed multiply
            // Scale by the same 72.5, so halving a Scale value halves the View.Scale at which that
            // label first appears.
            Rec.Scale = 1.46F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 33.8262F;
            Rec.Longitude = 65.9078F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Albania";
            Rec.ISOCode3 = "ALB";
            Rec.ISOCode2 = "AL";
            Rec.FIPSCode = "AL";
            Rec.Label = "Albania";
            // A Scale of 5.52 gives a threshold of 400.2, so at View.Scale 300 the entry above
            // (threshold 105.85) is labelled and this one is not.
            Rec.Scale = 5.52F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 40.7655F;
            Rec.Longitude = 20.1559F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Algeria";
            Rec.ISOCode3 = "DZA";
            Rec.ISOCode2 = "DZ";
            // ISO and FIPS spaces disagree: this entry is found by FIPS "AG", so
            // GetISOCode2FromFips("AG") returns "DZ", while GetNameFromID("AG") returns "Antigua &
            // Barbuda" through that entry's ISO key.
            Rec.FIPSCode = "AG";
            Rec.Label = "Algeria";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 28.5942F;
            Rec.Longitude = 1.7740F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Am. Samoa";
            Rec.ISOCode3 = "ASM";
            Rec.ISOCode2 = "AS";
            // FIPS "AQ" belongs to this entry, so GetISOCode2FromFips("AQ") gives "AS", whereas
            // the dictionary key "AQ" is Antarctica's.
            Rec.FIPSCode = "AQ";
            Rec.Label = "Am. Samoa";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -11.08415F;
            Rec.Longitude = -171.04865F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Andorra";
            Rec.ISOCode3 = "AND";
            Rec.ISOCode2 = "AD";
            // GetISOCode2FromFips("AN") stops here and returns "AD"; the ISO key "AN" belongs to
            // the Netherlands Antilles entry, so GetNameFromID("AN") returns that name instead.
            Rec.FIPSCode = "AN";
            Rec.Label = "Andorra";
            // 43.0 * 72.5 = 3117.5, so this label needs a far closer zoom than an entry with Scale
            // 0.62, whose threshold is only 44.95.
            Rec.Scale = 43.0F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 42.5623F;
            Rec.Longitude = 1.5774F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Angola";
            Rec.ISOCode3 = "AGO";
            Rec.ISOCode2 = "AO";
            Rec.FIPSCode = "AO";
            Rec.Label = "Angola";
            Rec.Scale = 0.70F;
            Rec.UseColor = Color.FromArgb(202, 0, 0);
            Rec.Latitude = -12.0021F;
            Rec.Longitude = 18.3271F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Anguilla";
            Rec.ISOCode3 = "AIA";
            Rec.ISOCode2 = "AI";
            Rec.FIPSCode = "AV";
            Rec.Label = "Anguilla";
            // 7.06 * 72.5 = 511.85; the entries that share this Scale all become eligible at the
            // same View.Scale and are then separated only by their coordinates.
            Rec.Scale = 7.06F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 18.20721F;
            Rec.Longitude = -63.09113F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            // Scale values for Antarctica are sketchy, since it may be displayed in projection:
            Rec = new CountryNameRec();
            Rec.Name = "Antarctica";
            // Draw and DrawDetailed recognise this entry only through the ISOCode3 string "ATA";
            // their longitude exemption and their southern-view rule both test that exact value.
            Rec.ISOCode3 = "ATA";
            Rec.ISOCode2 = "AQ";
            Rec.FIPSCode = "AY";
            Rec.Label = "Antarctica";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            // Both draw routines still apply their latitude test: the difference from -82.3571
            // must be at most 70, so SpinLat must be -12.3571 or lower. Their extra rule for this
            // entry, skipping it while SpinLat is above -30, is the stricter one, so the label is
            // considered only at SpinLat -30 or below, and then at any longitude.
            Rec.Latitude = -82.3571F;
            Rec.Longitude = 80.8208F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Antigua & Barbuda";
            Rec.ISOCode3 = "ATG";
            Rec.ISOCode2 = "AG";
            Rec.FIPSCode = "AC";
            Rec.Label = "Antigua & Barbuda";
            Rec.Scale = 7.06F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 17.3878F;
            Rec.Longitude = -61.365F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Argentina";
            Rec.ISOCode3 = "ARG";
            Rec.ISOCode2 = "AR";
            Rec.FIPSCode = "AR";
            Rec.Label = "Argentina";
            Rec.Scale = 0.84F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -35.721F;
            Rec.Longitude = -64.0832F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Armenia";
            Rec.ISOCode3 = "ARM";
            Rec.ISOCode2 = "AM";
            Rec.FIPSCode = "AM";
            Rec.Label = "Armenia";
            Rec.Scale = 4.62F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 40.3336F;
            Rec.Longitude = 44.6151F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Aruba";
            Rec.ISOCode3 = "ABW";
            Rec.ISOCode2 = "AW";
            Rec.FIPSCode = "AA";
            Rec.Label = "Aruba";
            Rec.Scale = 6.6F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 12.5549F;
            Rec.Longitude = -70.0051F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Australia";
            Rec.ISOCode3 = "AUS";
            Rec.ISOCode2 = "AU";
            // FIPS "AS" leads here, so GetISOCode2FromFips("AS") returns "AU", while
            // GetNameFromID("AS") returns "Am. Samoa" through the ISO key.
            Rec.FIPSCode = "AS";
            Rec.Label = "Australia";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = -24.6156F;
            Rec.Longitude = 134.7531F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Austria";
            Rec.ISOCode3 = "AUT";
            Rec.ISOCode2 = "AT";
            Rec.FIPSCode = "AT";
            Rec.Label = "Austria";
            Rec.Scale = 2.78F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 47.3579F;
            Rec.Longitude = 14.7208F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Azerbaijan";
            Rec.ISOCode3 = "AZE";
            Rec.ISOCode2 = "AZ";
            Rec.FIPSCode = "AJ";
            Rec.Label = "Azerbaijan";
            Rec.Scale = 3.16F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 40.5726F;
            Rec.Longitude = 47.5622F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bahamas";
            Rec.ISOCode3 = "BHS";
            Rec.ISOCode2 = "BS";
            // GetISOCode2FromFips("BF") returns "BS" from this entry, while GetNameFromID("BF")
            // returns "Burkina Faso", whose FIPS code is "UV".
            Rec.FIPSCode = "BF";
            Rec.Label = "Bahamas";
            Rec.Scale = 1.3F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 23.9334F;
            Rec.Longitude = -76.221F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bahrain";
            Rec.ISOCode3 = "BHR";
            Rec.ISOCode2 = "BH";
            Rec.FIPSCode = "BA";
            Rec.Label = "Bahrain";
            // 7.38 * 72.5 = 535.05, the zoom at which this label and the other entries with Scale
            // 7.38 become eligible.
            Rec.Scale = 7.38F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 26.2536F;
            Rec.Longitude = 50.6948F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bangladesh";
            Rec.ISOCode3 = "BGD";
            Rec.ISOCode2 = "BD";
            Rec.FIPSCode = "BG";
            Rec.Label = "Bangladesh";
            Rec.Scale = 3.84F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 24.6447F;
            Rec.Longitude = 90.3636F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Barbados";
            Rec.ISOCode3 = "BRB";
            Rec.ISOCode2 = "BB";
            Rec.FIPSCode = "BB";
            Rec.Label = "Barbados";
            Rec.Scale = 5.38F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 13.1138F;
            Rec.Longitude = -59.5548F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Belarus";
            Rec.ISOCode3 = "BLR";
            Rec.ISOCode2 = "BY";
            // GetISOCode2FromFips("BO") returns "BY" here, while GetNameFromID("BO") returns
            // "Bolivia", whose own FIPS code is "BL".
            Rec.FIPSCode = "BO";
            Rec.Label = "Belarus";
            Rec.Scale = 1.6F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 53.4973F;
            Rec.Longitude = 27.8377F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Belgium";
            Rec.ISOCode3 = "BEL";
            Rec.ISOCode2 = "BE";
            Rec.FIPSCode = "BE";
            Rec.Label = "Belgium";
            Rec.Scale = 5.14F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 50.6721F;
            Rec.Longitude = 4.661F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Belize";
            Rec.ISOCode3 = "BLZ";
            Rec.ISOCode2 = "BZ";
            Rec.FIPSCode = "BH";
            Rec.Label = "Belize";
            Rec.Scale = 6.50F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 17.3392F;
            Rec.Longitude = -88.808F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Benin";
            Rec.ISOCode3 = "BEN";
            Rec.ISOCode2 = "BJ";
            Rec.FIPSCode = "BN";
            Rec.Label = "Benin";
            Rec.Scale = 1.82F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 10.7427F;
            Rec.Longitude = 2.2442F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bermuda";
            Rec.ISOCode3 = "BMU";
            Rec.ISOCode2 = "BM";
            // FIPS "BD" maps to "BM" here, while the ISO key "BD" is Bangladesh; the ISO key "BM"
            // in turn is used as FIPS by Myanmar further down.
            Rec.FIPSCode = "BD";
            Rec.Label = "Bermuda";
            Rec.Scale = 1.3F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 32.3225F;
            Rec.Longitude = -64.73F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bhutan";
            Rec.ISOCode3 = "BTN";
            Rec.ISOCode2 = "BT";
            Rec.FIPSCode = "BT";
            Rec.Label = "Bhutan";
            Rec.Scale = 2.56F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 27.5583F;
            Rec.Longitude = 90.3887F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bolivia";
            Rec.ISOCode3 = "BOL";
            Rec.ISOCode2 = "BO";
            Rec.FIPSCode = "BL";
            Rec.Label = "Bolivia";
            Rec.Scale = 0.70F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = -17.0265F;
            Rec.Longitude = -64.1049F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bosnia And Herzegovina";
            Rec.ISOCode3 = "BIH";
            Rec.ISOCode2 = "BA";
            Rec.FIPSCode = "BK";
            // GetNameRecByName matches the Name, not this Label, so "bosnia and herzegovina" in
            // any letter case finds this record, while the label text "Bosnia/Herzegovina" does
            // not.
            Rec.Label = "Bosnia/Herzegovina";
            Rec.Scale = 8.00F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 44.7777F;
            Rec.Longitude = 17.4952F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Botswana";
            Rec.ISOCode3 = "BWA";
            Rec.ISOCode2 = "BW";
            Rec.FIPSCode = "BC";
            Rec.Label = "Botswana";
            Rec.Scale = 1.24F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = -22.5447F;
            Rec.Longitude = 24.1697F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bouvet Island";
            Rec.ISOCode3 = "BVT";
            Rec.ISOCode2 = "BV";
            Rec.FIPSCode = "BV";
            Rec.Label = "Bouvet Is.";
            Rec.Scale = 2.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            // The latitude test in the draw routines passes only while SpinLat is within 70
            // degrees of -50.07668, that is at 19.92332 or lower for any real view latitude.
            Rec.Latitude = -50.07668F;
            Rec.Longitude = 6.02124F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Brazil";
            Rec.ISOCode3 = "BRA";
            Rec.ISOCode2 = "BR";
            Rec.FIPSCode = "BR";
            Rec.Label = "Brazil";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -7.7005F;
            Rec.Longitude = -53.2208F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "British Indian Ocean Territory";
            Rec.ISOCode3 = "IOT";
            Rec.ISOCode2 = "IO";
            Rec.FIPSCode = "IO";
            Rec.Label = "Brit. Indian Ocean Terr.";
            Rec.Scale = 2.0F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -7.98904F;
            Rec.Longitude = 73.09882F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Brunei Darussalam";
            Rec.ISOCode3 = "BRN";
            Rec.ISOCode2 = "BN";
            Rec.FIPSCode = "BX";
            Rec.Label = "Brunei";
            // A Scale of 12.0 gives a threshold of 870.
            Rec.Scale = 12.0F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 4.5405F;
            Rec.Longitude = 114.6487F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Bulgaria";
            Rec.ISOCode3 = "BGR";
            Rec.ISOCode2 = "BG";
            Rec.FIPSCode = "BU";
            Rec.Label = "Bulgaria";
            Rec.Scale = 2.32F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 42.7321F;
            Rec.Longitude = 25.2017F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Burkina Faso";
            Rec.ISOCode3 = "BFA";
            Rec.ISOCode2 = "BF";
            Rec.FIPSCode = "UV";
            Rec.Label = "Burkina Faso";
            Rec.Scale = 1.92F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 12.1978F;
            Rec.Longitude = -1.6334F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Burundi";
            Rec.ISOCode3 = "BDI";
            Rec.ISOCode2 = "BI";
            Rec.FIPSCode = "BY";
            Rec.Label = "Burundi";
            Rec.Scale = 5.40F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = -3.3744F;
            Rec.Longitude = 29.9944F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cambodia";
            Rec.ISOCode3 = "KHM";
            Rec.ISOCode2 = "KH";
            Rec.FIPSCode = "CB";
            Rec.Label = "Cambodia";
            Rec.Scale = 1.80F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 12.9134F;
            Rec.Longitude = 104.9303F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cameroon";
            Rec.ISOCode3 = "CMR";
            Rec.ISOCode2 = "CM";
            Rec.FIPSCode = "CM";
            Rec.Label = "Cameroon";
            Rec.Scale = 1.54F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 5.3486F;
            Rec.Longitude = 11.7633F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Canada";
            Rec.ISOCode3 = "CAN";
            Rec.ISOCode2 = "CA";
            Rec.FIPSCode = "CA";
            Rec.Label = "Canada";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 51.5112F;
            // This entry is drawn like any other country, whereas the United States entry further
            // down is skipped by both draw routines.
            Rec.Longitude = -98.5692F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cape Verde";
            Rec.ISOCode3 = "CPV";
            Rec.ISOCode2 = "CV";
            Rec.FIPSCode = "CV";
            Rec.Label = "Cape Verde";
            Rec.Scale = 2.0F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 15.8102F;
            Rec.Longitude = -24.5844F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cayman Is.";
            Rec.ISOCode3 = "CYM";
            Rec.ISOCode2 = "KY";
            Rec.FIPSCode = "CJ";
            Rec.Label = "Cayman Is.";
            Rec.Scale = 5.22F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 19.5011F;
            Rec.Longitude = -80.6441F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Central African Rep.";
            Rec.ISOCode3 = "CAF";
            Rec.ISOCode2 = "CT";
            Rec.FIPSCode = "CT";
            Rec.Label = "Central African Rep.";
            Rec.Scale = 1.74F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 6.5542F;
            Rec.Longitude = 20.1515F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Chad";
            Rec.ISOCode3 = "TCD";
            Rec.ISOCode2 = "TD";
            // GetNameFromID("TD") returns "Chad", but GetISOCode2FromFips("TD") returns "TT" from
            // Trinidad & Tobago, and no entry uses the ISO key "CD", so GetNameFromID("CD")
            // returns an empty string.
            Rec.FIPSCode = "CD";
            Rec.Label = "Chad";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 15.1333F;
            Rec.Longitude = 18.4158F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Chile";
            Rec.ISOCode3 = "CHL";
            Rec.ISOCode2 = "CL";
            Rec.FIPSCode = "CI";
            Rec.Label = "Chile";
            Rec.Scale = 1.68F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -23.3193F;
            Rec.Longitude = -69.0594F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "China";
            Rec.ISOCode3 = "CHN";
            Rec.ISOCode2 = "CN";
            // GetISOCode2FromFips("CH") returns "CN" here, while GetNameFromID("CH") returns
            // "Switzerland".
            Rec.FIPSCode = "CH";
            Rec.Label = "China";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 35.795F;
            Rec.Longitude = 101.7967F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Christmas Is.";
            Rec.ISOCode3 = "CXR";
            Rec.ISOCode2 = "CX";
            Rec.FIPSCode = "KT";
            Rec.Label = "Christmas Is.";
            Rec.Scale = 3.0F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -11.66838F;
            Rec.Longitude = 105.30592F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cocos (Keeling) Is.";
            Rec.ISOCode3 = "CCK";
            Rec.ISOCode2 = "CC";
            Rec.FIPSCode = "CK";
            Rec.Label = "Cocos (Keeling) Is.";
            Rec.Scale = 3.0F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -12.90953F;
            Rec.Longitude = 96.70431F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Columbia";
            Rec.ISOCode3 = "COL";
            Rec.ISOCode2 = "CO";
            Rec.FIPSCode = "CO";
            Rec.Label = "Columbia";
            Rec.Scale = 0.9F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 3.6075F;
            Rec.Longitude = -72.7996F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Comoros";
            Rec.ISOCode3 = "COM";
            Rec.ISOCode2 = "KM";
            // GetISOCode2FromFips("CN") returns "KM" from this entry, while GetNameFromID("CN")
            // returns "China".
            Rec.FIPSCode = "CN";
            Rec.Label = "Comoros";
            Rec.Scale = 4.36F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -12.312692F;
            Rec.Longitude = 43.88546F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Congo";
            Rec.ISOCode3 = "COG";
            Rec.ISOCode2 = "CF";
            Rec.FIPSCode = "CF";
            Rec.Label = "Congo";
            Rec.Scale = 1.46F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 0.2346F;
            Rec.Longitude = 16.1007F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cook Is.";
            Rec.ISOCode3 = "COK";
            Rec.ISOCode2 = "CK";
            Rec.FIPSCode = "CW";
            Rec.Label = "Cook Is.";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -18.72255F;
            Rec.Longitude = -159.49054F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Costa Rica";
            Rec.ISOCode3 = "CRI";
            Rec.ISOCode2 = "CR";
            Rec.FIPSCode = "CS";
            Rec.Label = "Costa Rica";
            Rec.Scale = 5.60F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 9.6947F;
            Rec.Longitude = -83.7336F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Croatia";
            Rec.ISOCode3 = "HRV";
            Rec.ISOCode2 = "HR";
            Rec.FIPSCode = "HR";
            Rec.Label = "Croatia";
            Rec.Scale = 4.4F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 45.7985F;
            Rec.Longitude = 16.5623F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cuba";
            Rec.ISOCode3 = "CUB";
            Rec.ISOCode2 = "CU";
            Rec.FIPSCode = "CU";
            Rec.Label = "Cuba";
            Rec.Scale = 2.62F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 21.9675F;
            Rec.Longitude = -79.1134F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Cyprus";
            Rec.ISOCode3 = "CYP";
            Rec.ISOCode2 = "CY";
            Rec.FIPSCode = "CY";
            Rec.Label = "Cyprus";
            Rec.Scale = 7.00F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 35.0241F;
            Rec.Longitude = 32.9888F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Czech Republic";
            Rec.ISOCode3 = "CZE";
            Rec.ISOCode2 = "CZ";
            Rec.FIPSCode = "EZ";
            Rec.Label = "Czech Rep.";
            Rec.Scale = 2.6F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 49.7461F;
            Rec.Longitude = 15.2956F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Denmark";
            Rec.ISOCode3 = "DNK";
            Rec.ISOCode2 = "DK";
            Rec.FIPSCode = "DA";
            Rec.Label = "Denmark";
            Rec.Scale = 6.6F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 56.1845F;
            Rec.Longitude = 9.3528F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Djibouti";
            Rec.ISOCode3 = "DJI";
            Rec.ISOCode2 = "DJ";
            Rec.FIPSCode = "DJ";
            Rec.Label = "Djibouti";
            Rec.Scale = 6.40F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 12.0474F;
            Rec.Longitude = 42.871F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Dominica";
            Rec.ISOCode3 = "DMA";
            Rec.ISOCode2 = "DM";
            // GetISOCode2FromFips("DO") returns "DM" from this entry; the ISO key "DO" is the
            // Dominican Rep. entry, whose FIPS code is "DR".
            Rec.FIPSCode = "DO";
            Rec.Label = "Dominica";
            Rec.Scale = 2.90F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 15.4924F;
            Rec.Longitude = -61.3731F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Dominican Rep.";
            Rec.ISOCode3 = "DOM";
            Rec.ISOCode2 = "DO";
            Rec.FIPSCode = "DR";
            Rec.Label = "Dominican Rep.";
            Rec.Scale = 4.6F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 18.8644F;
            Rec.Longitude = -70.36F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "East Timor";
            Rec.ISOCode3 = "TMP";
            Rec.ISOCode2 = "TL";
            // GetISOCode2FromFips("TT") gives "TL" here, while GetNameFromID("TT") gives "Trinidad
            // & Tobago".
            Rec.FIPSCode = "TT";
            Rec.Label = "East Timor";
            Rec.Scale = 5.86F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = -8.7921F;
            Rec.Longitude = 126.3526F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Ecuador";
            Rec.ISOCode3 = "ECU";
            Rec.ISOCode2 = "EC";
            Rec.FIPSCode = "EC";
            Rec.Label = "Ecuador";
            Rec.Scale = 1.5F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -0.9906F;
            Rec.Longitude = -78.1009F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Egypt";
            Rec.ISOCode3 = "EGY";
            Rec.ISOCode2 = "EG";
            Rec.FIPSCode = "EG";
            Rec.Label = "Egypt";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 25.4619F;
            Rec.Longitude = 29.8858F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "El Salvador";
            Rec.ISOCode3 = "SLV";
            Rec.ISOCode2 = "SV";
            Rec.FIPSCode = "ES";
            Rec.Label = "El Salvador";
            Rec.Scale = 5.2F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 13.6827F;
            Rec.Longitude = -88.9556F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Equ. Guinea";
            Rec.ISOCode3 = "GNQ";
            Rec.ISOCode2 = "GQ";
            Rec.FIPSCode = "EK";
            Rec.Label = "Equ. Guinea";
            Rec.Scale = 6.52F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 1.5646F;
            Rec.Longitude = 10.447F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Eritrea";
            Rec.ISOCode3 = "ERI";
            Rec.ISOCode2 = "ER";
            Rec.FIPSCode = "ER";
            Rec.Label = "Eritrea";
            Rec.Scale = 2.64F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 15.4869F;
            Rec.Longitude = 38.1706F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Estonia";
            Rec.ISOCode3 = "EST";
            Rec.ISOCode2 = "EE";
            Rec.FIPSCode = "EN";
            Rec.Label = "Estonia";
            Rec.Scale = 3.56F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = 59.0143F;
            Rec.Longitude = 25.4892F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Ethiopia";
            Rec.ISOCode3 = "ETH";
            Rec.ISOCode2 = "ET";
            Rec.FIPSCode = "ET";
            Rec.Label = "Ethiopia";
            Rec.Scale = 0.70F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 7.6127F;
            Rec.Longitude = 40.0297F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Falkland Is.";
            Rec.ISOCode3 = "FLK";
            Rec.ISOCode2 = "FK";
            Rec.FIPSCode = "FK";
            Rec.Label = "Falkland Is.";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -51.56657F;
            Rec.Longitude = -60.24948F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Faroe Is.";
            Rec.ISOCode3 = "FRO";
            Rec.ISOCode2 = "FO";
            Rec.FIPSCode = "FO";
            Rec.Label = "Faroe Is.";
            Rec.Scale = 3.00F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 61.90638F;
            Rec.Longitude = -7.37143F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Fiji";
            Rec.ISOCode3 = "FJI";
            Rec.ISOCode2 = "FJ";
            Rec.FIPSCode = "FJ";
            Rec.Label = "Fiji";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -17.3646F;
            // With latitude -17.3646 and longitude 178.6106, AddCountryNameRec stores X about
            // 0.0231, Y about -0.2984 and Z about -0.9542: the longitude's sine is near zero and
            // its cosine near -1.
            Rec.Longitude = 178.6106F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Finland";
            Rec.ISOCode3 = "FIN";
            Rec.ISOCode2 = "FI";
            Rec.FIPSCode = "FI";
            Rec.Label = "Finland";
            Rec.Scale = 1.56F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 62.675F;
            Rec.Longitude = 26.2113F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "France";
            Rec.ISOCode3 = "FRA";
            Rec.ISOCode2 = "FR";
            Rec.FIPSCode = "FR";
            Rec.Label = "France";
            Rec.Scale = 1.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 47.6804F;
            Rec.Longitude = 2.5634F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "France, Metropolitan";
            Rec.ISOCode3 = "FXX";
            Rec.ISOCode2 = "FX";
            // This entry shares FIPS "ZZ" with the first record, and GetISOCode2FromFips("ZZ")
            // stops at the first record, so a FIPS lookup returns "ZZ"; the ISO key "FX" still
            // reaches this entry through GetNameFromID.
            Rec.FIPSCode = "ZZ";
            Rec.Label = "Corsica (Fr.)";
            // 17.18 * 72.5 = 1245.55, the View.Scale needed before this label is drawn.
            Rec.Scale = 17.18F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 42.22899F;
            Rec.Longitude = 9.03963F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "French Guiana";
            Rec.ISOCode3 = "GUF";
            Rec.ISOCode2 = "GF";
            Rec.FIPSCode = "FG";
            Rec.Label = "French Guiana";
            Rec.Scale = 4.66F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 4.1811F;
            Rec.Longitude = -53.1784F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "French Polynesia";
            Rec.ISOCode3 = "PYF";
            Rec.ISOCode2 = "PF";
            Rec.FIPSCode = "FP";
            Rec.Label = "French Polynesia";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -16.70982F;
            Rec.Longitude = -151.41626F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "French Southern Terr.";
            Rec.ISOCode3 = "ATF";
            Rec.ISOCode2 = "TF";
            Rec.FIPSCode = "ZZ";
            Rec.Label = "French Southern Terr.";
            Rec.Scale = 16.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            // Not exempt from the longitude test, so unlike Antarctica this label also needs the
            // view's centre longitude within range, and its latitude of -67.8316 requires SpinLat
            // of 2.1684 or lower.
            Rec.Latitude = -67.8316F;
            Rec.Longitude = 148.0428F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Gabon";
            Rec.ISOCode3 = "GAB";
            Rec.ISOCode2 = "GA";
            Rec.FIPSCode = "GB";
            Rec.Label = "Gabon";
            Rec.Scale = 1.16F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -0.5348F;
            Rec.Longitude = 11.7658F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Gambia";
            Rec.ISOCode3 = "GMB";
            Rec.ISOCode2 = "GM";
            // GetISOCode2FromFips("GA") returns "GM" here, while GetNameFromID("GA") returns
            // "Gabon", whose FIPS code is "GB".
            Rec.FIPSCode = "GA";
            Rec.Label = "Gambia";
            Rec.Scale = 9.40F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 13.6601F;
            Rec.Longitude = -15.3234F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Georgia";
            Rec.ISOCode3 = "GEO";
            Rec.ISOCode2 = "GE";
            Rec.FIPSCode = "GG";
            Rec.Label = "Georgia";
            Rec.Scale = 2.44F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 42.116F;
            Rec.Longitude = 43.822F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Germany";
            Rec.ISOCode3 = "DEU";
            Rec.ISOCode2 = "DE";
            Rec.FIPSCode = "GM";
            Rec.Label = "Germany";
            Rec.Scale = 1.5F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 51.449F;
            Rec.Longitude = 10.3124F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Ghana";
            Rec.ISOCode3 = "GHA";
            Rec.ISOCode2 = "GH";
            Rec.FIPSCode = "GH";
            Rec.Label = "Ghana";
            Rec.Scale = 1.5F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 6.8908F;
            Rec.Longitude = -1.3601F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Gibralter";
            Rec.ISOCode3 = "GIB";
            Rec.ISOCode2 = "GI";
            Rec.FIPSCode = "GI";
            Rec.Label = "Gibralter";
            // 20.20 * 72.5 = 1464.5.
            Rec.Scale = 20.20F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 36.1587F;
            Rec.Longitude = -5.3658F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Greece";
            Rec.ISOCode3 = "GRC";
            Rec.ISOCode2 = "GR";
            Rec.FIPSCode = "GR";
            Rec.Label = "Greece";
            Rec.Scale = 3.28F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 39.5423F;
            Rec.Longitude = 21.6575F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Greenland";
            Rec.ISOCode3 = "GRL";
            Rec.ISOCode2 = "GL";
            Rec.FIPSCode = "GL";
            Rec.Label = "Greenland";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            // The latitude test needs SpinLat of 0.4059 or higher, and AddCountryNameRec gives
            // this point Y about 0.9421.
            Rec.Latitude = 70.4059F;
            Rec.Longitude = -39.4246F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Grenada";
            Rec.ISOCode3 = "GRD";
            Rec.ISOCode2 = "GD";
            Rec.FIPSCode = "GJ";
            Rec.Label = "Grenada";
            Rec.Scale = 2.56F;
            Rec.UseColor = Color.FromArgb(166, 166, 00);
            Rec.Latitude = 12.1249F;
            Rec.Longitude = -61.7149F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Guadeloupe";
            Rec.ISOCode3 = "GLP";
            Rec.ISOCode2 = "GP";
            Rec.FIPSCode = "GP";
            Rec.Label = "Guadeloupe";
            Rec.Scale = 4.52F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 16.1517F;
            Rec.Longitude = -61.4743F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Guam";
            Rec.ISOCode3 = "GUM";
            Rec.ISOCode2 = "GU";
            // GetISOCode2FromFips("GQ") returns "GU", while GetNameFromID("GQ") returns "Equ.
            // Guinea".
            Rec.FIPSCode = "GQ";
            Rec.Label = "Guam";
            Rec.Scale = 2.40F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 13.4246F;
            Rec.Longitude = 144.7623F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Guatemala";
            Rec.ISOCode3 = "GTM";
            Rec.ISOCode2 = "GT";
            Rec.FIPSCode = "GT";
            Rec.Label = "Guatemala";
            Rec.Scale = 3.10F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 15.3755F;
            Rec.Longitude = -90.4915F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Guinea";
            Rec.ISOCode3 = "GIN";
            Rec.ISOCode2 = "GN";
            Rec.FIPSCode = "GV";
            Rec.Label = "Guinea";
            Rec.Scale = 1.00F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 10.9398F;
            Rec.Longitude = -11.5058F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Guinea Bissau";
            Rec.ISOCode3 = "GNB";
            Rec.ISOCode2 = "GW";
            Rec.FIPSCode = "PU";
            Rec.Label = "Guinea Bissau";
            Rec.Scale = 5.50F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 12.2607F;
            Rec.Longitude = -15.0932F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Guyana";
            Rec.ISOCode3 = "GUY";
            Rec.ISOCode2 = "GY";
            Rec.FIPSCode = "GY";
            Rec.Label = "Guyana";
            Rec.Scale = 4.66F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 5.5559F;
            Rec.Longitude = -59.0107F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Haiti";
            Rec.ISOCode3 = "HTI";
            Rec.ISOCode2 = "HT";
            Rec.FIPSCode = "HA";
            Rec.Label = "Haiti";
            Rec.Scale = 4.6F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 19.3992F;
            Rec.Longitude = -72.2747F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Heard and McDonald Islands";
            Rec.ISOCode3 = "HMD";
            Rec.ISOCode2 = "HM";
            Rec.FIPSCode = "HM";
            Rec.Label = "Heard/McDonald Is.";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = -51.43266F;
            Rec.Longitude = 58.84523F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Honduras";
            Rec.ISOCode3 = "HND";
            Rec.ISOCode2 = "HN";
            Rec.FIPSCode = "HO";
            Rec.Label = "Honduras";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 15.0269F;
            Rec.Longitude = -86.7584F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Hong Kong";
            Rec.ISOCode3 = "HKG";
            Rec.ISOCode2 = "HK";
            Rec.FIPSCode = "HK";
            Rec.Label = "Hong Kong";
            Rec.Scale = 11.7F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 22.26102F;
            Rec.Longitude = 114.142F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Hungary";
            Rec.ISOCode3 = "HUN";
            Rec.ISOCode2 = "HU";
            Rec.FIPSCode = "HU";
            Rec.Label = "Hungary";
            Rec.Scale = 2.1F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 47.0692F;
            Rec.Longitude = 19.1805F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Iceland";
            Rec.ISOCode3 = "ISL";
            Rec.ISOCode2 = "IS";
            Rec.FIPSCode = "IC";
            Rec.Label = "Iceland";
            Rec.Scale = 2.66F;
            Rec.UseColor = Color.FromArgb(255, 128, 64);
            Rec.Latitude = 65.3177F;
            Rec.Longitude = -17.5565F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "India";
            Rec.ISOCode3 = "IND";
            Rec.ISOCode2 = "IN";
            Rec.FIPSCode = "IN";
            Rec.Label = "India";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 23.1327F;
            Rec.Longitude = 79.9854F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Indonesia";
            Rec.ISOCode3 = "IDN";
            Rec.ISOCode2 = "ID";
            Rec.FIPSCode = "ID";
            Rec.Label = "Indonesia";
            Rec.Scale = 2.4F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -7.1186F;
            Rec.Longitude = 109.628F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Iran";
            Rec.ISOCode3 = "IRN";
            Rec.ISOCode2 = "IR";
            Rec.FIPSCode = "IR";
            Rec.Label = "Iran";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 33.0121F;
            Rec.Longitude = 54.1989F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Iraq";
            Rec.ISOCode3 = "IRQ";
            Rec.ISOCode2 = "IQ";
            Rec.FIPSCode = "IZ";
            Rec.Label = "Iraq";
            Rec.Scale = 0.80F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 32.9701F;
            Rec.Longitude = 41.2471F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Ireland";
            Rec.ISOCode3 = "IRL";
            Rec.ISOCode2 = "IE";
            Rec.FIPSCode = "EI";
            Rec.Label = "Ireland";
            Rec.Scale = 4.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 52.9929F;
            Rec.Longitude = -7.7737F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Israel";
            Rec.ISOCode3 = "ISR";
            Rec.ISOCode2 = "IL";
            // GetISOCode2FromFips("IS") returns "IL" here, while GetNameFromID("IS") returns
            // "Iceland", whose FIPS code is "IC".
            Rec.FIPSCode = "IS";
            Rec.Label = "Israel";
            Rec.Scale = 6.00F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 32.7287F;
            Rec.Longitude = 35.0486F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Italy";
            Rec.ISOCode3 = "ITA";
            Rec.ISOCode2 = "IT";
            Rec.FIPSCode = "IT";
            Rec.Label = "Italy";
            Rec.Scale = 1.24F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 45.2085F;
            Rec.Longitude = 9.8829F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Ivory Coast";
            Rec.ISOCode3 = "CIV";
            Rec.ISOCode2 = "CI";
            Rec.FIPSCode = "IV";
            Rec.Label = "Ivory Coast";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 7.3479F;
            Rec.Longitude = -5.871F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Jamaica";
            Rec.ISOCode3 = "JAM";
            Rec.ISOCode2 = "JM";
            Rec.FIPSCode = "JM";
            Rec.Label = "Jamaica";
            Rec.Scale = 5.22F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 18.2243F;
            Rec.Longitude = -77.4128F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Japan";
            Rec.ISOCode3 = "JPN";
            Rec.ISOCode2 = "JP";
            Rec.FIPSCode = "JA";
            Rec.Label = "Japan";
            // 3.1333332 * 72.5 is about 227.17.
            Rec.Scale = 3.1333332F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 38.1F;
            Rec.Longitude = 134.22F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Jordan";
            Rec.ISOCode3 = "JOR";
            Rec.ISOCode2 = "JO";
            Rec.FIPSCode = "JO";
            Rec.Label = "Jordan";
            Rec.Scale = 2.7F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 31.9375F;
            Rec.Longitude = 36.7623F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Kazakhstan";
            Rec.ISOCode3 = "KAZ";
            Rec.ISOCode2 = "KZ";
            Rec.FIPSCode = "KZ";
            Rec.Label = "Kazakhstan";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 48.0191F;
            Rec.Longitude = 67.3247F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Kenya";
            Rec.ISOCode3 = "KEN";
            Rec.ISOCode2 = "KE";
            Rec.FIPSCode = "KE";
            Rec.Label = "Kenya";
            Rec.Scale = 0.8F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = -0.1428F;
            Rec.Longitude = 37.5892F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Kirabati";
            Rec.ISOCode3 = "KIR";
            Rec.ISOCode2 = "KI";
            Rec.FIPSCode = "ZZ";
            Rec.Label = "Kirabati";
            Rec.Scale = 1.3F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 1.85242F;
            Rec.Longitude = -157.34116F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Korea (N)";
            Rec.ISOCode3 = "PRK";
            Rec.ISOCode2 = "KP";
            Rec.FIPSCode = "KN";
            Rec.Label = "N. Korea";
            Rec.Scale = 3.3F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 40.4107F;
            Rec.Longitude = 126.9702F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Korea (S)";
            Rec.ISOCode3 = "KOR";
            Rec.ISOCode2 = "KR";
            Rec.FIPSCode = "KS";
            Rec.Label = "S. Korea";
            // Both Korea entries use Scale 3.3, so both become eligible at View.Scale 239.25.
            Rec.Scale = 3.3F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 36.5334F;
            Rec.Longitude = 127.9809F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Kuwait";
            Rec.ISOCode3 = "KWT";
            Rec.ISOCode2 = "KW";
            Rec.FIPSCode = "KU";
            Rec.Label = "Kuwait";
            Rec.Scale = 7.38F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 29.2442F;
            Rec.Longitude = 47.4926F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Kyrgyzstan";
            Rec.ISOCode3 = "KGZ";
            Rec.ISOCode2 = "KG";
            Rec.FIPSCode = "KG";
            Rec.Label = "Kyrgyzstan";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = 41.7561F;
            Rec.Longitude = 74.5265F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Laos, Peoples Democratic Republic of";
            Rec.ISOCode3 = "LAO";
            Rec.ISOCode2 = "LA";
            Rec.FIPSCode = "LA";
            Rec.Label = "Laos";
            Rec.Scale = 1.50F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 20.2067F;
            Rec.Longitude = 102.6263F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Latvia";
            Rec.ISOCode3 = "LVA";
            Rec.ISOCode2 = "LV";
            Rec.FIPSCode = "LG";
            Rec.Label = "Latvia";
            Rec.Scale = 2.80F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 56.715256F;
            Rec.Longitude = 25.486673F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Lebanon";
            Rec.ISOCode3 = "LBN";
            Rec.ISOCode2 = "LB";
            Rec.FIPSCode = "LE";
            Rec.Label = "Lebanon";
            // 9.60 * 72.5 = 696.
            Rec.Scale = 9.60F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 34.2899F;
            Rec.Longitude = 36.0759F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Lesotho";
            Rec.ISOCode3 = "LSO";
            Rec.ISOCode2 = "LS";
            // GetISOCode2FromFips("LT") returns "LS" here, while GetNameFromID("LT") returns
            // "Lithuania", whose FIPS code is "LH"; FIPS "LS" in turn belongs to Liechtenstein.
            Rec.FIPSCode = "LT";
            Rec.Label = "Lesotho";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = -29.55751F;
            Rec.Longitude = 28.32488F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Liberia";
            Rec.ISOCode3 = "LBR";
            Rec.ISOCode2 = "LR";
            Rec.FIPSCode = "LI";
            Rec.Label = "Liberia";
            Rec.Scale = 2.50F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 6.8574F;
            Rec.Longitude = -9.974F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Liby An Arab Jamahiriya";
            Rec.ISOCode3 = "LBY";
            Rec.ISOCode2 = "LY";
            Rec.FIPSCode = "LY";
            Rec.Label = "Libya";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 27.0927F;
            Rec.Longitude = 17.5037F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Liechtenstein";
            Rec.ISOCode3 = "LIE";
            Rec.ISOCode2 = "LI";
            Rec.FIPSCode = "LS";
            Rec.Label = "Liechtenstein";
            // 168.20 * 72.5 = 12194.5, so below that View.Scale this label is always skipped.
            Rec.Scale = 168.20F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 47.1317F;
            Rec.Longitude = 9.5569F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Lithuania";
            Rec.ISOCode3 = "LTU";
            Rec.ISOCode2 = "LT";
            Rec.FIPSCode = "LH";
            Rec.Label = "Lithuania";
            Rec.Scale = 2.64F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 55.6236F;
            Rec.Longitude = 23.9503F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Luxembourg";
            Rec.ISOCode3 = "LUX";
            Rec.ISOCode2 = "LU";
            Rec.FIPSCode = "LU";
            Rec.Label = "Luxembourg";
            // 29.6 * 72.5 = 2146.
            Rec.Scale = 29.6F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 49.7859F;
            Rec.Longitude = 6.2946F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Macedonia, The Former Republic of Yugoslav";
            Rec.ISOCode3 = "MKD";
            Rec.ISOCode2 = "MK";
            Rec.FIPSCode = "MK";
            Rec.Label = "Macedonia";
            Rec.Scale = 5.20F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = 41.6939F;
            Rec.Longitude = 21.738F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Macao";
            Rec.ISOCode3 = "MAC";
            Rec.ISOCode2 = "MO";
            // GetISOCode2FromFips("MC") returns "MO" here, while GetNameFromID("MC") returns
            // "Monaco", whose FIPS code is "MN".
            Rec.FIPSCode = "MC";
            Rec.Label = "Macao";
            Rec.Scale = 11.7F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 22.1248F;
            Rec.Longitude = 113.5217F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Madagascar";
            Rec.ISOCode3 = "MDG";
            Rec.ISOCode2 = "MG";
            Rec.FIPSCode = "MA";
            Rec.Label = "Madagascar";
            Rec.Scale = 2.20F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -17.2553F;
            Rec.Longitude = 47.0324F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Malawi";
            Rec.ISOCode3 = "MWI";
            Rec.ISOCode2 = "MW";
            Rec.FIPSCode = "MI";
            Rec.Label = "Malawi";
            Rec.Scale = 4.10F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = -13.8174F;
            Rec.Longitude = 34.053F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Malaysia";
            Rec.ISOCode3 = "MYS";
            Rec.ISOCode2 = "MY";
            Rec.FIPSCode = "MY";
            Rec.Label = "Malaysia";
            Rec.Scale = 2.76F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 4.4835F;
            Rec.Longitude = 102.0938F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Maldives";
            Rec.ISOCode3 = "MDV";
            Rec.ISOCode2 = "MV";
            Rec.FIPSCode = "MV";
            Rec.Label = "Maldives";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 6.94981F;
            Rec.Longitude = 73.26749F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mali";
            Rec.ISOCode3 = "MLI";
            Rec.ISOCode2 = "ML";
            Rec.FIPSCode = "ML";
            Rec.Label = "Mali";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 17.6452F;
            Rec.Longitude = -0.9908F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Malta";
            Rec.ISOCode3 = "MLT";
            Rec.ISOCode2 = "MT";
            Rec.FIPSCode = "MT";
            Rec.Label = "Malta";
            Rec.Scale = 3.70F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 35.962784F;
            Rec.Longitude = 14.376603F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Marshall Is.";
            Rec.ISOCode3 = "MHL";
            Rec.ISOCode2 = "MH";
            Rec.FIPSCode = "RM";
            Rec.Label = "Marshall Is.";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 1.5559F;
            Rec.Longitude = 173.0388F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Martinique";
            Rec.ISOCode3 = "MTQ";
            Rec.ISOCode2 = "MQ";
            Rec.FIPSCode = "MB";
            Rec.Label = "Martinique";
            Rec.Scale = 2.68F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 14.6941F;
            Rec.Longitude = -61.069F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mauritania";
            Rec.ISOCode3 = "MRT";
            Rec.ISOCode2 = "MR";
            Rec.FIPSCode = "MR";
            Rec.Label = "Mauritania";
            Rec.Scale = 0.96F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 19.3867F;
            Rec.Longitude = -11.2305F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mauritius";
            Rec.ISOCode3 = "MUS";
            Rec.ISOCode2 = "MU";
            // GetISOCode2FromFips("MP") returns "MU" here, while the ISO key "MP" is the Northern
            // Mariana Islands entry; FIPS "MU" belongs to Oman.
            Rec.FIPSCode = "MP";
            Rec.Label = "Mauritius";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -20.462652F;
            Rec.Longitude = 57.760643F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mayotte";
            Rec.ISOCode3 = "MYT";
            Rec.ISOCode2 = "YT";
            Rec.FIPSCode = "MF";
            Rec.Label = "Mayotte";
            Rec.Scale = 4.36F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -13.002012F;
            Rec.Longitude = 45.35855F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mexico";
            Rec.ISOCode3 = "MEX";
            Rec.ISOCode2 = "MX";
            Rec.FIPSCode = "MX";
            Rec.Label = "Mexico";
            Rec.Scale = 0.68F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 24.5995F;
            Rec.Longitude = -102.4702F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Micronesia, (Federated States of)";
            Rec.ISOCode3 = "FSM";
            Rec.ISOCode2 = "FM";
            Rec.FIPSCode = "FM";
            Rec.Label = "Micronesia";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 7.3967F;
            Rec.Longitude = 151.7377F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Moldova, Republic of";
            Rec.ISOCode3 = "MDA";
            Rec.ISOCode2 = "MD";
            Rec.FIPSCode = "MD";
            Rec.Label = "Moldova";
            Rec.Scale = 6.38F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 47.326F;
            Rec.Longitude = 28.6763F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Monaco";
            Rec.ISOCode3 = "MCO";
            Rec.ISOCode2 = "MC";
            Rec.FIPSCode = "MN";
            Rec.Label = "Monaco";
            // 172.20 * 72.5 = 12484.5, the same threshold as the Vatican entry.
            Rec.Scale = 172.20F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 43.7837F;
            Rec.Longitude = 7.423F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mongolia";
            Rec.ISOCode3 = "MNG";
            Rec.ISOCode2 = "MN";
            Rec.FIPSCode = "MG";
            Rec.Label = "Mongolia";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 46.6404F;
            Rec.Longitude = 103.2372F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Montserrat";
            Rec.ISOCode3 = "MSR";
            Rec.ISOCode2 = "MS";
            Rec.FIPSCode = "MH";
            Rec.Label = "Montserrat";
            Rec.Scale = 4.52F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 16.7482F;
            Rec.Longitude = -62.2039F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Morocco";
            Rec.ISOCode3 = "MAR";
            Rec.ISOCode2 = "MA";
            Rec.FIPSCode = "MO";
            Rec.Label = "Morocco";
            Rec.Scale = 1.40F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 32.5155F;
            Rec.Longitude = -5.7954F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Mozambique";
            Rec.ISOCode3 = "MOZ";
            Rec.ISOCode2 = "MZ";
            Rec.FIPSCode = "MZ";
            Rec.Label = "Mozambique";
            Rec.Scale = 1.80F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -12.9844F;
            Rec.Longitude = 37.7547F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Myanmar";
            Rec.ISOCode3 = "MMR";
            Rec.ISOCode2 = "MM";
            Rec.FIPSCode = "BM";
            Rec.Label = "Myanmar";
            Rec.Scale = 1.20F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 21.479F;
            Rec.Longitude = 96.0686F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Namibia";
            Rec.ISOCode3 = "NAM";
            Rec.ISOCode2 = "NA";
            Rec.FIPSCode = "WA";
            Rec.Label = "Namibia";
            Rec.Scale = 1.00F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -19.5007F;
            Rec.Longitude = 17.0536F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Nauru";
            Rec.ISOCode3 = "NRU";
            Rec.ISOCode2 = "NR";
            Rec.FIPSCode = "NR";
            Rec.Label = "Nauru";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -0.52109F;
            Rec.Longitude = 166.9302F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Nepal";
            Rec.ISOCode3 = "NPL";
            Rec.ISOCode2 = "NP";
            Rec.FIPSCode = "NP";
            Rec.Label = "Nepal";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = 28.0823F;
            Rec.Longitude = 83.7006F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Netherlands";
            Rec.ISOCode3 = "NLD";
            Rec.ISOCode2 = "NL";
            Rec.FIPSCode = "NL";
            Rec.Label = "Netherlands";
            Rec.Scale = 8.00F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 52.003F;
            Rec.Longitude = 5.5064F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Netherlands Antilles";
            Rec.ISOCode3 = "ANT";
            Rec.ISOCode2 = "AN";
            Rec.FIPSCode = "NT";
            Rec.Label = "Netherlands Antilles";
            Rec.Scale = 6.6F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 12.20285F;
            Rec.Longitude = -68.3208F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "New Caledonia";
            Rec.ISOCode3 = "NCL";
            Rec.ISOCode2 = "NC";
            Rec.FIPSCode = "NC";
            Rec.Label = "New Caledonia";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -20.9789F;
            Rec.Longitude = 167.26677F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "New Zealand";
            Rec.ISOCode3 = "NZL";
            Rec.ISOCode2 = "NZ";
            Rec.FIPSCode = "NZ";
            Rec.Label = "New Zealand";
            Rec.Scale = 1.00F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -40.8817F;
            Rec.Longitude = 173.6346F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Nicaragua";
            Rec.ISOCode3 = "NIC";
            Rec.ISOCode2 = "NI";
            Rec.FIPSCode = "NU";
            Rec.Label = "Nicaragua";
            Rec.Scale = 3.00F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 12.7424F;
            Rec.Longitude = -85.3642F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Niger";
            Rec.ISOCode3 = "NER";
            Rec.ISOCode2 = "NE";
            Rec.FIPSCode = "NG";
            Rec.Label = "Niger";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 17.9578F;
            Rec.Longitude = 9.9533F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Nigeria";
            Rec.ISOCode3 = "NGA";
            Rec.ISOCode2 = "NG";
            // GetISOCode2FromFips("NI") returns "NG" here, while GetNameFromID("NI") returns
            // "Nicaragua"; FIPS "NG" belongs to Niger and returns "NE".
            Rec.FIPSCode = "NI";
            Rec.Label = "Nigeria";
            Rec.Scale = 0.7F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 10.2546F;
            Rec.Longitude = 8.5767F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Niue";
            Rec.ISOCode3 = "NIU";
            Rec.ISOCode2 = "NU";
            Rec.FIPSCode = "NE";
            Rec.Label = "Niue";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -19.03609F;
            Rec.Longitude = -169.85678F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Norfolk Is.";
            Rec.ISOCode3 = "NFK";
            Rec.ISOCode2 = "NF";
            Rec.FIPSCode = "NF";
            Rec.Label = "Norfolk Is.";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = -28.05556F;
            Rec.Longitude = 165.01706F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Northern Mariana Islands";
            Rec.ISOCode3 = "MNP";
            Rec.ISOCode2 = "MP";
            Rec.FIPSCode = "CQ";
            Rec.Label = "N. Mariana Is.";
            Rec.Scale = 2.40F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 14.15317F;
            Rec.Longitude = 145.20438F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Norway";
            Rec.ISOCode3 = "NOR";
            Rec.ISOCode2 = "NO";
            Rec.FIPSCode = "NO";
            Rec.Label = "Norway";
            Rec.Scale = 2.64F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = 60.8882F;
            Rec.Longitude = 8.9904F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Oman";
            Rec.ISOCode3 = "OMN";
            Rec.ISOCode2 = "OM";
            Rec.FIPSCode = "MU";
            Rec.Label = "Oman";
            Rec.Scale = 1.5F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 18.714F;
            Rec.Longitude = 54.8427F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Pakistan";
            Rec.ISOCode3 = "PAK";
            Rec.ISOCode2 = "PK";
            Rec.FIPSCode = "PK";
            Rec.Label = "Pakistan";
            Rec.Scale = 1.00F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 28.8169F;
            Rec.Longitude = 68.0934F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Palau";
            Rec.ISOCode3 = "PLW";
            Rec.ISOCode2 = "PW";
            Rec.FIPSCode = "PS";
            Rec.Label = "Palau";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 7.4075F;
            Rec.Longitude = 134.5359F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Panama";
            Rec.ISOCode3 = "PAN";
            Rec.ISOCode2 = "PA";
            Rec.FIPSCode = "PM";
            Rec.Label = "Panama";
            Rec.Scale = 4.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 8.4511F;
            Rec.Longitude = -81.4496F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Papua New Guinea";
            Rec.ISOCode3 = "PNG";
            Rec.ISOCode2 = "PG";
            Rec.FIPSCode = "PP";
            Rec.Label = "Papua New Guinea";
            Rec.Scale = 2.58F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -6.13F;
            Rec.Longitude = 144.05F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Paraguay";
            Rec.ISOCode3 = "PRY";
            Rec.ISOCode2 = "PY";
            // GetISOCode2FromFips("PA") returns "PY", while GetNameFromID("PA") returns "Panama",
            // whose FIPS code is "PM".
            Rec.FIPSCode = "PA";
            Rec.Label = "Paraguay";
            Rec.Scale = 1.6F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = -22.8705F;
            Rec.Longitude = -59.0038F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Peru";
            Rec.ISOCode3 = "PER";
            Rec.ISOCode2 = "PE";
            Rec.FIPSCode = "PE";
            Rec.Label = "Peru";
            Rec.Scale = 0.66F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = -12.12F;
            Rec.Longitude = -73.3399F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Philippines";
            Rec.ISOCode3 = "PHL";
            Rec.ISOCode2 = "PH";
            Rec.FIPSCode = "RP";
            Rec.Label = "Philippines";
            Rec.Scale = 1.3F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 16.7559F;
            Rec.Longitude = 121.2807F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Pitcairn";
            Rec.ISOCode3 = "PCN";
            Rec.ISOCode2 = "PN";
            Rec.FIPSCode = "PC";
            Rec.Label = "Pitcairn";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -24.3143F;
            Rec.Longitude = -127.3367F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Poland";
            Rec.ISOCode3 = "POL";
            Rec.ISOCode2 = "PL";
            Rec.FIPSCode = "PL";
            Rec.Label = "Poland";
            Rec.Scale = 1.20F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 52.2678F;
            Rec.Longitude = 19.3311F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Portugal";
            Rec.ISOCode3 = "PRT";
            Rec.ISOCode2 = "PT";
            Rec.FIPSCode = "PO";
            Rec.Label = "Portugal";
            Rec.Scale = 5.80F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 40.167F;
            Rec.Longitude = -7.9381F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Puerto Rico";
            Rec.ISOCode3 = "PRI";
            Rec.ISOCode2 = "PR";
            Rec.FIPSCode = "RQ";
            Rec.Label = "Puerto Rico";
            Rec.Scale = 8.50F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 18.26624F;
            Rec.Longitude = -66.41576F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Qatar";
            Rec.ISOCode3 = "QAT";
            Rec.ISOCode2 = "QA";
            Rec.FIPSCode = "QA";
            Rec.Label = "Qatar";
            Rec.Scale = 7.38F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 25.273F;
            Rec.Longitude = 51.1754F;
            if (!AddCountryNameRec(Rec))
            {

                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Reunion";
            Rec.ISOCode3 = "REU";
            Rec.ISOCode2 = "RE";
            Rec.FIPSCode = "RE";
            Rec.Label = "Reunion";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -21.2571F;
            Rec.Longitude = 55.70034F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Romania";
            Rec.ISOCode3 = "ROM";
            Rec.ISOCode2 = "RO";
            Rec.FIPSCode = "RO";
            Rec.Label = "Romania";
            Rec.Scale = 1.4F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 45.752F;
            Rec.Longitude = 24.8152F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Russian Federation";
            Rec.ISOCode3 = "RUS";
            Rec.ISOCode2 = "RU";
            Rec.FIPSCode = "RS";
            Rec.Label = "Russia";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 58.4606F;
            Rec.Longitude = 48.5927F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Rwanda";
            Rec.ISOCode3 = "RWA";
            Rec.ISOCode2 = "RW";
            Rec.FIPSCode = "RW";
            Rec.Label = "Rwanda";
            Rec.Scale = 5.40F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -1.9228F;
            Rec.Longitude = 30.104F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Saint Lucia";
            Rec.ISOCode3 = "LCA";
            Rec.ISOCode2 = "LC";
            Rec.FIPSCode = "ST";
            Rec.Label = "Saint Lucia";
            Rec.Scale = 3.10F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 13.9048F;
            Rec.Longitude = -61.0004F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Samoa";
            Rec.ISOCode3 = "WSM";
            Rec.ISOCode2 = "WS";
            Rec.FIPSCode = "WS";
            Rec.Label = "Samoa";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -12.7232F;
            Rec.Longitude = -172.8307F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "San Marino";
            Rec.ISOCode3 = "SMR";
            Rec.ISOCode2 = "SM";
            Rec.FIPSCode = "SM";
            Rec.Label = "San Marino";
            Rec.Scale = 42.4F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 43.9667F;
            Rec.Longitude = 12.4712F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Sao Tome/Principe";
            Rec.ISOCode3 = "STP";
            Rec.ISOCode2 = "ST";
            Rec.FIPSCode = "TP";
            Rec.Label = "Sao Tome/Principe";
            Rec.Scale = 8.00F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 0.9842F;
            Rec.Longitude = 6.9411F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Saudi Arabia";
            Rec.ISOCode3 = "SAU";
            Rec.ISOCode2 = "SA";
            Rec.FIPSCode = "SA";
            Rec.Label = "Saudi Arabia";
            Rec.Scale = 0.8F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 21.167F;
            Rec.Longitude = 47.4325F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Senegal";
            Rec.ISOCode3 = "SEN";
            Rec.ISOCode2 = "SN";
            // Senegal and Singapore swap codes between the two systems: FIPS "SG" returns "SN"
            // here, and FIPS "SN" on the Singapore entry returns "SG".
            Rec.FIPSCode = "SG";
            Rec.Label = "Senegal";
            Rec.Scale = 1.5F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 14.766F;
            Rec.Longitude = -14.8542F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Seychelles";
            Rec.ISOCode3 = "SYC";
            Rec.ISOCode2 = "SC";
            // GetISOCode2FromFips("SE") returns "SC", while GetNameFromID("SE") returns "Sweden",
            // whose FIPS code is "SW".
            Rec.FIPSCode = "SE";
            Rec.Label = "Seychelles";
            Rec.Scale = 2.0F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -5.348509F;
            Rec.Longitude = 54.79126F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Sierra Leone";
            Rec.ISOCode3 = "SLE";
            Rec.ISOCode2 = "SL";
            Rec.FIPSCode = "SL";
            Rec.Label = "Sierra Leone";
            Rec.Scale = 4.96F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 8.4314F;
            Rec.Longitude = -11.9868F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Singapore";
            Rec.ISOCode3 = "SGP";
            Rec.ISOCode2 = "SG";
            Rec.FIPSCode = "SN";
            Rec.Label = "Singapore";
            Rec.Scale = 4.30F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 1.3139F;
            Rec.Longitude = 103.8343F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Slovakia";
            Rec.ISOCode3 = "SVK";
            Rec.ISOCode2 = "SK";
            Rec.FIPSCode = "LO";
            Rec.Label = "Slovakia";
            Rec.Scale = 3.58F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 48.8149F;
            Rec.Longitude = 19.7087F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Slovenia";
            Rec.ISOCode3 = "SVN";
            Rec.ISOCode2 = "SI";
            Rec.FIPSCode = "SI";
            Rec.Label = "Slovenia";
            Rec.Scale = 6.34F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 46.1844F;
            Rec.Longitude = 14.5702F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Solomon Is.";
            Rec.ISOCode3 = "SLB";
            Rec.ISOCode2 = "SB";
            Rec.FIPSCode = "BP";
            Rec.Label = "Solomon Is.";
            Rec.Scale = 0.94F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -7.9196F;
            Rec.Longitude = 158.0344F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Somalia";
            Rec.ISOCode3 = "SOM";
            Rec.ISOCode2 = "SO";
            Rec.FIPSCode = "SO";
            Rec.Label = "Somalia";
            Rec.Scale = 1.34F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 3.4512F;
            Rec.Longitude = 44.2989F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "South Africa";
            Rec.ISOCode3 = "ZAF";
            Rec.ISOCode2 = "ZA";
            Rec.FIPSCode = "SF";
            Rec.Label = "South Africa";
            Rec.Scale = 1.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -30.9333F;
            Rec.Longitude = 24.1681F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "South Georgia and the South Sandwich Islands";
            Rec.ISOCode3 = "SGS";
            Rec.ISOCode2 = "GS";
            Rec.FIPSCode = "SX";
            Rec.Label = "S. Georgia/S. Sandwich Is.";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -56.15973F;
            Rec.Longitude = -34.02522F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Spain";
            Rec.ISOCode3 = "ESP";
            Rec.ISOCode2 = "ES";
            Rec.FIPSCode = "SP";
            Rec.Label = "Spain";
            Rec.Scale = 1.00F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 40.6483F;
            Rec.Longitude = -3.2940F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Sri Lanka";
            Rec.ISOCode3 = "LKA";
            Rec.ISOCode2 = "LK";
            Rec.FIPSCode = "CE";
            Rec.Label = "Sri Lanka";
            Rec.Scale = 4.20F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 7.3619F;
            Rec.Longitude = 80.8125F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "St. Helena";
            Rec.ISOCode3 = "SHN";
            Rec.ISOCode2 = "SH";
            Rec.FIPSCode = "SH";
            Rec.Label = "St. Helena";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -17.95467F;
            Rec.Longitude = -6.84868F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "St. Pierre/Miquelon";
            Rec.ISOCode3 = "SPM";
            Rec.ISOCode2 = "PM";
            // GetISOCode2FromFips("SB") returns "PM", while GetNameFromID("SB") returns "Solomon
            // Is.".
            Rec.FIPSCode = "SB";
            Rec.Label = "St. Pierre/Miquelon";
            Rec.Scale = 16.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 46.7797F;
            Rec.Longitude = -56.5151F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "St. Kitts & Nevis";
            Rec.ISOCode3 = "KNA";
            Rec.ISOCode2 = "KN";
            Rec.FIPSCode = "SC";
            Rec.Label = "St.Kitts & Nevis";
            Rec.Scale = 7.06F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 17.2402F;
            Rec.Longitude = -62.7436F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "St. Vincent";
            Rec.ISOCode3 = "VCT";
            Rec.ISOCode2 = "VC";
            Rec.FIPSCode = "VC";
            Rec.Label = "St.Vincent";
            Rec.Scale = 5.38F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 13.5F;
            Rec.Longitude = -61.2473F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Sudan";
            Rec.ISOCode3 = "SDN";
            Rec.ISOCode2 = "SD";
            Rec.FIPSCode = "SU";
            Rec.Label = "Sudan";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 14F;
            Rec.Longitude = 29.4778F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "South Sudan";
            Rec.ISOCode3 = "SSD";
            Rec.ISOCode2 = "SS";
            Rec.FIPSCode = "OD";
            Rec.Label = "South Sudan";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 12F;
            // Same longitude as the Sudan entry and 2 degrees further south, so in DrawDetailed
            // the two anchors are 2 * View.Scale * 0.12 pixels apart vertically: 12 pixels at
            // View.Scale 50.
            Rec.Longitude = 29.4778F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Suriname";
            Rec.ISOCode3 = "SUR";
            Rec.ISOCode2 = "SR";
            Rec.FIPSCode = "NS";
            Rec.Label = "Suriname";
            Rec.Scale = 4.66F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 4.1409F;
            Rec.Longitude = -55.9874F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Svalbard and the Jan Mayen Islands";
            Rec.ISOCode3 = "SJM";
            Rec.ISOCode2 = "SJ";
            Rec.FIPSCode = "JM";
            Rec.Label = "Svalbard/Jan Mayen Is.";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            // The latitude test needs SpinLat of 9.6286 or higher for this entry.
            Rec.Latitude = 79.6286F;
            Rec.Longitude = 24.1144F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Swaziland";
            Rec.ISOCode3 = "SWZ";
            Rec.ISOCode2 = "SZ";
            Rec.FIPSCode = "WZ";
            Rec.Label = "Swaziland";
            Rec.Scale = 7.9F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = -26.6285F;
            Rec.Longitude = 31.5598F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Sweden";
            Rec.ISOCode3 = "SWE";
            Rec.ISOCode2 = "SE";
            Rec.FIPSCode = "SW";
            Rec.Label = "Sweden";
            Rec.Scale = 2.00F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 59.6511F;
            Rec.Longitude = 15.2361F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Switzerland";
            Rec.ISOCode3 = "CHE";
            Rec.ISOCode2 = "CH";
            // GetISOCode2FromFips("SZ") returns "CH", while GetNameFromID("SZ") returns
            // "Swaziland", whose FIPS code is "WZ".
            Rec.FIPSCode = "SZ";
            Rec.Label = "Switzerland";
            Rec.Scale = 4.74F;
            Rec.UseColor = Color.FromArgb(128, 255, 207);
            Rec.Latitude = 46.8606F;
            Rec.Longitude = 8.2322F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Syrian Arab Republic";
            Rec.ISOCode3 = "SYR";
            Rec.ISOCode2 = "SY";
            Rec.FIPSCode = "SY";
            Rec.Label = "Syria";
            Rec.Scale = 1.3F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 35.5434F;
            Rec.Longitude = 38.6508F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Taiwan, Province of China";
            Rec.ISOCode3 = "TWN";
            Rec.ISOCode2 = "TW";
            Rec.FIPSCode = "TW";
            Rec.Label = "Taiwan";
            Rec.Scale = 2.0F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 23.8072F;
            Rec.Longitude = 120.8552F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Tajikistan";
            Rec.ISOCode3 = "TJK";
            Rec.ISOCode2 = "TJ";
            Rec.FIPSCode = "TI";
            Rec.Label = "Tajikistan";
            Rec.Scale = 2.38F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 38.8897F;
            Rec.Longitude = 71.0789F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Tanzania, United Republic of";
            Rec.ISOCode3 = "TZA";
            Rec.ISOCode2 = "TZ";
            Rec.FIPSCode = "TZ";
            Rec.Label = "Tanzania";
            Rec.Scale = 0.88F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -7.0307F;
            Rec.Longitude = 34.8438F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Thailand";
            Rec.ISOCode3 = "THA";
            Rec.ISOCode2 = "TH";
            Rec.FIPSCode = "TH";
            Rec.Label = "Thailand";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = 15.9707F;
            Rec.Longitude = 101.7239F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Togo";
            Rec.ISOCode3 = "TGO";
            Rec.ISOCode2 = "TG";
            Rec.FIPSCode = "TO";
            Rec.Label = "Togo";
            Rec.Scale = 4.48F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 8.767F;
            Rec.Longitude = 0.9832F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Tokelau";
            Rec.ISOCode3 = "TKL";
            Rec.ISOCode2 = "TK";
            // GetISOCode2FromFips("TL") returns "TK", while GetNameFromID("TL") returns "East
            // Timor".
            Rec.FIPSCode = "TL";
            Rec.Label = "Tokelau";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -9.25627F;
            Rec.Longitude = -171.60991F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Tonga";
            Rec.ISOCode3 = "TON";
            Rec.ISOCode2 = "TO";
            // GetISOCode2FromFips("TN") returns "TO", while GetNameFromID("TN") returns "Tunisia",
            // whose FIPS code is "TS"; FIPS "TO" belongs to Togo.
            Rec.FIPSCode = "TN";
            Rec.Label = "Tonga";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -21.38037F;
            Rec.Longitude = -174.93698F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Trinidad & Tobago";
            Rec.ISOCode3 = "TTO";
            Rec.ISOCode2 = "TT";
            Rec.FIPSCode = "TD";
            Rec.Label = "Trinidad & Tobago";
            Rec.Scale = 11.6F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 10.9F;
            Rec.Longitude = -61.0925F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Tunisia";
            Rec.ISOCode3 = "TUN";
            Rec.ISOCode2 = "TN";
            Rec.FIPSCode = "TS";
            Rec.Label = "Tunisia";
            Rec.Scale = 2.86F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 35.3317F;
            Rec.Longitude = 9.6251F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Turkey";
            Rec.ISOCode3 = "TUR";
            Rec.ISOCode2 = "TR";
            Rec.FIPSCode = "TU";
            Rec.Label = "Turkey";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 39.2431F;
            Rec.Longitude = 34.9642F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Turkmenistan";
            Rec.ISOCode3 = "TKM";
            Rec.ISOCode2 = "TM";
            Rec.FIPSCode = "TX";
            Rec.Label = "Turkmenistan";
            Rec.Scale = 1.7F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 39.1629F;
            Rec.Longitude = 58.6803F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Turks and Caicos Is.";
            Rec.ISOCode3 = "TCA";
            Rec.ISOCode2 = "TC";
            Rec.FIPSCode = "TK";
            Rec.Label = "Turks and Caicos Is.";
            Rec.Scale = 2.66F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 21.7905F;
            Rec.Longitude = -71.7706F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            // GetNameRecByName must be given this Name as written, "tuvula" in any case; the Label
            // text "Tuvala" finds nothing.
            Rec.Name = "Tuvula";
            Rec.ISOCode3 = "TUV";
            Rec.ISOCode2 = "TV";
            Rec.FIPSCode = "TV";
            Rec.Label = "Tuvala";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -12.3903F;
            Rec.Longitude = 176.9428F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Uganda";
            Rec.ISOCode3 = "UGA";
            Rec.ISOCode2 = "UG";
            Rec.FIPSCode = "UG";
            Rec.Label = "Uganda";
            Rec.Scale = 1.60F;
            Rec.UseColor = Color.FromArgb(170, 85, 00);
            Rec.Latitude = 0.9778F;
            Rec.Longitude = 32.4086F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Ukraine";
            Rec.ISOCode3 = "UKR";
            Rec.ISOCode2 = "UA";
            Rec.FIPSCode = "UP";
            Rec.Label = "Ukraine";
            Rec.Scale = 0.80F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = 49.4797F;
            Rec.Longitude = 31.1749F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "United Arab Emirates";
            Rec.ISOCode3 = "ARE";
            Rec.ISOCode2 = "AE";
            Rec.FIPSCode = "AE";
            Rec.Label = "United Arab Emirates";
            Rec.Scale = 5.0F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = 23.5315F;
            Rec.Longitude = 53.7397F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "United Kingdom";
            Rec.ISOCode3 = "GBR";
            Rec.ISOCode2 = "GB";
            // GetISOCode2FromFips("UK") returns "GB", but GetNameFromID("UK") returns an empty
            // string because the key is "GB".
            Rec.FIPSCode = "UK";
            Rec.Label = "United Kingdom";
            Rec.Scale = 4.0F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 52.2375F;
            Rec.Longitude = -1.436F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "United States";
            Rec.ISOCode3 = "USA";
            // This entry is never drawn, since both draw routines skip ISOCode3 "USA", but it is
            // still reached by GetNameFromID("US") and GetColorFromID("US"), and "US" is also what
            // GetISOCode2FromFips returns on a miss.
            Rec.ISOCode2 = "US";
            Rec.FIPSCode = "US";
            Rec.Label = "United States";
            Rec.Scale = 0.62F;
            Rec.UseColor = Color.FromArgb(160, 255, 128);
            Rec.Latitude = 37.0F;
            Rec.Longitude = -100.0F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Uruguay";
            Rec.ISOCode3 = "URY";
            Rec.ISOCode2 = "UY";
            Rec.FIPSCode = "UY";
            Rec.Label = "Uruguay";
            Rec.Scale = 1.88F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = -32.62F;
            Rec.Longitude = -55.8265F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Uzbekistan";
            Rec.ISOCode3 = "UZB";
            Rec.ISOCode2 = "UZ";
            Rec.FIPSCode = "UZ";
            Rec.Label = "Uzbekistan";
            Rec.Scale = 2.2F;
            Rec.UseColor = Color.FromArgb(255, 255, 128);
            Rec.Latitude = 42.3826F;
            Rec.Longitude = 62.9707F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Vanuatu";
            Rec.ISOCode3 = "VUT";
            Rec.ISOCode2 = "VU";
            Rec.FIPSCode = "NH";
            Rec.Label = "Vanuatu";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = -16.9869F;
            Rec.Longitude = 167.8025F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Vatican City State (Holy See)";
            Rec.ISOCode3 = "VAT";
            Rec.ISOCode2 = "VA";
            Rec.FIPSCode = "VT";
            Rec.Label = "Vatican";
            // 172.20 * 72.5 = 12484.5.
            Rec.Scale = 172.20F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 41.69254F;
            Rec.Longitude = 12.59771F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Venezuela, Bolivarian Republic of";
            Rec.ISOCode3 = "VEN";
            Rec.ISOCode2 = "VE";
            Rec.FIPSCode = "VE";
            Rec.Label = "Venezuela";
            Rec.Scale = 0.9F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 8.0506F;
            Rec.Longitude = -66.0138F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Viet Nam";
            Rec.ISOCode3 = "VNM";
            Rec.ISOCode2 = "VN";
            Rec.FIPSCode = "VM";
            Rec.Label = "Viet Nam";
            Rec.Scale = 1.9F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 21.5678F;
            Rec.Longitude = 104.9638F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Virgin Is. (British)";
            Rec.ISOCode3 = "VGB";
            Rec.ISOCode2 = "VG";
            // GetISOCode2FromFips("VI") returns "VG" here, while GetNameFromID("VI") returns
            // "Virgin Is. (US)".
            Rec.FIPSCode = "VI";
            Rec.Label = "Virgin Is. (British)";
            Rec.Scale = 7.06F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 18.5589F;
            Rec.Longitude = -64.2385F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Virgin Is. (US)";
            Rec.ISOCode3 = "VIR";
            Rec.ISOCode2 = "VI";
            Rec.FIPSCode = "VQ";
            Rec.Label = "Virgin Is. (US)";
            // 66.0 * 72.5 = 4785.
            Rec.Scale = 66.0F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = 18.3526F;
            Rec.Longitude = -64.9599F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Wallis/Futuna Is.";
            Rec.ISOCode3 = "WLF";
            Rec.ISOCode2 = "WF";
            Rec.FIPSCode = "WF";
            Rec.Label = "Wallis/Futuna Is.";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(128, 255, 128);
            Rec.Latitude = -13.92339F;
            Rec.Longitude = -178.2769F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Western Sahara";
            Rec.ISOCode3 = "ESH";
            Rec.ISOCode2 = "EH";
            Rec.FIPSCode = "WI";
            Rec.Label = "Western Sahara";
            Rec.Scale = 3.4F;
            Rec.UseColor = Color.FromArgb(255, 128, 128);
            Rec.Latitude = 26.7396F;
            Rec.Longitude = -11.3236F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Yemen";
            Rec.ISOCode3 = "YEM";
            Rec.ISOCode2 = "YE";
            Rec.FIPSCode = "YM";
            Rec.Label = "Yemen";
            Rec.Scale = 1.30F;
            Rec.UseColor = Color.FromArgb(202, 0, 00);
            Rec.Latitude = 15.3229F;
            Rec.Longitude = 47.106F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Congo (Dem Rep)";
            Rec.ISOCode3 = "ZAR";
            Rec.ISOCode2 = "CG";
            Rec.FIPSCode = "CG";
            Rec.Label = "Congo (Dem Rep)";
            Rec.Scale = 1.22F;
            Rec.UseColor = Color.FromArgb(0, 128, 64);
            Rec.Latitude = -4.2085F;
            Rec.Longitude = 22.3261F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Zambia";
            Rec.ISOCode3 = "ZMB";
            Rec.ISOCode2 = "ZM";
            // GetISOCode2FromFips("ZA") returns "ZM", while GetNameFromID("ZA") returns "South
            // Africa", whose FIPS code is "SF".
            Rec.FIPSCode = "ZA";
            Rec.Label = "Zambia";
            Rec.Scale = 0.84F;
            Rec.UseColor = Color.FromArgb(255, 176, 98);
            Rec.Latitude = -14.3115F;
            Rec.Longitude = 26.9399F;
            if (!AddCountryNameRec(Rec))
            {
                return;
            }

            Rec = new CountryNameRec();
            Rec.Name = "Zimbabwe";
            Rec.ISOCode3 = "ZWE";
            Rec.ISOCode2 = "ZW";
            Rec.FIPSCode = "ZI";
            Rec.Label = "Zimbabwe";
            Rec.Scale = 1.44F;
            Rec.UseColor = Color.FromArgb(0, 166, 166);
            Rec.Latitude = -18.6846F;
            Rec.Longitude = 29.6092F;
            // The last add's result is not tested because no block follows it; a failure still
            // shows its message box and leaves this entry out.
            AddCountryNameRec(Rec);
        }

        /// <summary>
        /// Paints each eligible record's Label centred on its projected screen point. A record is
        /// skipped when it is the United States entry, when View.Scale is below its zoom threshold,
        /// when it is too far in longitude or latitude from the view centre, or, for Antarctica,
        /// when the view is not far enough south; survivors hand their stored unit-sphere point to
        /// View.ProjectTo2D. Height and Width are the target surface's pixel size and set both the
        /// centre and the clipping bounds.
        /// </summary>
        internal void Draw(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width)
        {
            // Halving by shift rounds down for positive sizes: a 601-pixel height gives a centre
            // row of 300.
            int centY = Height >> 1;
            int centX = Width >> 1;
            // Both vectors are created once and reused for every record; NormalPoint is
            // overwritten from each record and ProjectTo2D writes its result into SourcePoint by
            // reference.
            Vector3 NormalPoint = new Vector3();
            Vector3 SourcePoint = new Vector3();
            SolidBrush DrawBrush = new SolidBrush(Color.Black);
            // A 14-pixel bold sans-serif font with a black brush, created per call;
            // GraphicsUnit.Pixel fixes the text height in device pixels whatever the surface's
            // DPI.
            Font NameFont = new Font(FontFamily.GenericSansSerif, (float)14D, FontStyle.Bold, GraphicsUnit.Pixel);

            // The finally block disposes the brush and the font even when the projection,
            // MeasureString or DrawString throws partway through the loop.
            try
            {
                // Records are visited in table order, so where labels overlap the one added later
                // is painted on top.
                for (int i = 0; i < NamesArrayLast; i++)
                {
                    CountryNameRec Rec = NamesArray[i];

                    // The test is on ISOCode3 "USA", so only the United States entry is left out;
                    // the separate Minor Outlying Islands and US Virgin Islands entries are still
                    // drawn.
                    if (Rec.ISOCode3 == "USA") { continue; }

                    // Zoom test: View.Scale must reach Rec.Scale * 50 * 1.45, that is Rec.Scale *
                    // 72.5. At View.Scale 100 an entry with Scale 0.62 (threshold 44.95) is drawn
                    // and one with Scale 2.0 (threshold 145) is not. The product is computed in
                    // double because 1.45 is a double literal.
                    if (View.Scale < Rec.Scale * 50.0F * 1.45) { continue; }

                    // Longitude test: the record is skipped when Utility.LongitudeApart reports
                    // more than 70 degrees between its longitude and -View.SpinLong, which this
                    // code treats as the view's centre longitude. Antarctica is exempt and is
                    // gated by the latitude tests alone.
                    if ((Utility.LongitudeApart((double)(-View.SpinLong), (double)Rec.Longitude) > 70.0D) && (Rec.ISOCode3 != "ATA")) { continue; }

                    // Latitude test: a plain absolute difference, with exactly 70 still passing.
                    // With SpinLat 45, records from latitude -25 upward pass.
                    if (Math.Abs((double)(View.SpinLat) - (double)Rec.Latitude) > 70.0D) { continue; }

                    // Antarctica is drawn only when SpinLat is -30 or lower; at SpinLat -30 its
                    // latitude difference is 52.3571, which also passes the test above.
                    if ((View.SpinLat > -30) && (Rec.ISOCode3 == "ATA")) { continue; }

                    // The unit-sphere point precomputed in AddCountryNameRec is copied into the
                    // reused vector, so no trigonometry happens while drawing.
                    NormalPoint.X = Rec.X;
                    NormalPoint.Y = Rec.Y;
                    NormalPoint.Z = Rec.Z;

                    // ProjectTo2D fills SourcePoint in place; only its X and Y are read
                    // afterwards.
                    View.ProjectTo2D(NormalPoint, ref SourcePoint);

                    // Screen coordinates are the centre minus the projected X and Y, so both
                    // projected axes are mirrored onto the screen. Math.Round uses banker's
                    // rounding by default, so a half-pixel goes to the nearest even value: 300.5
                    // becomes 300 and 301.5 becomes 302.
                    int x = (int)Math.Round((double)(centX - SourcePoint.X));
                    int y = (int)Math.Round((double)(centY - SourcePoint.Y));

                    // Only the anchor point is clipped, and the bounds include Width and Height
                    // themselves; a label whose anchor is just inside an edge is still drawn and
                    // may be cut off by the surface.
                    if ((x < 0) || (y < 0) || (x > Width) || (y > Height)) { continue; }

                    // Centres the text on the anchor: a label measured at 80.6 by 16.4 pixels with
                    // its anchor at (300, 200) is drawn from (260, 192), since the half sizes 40.3
                    // and 8.2 are truncated to 40 and 8 before subtracting.
                    SizeF Size = DrawGraphics.MeasureString(Rec.Label, NameFont);
                    DrawGraphics.DrawString(Rec.Label, NameFont, DrawBrush, (float)(x - (int)(Size.Width / 2.0F)), (float)(y - (int)(Size.Height / 2.0F)));
                }
            }
            finally
            {
                // Both GDI+ objects are created by this call and released here once the loop ends
                // or throws.
                DrawBrush.Dispose();
                NameFont.Dispose();
            }
        }

        /// <summary>
        /// Same label pass as Draw but for a flat view: instead of projecting the unit-sphere
        /// point, it turns the record's offset in degrees from the view centre straight into pixels
        /// at View.Scale * 0.12 pixels per degree. The filters match Draw except that the longitude
        /// distance is a plain absolute difference rather than a call to Utility.LongitudeApart.
        /// </summary>
        internal void DrawDetailed(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width)
        {
            int centY = Height >> 1;
            int centX = Width >> 1;
            SolidBrush DrawBrush = new SolidBrush(Color.Black);
            Font NameFont = new Font(FontFamily.GenericSansSerif, (float)14D, FontStyle.Bold, GraphicsUnit.Pixel);

            try
            {
                for (int i = 0; i < NamesArrayLast; i++)
                {
                    CountryNameRec Rec = NamesArray[i];

                    // The zoom test comes before the United States test here, the reverse of Draw;
                    // both only read the record, so the order does not change which labels appear.
                    if (View.Scale < Rec.Scale * 50.0F * 1.45) { continue; }

                    if (Rec.ISOCode3 == "USA") { continue; }

                    // Longitude distance here is the plain absolute difference of degrees with no
                    // wrap-around, so a centre of 170 and a record at -170 count as 340 apart and
                    // the record is skipped.
                    if ((Math.Abs((double)(-View.SpinLong) - (double)Rec.Longitude) > 70.0D) && (Rec.ISOCode3 != "ATA")) { continue; }

                    if (Math.Abs((double)(View.SpinLat) - (double)Rec.Latitude) > 70.0D) { continue; }

                    if ((View.SpinLat > -30) && (Rec.ISOCode3 == "ATA")) { continue; }

                    // Horizontal pixel offset: degrees east of the centre longitude -SpinLong
                    // times View.Scale * 0.12. With View.Scale 100 that is 12 pixels per degree,
                    // so a record 5 degrees east of the centre lands 60 pixels right of centre.
                    double x_ras = (Rec.Longitude - (-View.SpinLong)) * View.Scale * 0.12;
                    // Vertical offset on the same scale: with SpinLat 45, View.Scale 100 and a
                    // record at latitude 50, y_ras is 5 * 100 * 0.12 = 60.
                    double y_ras = (Rec.Latitude - View.SpinLat) * View.Scale * 0.12;

                    // x adds its offset so east is to the right, and y subtracts its offset
                    // because screen rows grow downward, putting north above the centre; the two
                    // examples above land at (centX + 60, centY - 60).
                    int x = (int)Math.Round(centX + x_ras);
                    int y = (int)Math.Round(centY - y_ras);

                    // Only the anchor is clipped. Because the offset grows with View.Scale, at
                    // View.Scale 100 on an 800-pixel-wide surface a record more than about 33
                    // degrees east or west of the centre falls outside and is skipped.
                    if ((x < 0) || (y < 0) || (x > Width) || (y > Height)) { continue; }

                    // Centring works as in Draw: half the measured width and height, truncated to
                    // whole pixels, are subtracted from the anchor.
                    SizeF Size = DrawGraphics.MeasureString(Rec.Label, NameFont);
                    DrawGraphics.DrawString(Rec.Label, NameFont, DrawBrush, (float)(x - (int)(Size.Width / 2.0F)), (float)(y - (int)(Size.Height / 2.0F)));
                }
            }
            finally
            {
                DrawBrush.Dispose();
                NameFont.Dispose();
            }
        }

        /// <summary>
        /// Returns a new list of every counted record's Name in table order, so the first item is
        /// "Un-named polygons" rather than an alphabetical first. Changing the list does not change
        /// the table. Names, not Labels, are listed, and these are the strings GetNameRecByName
        /// expects back.
        /// </summary>
        internal System.Collections.Generic.List<string> GetNamesList()
        {
            System.Collections.Generic.List<string> TheList = new System.Collections.Generic.List<string>();
            for (int i = 0; i < NamesArrayLast; i++)
            {
                CountryNameRec Rec = NamesArray[i];
                TheList.Add(Rec.Name);
            }
            return TheList;
        }

        /// <summary>
        /// Finds a record by its Name, ignoring letter case and surrounding spaces in the argument:
        /// "  germany " matches "Germany". The stored Name is lowered but not trimmed, and both
        /// sides go through ToLower with the current culture. The scan returns the first match in
        /// table order. A null Name throws NullReferenceException at the first call on it. When
        /// nothing matches, the result is a record whose Name is the empty string, which is the
        /// failure signal callers must test for.
        /// </summary>
        internal CountryNameRec GetNameRecByName(string Name)
        {
            Name = Name.ToLower().Trim();
            // Starting value for the result, so that even an empty table leaves a record to
            // return.
            CountryNameRec Rec = new CountryNameRec();
            for (int i = 0; i < NamesArrayLast; i++)
            {
                Rec = NamesArray[i];
                if (Rec.Name.ToLower() == Name)
                {
                    return Rec;
                }
            }

            // Something went wrong
            Rec.Name = "";
            // Callers can tell a miss only by this empty Name; the other fields of the returned
            // record are not reset here.
            return Rec;
        }
    }
}
