using System;
using System.Collections.Generic;

namespace TelvoTor
{
    /// <summary>
    /// Modal picker listing the US state names of the map data (MapData.SNames). The map looks
    /// the picked name up again with SNames.GetNameRecByName and centres on that state.
    /// </summary>
    public class GoToAStateForm : GoToAContinentForm
    {
        internal GoToAStateForm(MainForm UseForm) : base("State", GetNames(UseForm))
        {
            ClientSize = new System.Drawing.Size(312, 430);
        }
        ///===============================================================
        /// <summary>
        /// The state names in table order; the picker lists each non-empty one once, sorted.
        /// </summary>
        private static List<string> GetNames(MainForm UseForm)
        {
            if (UseForm.MapData == null || UseForm.MapData.SNames == null)
                return new List<string>();

            return UseForm.MapData.SNames.GetNamesList();
        }
    }
}
