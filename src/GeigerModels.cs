/*
 * Keeps the catalogue of Geiger counter models in a sorted dictionary, each entry a GeigerModelRec
 * holding sensitivity, equalization, pancake flag and hardware kind, keyed by its lowercased
 * display name. The constructor fills it in a fixed order: the built-in entries first, then user
 * rows from a tab-separated text file, then the file is rewritten with only the user-added
 * entries. Every record enters the dictionary through SetGeigerModelRec, which normalizes the key
 * and refuses to let a user-added record replace a built-in one. Lookups by name go through
 * GetModelRec, which hands back an unstored placeholder with -1.0 values for unknown names, so the
 * per-field getters return those values instead of failing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.IO;
using System.Threading;

namespace TelvoTor
{
    //======================
    internal class GeigerModels
    {
       //----------
       private MainForm MForm;
       /// <summary>
       /// Keys are display names lowered, trimmed, cleaned and cut to 128 characters by
       /// SetGeigerModelRec, while each value keeps its DisplayName in the original case; the list
       /// methods return that DisplayName, ordered by key.
       /// </summary>
       private SortedDictionary<string, GeigerModelRec> ModelsDictionary;

       /// <summary>
       /// Full path of the user models file, built once in the constructor; ReadFromTextFile and
       /// WriteToTextFile both use it, and it stays the same for the object's life.
       /// </summary>
       private string ModelsFileName = "";

       //---------
       private GeigerModels()
       {
       } 

       //---------
       internal GeigerModels(MainForm UseForm)
       {
            // The form is used only on the next line, to find the data directory.
            this.MForm = UseForm;

            // The relative part is appended as it stands, with no separator of its own, so the
            // path is well formed only when the directory string already ends with a separator.
            ModelsFileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\GeigerModels.txt";

            ModelsDictionary = new SortedDictionary<string, GeigerModelRec>();


            // Must run first: AddFixedGeigerModels clears the dictionary, so running it after
            // ReadFromTextFile would discard every user row, and the write below would then leave
            // only the header in the file.
            AddFixedGeigerModels();

            // Rows loaded here all carry UserAdded true; a row whose name matches a built-in key
            // is dropped by SetGeigerModelRec, and a later row with the same key as an earlier
            // user row replaces that earlier row.
            ReadFromTextFile();

            // Rewriting right after reading leaves the file holding exactly what was accepted:
            // rows skipped while reading (too few columns, unparsable or out-of-range numbers,
            // names of built-ins) are gone, and numbers are re-formatted. A missing file is
            // created here with just the header, and if reading failed part way only the rows read
            // before the failure are written back.
            WriteToTextFile();
       }

       //--------------------
       internal int GetCount()
       {
           // Built-in and user-added entries are counted together.
           return ModelsDictionary.Count;
       }

       //------------------------------
       internal List<string> GetModelsList()
       {
            List<string> TempList = new List<string>();

            // SortedDictionary enumerates in key order, so the list follows the lowercased names,
            // not the order in which records were added.
            foreach(var SomeRec in ModelsDictionary)
            {
                // Null names and one-character names are left out; every built-in name is at least
                // four characters long, so all built-ins appear.
                if ((SomeRec.Value.DisplayName !=null) && (SomeRec.Value.DisplayName.Length > 1))
                {
                    string ThisDisplayName = SomeRec.Value.DisplayName;
                    TempList.Add(ThisDisplayName);
                }
            }

            // A new list is built on each call, so changing it does not touch the dictionary.
            return TempList;
        }

       //------------------------------
       internal List<string> GetUserAddedModelsList()
       {
            List<string> TempList = new List<string>();

            foreach (var SomeRec in ModelsDictionary)
            {
                // Same filter as GetModelsList plus the UserAdded flag; AddFixedGeigerModels sets
                // that flag false on every built-in, so none of them appear here.
                if ((SomeRec.Value.UserAdded) && (SomeRec.Value.DisplayName != null) && (SomeRec.Value.DisplayName.Length > 1))
                {
                    string ThisDisplayName = SomeRec.Value.DisplayName;
                    TempList.Add(ThisDisplayName);
                }
            }

            return TempList;
        }


        //-----------------------------------------------------
        internal GeigerModelRec GetModelRec(string KeyWord)
        {
            // Only lowering and trimming are applied here, not the cleaning and 128-character cut
            // done by SetGeigerModelRec, so lookups ignore case and outer spaces: "OTHER " finds
            // the built-in "Other". A null name throws at this line.
            KeyWord = KeyWord.ToLower().Trim();

            if (ModelsDictionary.ContainsKey(KeyWord) == true)
            {
                return ModelsDictionary[KeyWord];
            }


            // An unknown name gets a fresh placeholder that is never added to the dictionary; its
            // -1.0 sensitivity and equalization lie outside the ranges ReadFromTextFile accepts,
            // so it cannot be confused with a record read from the file.
            GeigerModelRec GMRec = new GeigerModelRec();

            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.DisplayName = "";
            GMRec.ModelName = "";
            GMRec.Manufacturer = "";
            GMRec.GMTubeMakeModel = "";
            GMRec.GammaSensitivity = -1.0;
            GMRec.Equalization = -1.0;
            GMRec.Pancake = false;

            return GMRec;
        }

      

        //------------------------------------------------------------
        internal void SetGeigerModelRec(string KeyWord, GeigerModelRec Rec)
        {

            // A null KeyWord throws here, before any of the checks below.
            KeyWord = KeyWord.ToLower().Trim();

            KeyWord = Utility.GetCleanUnicodeString(KeyWord, 100);

            // A name that is empty after trimming and cleaning is ignored without any error, so
            // the record is not stored.
            if (KeyWord == "")
            {
                return;
            }

            // Keys are capped at 128 characters, so two names that share their first 128
            // characters land on the same key, and the later call wins subject to the rule below.
            if (KeyWord.Length > 128)
            {
                KeyWord = KeyWord.Remove(128);
            }


            // A user-added record may not replace a built-in one. For example, a file row named
            // "other" arrives with UserAdded true, finds the built-in "other" key whose UserAdded
            // is false, and is dropped. Built-in records, and user records replacing other user
            // records, always go through.
            if ((Rec.UserAdded == true) && 
                (ModelsDictionary.ContainsKey(KeyWord) == true) &&
                (ModelsDictionary[KeyWord].UserAdded == false))
            {
                return;
            }

            // Indexer assignment adds a new key or replaces the existing entry, with no exception
            // on duplicates.
            ModelsDictionary[KeyWord] = Rec;
        }

 
     

        //---------------------------
        private void ReadFromTextFile()
        {
            // A missing file is not an error: the dictionary keeps only the built-ins, and the
            // constructor's write then creates the file.
            if (false == File.Exists(ModelsFileName))
            {
                return;
            }

            // Any failure inside, whether opening or reading, ends up in the catch below; rows
            // already stored by then stay in the dictionary.
            try
            {
                string ALine = "";
                using (StreamReader SR = new StreamReader(ModelsFileName))
                {
                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (SR.Peek() >= 0)
                    {
                        ALine = SR.ReadLine();
                        if (ALine == null)
                        {
                            continue;
                        }

                        // Trim also strips leading and trailing tabs, so a row whose last column
                        // is empty loses that tab and can drop below seven columns.
                        ALine = ALine.Trim();
                        if (ALine == "")
                        {
                            continue;
                        }

                        if (ALine.Contains("\t") == false)
                        {
                            continue;
                        }
                      
                        // Columns follow the header order written by WriteToTextFile; columns
                        // beyond the seventh are ignored, and a row with fewer columns is skipped.
                        string[] LineArray = ALine.Split('\t');

                        if (LineArray.Length < 7)
                        {
                            continue;
                        }

                        //-- Display Name	Model Name	Manufacturer	GM Tube Make Model	Gamma Sensitivity	Equalization	Pancake

                        GeigerModelRec GMRec = new GeigerModelRec();

                        // The name is the only text column that must be non-empty; it also becomes
                        // the dictionary key.
                        GMRec.DisplayName = Utility.GetCleanUnicodeString(LineArray[0].Trim(), 100);
                        if (GMRec.DisplayName == "")
                        {
                            continue;
                        }
                        else if (GMRec.DisplayName == "Display Name")  //-- the file head
                        {
                            continue;
                        }
                        else
                        {
                            // Cut to 128 characters, the same limit SetGeigerModelRec applies to
                            // keys.
                            if (GMRec.DisplayName.Length > 128)
                            {
                                GMRec.DisplayName = GMRec.DisplayName.Remove(128);
                            }
                        }


                        // These text columns may be empty after cleaning; the row is still
                        // accepted.
                        GMRec.ModelName = Utility.GetCleanUnicodeString(LineArray[1].Trim(), 100);
                        GMRec.Manufacturer = Utility.GetCleanUnicodeString(LineArray[2].Trim(), 100);
                        GMRec.GMTubeMakeModel = Utility.GetCleanUnicodeString(LineArray[3].Trim(), 100);

                        string TempGS = LineArray[4].Trim();

                        try
                        {
                            // double.Parse uses the current culture and accepts group separators,
                            // as ToString("N1") writes them. Under en-US, 3600 is written
                            // "3,600.0" and parses back to 3600; any parse failure drops the whole
                            // row.
                            GMRec.GammaSensitivity = double.Parse(TempGS);
                        }
                        catch
                        {
                            continue;   //-- do not add this one
                        }

                        // The accepted range is 0.01 to 100000 inclusive; every built-in
                        // sensitivity, from 400 to 3600, falls inside it.
                        if ((GMRec.GammaSensitivity < 0.01) || (GMRec.GammaSensitivity > 100000.0))
                        {
                            continue;   //-- do not add this one
                        }

                        string TempEQ = LineArray[5].Trim();

                        try
                        {
                            // Parsed under the same culture rules as the sensitivity; a failure
                            // here also drops the row.
                            GMRec.Equalization = double.Parse(TempEQ);
                        }
                        catch
                        {
                            continue;   //-- do not add this one
                        }

                        // The accepted range is 0.001 to 1000 inclusive, so the -1.0 used by the
                        // None entry and by GetModelRec's placeholder would be rejected if it
                        // appeared in the file.
                        if ((GMRec.Equalization < 0.001) || (GMRec.Equalization > 1000.0))
                        {
                            continue;   //-- do not add this one
                        }

                        // This column is not trimmed, but spaces do not affect the Contains checks
                        // below.
                        string TempPancake = LineArray[6];    // Y/N Pancake

                        // The check is case-sensitive: "Y", "Yes", "T" or "True" give true, while
                        // "y", "yes", "N" or an empty value give false.
                        if ((TempPancake.Contains("Y") == true) || (TempPancake.Contains("T") == true))
                        {
                            GMRec.Pancake = true;
                        }
                        else
                        {
                            GMRec.Pancake = false;
                        }

                        // The file has no hardware column, so every user model gets SerialPulse.
                        // UserAdded marks the record to be saved by WriteToTextFile and brings it
                        // under the rule in SetGeigerModelRec that guards the built-ins.
                        GMRec.Hardware = GeigerHardware.SerialPulse;
                        GMRec.UserAdded = true;
                       

                        // Keyed by display name, which SetGeigerModelRec lowers and cleans again,
                        // so two rows whose names differ only in case end up on one key, and the
                        // later row wins.
                        this.SetGeigerModelRec(GMRec.DisplayName, GMRec);

                    }

                }
            }
            catch (Exception ex)
            {
                // The error is reported but not rethrown, so the constructor still goes on to
                // WriteToTextFile.
                MessageBox.Show("Could not read the file: \r\n" + ModelsFileName + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //-----------------------------------------
        // writes the user added ones so that they cannot accidentally be deleted
        internal bool WriteToTextFile()
        {
            try
            {
                // A StreamWriter opened on a path overwrites or creates the file, so the old
                // contents are replaced rather than appended to.
                using (StreamWriter sw = new StreamWriter(ModelsFileName))
                {
                    // The first column of this header is the text ReadFromTextFile compares
                    // against, which is how the header line is skipped on the next read.
                    string TempStr1 = "Display Name" + "\t" +
                                      "Model Name" + "\t" +
                                      "Manufacturer" + "\t" +
                                      "GM Tube Make Model" + "\t" +
                                      "Gamma Sensitivity" + "\t" +
                                      "Equalization" + "\t" +
                                      "Pancake"; 
                    sw.WriteLine(TempStr1);


                    foreach (var SomeRec in ModelsDictionary)
                    {
                        // Built-ins are never written out; AddFixedGeigerModels recreates them
                        // each time the object is built.
                        if (SomeRec.Value.UserAdded == true)
                        {
                            // Rows go out in key order. N1 and N3 round to one and three decimals
                            // with group separators, so an equalization of 0.28 is written "0.280"
                            // and a sensitivity of 3600 is written "3,600.0" under en-US.
                            string TempStr = SomeRec.Value.DisplayName + "\t" +
                                             SomeRec.Value.ModelName + "\t" +
                                             SomeRec.Value.Manufacturer + "\t" +
                                             SomeRec.Value.GMTubeMakeModel + "\t" +
                                             SomeRec.Value.GammaSensitivity.ToString("N1") + "\t" +
                                             SomeRec.Value.Equalization.ToString("N3") + "\t" +
                                             Utility.BooleToString(SomeRec.Value.Pancake);

                            sw.WriteLine(TempStr);
                        }
                    }

                    // A trailing line holding one space, which ReadFromTextFile trims to empty and
                    // skips.
                    sw.WriteLine(" ");

                }
            }
            catch (Exception ex)
            {
                // The failure is shown and returned as false; the constructor does not look at the
                // return value.
                MessageBox.Show("Error: Could not write the geiger models data to the file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //-----------------------
        private void AddFixedGeigerModels()
        {
            GeigerModelRec GMRec = new GeigerModelRec();


            // Rebuilds from scratch, dropping anything already stored, user rows included; the
            // constructor calls it on a new, empty dictionary before the file is read.
            ModelsDictionary.Clear();

            //------------------

            GMRec = new GeigerModelRec();

            // Every built-in block sets all fields and uses UserAdded false, so SetGeigerModelRec
            // always stores it and WriteToTextFile never saves it. In all built-ins except None,
            // Equalization is close to 1000 divided by GammaSensitivity: 3600 × 0.28 ≈ 1008, 400 ×
            // 2.5 = 1000, 1000 × 1.0 = 1000.
            GMRec.DisplayName = "Wi-Gi";
            GMRec.ModelName = "Wi-Gi";
            GMRec.Manufacturer = "Torradex";
            GMRec.GMTubeMakeModel = "LND 7313";
            GMRec.GammaSensitivity = 3600.0;
            GMRec.Equalization = 0.28;
            // The only built-in with WiGi hardware.
            GMRec.Hardware = GeigerHardware.WiGi;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            // The key is the lowercased display name, so entries further down that share a
            // ModelName still sit on separate keys because their display names differ.
            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //------------------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Eberline RM-14 w/LND 7311 GM Tube";
            GMRec.ModelName = "RM-14";
            GMRec.Manufacturer = "Eberline";
            GMRec.GMTubeMakeModel = "LND 7311 GM Tube";
            GMRec.GammaSensitivity = 400.0;
            GMRec.Equalization = 2.5;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //------------------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Eberline Victoreen";
            GMRec.ModelName = "6993";
            GMRec.Manufacturer = "Eberline";
            GMRec.GMTubeMakeModel = "6993";
            GMRec.GammaSensitivity = 400.0;
            GMRec.Equalization = 2.5;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Black Cat GM-45";
            GMRec.ModelName = "GM-45";
            GMRec.Manufacturer = "Black Cat Systems";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3600.0;
            GMRec.Equalization = 0.28;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Black Cat GM-10";
            GMRec.ModelName = "GM-10";
            GMRec.Manufacturer = "Black Cat Systems";
            GMRec.GMTubeMakeModel = "LND 712";
            // Follows the same pairing: 1080 × 0.93 ≈ 1004.
            GMRec.GammaSensitivity = 1080.0;
            GMRec.Equalization = 0.93;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //------------------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "RAD-COM w/dual SBM-20 GM Tubes";
            GMRec.ModelName = "RAD-COM";
            GMRec.Manufacturer = "Circuits Maximus";
            GMRec.GMTubeMakeModel = "SBM-20 (dual)";
            // The dual-tube entry has 3.5 times the sensitivity of the single-tube one below, with
            // equalization 0.29 against 1.0.
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //------------------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "RAD-COM w/single SBM-20 GM Tube";
            GMRec.ModelName = "RAD-COM";
            GMRec.Manufacturer = "Circuits Maximus";
            GMRec.GMTubeMakeModel = "SBM-20 (single)";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "MC1K";
            GMRec.ModelName = "MC1K";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "No information";
            GMRec.GammaSensitivity = 400.0;
            GMRec.Equalization = 2.5;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            // --------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "The Geiger by Medcom";
            GMRec.ModelName = "The Geiger";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "No information";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            // --------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "The Geiger by SEI";
            GMRec.ModelName = "The Geiger";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "No information";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Radalert";
            GMRec.ModelName = "Radalert";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Radalert 50";
            GMRec.ModelName = "Radalert 50";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Radalert 100";
            GMRec.ModelName = "Radalert 100";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Digilert 50";
            GMRec.ModelName = "Digilert 50";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-----

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Digilert 100";
            GMRec.ModelName = "Digilert 100";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Digilert 200";
            GMRec.ModelName = "Digilert 200";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            // One of three built-ins with Monitor4USB hardware, together with the two further
            // down; most other built-ins use SerialPulse.
            GMRec.Hardware = GeigerHardware.Monitor4USB;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //----------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "palmRad";
            GMRec.ModelName = "palmRad";
            GMRec.Manufacturer = "Berkeley Nucleonics";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "CRM-100";
            GMRec.ModelName = "CRM-100";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "PRM-8000";
            GMRec.ModelName = "PRM-8000";
            GMRec.Manufacturer = "Mazur Instruments";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "PRM-9000";
            GMRec.ModelName = "PRM-9000";
            GMRec.Manufacturer = "Mazur Instruments";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);


            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "GQ GMC-200";
            GMRec.ModelName = "GQ GMC-200";
            GMRec.Manufacturer = "GQ Electronics";
            GMRec.GMTubeMakeModel = "No Information";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "GQ GMC-320E";
            GMRec.ModelName = "GQ GMC-320E";
            GMRec.Manufacturer = "GQ Electronics";
            GMRec.GMTubeMakeModel = "M4011";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Images SI GCK-05";
            GMRec.ModelName = "GCK-05";
            GMRec.Manufacturer = "Images SI";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Images SI GCA-04";
            GMRec.ModelName = "GCA-04";
            GMRec.Manufacturer = "Images SI";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Images SI GCA-04W";
            GMRec.ModelName = "GCA-04W";
            GMRec.Manufacturer = "Images SI";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Monitor 4 (Serial)";
            GMRec.ModelName = "Monitor 4";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Monitor 4 (USB)";
            GMRec.ModelName = "Monitor 4 USB";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 712";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            // Differs from the serial entry above only in model name and hardware, which is
            // Monitor4USB here and SerialPulse there.
            GMRec.Hardware = GeigerHardware.Monitor4USB;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector USB";
            GMRec.ModelName = "Inspector USB";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            // The third Monitor4USB entry; its 3500 and 0.29 match the other LND 7312 entries.
            GMRec.Hardware = GeigerHardware.Monitor4USB;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Monitor 5 (Serial)";
            GMRec.ModelName = "Monitor 5";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 1500";
            GMRec.GammaSensitivity = 1500.0;
            // Follows the same pairing: 1500 × 0.67 ≈ 1005.
            GMRec.Equalization = 0.67;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector by Medcom";
            GMRec.ModelName = "Inspector";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //---

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector by SEI";
            GMRec.ModelName = "Inspector";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //----------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector Alert";
            GMRec.ModelName = "Inspector Alert";
            GMRec.Manufacturer = "International Medcom";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector+";
            GMRec.ModelName = "Inspector+";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector EXP";
            GMRec.ModelName = "Inspector EXP";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Inspector EXP+";
            GMRec.ModelName = "Inspector EXP+";
            GMRec.Manufacturer = "S.E. International";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-----------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Model 3007A w/360 Probe";
            GMRec.ModelName = "3007A";
            GMRec.Manufacturer = "Arrow Tech";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "CDV-700 w/Pancake Probe";
            GMRec.ModelName = "CDV-700";
            GMRec.Manufacturer = "Victoreen";
            GMRec.GMTubeMakeModel = "LND 7312";
            GMRec.GammaSensitivity = 3500.0;
            GMRec.Equalization = 0.29;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = true;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------------------------------


            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Simulation (no Alert)";
            GMRec.ModelName = "Simulation (no Alert)";
            GMRec.Manufacturer = "None";
            GMRec.GMTubeMakeModel = "None";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            // Simulation here and SimulationAlert in the next entry appear in no other built-in.
            GMRec.Hardware = GeigerHardware.Simulation;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //--------

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "Simulation (with Alert)";
            GMRec.ModelName = "Simulation (with Alert)";
            GMRec.Manufacturer = "None";
            GMRec.GMTubeMakeModel = "None";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SimulationAlert;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-------------------------------

            GMRec = new GeigerModelRec();

            // Catch-all entry with the neutral pair of 1000 and 1.0 and SerialPulse hardware.
            GMRec.DisplayName = "Other";
            GMRec.ModelName = "Other";
            GMRec.Manufacturer = "None";
            GMRec.GMTubeMakeModel = "None";
            GMRec.GammaSensitivity = 1000.0;
            GMRec.Equalization = 1.0;
            GMRec.Hardware = GeigerHardware.SerialPulse;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);

            //-----

            GMRec = new GeigerModelRec();

            GMRec.DisplayName = "None";
            GMRec.ModelName = "None";
            GMRec.Manufacturer = "None";
            GMRec.GMTubeMakeModel = "None";
            GMRec.GammaSensitivity = 1000.0;
            // The only built-in with a negative equalization. It equals the -1.0 GetModelRec
            // returns for unknown names, so GetGeigerEqualizationByName gives -1.0 both for "None"
            // and for a name that is not in the dictionary.
            GMRec.Equalization = -1.0;
            // The only entry with GeigerHardware.None; its 1000.0 sensitivity differs from the
            // placeholder's -1.0.
            GMRec.Hardware = GeigerHardware.None;
            GMRec.Pancake = false;
            GMRec.UserAdded = false;

            SetGeigerModelRec(GMRec.DisplayName, GMRec);
          
        }

 


        //----------------------------------------
        internal double GetGeigerEqualizationByName(string Name)
        {
            // Each of these getters repeats the lookup and returns a single field; an unknown name
            // yields the placeholder's value, -1.0 here.
            GeigerModelRec GMRec = GetModelRec(Name);

            return GMRec.Equalization;
        }

        //-------------------------------------
        internal bool  GetGeigerPancakeByName(string Name)
        {
            // Returns false for unknown names, the same as for non-pancake models, so this result
            // alone cannot tell the two cases apart.
            GeigerModelRec GMRec = GetModelRec(Name);

            return GMRec.Pancake;
        }


        //----------------------------------------
        internal double GetGeigerGammaByName(string Name)
        {
            // Returns -1.0 for unknown names; a stored value is at least 0.01 when it came from
            // the file and lies between 400 and 3600 for built-ins.
            GeigerModelRec GMRec = GetModelRec(Name);

            return GMRec.GammaSensitivity;
        }

        //--------------------------------------------
        internal GeigerHardware GetGeigerHardwareByName(string Name)
        {
            // Returns SerialPulse for unknown names, the same value that every file row and most
            // built-ins carry.
            GeigerModelRec GMRec = GetModelRec(Name);

            return GMRec.Hardware;
        }

    }


}
