/*
 * Holds e-mail recipient records in a growable in-memory array and moves them to and from a
 * tab-separated text file. ReadFromTextFile resets the count and passes each parsed line through
 * AddRecord, which cleans the fields and normalizes Send before storing the record.
 * WriteToTextFile writes the same four fields back, one record per line. The recipient queries
 * look only at records whose Send contains "y": the first such record is the main address and the
 * rest make up the CC lists. Memory and file errors show a message box and return false instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.IO;

//These functions all have to do with e-mail data objects used by the auto e-mail recipients window.

namespace TelvoTor
{
    class EMailData
    {
        MainForm MForm;

        /// <summary>
        /// Records live in slots 0 to MailArrayLast-1, so MailArrayLast is both the count and the
        /// next free slot; slots at or past it may hold stale records.
        /// </summary>
        EMailRec[] MailArray;
        int MailArrayLast;
        /// <summary>
        /// Kept the same length as MailArray whenever AddRecord allocates or grows it.
        /// </summary>
        int[] SortIndex;
        String FileName;

        /// <summary>
        /// Private, so an instance can only be built with a form and a file name.
        /// </summary>
        EMailData() { }  //Standard constructor not allowed.

        public EMailData(MainForm UseForm, String UseFileName )
        {
            MForm = UseForm;
            FileName = UseFileName;
        }
        //***********************************************************************************
        //Call this once before the first AddRecord to clear any old records.
        internal void ClearAll()
        {
            // Only the count is reset; the array stays allocated and its old records are
            // overwritten by later adds.
            MailArrayLast = 0;
            return;
        }
        //***********************************************************************************
        internal int GetMailArrayLast()
        {
            return MailArrayLast;
        }
        //***********************************************************************************
        internal bool AddRecord(EMailRec Rec)
        {
            // Name, Address and Send must not be null here, because Trim and Length are called on
            // them directly.
            Rec.Name = (Rec.Name).Trim();
            Rec.Address = (Rec.Address).Trim();
            // A record with a blank address is rejected and nothing is stored.
            if (Rec.Address.Length == 0) return false;
            if (Rec.Name.Length == 0) Rec.Name = "No Name";

            if (Rec.Send.Length == 0) Rec.Send = "No";
            if (Rec.Send.ToLower().Contains("n")) Rec.Send = "No";
            if (Rec.Send.ToLower().Contains("y")) Rec.Send = "Yes";

            Rec.Name = Utility.GetCleanUnicodeString(Rec.Name, 100);
            Rec.Address = Utility.GetCleanUnicodeString(Rec.Address, 100);
            Rec.Send = Utility.GetCleanUnicodeString(Rec.Send, 20);
            Rec.Comments = Utility.GetCleanUnicodeString(Rec.Comments, 1024);

            // The arrays are created on the first add with 64 slots.
            if (MailArray == null)
            {
                MailArrayLast = 0;
                try
                {
                    MailArray = new EMailRec[64];
                    SortIndex = new int[MailArray.Length];
                }
                catch (Exception e)
                {
                    MessageBox.Show("Not enough memory for the e-mail record arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            MailArray[MailArrayLast] = Rec;
            ++MailArrayLast;
            // Growing when count+1 reaches the length keeps a spare slot: with 64 slots, the 63rd
            // record makes the count 63, 64 >= 64, and both arrays grow to 128.
            if (MailArrayLast + 1 >= MailArray.Length)
            {
                try
                {
                    //Add space for 64 more items.
                    Array.Resize(ref MailArray, MailArray.Length + 64);
                    Array.Resize(ref SortIndex, MailArray.Length);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Not enough memory to resize the e-mail record arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // The record has already been stored and counted when this returns false.
                    return false;
                }
            }
            return true;
        }
        //***********************************************************************************
        internal EMailRec GetRecord(int Index)
        {
            EMailRec Rec;
            Rec = new EMailRec();
            Rec.Name = "";
            // An index at or past the count returns a new record with an empty Name instead of
            // stale data; a negative index still throws.
            if (Index >= MailArrayLast) return Rec;
            return MailArray[Index];
        }

        //***********************************************************************************
        internal String GetFirstValidAddressToSend()
        {
            for (int i = 0; i < MailArrayLast; ++i)
            {
                if (MailArray[i].Send.ToLower().Contains("y"))
                    return MailArray[i].Address;
            }
            // Empty string means no record is enabled.
            return "";
        }
        //***********************************************************************************
        internal String GetEnabledCCRecipientList()
        {
            String TheString;
            Boolean SkippedFirst;
            TheString = "";
            SkippedFirst = false;
            // The first enabled record is skipped because GetFirstValidAddressToSend returns it as
            // the main recipient; with enabled a, b and c the result is "<b>\t<c>\t", trailing tab
            // included.
            for (int i = 0; i < MailArrayLast; ++i)
            {
                if (MailArray[i].Send.ToLower().Contains("y"))
                {
                    if (SkippedFirst == false)
                    {
                        SkippedFirst = true;
                    }
                    else
                    {
                        TheString += "<" + MailArray[i].Address + ">" + "\t";
                    }
                }
            }
            // The trim is only used for the test; a non-empty result keeps its trailing tab.
            if (TheString.Trim() == "") TheString = "";
            return TheString;
        }
        //***********************************************************************************
        internal String GetEnabledCCHeaderList()
        {
            String TheString;
            Boolean SkippedFirst;
            TheString = "";
            SkippedFirst = false;
            for (int i = 0; i < MailArrayLast; ++i)
            {
                if (MailArray[i].Send.ToLower().Contains("y"))
                {
                    if (SkippedFirst == false)
                    {
                        SkippedFirst = true;
                    }
                    else
                    {
                        TheString += MailArray[i].Name + " <" + MailArray[i].Address + ">,   ";
                    }
                }
            }
            // Each entry ends with a comma and three spaces, so the fourth character from the end
            // is the last comma: "Bob <b>,   Cat <c>,   " becomes "Bob <b>,   Cat <c>".
            if (TheString.Length >= 4 && TheString[TheString.Length - 4] == ',') TheString = TheString.Remove(TheString.Length - 4);
            TheString = TheString.Trim();
            return TheString;
        }
        //***********************************************************************************
        internal Boolean WriteToTextFile()
        {
            int i;
            EMailRec Rec;
            String data;

            try
            {
                using (StreamWriter writer = new StreamWriter(FileName))
                {
                    for (i = 0; i < MailArrayLast; ++i)
                    {
                        Rec = MailArray[i];
                        // Fields are tab-separated in the same order ReadFromTextFile splits them.
                        data = Rec.Name + "\t" + Rec.Address + "\t" + Rec.Send + "\t" + Rec.Comments;
                        writer.WriteLine(data);
                    }
                    // The reader skips this line because it is shorter than two characters.
                    writer.WriteLine( " ");   //Write an extra blank line at the end for safety.
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error: Could not write the e-mail data to the file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        //***********************************************************************************
        internal Boolean ReadFromTextFile()
        {
            const char TabChar = '\t';
            char[] TheTab;
            String TextLine;
            String[] split;
            EMailRec Rec;

            // A missing file returns false with no message and leaves the loaded records as they
            // are.
            if (!File.Exists(FileName)) return false;   //No file there to read.

            // Resetting the count makes a reload replace the records rather than append to them.
            MailArrayLast = 0;
            try
            {
                using (StreamReader reader = new StreamReader(FileName))
                {
                    TheTab = new char[1];
                    TheTab[0] = TabChar;
                    while (reader.Peek() >= 0)
                    {
                        TextLine = reader.ReadLine();
                        // Blank, one-character and tab-free lines are skipped rather than treated
                        // as errors.
                        if (TextLine == null || TextLine.Length < 2 || !TextLine.Contains("\t")) continue;
                        split = TextLine.Split(TheTab);
                        // At least four columns are needed; any extra columns are ignored.
                        if (split.Length < 4) continue;
                        Rec = new EMailRec();
                        Rec.Name = Utility.GetCleanUnicodeString(split[0], 100);
                        Rec.Address = Utility.GetCleanUnicodeString(split[1], 100);
                        Rec.Send = Utility.GetCleanUnicodeString(split[2], 100);
                        Rec.Comments = Utility.GetCleanUnicodeString(split[3], 1024);
                        // Without this check an empty address would make AddRecord return false
                        // and stop the whole load.
                        if (Rec.Address != "")
                        {
                            if (AddRecord(Rec) == false)
                            {
                                // The records read before the failure stay loaded and counted.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + FileName + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

    }
}
