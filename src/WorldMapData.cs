/*
 * Owns every map layer object and decides which of them hold data read from disk. The constructor
 * creates all layers empty. LoadFromFiles then reads countries, states, cities, bays,
 * high-resolution roads, Canada and Japan directly, and passes each optional layer to a
 * Set…DataNeeded method. Those methods ask MForm.MapRecs whether the layer is wanted, read it only
 * if it is not already loaded, and free it when it is not wanted, so they can be called again
 * whenever a setting changes. MapDataFilesExist and LoadFromFiles both return at once for
 * subscription levels below 10.
 */
using System.IO;

namespace TelvoTor
{
    class WorldMapData
    {
        internal const double DetailedScale = 0.12;
        /// <summary>
        /// The main form supplies the subscription level, both data directories and the MapRecs
        /// settings that every load decision reads; it is also handed to most layers in the
        /// constructor.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// Set true only as the last step of LoadFromFiles, so it stays false if that method
        /// returns early for a low subscription level or throws partway.
        /// </summary>
        internal bool DataWasLoaded;

        internal Cities AllCities;
        internal Nuclear AllNuclear;
        internal States USStates;
        internal States Alaska;
        internal StateNames SNames;
        internal Countries AllCountries;
        internal Countries SelectedCountries;
        internal Airports AllAirports;
        internal Lakes Lakes1;
        internal Bays BaysLakes;
        /// <summary>
        /// Roads1 is loaded by SetInterstateDataNeeded with argument 1; Roads2 and Roads3 are
        /// loaded by SetSecondaryRoadsDataNeeded with 2 and 3.
        /// </summary>
        internal Roads Roads1;
        internal Roads Roads2;
        internal Roads Roads3;
        internal RoadsHiRes RoadsHiR;
        internal Canada AllCanada;
        internal ProvinceNames ProvNames;
        internal JapanAdmin Japan;
        internal PixelArrays Pixels;
        internal Counties County;
        internal RailRoads RailRoad;
        internal Rivers Rivers1;
        internal Rivers Rivers2;
        /// <summary>
        /// CanadaRoads1 and MexicoRoads1 share the CanadaRoads class and are told apart only by the
        /// arguments 1 and 2 given when they are loaded.
        /// </summary>
        internal CanadaRoads CanadaRoads1;
        internal CanadaRoads MexicoRoads1;
        internal Streets AllStreets;

