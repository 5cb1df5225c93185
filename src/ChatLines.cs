/*
 * Keeps the chat history in memory as a growable array of chat records, with a dictionary keyed by
 * time sequence, and moves it between that array, a tab-separated current-chat file and per-day
 * archive files. The constructor loads the current file through ReadFromDataFile, which passes
 * every parsed line through AddChatRecord, where records are checked, cleaned, deduplicated and
 * appended. UpdateFromChatMessages does the same for incoming messages and raises sounds or popups
 * for new ones. It then calls WriteToDailyArchiveDataFile, which prunes records older than 96
 * hours, rewrites the current file and overwrites both daily archives. ChatArray, ChatArrayLast,
 * TimeSequenceDictionary and LatestTimeSequence are state shared by all these methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace TelvoTor
{
    class ChatLines
    {
        private MainForm MForm;

        /// <summary>
        /// Slots 0 to ChatArrayLast-1 hold records in the order they were added; AddChatRecord
        /// creates the array on first use with 8192 slots.
        /// </summary>
        private ChatRecord[] ChatArray;
        /// <summary>
        /// Count of used slots in ChatArray, and also the index the next record is written to.
        /// </summary>
        private int ChatArrayLast;

        /// <summary>
        /// Maps each stored TimeSequence to the array index it was written at, so AddChatRecord can
        /// reject a record whose sequence is already present.
        /// </summary>
        private SortedDictionary<UInt64, int> TimeSequenceDictionary;

        private string DataFileName = "";

        /// <summary>
        /// Largest TimeSequence accepted so far; ClearOldChat does not lower it, only
        /// SetLatestTimeSequenceToZero resets it.
        /// </summary>
        private UInt64 LatestTimeSequence;

        /// <summary>
        /// Private so that no instance can be made without a MainForm, which every other method
        /// calls into.
        /// </summary>
        private ChatLines()//this should not be used
        {
            return;
        }

        internal ChatLines(MainForm UseForm)
        {
            this.MForm = UseForm;

            // The dictionary must exist before ReadFromDataFile runs, because each line it reads
            // goes through AddChatRecord, which looks it up first.
            TimeSequenceDictionary = new SortedDictionary<UInt64, int>();

            DataFileName = MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalChatData\\CurrentChat.txt";

            ReadFromDataFile();

        }//ChatLines()

        internal void SetLatestTimeSequenceToZero()
        {
            LatestTimeSequence = 0;
        }

        /// <summary>
        /// Returns false for a duplicate sequence, a null or shorter than two character field, or a
        /// sender not allowed to chat; only in that last case is a status message shown.
        /// </summary>
        internal bool AddChatRecord(ChatRecord Rec)//returns true if this chat record is new
        {
            //TimeSequenceDictionary must already exist before this routine is called.

            if (TimeSequenceDictionary.ContainsKey(Rec.TimeSequence))//already exists
                return false;

            if (Rec.From == null)
                return false;
            if (Rec.SentTo == null)
                return false;
            if (Rec.ChatText == null)
                return false;

            if (Rec.From.Length < 2)
                return false;
            if (Rec.SentTo.Length < 2)
                return false;
            if (Rec.ChatText.Length < 2)
                return false;

            if (!MForm.Stations.GetAllowChatByName(Rec.From))
            {
                MForm.ShowRNMsgStatus("Chat is not allowed for: " + Rec.From);
                return false;
            }

            // Cleaning comes after the checks, so From and SentTo are cut to 100 characters and
            // ChatText to 4096.
            Rec.From = Utility.GetCleanUnicodeString(Rec.From, 100);
            Rec.SentTo = Utility.GetCleanUnicodeString(Rec.SentTo, 100);
            Rec.ChatText = Utility.GetCleanUnicodeString(Rec.ChatText, 4096);

            if (ChatArray == null)
            {
                ChatArrayLast = 0;

                try
                {
                    ChatArray = new ChatRecord[8192];
                }
                catch (Exception Ex)
                {
                    MForm.ShowRNMsgStatus("Not enough memory for the Chat arrays.");
                    MForm.ShowRNMsgStatus(Ex.Message);
                    return false;
                }

            }//if (ChatArray == null)

            // Tracks the largest sequence seen, whatever order records arrive in.
            if (Rec.TimeSequence > LatestTimeSequence)
                LatestTimeSequence = Rec.TimeSequence;

            ChatArray[ChatArrayLast] = Rec;

            TimeSequenceDictionary[Rec.TimeSequence] = ChatArrayLast;

            ChatArrayLast++;

            // Grows before the array is full, so the next write always has a free slot; with 8192
            // slots, adding the 8191st record makes ChatArrayLast 8191, and 8192 >= 8192 resizes
            // the array to 16384.
            if (ChatArrayLast + 1 >= ChatArray.Length)
            {
                try
                {
                    Array.Resize<ChatRecord>(ref ChatArray, ChatArray.Length + 8192);
                }
                catch(Exception Ex)
                {
                    MForm.ShowRNMsgStatus("Not enough memory to resize the Chat arrays.");
                    MForm.ShowRNMsgStatus(Ex.Message);
                    return false;
                }
            }//if (ChatArrayLast + 1 >= ChatArray.Length)

            return true;

        }//AddChatRecord(ChatRecord Rec)

        /// <summary>
        /// Compacts the array in place, keeping order: kept records slide down to index p, and
        /// dropped ones are removed from the dictionary. With ages of 10, 120 and 5 hours, the
        /// second is dropped, the third moves to index 1, and ChatArrayLast becomes 2.
        /// </summary>
        internal void ClearOldChat()
        {
            if (ChatArrayLast == 0)
                return;

            ECTime NowTime = new ECTime();
            NowTime.SetToNow();
            ECTime RecTime = new ECTime();

            int p = 0;
            int k;

            for (k = 0; k < ChatArrayLast; k++)
            {
                // The low 8 bits of the sequence are shifted off before it is turned into a time;
                // for example, 25600 >> 8 gives index 100.
                RecTime.SetFromIndex(ChatArray[k].TimeSequence >> 8);
                if (RecTime.GetHoursToNow() < 96.0)
                {
                    ChatArray[p] = ChatArray[k];
                    p++;
                }
                else
                    TimeSequenceDictionary.Remove(ChatArray[k].TimeSequence);
            }

            ChatArrayLast = p;

        }//ClearOldChat()

        /// <summary>
        /// Runs in a fixed order: prune old records, rewrite the current-chat file, write the
        /// readable archive, then write this data archive. Returns false only if this last write
        /// fails.
        /// </summary>
        internal bool WriteToDailyArchiveDataFile()
        {
            if (ChatArrayLast == 0)
                return true;

            ClearOldChat();

            WriteToDataFile();

            WriteToDailyArchiveTextFile();

            ECTime NowTime = new ECTime();
            NowTime.SetToNow();
            ECTime RecTime = new ECTime();

            int Day = NowTime.GetLocalDay();
            // One file per local date, named from year, month and day, so each call overwrites
            // that day's file with all of today's records still held.
            string ArchiveFileName = MForm.GetMainDataDirectoryFixed() +
                            "RawData\\HistoricalChatData\\ChatData_" + NowTime.GetLocalYear().ToString() +
                            "_" + NowTime.GetLocalMonth().ToString() + "_" + Day.ToString() + ".txt";

            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ArchiveFileName))
                {
                    string s;
                    for (int i = 0; i < ChatArrayLast; i++)
                    {
                        ChatRecord rec = ChatArray[i];

                        RecTime.SetFromIndex(rec.TimeSequence >> 8);
                        // Only records whose local day of month matches today's are written.
                        if (Day != RecTime.GetLocalDay())
                            continue;

                        // Field order here is From, SentTo, TimeSequence, ChatText, which differs
                        // from the current-chat file's order.
                        s = rec.From + "\t" + rec.SentTo + "\t" + rec.TimeSequence.ToString() + "\t" + rec.ChatText;

                        sw.WriteLine(s);
                    }
                }
            }
            catch (Exception Ex)
            {
                MForm.ShowRNMsgStatus("Error: Could not write the daily Chat archive data file.");
                MForm.ShowRNMsgStatus(Ex.Message);
                return false;
            }

            return true;

        }//WriteToDailyArchiveDataFile()

        /// <summary>
        /// Writes a header line, then today's records with a local time string in place of the raw
        /// sequence, into a separate folder from the data archive.
        /// </summary>
        internal bool WriteToDailyArchiveTextFile()
        {
            if (ChatArrayLast == 0)
                return true;

            ECTime NowTime = new ECTime();
            NowTime.SetToNow();
            ECTime RecTime = new ECTime();

            int Day = NowTime.GetLocalDay();
            string ArchiveFileName = MForm.GetMainDataDirectoryFixed() +
                            "MyData\\HistoricalChat\\ChatData_" + NowTime.GetLocalYear().ToString() +
                            "_" + NowTime.GetLocalMonth().ToString() + "_" + Day.ToString() + ".txt";

            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ArchiveFileName))
                {
                    string s = "Local Time" + "\t" + "From" + "\t" + "Sent To" + "\t" + "Chat Text";

                    sw.WriteLine(s);

                    for (int i = 0; i < ChatArrayLast; i++)
                    {
                        ChatRecord rec = ChatArray[i];

                        RecTime.SetFromIndex(rec.TimeSequence >> 8);
                        if (Day != RecTime.GetLocalDay())
                            continue;

                        s = RecTime.ToLocalTimeString() + "\t" + rec.From + "\t" + rec.SentTo + "\t" + rec.ChatText;

                        sw.WriteLine(s);                        

                    }
                }
            }
            catch (Exception Ex)
            {
                MForm.ShowRNMsgStatus("Error: Could not write the daily Chat archive text file.");
                MForm.ShowRNMsgStatus(Ex.Message);
                return false;
            }

            return true;

        }//WriteToDailyArchiveTextFile()

        /// <summary>
        /// Overwrites the current-chat file with every held record as From, SentTo, ChatText,
        /// TimeSequence. This is the layout ReadFromDataFile expects.
        /// </summary>
        public bool WriteToDataFile()
        {
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(DataFileName))
                {
                    string s;
                    for (int i = 0; i < ChatArrayLast; i++)
                    {
                        ChatRecord rec = ChatArray[i];

                        s = rec.From + "\t" + rec.SentTo + "\t" + rec.ChatText + "\t" + rec.TimeSequence.ToString();
                        sw.WriteLine(s);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }//WriteToDataFile()

        /// <summary>
        /// Returns false if the file is missing or reading throws; otherwise true, even when every
        /// line was skipped or rejected by AddChatRecord.
        /// </summary>
        internal bool ReadFromDataFile()
        {
            // member string DataFileName
            ChatArrayLast = 0;

            if (!System.IO.File.Exists(DataFileName))
            {
                MForm.ShowRNMsgStatus("There was no Chat file to read.");
                return false;
            }

            char[] TabList = { '\t' };

            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(DataFileName))
                {
                    string s;
                    string[] Splits;
                    ChatRecord Chat;
                    UInt64 TimeSequence;

                    while (sr.Peek() >= 0)
                    {
                        s = sr.ReadLine();

                        if (s != null)
                        {
                            // A line without a tab is passed through DecryptString and kept only
                            // if the result has a tab.
                            if (!s.Contains("\t"))
                                s = MForm.LicenseEncrypt.DecryptString(s);
                            if (!s.Contains("\t"))
                                continue;

                            Splits = s.Split(TabList);
                            // Extra fields past the fourth are ignored.
                            if (Splits.Length < 4)
                                continue;

                            Chat = new ChatRecord();

                            Chat.From = Utility.GetCleanUnicodeString(Splits[0].Trim(), 100);
                            if (Chat.From.Length < 2)
                                continue;

                            Chat.SentTo = Utility.GetCleanUnicodeString(Splits[1].Trim(), 100);
                            if (Chat.SentTo.Length < 2)
                                continue;

                            Chat.ChatText = Utility.GetCleanUnicodeString(Splits[2].Trim(), 4096);
                            if (Chat.ChatText.Length < 2)
                                continue;

                            TimeSequence = 0;
                            try
                            {
                                // Parsed as signed and cast, so a negative value wraps: "-1"
                                // becomes 18446744073709551615.
                                TimeSequence = (UInt64)Int64.Parse(Splits[3]);
                            }
                            catch
                            {
                                continue;
                            }

                            Chat.TimeSequence = TimeSequence;

                            AddChatRecord(Chat);
                        }//if (s != null)
                    }//while (sr.Peek() >= 0)
                }//using
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }//ReadFromDataFile()

        /// <summary>
        /// Incoming lines use the order TimeSequence, From, SentTo, ChatText. Bad lines are
        /// reported and skipped, and the archives are rewritten only if at least one new record was
        /// added.
        /// </summary>
        internal void UpdateFromChatMessages(List<string> ChatList)
        {
            int AddedCount = 0;

            try
            {
                string[] Splits;
                ChatRecord Chat;
                UInt64 TimeSequence;
                string MyName;

                foreach(string s in ChatList)
                {
                    char[] CharList = { '\t' };
                    Splits = s.Split(CharList);
                    if (Splits.Length < 4)
                    {
                        MForm.ShowRNMsgStatus("SplitS.Length < 4 in UpdateFromChatMessages().");
                        continue;
                    }

                    Chat = new ChatRecord();

                    try
                    {
                        TimeSequence = (UInt64)Int64.Parse(Splits[0].Trim());
                    }
                    catch (Exception)
                    {
                        MForm.ShowRNMsgStatus("TimeSequence not valid in UpdateFromChatMessages().");
                        continue;
                    }

                    Chat.TimeSequence = TimeSequence;

                    Chat.From = Utility.GetCleanUnicodeString(Splits[1].Trim(), 100);
                    Chat.SentTo = Utility.GetCleanUnicodeString(Splits[2].Trim(), 100);
                    Chat.ChatText = Utility.GetCleanUnicodeString(Splits[3].Trim(), 4096);

                    // Records whose sender contains this marker are skipped before they reach
                    // AddChatRecord.
                    if (Chat.From.Contains("Server#Says*Empty"))
                        continue;

                    if (AddChatRecord(Chat) == true)
                    {
                        AddedCount++;

                        MyName = MForm.GlobalProps.GetStationName();

                        // Broadcast chat sounds and popups are suppressed for this station's own
                        // messages. A private chat opens the sender's form and plays its sound
                        // whatever the sender.
                        if (Chat.SentTo == "All")
                        {
                            if (MForm.GlobalProps.GetChatSoundIsEnabled() == true && Chat.From != MyName)
                                MForm.PlaySound(Application.StartupPath + "\\Sounds\\Chat.wav");

                            if(MForm.GlobalProps.GetChatPopupIsEnabled() == true && Chat.From != MyName)
                                MForm.ShowAllChatPopupButtons();

                        }
                        else//not All
                        {
                            MForm.Stations.GetAndShowPrivateChatFormByName(Chat.From);

                            if (MForm.GlobalProps.GetPrivateChatSoundIsEnabled() == true)
                                MForm.PlaySound(Application.StartupPath + "\\Sounds\\PrivateChat.wav");

                        }//if (Chat.SentTo = "All")

                    }//if (AddChatRecord(Chat) == true)

                }// foreach(string s in ChatList)

                if (AddedCount == 0)
                    return;

                WriteToDailyArchiveDataFile();

            }//try
            catch (Exception Ex)
            {
                MForm.ShowRNMsgStatus("Error in UpdateFromChatMessages.");
                MForm.ShowRNMsgStatus(Ex.Message);
            }

        }//UpdateFromChatMessages(List<string> ChatList)

        /// <summary>
        /// The Get accessors below return an empty string or 0 for an index outside 0 to
        /// ChatArrayLast-1.
        /// </summary>
        internal string GetChatText(int Index)
        {
            if (Index < 0)
                return "";

            if (Index >= ChatArrayLast)
                return "";

            return ChatArray[Index].ChatText;
        }//GetChatText(int Index)

        internal int GetChatArrayLast()
        {
            return ChatArrayLast;
        }//GetChatArrayLast()

        internal string GetSentFrom(int Index)
        {
            if (Index < 0)
                return "";

            if (Index >= ChatArrayLast)
                return "";

            return ChatArray[Index].From;
        }//GetSentFrom(int Index)

        internal string GetSentTo(int Index)
        {
            if (Index < 0)
                return "";

            if (Index >= ChatArrayLast)
                return "";

            return ChatArray[Index].SentTo;
        }//GetSentTo(int Index)

        internal UInt64 GetTimeSequence(int Index)
        {
            if (Index < 0)
                return 0;

            if (Index >= ChatArrayLast)
                return 0;

            return ChatArray[Index].TimeSequence;
        }//GetTimeSequence(int Index)

        internal UInt64 GetLatestTimeSequence()
        {
            return LatestTimeSequence;
        }//GetLatestTimeSequence()

        /// <summary>
        /// Linear scan returning the first index whose sequence is at least the argument, the last
        /// index if none is, and -1 when empty. For stored sequences 10, 20, 30, a query of 15
        /// gives 1 and a query of 35 gives 2.
        /// </summary>
        internal int GetIndexOfTimeSequence(UInt64 TimeSequence)
        {
            //data are in increasing time order

            if (ChatArrayLast == 0)
                return -1;

            int UpperIndex;

            for (UpperIndex = 0; UpperIndex < ChatArrayLast; UpperIndex++)
            {
                if (TimeSequence <= ChatArray[UpperIndex].TimeSequence)
                    return UpperIndex;
            }

            return ChatArrayLast - 1;

        }//GetIndexOfTimeSequence(UInt64 TimeSequence)

    }//ChatLines
}
