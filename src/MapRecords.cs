/*
 * Keeps a set of named maps with their saved settings (center latitude and longitude, zoom and
 * thirteen display toggles), loads them from and saves them to a tab-separated text file, and
 * opens, refreshes or closes a viewer form for each. Records live in a growable array whose first
 * MapRecsLast slots are in use, and NamesDictionary maps each lower-cased, trimmed key name to its
 * slot, so every by-name method normalizes the name the same way before looking it up. The
 * constructor reads the file at once; a missing file, or one yielding fewer than twelve usable
 * records, gives the twelve default maps. Viewer forms are built on demand by
 * VerifyMapIsOpenAndReady or ShowMapByKeyName and kept in the record, and CloseAllMaps disposes
 * them and clears the references so they are rebuilt on next use. The Is...DataNeeded queries scan
 * every stored record, whether or not its window is open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TelvoTor {
    class MapRecords {

        /// <summary>
        /// Supplies the shutting-down check that guards the by-name methods, and is handed to every
        /// viewer form created here.
        /// </summary>
        MainForm MForm;

        /// <summary>
        /// Path of the settings file, read in the constructor and rewritten whole by SaveToFile.
        /// </summary>
        String FileName = "";

        /// <summary>
        /// Only slots 0 to MapRecsLast-1 hold live records; slots past that can still hold old
        /// records after FreeEverything or a reload and are ignored by every loop here.
        /// </summary>
        MapPropertiesRec[] MapRecs;

        /// <summary>
        /// Count of records in use, which is also the slot the next added record goes into.
        /// </summary>
        int MapRecsLast;

        /// <summary>
        /// Key is a record's KeyName lower-cased and trimmed, value is its slot in MapRecs; it
        /// rejects duplicates and serves all by-name lookups, so "Map1" and " map1 " reach the same
        /// slot.
        /// </summary>
        SortedDictionary<String, int> NamesDictionary;

        /// <summary>
        /// Map data passed to every viewer form this class creates.
        /// </summary>
        WorldMapData MapData;

        /// <summary>
        /// Private, so instances can only come from the constructor below, which always sets the
        /// form, file name and map data.
        /// </summary>
        MapRecords() { }

        /// <summary>
        /// Starts with room for 16 records and loads the file before returning; if the file is
        /// missing, ReadFromFile also writes a default one.
        /// </summary>
        internal MapRecords(MainForm UseForm, String UseFileName, WorldMapData UseMapData) {
            this.MForm = UseForm;
            this.FileName = UseFileName;
            this.MapData = UseMapData;
            this.MapRecs = new MapPropertiesRec[16];
            this.NamesDictionary = new SortedDictionary<String, int>();
            ReadFromFile();
        }

        /// <summary>
        /// Viewers are disposed before the count is reset, because CloseAllMaps only walks the
        /// first MapRecsLast slots and would miss them afterwards.
        /// </summary>
        internal void FreeEverything() {
            this.CloseAllMaps();
            this.NamesDictionary.Clear();
            this.MapRecsLast = 0;
        }

        /// <summary>
        /// Returns false without storing anything when the key name or title is null or shorter
        /// than two characters, when the trimmed key is shorter than two, or when the normalized
        /// key already exists; the stored record keeps its KeyName as given, only the dictionary
        /// key is normalized.
        /// </summary>
        internal bool AddMapRecord(MapPropertiesRec Rec) {
            if (Rec.KeyName == null) return false;
            if (Rec.KeyName.Length < 2) return false;

            if (Rec.Title == null) return false;
            if (Rec.Title.Length < 2) return false;

            String KeyName = Rec.KeyName.ToLower().Trim();

            if (KeyName.Length < 2) return false;

            if (this.NamesDictionary.ContainsKey(KeyName)) return false;
            // The current count is the new record's slot, so the dictionary entry and the array
            // slot agree.
            this.NamesDictionary.Add(KeyName, this.MapRecsLast);

            this.MapRecs[this.MapRecsLast] = Rec;
            this.MapRecsLast++;
            // Grows by 16 as soon as only one free slot is left: with the initial 16, the 15th add
            // leaves MapRecsLast at 15, 15 + 1 >= 16, and the array becomes 32 slots.
            if (this.MapRecsLast + 1 >= this.MapRecs.Length) {
                try {
                    Array.Resize(ref this.MapRecs, this.MapRecs.Length + 16);
                } catch (Exception exp) {
                    MessageBox.Show("Not enough memory to resize the Maps arrays.\r\n" + exp.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the in-memory list with twelve maps, Map1 to Map10 plus MainMap and SecondMap,
        /// all centered at latitude 38, longitude -97 with zoom 2, city names and nuclear shown and
        /// every other layer off. It does not write the file; ReadFromFile saves only in the
        /// missing-file case.
        /// </summary>
        internal void CreateDefaultMaps() {
            this.NamesDictionary.Clear();
            this.MapRecsLast = 0;

            // One record is filled in and passed to AddMapRecord for each map, with every field
            // set again each time.
            MapPropertiesRec NewRec = new MapPropertiesRec();

            NewRec.KeyName = "Map1";
            NewRec.Title = "Map 1";
            // Zoom is stored as a factor; viewers receive it multiplied by 50, so 2 here becomes
            // 100 in GoToLocation.
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map2";
            NewRec.Title = "Map 2";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map3";
            NewRec.Title = "Map 3";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map4";
            NewRec.Title = "Map 4";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map5";
            NewRec.Title = "Map 5";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map6";
            NewRec.Title = "Map 6";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map7";
            NewRec.Title = "Map 7";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map8";
            NewRec.Title = "Map 8";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map9";
            NewRec.Title = "Map 9";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "Map10";
            NewRec.Title = "Map 10";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);

            // These last two defaults bring the total to the twelve that ReadFromFile checks for.
            NewRec.KeyName = "MainMap";
            NewRec.Title = "Main Map";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);


            NewRec.KeyName = "SecondMap";
            NewRec.Title = "Second Map";
            NewRec.Zoom = 2;
            NewRec.Latitude = 38.0;
            NewRec.Longitude = -97.0;
            NewRec.ShowCrossHairs = false;
            NewRec.ShowCityNames = true;
            NewRec.ShowNuclear = true;
            NewRec.ShowNuclearNames = false;
            NewRec.ShowAirports = false;
            NewRec.ShowLakes = false;
            NewRec.ShowInterstate = false;
            NewRec.ShowRoads = false;
            NewRec.ShowCounties = false;
            NewRec.ShowRailRoads = false;
            NewRec.ShowRivers = false;
            NewRec.ShowRivers2 = false;
            NewRec.ShowStreets = false;

            this.AddMapRecord(NewRec);
        }


        /// <summary>
        /// Ensures the named map has a live, visible window and repaints it; unknown or too-short
        /// names and a shutting-down application do nothing. A newly built window is shown and then
        /// moved to the stored center and zoom, while an existing one keeps its current view.
        /// </summary>
        internal void VerifyMapIsOpenAndReady(String Name) {
            if (this.MForm.GetShuttingDown()) return;
            Name = Name.ToLower().Trim();
            if (Name.Length < 2) return;
            if (!this.NamesDictionary.ContainsKey(Name)) return;

            int Index = this.NamesDictionary[Name];
            // Null is tested before IsDisposed so the property is never read on a missing form; a
            // disposed form is then replaced the same way.
            if (this.MapRecs[Index].ViewerForm == null) {
                this.MapRecs[Index].ViewerForm = new MapViewerForm(this.MForm, this.MapData, this.MapRecs[Index].KeyName, this.MapRecs[Index].Title);
                this.MapRecs[Index].ViewerForm.Show();
                this.MapRecs[Index].ViewerForm.GoToLocation(this.MapRecs[Index].Latitude, this.MapRecs[Index].Longitude, this.MapRecs[Index].Zoom * 50.0);
            }
            if (this.MapRecs[Index].ViewerForm.IsDisposed) {
                this.MapRecs[Index].ViewerForm = new MapViewerForm(this.MForm, this.MapData, this.MapRecs[Index].KeyName, this.MapRecs[Index].Title);
                this.MapRecs[Index].ViewerForm.Show();
                this.MapRecs[Index].ViewerForm.GoToLocation(this.MapRecs[Index].Latitude, this.MapRecs[Index].Longitude, this.MapRecs[Index].Zoom * 50.0);
            }
            // A minimized window is maximized here, whereas ShowMapByKeyName restores it to normal
            // size.
            if (this.MapRecs[Index].ViewerForm.WindowState == FormWindowState.Minimized) this.MapRecs[Index].ViewerForm.WindowState = FormWindowState.Maximized;
            // Invalidate marks the whole window for repainting and Update paints it at once
            // instead of waiting for the message loop.
            this.MapRecs[Index].ViewerForm.Invalidate();
            this.MapRecs[Index].ViewerForm.Update();
        }

        /// <summary>
        /// Returns false only when shutting down or when the name is too short or unknown.
        /// Performed records whether a form was just built, so only a new form is moved to the
        /// stored location and zoom; an open window keeps the view it already has.
        /// </summary>
        internal bool ShowMapByKeyName(String Name) {
            if (this.MForm.GetShuttingDown()) return false;
            Name = Name.ToLower().Trim();
            if (Name.Length < 2) return false;
            if (!this.NamesDictionary.ContainsKey(Name)) return false;

            int Index = this.NamesDictionary[Name];
            bool Performed = false;
            if (this.MapRecs[Index].ViewerForm == null)
            {
                Performed = true;
                this.MapRecs[Index].ViewerForm = new MapViewerForm(this.MForm, this.MapData, this.MapRecs[Index].KeyName, this.MapRecs[Index].Title);
            }
            if (this.MapRecs[Index].ViewerForm.IsDisposed)
            {
                Performed = true;
                this.MapRecs[Index].ViewerForm = new MapViewerForm(this.MForm, this.MapData, this.MapRecs[Index].KeyName, this.MapRecs[Index].Title);
            }
            // The new form is positioned before Show here, while VerifyMapIsOpenAndReady shows
            // first and positions after.
            if (Performed) this.MapRecs[Index].ViewerForm.GoToLocation(this.MapRecs[Index].Latitude, this.MapRecs[Index].Longitude, this.MapRecs[Index].Zoom * 50.0);
            this.MapRecs[Index].ViewerForm.Show();
            if (this.MapRecs[Index].ViewerForm.WindowState == FormWindowState.Minimized) this.MapRecs[Index].ViewerForm.WindowState = FormWindowState.Normal;
            this.MapRecs[Index].ViewerForm.BringToFront();
            return true;
        }

        /// <summary>
        /// Returns an empty string both when shutting down and when the name is unknown, so callers
        /// cannot tell the two apart.
        /// </summary>
        internal String GetTitleByKeyName(String Name) {
            if (this.MForm.GetShuttingDown()) return "";
            Name = Name.ToLower().Trim();
            if (Name.Length < 2) return "";
            if (!this.NamesDictionary.ContainsKey(Name)) return "";

            int Index = this.NamesDictionary[Name];
            return this.MapRecs[Index].Title;
        }

        /// <summary>
        /// When shutting down or when the name is not found, returns a fresh record whose KeyName
        /// is empty, so callers can test the KeyName length to see whether a stored record came
        /// back.
        /// </summary>
        internal MapPropertiesRec GetMapRecordByKeyName(String KeyName)
        {
            MapPropertiesRec NewRec = new MapPropertiesRec();
            NewRec.KeyName = "";
            if (this.MForm.GetShuttingDown()) return NewRec;
            KeyName = KeyName.ToLower().Trim();
            if (KeyName.Length < 2) return NewRec;
            if (!this.NamesDictionary.ContainsKey(KeyName)) return NewRec;

            int Index = this.NamesDictionary[KeyName];
            NewRec = this.MapRecs[Index];
            return NewRec;
        }

        /// <summary>
        /// Adds Rec when its normalized key is new or overwrites the stored record when present,
        /// then rewrites the whole file; the result is that of SaveToFile alone, so an add that
        /// AddMapRecord rejects still returns true if the file is written. A null KeyName throws at
        /// ToLower rather than returning false.
        /// </summary>
        internal bool UpdateMapRecord(MapPropertiesRec Rec) {
            if (this.MForm.GetShuttingDown()) return false;
            String KeyName = Rec.KeyName.ToLower().Trim();
            if (KeyName.Length < 2) return false;
            if (!this.NamesDictionary.ContainsKey(KeyName)) {
                this.AddMapRecord(Rec);
            } else {
                int Index = this.NamesDictionary[KeyName];
                // The replacement includes the ViewerForm field, so the stored window reference
                // becomes whatever Rec carries.
                this.MapRecs[Index] = Rec;
            }
            return this.SaveToFile();
        }

        /// <summary>
        /// Only windows that exist and are not disposed get UpdateMap; closed maps wait for the
        /// next show to rebuild them.
        /// </summary>
        internal void RefreshAllMaps() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if ((this.MapRecs[i].ViewerForm != null) && (!this.MapRecs[i].ViewerForm.IsDisposed)) {
                    this.MapRecs[i].ViewerForm.UpdateMap();
                }
            }
        }

        /// <summary>
        /// Each live window is hidden, released and disposed; the reference is set to null in every
        /// case, disposed or not, so the next VerifyMapIsOpenAndReady or ShowMapByKeyName builds a
        /// fresh form.
        /// </summary>
        internal void CloseAllMaps() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ViewerForm != null) {
                    if (!this.MapRecs[i].ViewerForm.IsDisposed) {
                        this.MapRecs[i].ViewerForm.Hide();
                        this.MapRecs[i].ViewerForm.FreeEverything();
                        this.MapRecs[i].ViewerForm.Dispose();
                    }
                    this.MapRecs[i].ViewerForm = null;
                }
            }
        }

        /// <summary>
        /// Overwrites the file with one line per record whose KeyName has at least two characters:
        /// 18 tab-separated fields in the order ReadFromFile expects, namely key, title, latitude,
        /// longitude, zoom, then the 13 toggles from ShowCrossHairs to ShowStreets. Any exception,
        /// including one from opening the file, shows an error box and returns false.
        /// </summary>
        internal bool SaveToFile() {
            try {
                using (System.IO.StreamWriter objFile = new System.IO.StreamWriter(this.FileName)) {
                    for (int i = 0; i < this.MapRecsLast; ++i) {
                        if (this.MapRecs[i].KeyName.Length >= 2) {
                            // N6 gives six decimals with the current culture's separators, so
                            // under a culture using '.' for decimals and ',' for groups 1234.5
                            // becomes 1,234.500000; Double.Parse in ReadFromFile uses the same
                            // culture and accepts group separators, so values read back within
                            // that culture.
                            String Encoded = this.MapRecs[i].KeyName + "\t" + this.MapRecs[i].Title + "\t" +
                                this.MapRecs[i].Latitude.ToString("N6") + "\t" + this.MapRecs[i].Longitude.ToString("N6") + "\t" + this.MapRecs[i].Zoom.ToString("N6") + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowCrossHairs) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowCityNames) + "\t" + Utility.BooleToString(this.MapRecs[i].ShowNuclear) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowNuclearNames) + "\t" + Utility.BooleToString(this.MapRecs[i].ShowAirports) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowLakes) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowInterstate) + "\t" + Utility.BooleToString(this.MapRecs[i].ShowRoads) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowCounties) + "\t" + Utility.BooleToString(this.MapRecs[i].ShowRailRoads) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowRivers) + "\t" +
                                Utility.BooleToString(this.MapRecs[i].ShowRivers2) + "\t" + Utility.BooleToString(this.MapRecs[i].ShowStreets);
                            objFile.WriteLine(Encoded);
                        }

                    }
                    // The trailing line holds only a space; ReadFromFile trims it to empty and
                    // skips it.
                    objFile.WriteLine(" ");
                }
            } catch (System.Exception z) {
                MessageBox.Show("Error: Could not write the map configuration data to the file.\r\n" + z.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts from an empty list; a missing file produces the default maps and writes them out,
        /// so the next run finds a file.
        /// </summary>
        internal void ReadFromFile() {
            this.MapRecsLast = 0;
            this.NamesDictionary.Clear();

            if (!File.Exists(this.FileName)) {
                this.CreateDefaultMaps();
                this.SaveToFile();
                return;
            }
            try {
                String Line;

                // Any exception from here on reaches the empty catch below: records added before
                // it stay, and the fewer-than-12 fallback is not applied.
                using (System.IO.StreamReader theFile = new StreamReader(this.FileName)) {

                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (theFile.Peek() >= 0) {
                        Line = theFile.ReadLine();
                        if (Line != null) {
                            // Trim removes tabs as well as spaces, so an empty first or last field
                            // disappears and the remaining fields shift or drop below 18.
                            Line = Line.Trim();
                            if (Line != "" && Line.Contains("\t")) {

                                String[] FieldsPlus = Line.Split('\t');
                                // Lines with fewer than 18 fields are skipped, and fields past the
                                // 18th are ignored.
                                if (FieldsPlus.Length >= 18) {
                                    MapPropertiesRec NewRec = new MapPropertiesRec();
                                    // Spaces are stripped from the key after cleaning, so a key
                                    // that cleans to "Main Map" is stored as "MainMap".
                                    NewRec.KeyName = Utility.CleanStationName(FieldsPlus[0]);
                                    NewRec.KeyName = NewRec.KeyName.Replace(" ", "");
                                    NewRec.Title = Utility.CleanStationName(FieldsPlus[1]);
                                    // A latitude, longitude or zoom that fails to parse drops the
                                    // whole line, as continue moves straight to the next one.
                                    try {
                                        NewRec.Latitude = Double.Parse(FieldsPlus[2]);
                                    } catch {
                                        continue;
                                    }
                                    try {
                                        NewRec.Longitude = Double.Parse(FieldsPlus[3]);
                                    } catch {
                                        continue;
                                    }
                                    try {
                                        NewRec.Zoom = Double.Parse(FieldsPlus[4]);
                                    } catch {
                                        continue;
                                    }

                                    // Fields 5 to 17 map to the toggles in the same order
                                    // SaveToFile writes them.
                                    NewRec.ShowCrossHairs = Utility.StringToBooleDefaultNo(FieldsPlus[5].Trim());
                                    NewRec.ShowCityNames = Utility.StringToBooleDefaultNo(FieldsPlus[6].Trim());
                                    NewRec.ShowNuclear = Utility.StringToBooleDefaultNo(FieldsPlus[7].Trim());
                                    NewRec.ShowNuclearNames = Utility.StringToBooleDefaultNo(FieldsPlus[8].Trim());
                                    NewRec.ShowAirports = Utility.StringToBooleDefaultNo(FieldsPlus[9].Trim());
                                    NewRec.ShowLakes = Utility.StringToBooleDefaultNo(FieldsPlus[10].Trim());
                                    NewRec.ShowInterstate = Utility.StringToBooleDefaultNo(FieldsPlus[11].Trim());
                                    NewRec.ShowRoads = Utility.StringToBooleDefaultNo(FieldsPlus[12].Trim());
                                    NewRec.ShowCounties = Utility.StringToBooleDefaultNo(FieldsPlus[13].Trim());
                                    NewRec.ShowRailRoads = Utility.StringToBooleDefaultNo(FieldsPlus[14].Trim());
                                    NewRec.ShowRivers = Utility.StringToBooleDefaultNo(FieldsPlus[15].Trim());
                                    NewRec.ShowRivers2 = Utility.StringToBooleDefaultNo(FieldsPlus[16].Trim());
                                    NewRec.ShowStreets = Utility.StringToBooleDefaultNo(FieldsPlus[17].Trim());
                                    // AddMapRecord drops duplicate or too-short keys and too-short
                                    // titles without any message.
                                    this.AddMapRecord(NewRec);
                                }
                            }
                        }
                    }
                }
                // Fewer than 12 loaded records means the file is incomplete, and the loaded
                // records are replaced by the 12 default maps.
                if (this.MapRecsLast < 12) {
                    this.CreateDefaultMaps();
                }
            } catch (System.Exception) {
            }
        }

        /// <summary>
        /// Each open, undisposed viewer runs its own CheckSendFTP; maps without a live window are
        /// skipped.
        /// </summary>
        internal void CheckSendFTPForAllMaps() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if ((this.MapRecs[i].ViewerForm != null) && (!this.MapRecs[i].ViewerForm.IsDisposed)) {
                    this.MapRecs[i].ViewerForm.CheckSendFTP();
                }
            }
        }

        /// <summary>
        /// Each Is...DataNeeded method returns true as soon as any record in use has its flag set,
        /// open window or not, and false when no records are loaded; for example, ShowStreets on
        /// for Map3 alone makes this true.
        /// </summary>
        internal bool IsStreetsDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowStreets) return true;
            }
            return false;
        }

        internal bool IsCountiesDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowCounties) return true;
            }
            return false;
        }

        internal bool IsInterstateDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowInterstate) return true;
            }
            return false;
        }

        internal bool IsSecondaryRoadsDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowRoads) return true;
            }
            return false;
        }

        internal bool IsRailroadsDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowRailRoads) return true;
            }
            return false;
        }

        internal bool IsAirportsDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowAirports) return true;
            }
            return false;
        }

        /// <summary>
        /// With the default maps ShowNuclear is on for all twelve, so this stays true until every
        /// one of them turns it off.
        /// </summary>
        internal bool IsNuclearDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowNuclear) return true;
            }
            return false;
        }

        internal bool IsLakesDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowLakes) return true;
            }
            return false;
        }

        internal bool IsRiversDataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowRivers) return true;
            }
            return false;
        }

        /// <summary>
        /// ShowRivers2 is checked apart from ShowRivers; one being on says nothing about the other.
        /// </summary>
        internal bool IsRivers2DataNeeded() {
            for (int i = 0; i < this.MapRecsLast; ++i) {
                if (this.MapRecs[i].ShowRivers2) return true;
            }
            return false;
        }
    }
}
