/*
 * Reads a tab-separated text file and stores each line in MainList, keeping only its first
 * FieldCount fields. Any field equal to the same field of the previous stored line is replaced by
 * a one-character marker (char 7). Each stored line is also passed to MForm.ShowRNMsgStatus as it
 * is built. The form and field count must be set by the constructor before
 * ReadRedundantFileToMainList is called. The list keeps growing across calls, while the
 * previous-line state starts fresh on each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace TelvoTor
{
    class RedundantLinesHolder
    {
        MainForm MForm;
        List<string> MainList;
        int FieldCount = 1;

        /// <summary>
        /// The private constructor keeps instances from being made without a form and a field
        /// count.
        /// </summary>
        private RedundantLinesHolder() { }
        internal RedundantLinesHolder(MainForm UseForm, int UseFieldCount) 
        {
            MForm = UseForm;
            FieldCount = UseFieldCount;
            MainList = new List<string>();
        }

        internal bool ReadRedundantFileToMainList(String FileName, bool ShowError )
        {
            // A missing file returns false with no message, even when ShowError is true.
            if ( ! File.Exists( FileName)) { return false; }
            try
            {
                string RepCode = char.ToString((char)7);
                // LastLine starts as nulls and Split never yields null, so the first stored line
                // always keeps all its fields. A negative field count throws here and ends in the
                // catch block.
                string[] LastLine = new string[FieldCount];
                string[] NewLine = new string[FieldCount];
                StringBuilder NewSB = new StringBuilder();
                char[] LineSplitter = { '\t' };

                using (StreamReader sr = new StreamReader(FileName))
                {
                    while (sr.Peek() >= 0)
                    {
                        string Line = sr.ReadLine();
                        if (Line != null)
                        {
                            // Lines with fewer than FieldCount fields are skipped and leave
                            // LastLine unchanged. Fields beyond FieldCount are dropped.
                            if (Line.Length >= FieldCount)
                            {
                                string[] XX = Line.Split(LineSplitter);
                                if (XX.Length >= FieldCount)
                                {
                                    // Clears the shared builder so each line starts empty.
                                    NewSB.Length = 0;
                                    for (int qq = 0; qq < FieldCount; qq++)
                                    {
                                        // The check is against the previous raw value, not its
                                        // marker, so "5", "5", "5" in one column is stored as "5",
                                        // marker, marker.
                                        if (XX[qq] == LastLine[qq])
                                        {
                                            NewLine[qq] = RepCode;
                                        }
                                        else
                                        {
                                            NewLine[qq] = XX[qq];
                                        }
                                        LastLine[qq] = XX[qq];
                                        // Fields are joined with a tab: "5\t7" followed by
                                        // "5\t8" stores "5\t7" and then char 7, a tab and "8".
                                        if (qq > 0) { NewSB.Append('\t'); }
                                        NewSB.Append(NewLine[qq]);
                                    }
                                    MForm.ShowRNMsgStatus( NewSB.ToString());
                                    MainList.Add(NewSB.ToString());
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception Exp)
            {
                // Any read error returns false, and a message box appears only when ShowError is
                // set.
                if (ShowError) { MessageBox.Show("Could not read the file: \r\n" + FileName + "\r\n" + Exp.Message, "GeigerGraph" , MessageBoxButtons.OK, MessageBoxIcon.Error); }
                return false;
            }
        }
    
    }


}
