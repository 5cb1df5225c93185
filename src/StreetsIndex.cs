using System;

using System.Windows.Forms;

namespace TelvoTor
{
    partial class StreetsIndex
    {
        StreetIndexRec [] StreetsArray;
        int    StreetsArrayLast;

        internal StreetsIndex()
        {
            StreetsArrayLast = 0;

            StreetsArray    = new StreetIndexRec[3233];

            AddFixedStreetRecs();
        }

        internal bool AddStreetIndexRec(StreetIndexRec Rec)
        {
            try
            {
                StreetsArray[StreetsArrayLast] = Rec;
                StreetsArrayLast++;

                // The record is already stored before this check, so a false result still keeps
                // it. The check trips once 3232 records are held. A later call fills the last
                // slot, and the one after that throws.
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
                // Any failure empties the index by resetting the count, so later adds overwrite
                // the old entries from the start.
                StreetsArrayLast = 0;
                MessageBox.Show("Error in AddStreet() for Street Index:\r\n" + Exp.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }
    }
}
