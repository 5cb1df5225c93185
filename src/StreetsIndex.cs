/*
 * Builds an in-memory index of street files, one record per state and county, by reading a
 * comma-separated text file into a fixed-size array when constructed. Each record is appended
 * through AddStreetIndexRec, which reports when the array is full.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    partial class StreetsIndex
    {
        StreetIndexRec [] StreetsArray;
        int    StreetsArrayLast;
        MainForm MForm;

        internal StreetsIndex(MainForm UseForm)
        {
            MForm = UseForm;
            StreetsArrayLast = 0;

            // Capacity is fixed, and AddStreetIndexRec refuses further records once the count
            // reaches one less than this, so at most 3232 are kept.
            StreetsArray    = new StreetIndexRec[3233];

            AddFixedStreetRecs();
        }

        /// <summary>
        /// Fills the index from ProgramDataOnly\Streets\StreetsIndex.txt, one county a line in the
        /// form State,County,0,FileName (e.g. AZ,Maricopa,0,AArea). A missing file leaves the index
        /// empty, so no street file can be named.
        /// </summary>
        private void AddFixedStreetRecs()
        {
            string FileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\Streets\\StreetsIndex.txt";
            if (!File.Exists(FileName))
                return;

            foreach (string Line in File.ReadAllLines(FileName))
            {
                // Lines with fewer than four fields are skipped, and the third field is never
                // read.
                string[] Parts = Line.Split(',');
                if (Parts.Length < 4)
                    continue;

                StreetIndexRec Rec = new StreetIndexRec();
                Rec.State = Parts[0].Trim();
                Rec.County = Parts[1].Trim();
                Rec.FileName = Parts[3].Trim();
                // Loading stops at the first refused record, and any remaining lines are ignored.
                if (!AddStreetIndexRec(Rec))
                    return;
            }
        }

        internal bool AddStreetIndexRec(StreetIndexRec Rec)
        {
            try
            {
                StreetsArray[StreetsArrayLast] = Rec;
                StreetsArrayLast++;

                // The check runs after storing, so the record that brings the count to 3232 is
                // kept even though the call returns false.
                if(StreetsArrayLast + 1 >= StreetsArray.Length) 
                {
                    MessageBox.Show("Error: Not enough memory for the Streets Index arrays.", "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                return true;
            }
            catch (Exception Exp)
            {
                // A failure clears the count, so the index is then treated as empty.
                StreetsArrayLast = 0;
                MessageBox.Show("Error in AddStreet() for Street Index:\r\n" + Exp.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }
    }
}