        /// <summary>
        /// Only creates the layer objects and reads no files. Pixels, SNames and ProvNames get no
        /// form, and Rivers1 and Rivers2 are told apart by the 1 or 2 given here. Every layer field
        /// is non-null after this, so later load, free and clear calls need no null checks.
        /// </summary>
        internal WorldMapData(MainForm UseForm)
        {
            MForm = UseForm;
            Pixels = new PixelArrays();
            SNames = new StateNames();
            AllCities = new Cities(MForm);
            AllNuclear = new Nuclear(MForm);
            USStates = new States(MForm);
            Alaska = new States(MForm);
            AllCountries = new Countries(MForm);
            SelectedCountries = new Countries(MForm);
            AllAirports = new Airports(MForm);
            Lakes1 = new Lakes(MForm);
            BaysLakes = new Bays(MForm);
            Roads1 = new Roads(MForm);
            Roads2 = new Roads(MForm);
            Roads3 = new Roads(MForm);
            RoadsHiR = new RoadsHiRes(MForm);
            AllCanada = new Canada(MForm);
            ProvNames = new ProvinceNames();
            Japan = new JapanAdmin(MForm);
            County = new Counties(MForm);
            RailRoad = new RailRoads(MForm);
            Rivers1 = new Rivers(MForm, 1);
            Rivers2 = new Rivers(MForm, 2);
            CanadaRoads1 = new CanadaRoads(MForm);
            MexicoRoads1 = new CanadaRoads(MForm);
            AllStreets = new Streets(MForm);
        }
        /// <summary>
        /// Checks for three text files and fifty-one .rnd files, which form seventeen record,
        /// vertex and vertex-index triples, under GetMapDataDirectory2. It returns false at the
        /// first missing file, so a false result does not say which file or how many are absent.
        /// </summary>
        internal bool MapDataFilesExist()
        {
            // Below level 10 it reports success without touching the disk, matching LoadFromFiles,
            // which loads nothing at those levels.
            if (MForm.GetSubscriptionLevel() < 10)
            {
                return true;
            }
            // Each path joins the directory and file name with a backslash; the test is for
            // existence only, so a file that is present but unreadable or malformed still passes.
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Airports.txt"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Cities.txt"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Nuclear.txt"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\AlaskaRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\AlaskaVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\AlaskaVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\BaysLakesRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\BaysLakesVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\BaysLakesVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CanadaRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CanadaVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CanadaVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountryRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountryVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountryVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountrySelectedRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountrySelectedVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountrySelectedVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\JapanRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\JapanVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\JapanVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\LakesRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\LakesVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\LakesVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountyRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountyVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CountyVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\StateRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\StateVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\StateVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RoadsRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RoadsVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RoadsVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Roads2Recs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Roads2Vertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Roads2VertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Roads3Recs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Roads3Vertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Roads3VertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RailRoadsRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RailRoadsVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RailRoadsVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RiverRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RiversVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\RiversVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Rivers2Recs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Rivers2Vertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\Rivers2VertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CanadaRoadRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CanadaRoadsVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\CanadaRoadsVertexIndex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\MexicoRoadRecs.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\MexicoRoadsVertex.rnd"))
            {
                return false;
            }
            if (!File.Exists(MForm.GetMapDataDirectory2() + "\\MexicoRoadsVertexIndex.rnd"))
            {
                return false;
            }
            // The street file read by SetStreetsDataNeeded sits under a different directory and is
            // not among the files checked here.
            return true;
        }
        /// <summary>
        /// Reads the always-shown layers unconditionally and routes every optional layer through
        /// its Set…DataNeeded method, so the MapRecs settings must already be in place when this is
        /// called.
        /// </summary>
        internal void LoadFromFiles()
        {
            // Cleared first, so a call that returns early or throws partway leaves the flag false
            // rather than true from an earlier load.
            DataWasLoaded = false;
            if (MForm.GetSubscriptionLevel() < 10)
            {
                return;
            }
            // Each pair uses one class and differs only in this flag: false for AllCountries and
            // USStates, true for SelectedCountries and Alaska.
            AllCountries.ReadAndSetupData(false);
            SelectedCountries.ReadAndSetupData(true);
            USStates.ReadAndSetupData(false);
            Alaska.ReadAndSetupData(true);
            // Cities are read on every call with no DataIsLoaded check, as are BaysLakes, Canada
            // and Japan below, so calling this method again calls those readers again.
            AllCities.ReadFromTextFile(MForm.GetMapDataDirectory2() + "\\Cities.txt");
            SetAirportsDataNeeded();
            SetNuclearSitesDataNeeded();
            SetCountiesDataNeeded();
            SetLakesDataNeeded();
            BaysLakes.ReadAndSetupData();
            // Of the unconditional layers, only the high-resolution roads are guarded, so a repeat
            // call skips re-reading them.
            if (!RoadsHiR.DataIsLoaded())
            {
                RoadsHiR.ReadAndSetupData();
            }
            SetInterstateDataNeeded();
            SetSecondaryRoadsDataNeeded();
            SetRailroadsDataNeeded();
            AllCanada.ReadAndSetupData();
            Japan.ReadAndSetupData();
            SetStreetsDataNeeded();
            SetRiversDataNeeded();
            SetRivers2DataNeeded();
            DataWasLoaded = true;
        }
        /// <summary>
        /// Interstates span three layers: US roads read with 1, Canadian roads with 1 and Mexican
        /// roads with 2 on the shared CanadaRoads class. Each layer's loaded state is checked on
        /// its own, so if one failed to load earlier, only that one is read again.
        /// </summary>
        internal void SetInterstateDataNeeded()
        {
            if (MForm.MapRecs.IsInterstateDataNeeded())
            {
                if (!Roads1.DataIsLoaded())
                {
                    Roads1.ReadAndSetupData(1);
                }
                if (!CanadaRoads1.DataIsLoaded())
                {
                    CanadaRoads1.ReadAndSetupData(1);
                }
                if (!MexicoRoads1.DataIsLoaded())
                {
                    MexicoRoads1.ReadAndSetupData(2);
                }
            }
            else
            {
                // Freeing runs on every call while the setting is off, even when nothing was
                // loaded, so turning the layer back on reads its files again.
                Roads1.FreeEverything();
                CanadaRoads1.FreeEverything();
                MexicoRoads1.FreeEverything();
            }
        }
        /// <summary>
        /// The street path is GetMainDataDirectoryFixed with the relative part appended directly
        /// and no separator added, unlike the map files, which are joined with a backslash.
        /// </summary>
        internal void SetStreetsDataNeeded()
        {
            if (MForm.MapRecs.IsStreetsDataNeeded())
            {
                if (!AllStreets.DataIsLoaded())
                {
                    AllStreets.ReadFromTextFile(MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\Streets\\Streets.txt");
                }
            }
            else
            {
                AllStreets.FreeEverything();
            }
        }
        /// <summary>
        /// Like the other Set…DataNeeded methods it does not check the subscription level, so a
        /// call made outside LoadFromFiles loads the layer at any level.
        /// </summary>
        internal void SetAirportsDataNeeded()
        {
            if (MForm.MapRecs.IsAirportsDataNeeded())
            {
                if (!AllAirports.DataIsLoaded())
                {
                    AllAirports.ReadFromTextFile(MForm.GetMapDataDirectory2() + "\\Airports.txt");
                }
            }
            else
            {
                AllAirports.FreeEverything();
            }
        }
        /// <summary>
        /// Nuclear sites come from Nuclear.txt in the map directory, one of the three text files
        /// that MapDataFilesExist checks.
        /// </summary>
        internal void SetNuclearSitesDataNeeded()
        {
            if (MForm.MapRecs.IsNuclearDataNeeded())
            {
                if (!AllNuclear.DataIsLoaded())
                {
                    AllNuclear.ReadFromTextFile(MForm.GetMapDataDirectory2() + "\\Nuclear.txt");
                }
            }
            else
            {
                AllNuclear.FreeEverything();
            }
        }
        internal void SetCountiesDataNeeded()
        {
            if (MForm.MapRecs.IsCountiesDataNeeded())
            {
                if (!County.DataIsLoaded())
                {
                    County.ReadAndSetupData();
                }
            }
            else
            {
                County.FreeEverything();
            }
        }
        /// <summary>
        /// Secondary roads are two layers, Roads2 read with 2 and Roads3 with 3, loaded and freed
        /// together by one setting; each is checked separately for being loaded.
        /// </summary>
        internal void SetSecondaryRoadsDataNeeded()
        {
            if (MForm.MapRecs.IsSecondaryRoadsDataNeeded())
            {
                if (!Roads2.DataIsLoaded())
                {
                    Roads2.ReadAndSetupData(2);
                }
                if (!Roads3.DataIsLoaded())
                {
                    Roads3.ReadAndSetupData(3);
                }
            }
            else
            {
                Roads2.FreeEverything();
                Roads3.FreeEverything();
            }
        }
        internal void SetRailroadsDataNeeded()
        {
            if (MForm.MapRecs.IsRailroadsDataNeeded())
            {
                if (!RailRoad.DataIsLoaded())
                {
                    RailRoad.ReadAndSetupData();
                }
            }
            else
            {
                RailRoad.FreeEverything();
            }
        }
        internal void SetLakesDataNeeded()
        {
            if (MForm.MapRecs.IsLakesDataNeeded())
            {
                if (!Lakes1.DataIsLoaded())
                {
                    Lakes1.ReadAndSetupData();
                }
            }
            else
            {
                Lakes1.FreeEverything();
            }
        }
        /// <summary>
        /// Rivers1 and Rivers2 have separate settings and are loaded and freed independently, each
        /// keeping the number it was given in the constructor.
        /// </summary>
        internal void SetRiversDataNeeded()
        {
            if (MForm.MapRecs.IsRiversDataNeeded())
            {
                if (!Rivers1.DataIsLoaded())
                {
                    Rivers1.ReadAndSetupData();
                }
            }
            else
            {
                Rivers1.FreeEverything();
            }
        }
        internal void SetRivers2DataNeeded()
        {
            if (MForm.MapRecs.IsRivers2DataNeeded())
            {
                if (!Rivers2.DataIsLoaded())
                {
                    Rivers2.ReadAndSetupData();
                }
            }
            else
            {
                Rivers2.FreeEverything();
            }
        }
        /// <summary>
        /// Resets the Special markings on cities, counties, nuclear sites and streets through each
        /// layer's own clear method, without checking whether those layers currently hold data.
        /// </summary>
        internal void ClearSearches()
        {
            AllCities.ClearSpecial();
            County.ClearSpecial();
            AllNuclear.ClearAllSpecials();
            AllStreets.ClearSpecial();
        }
    }
}
