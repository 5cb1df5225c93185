/*
 * Keeps an in-memory event log that mirrors a tab-separated text file under the program's data
 * directory. The constructor loads the file, drops entries older than 72 hours, and keeps the
 * rest. AddToLog stamps a new record with the current time and a packed sort key, appends it, then
 * rewrites the whole file. AddLogRecord is the shared append path for both new entries and lines
 * read back from disk; only new entries get their time set. LogArray and LogArrayLast together
 * form a growable list used by every method.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    public struct ServerLogRec
    {
        public String TimeString;
        /// <summary>
        /// Packed sort key: time index in the high bits, an 8-bit counter in the low byte.
        /// </summary>
        public UInt64 TimeSequence;
        public String WhatType;
        public String MainText;
    }
    //-------------------------------------------------------
    class ServerDataLog
    {
        private MainForm MForm;
        private string DataFileName = "";
        /// <summary>
        /// Grows in steps of 32,768 slots; only entries below LogArrayLast are live.
        /// </summary>
        private ServerLogRec[] LogArray;
        private int LogArrayLast;
        /// <summary>
        /// Masked to its low byte when packed, so the counter value repeats every 256 records.
        /// </summary>
        private UInt64 NextSequenceForTime; //This is used for sorting, it is index shifted by 8.
        private ECTime IncomingTime;
        private ServerDataLog()
        {
            //hide constructor
        }
        //---------------------------------------------------------
        internal ServerDataLog(MainForm UseForm)
        {
            MForm = UseForm;
            IncomingTime = new ECTime();
            DataFileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\EventLog.txt";

            // Loading at construction means the first write keeps prior entries from the last 72
            // hours.
            ReadFromCurrentDataFile();
        }
        //-------------------------------------------------
        internal void AddToLog(String WhatType, String MainText)
        {
            ServerLogRec TempRec;
            TempRec = new ServerLogRec();
            TempRec.WhatType = WhatType;
            TempRec.MainText = MainText;
            AddLogRecord(TempRec, true);

            // The file is rewritten after every add, even when AddLogRecord rejected the record.
            WriteToCurrentDataFile();
            return;
        }
        //-------------------------------------------------
        internal bool AddLogRecord(ServerLogRec Rec, bool SetTime)
        {
            // Records with null or fewer than two characters in type or text are refused.
            if(Rec.WhatType == null){return false;}
            if(Rec.MainText == null){return false;}
            if(Rec.WhatType.Length < 2){return false;}
            if(Rec.MainText.Length < 2){return false;}
            // The loop body runs once and always exits through break or return.
            while(true)
            {
                // Lazy first allocation of 32,768 slots.
                if(LogArray == null)
                {
                    LogArrayLast = 0;
                    try
                    {
                        LogArray = new ServerLogRec[32768];
                    }
                    catch(Exception e1){return false;}
                }
                if(SetTime)
                {
                    NextSequenceForTime++;
                    IncomingTime.SetToNow();
                    Rec.TimeString = IncomingTime.GetLocalMillisecondTime();
                    Rec.TimeSequence = IncomingTime.GetIndex();
                    // Example: time index 1000 and counter 259 give (1000 << 8) | (259 & 0xFF) =
                    // 256000 | 3 = 256003.
                    Rec.TimeSequence = Rec.TimeSequence << 8;
                    Rec.TimeSequence = Rec.TimeSequence | (NextSequenceForTime & 0xFF);
                }
                LogArray[LogArrayLast] = Rec;
                LogArrayLast++;
                // Grows once only one free slot remains, e.g. after the 32,767th record the array
                // becomes 65,536 slots.
                if(LogArrayLast + 1 >= LogArray.Length)
                {
                    try
                    {
                        Array.Resize(ref LogArray,LogArray.Length + 32768);
                    }
                    catch(Exception e2)
                    {
                        // The record is already stored, so false here does not mean it was
                        // dropped.
                        return false;
                    }
                }
                break;
            }
            return true;
        }
        //-------------------------------------------------------------
        internal void ClearOldData()
        {
            if(LogArrayLast == 0){return;}
            ECTime TempNow;
            TempNow = new ECTime();
            TempNow.SetToNow();

            ECTime CheckTime;
            CheckTime = new ECTime();

            int newCount;
            newCount = 0;
            for(int k=0;k<LogArrayLast;k++)
            {
                // Shifting out the counter recovers the time index; kept records are compacted
                // forward in their original order.
                CheckTime.SetFromIndex(LogArray[k].TimeSequence >> 8);
                if(CheckTime.GetHoursToNow() < 72)
                {
                    LogArray[newCount] = LogArray[k];
                    newCount++;
                }
            }
            // Slots past the new count still hold old records but are ignored as dead.
            LogArrayLast = newCount;
            return;
        }
        //-------------------------------------------------------------
        public bool WriteToCurrentDataFile()
        {
            //Writes the log out to the current data file
            try
            {
                // The file is overwritten in full, one line per live record in the four-field
                // layout ReadFromCurrentDataFile parses.
                using (StreamWriter Writer = new StreamWriter(DataFileName))
                {
                    for (int k = 0; k < LogArrayLast; k++)
                    {
                        ServerLogRec Rec;
                        Rec = LogArray[k];
                        String TempS;
                        TempS = Rec.TimeString + "\t" + Rec.TimeSequence + "\t" + Rec.WhatType + "\t" + Rec.MainText;
                        Writer.WriteLine(TempS);
                    }
                }
            }
            catch (Exception e1)
            {
                return false;
            }
            return true;
        } //End of WriteToCurrentDataFile()
        //--------------------------------------------------------
        internal bool ReadFromCurrentDataFile()
        {
            // Resetting the count discards anything in memory, so a reload replaces the log.
            LogArrayLast = 0;
            if (!File.Exists(DataFileName)) { return false; }
            char[] Splitter = { '\t' };
            String Line1;
            StreamReader Reader;
            try
            {
                using (Reader = new StreamReader(DataFileName))
                {
                    while (Reader.Peek() >= 0)
                    {
                        Line1 = Reader.ReadLine();
                        if (Line1 == null) { continue; }
                        if (!Line1.Contains("\t")) { continue; }
                        String[] Items = Line1.Split(Splitter);
                        // Lines with fewer than four tab fields are skipped; fields past the
                        // fourth are ignored, so text holding a tab keeps only its first part.
                        if (Items.Length < 4) { continue; }
                        ServerLogRec Rec;
                        Rec = new ServerLogRec();
                        Rec.TimeString = Items[0].Trim();
                        Rec.TimeString = Utility.GetCleanUnicodeString(Rec.TimeString, 100);

                        UInt64 TempUI64;
                        TempUI64 = 0;
                        try
                        {
                            // Parsed as signed 64-bit and cast; a line whose key does not parse is
                            // skipped.
                            TempUI64 = (UInt64)Int64.Parse(Items[1]);
                        }
                        catch
                        {
                            continue;
                        }
                        Rec.TimeSequence = TempUI64;
                        Rec.WhatType = Items[2].Trim();
                        Rec.WhatType = Utility.GetCleanUnicodeString(Rec.WhatType, 100);
                        if (Rec.WhatType.Length < 2) { continue; }
                        Rec.MainText = Items[3].Trim();
                        Rec.MainText = Utility.GetCleanUnicodeString(Rec.MainText, 4096);
                        if (Rec.MainText.Length < 2) { continue; }
                        // SetTime false keeps the stored key and time string instead of restamping
                        // them.
                        AddLogRecord(Rec, false);
                    }
                }
                // Pruning runs only when the whole read succeeds; an exception skips it and
                // returns false.
                ClearOldData();
            }
            catch (Exception e1)
            {
                return false;
            }
            return true;
        } //End of ReadFromCurrentDataFile()
    } //End of class ServerDataLog
}
