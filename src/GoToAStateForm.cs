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
        /// Every non-empty state name once, in alphabetical order.
        /// </summary>
        private static List<string> GetNames(MainForm UseForm)
        {
            List<string> Names = new List<string>();

            if (UseForm.MapData == null || UseForm.MapData.SNames == null)
                return Names;

            foreach (string Name in UseForm.MapData.SNames.GetNamesList())
            {
                if (Name == null)
                    continue;

                if (Name.Trim().Length == 0)
                    continue;

                if (!Names.Contains(Name))
                    Names.Add(Name);
            }

            Names.Sort(StringComparer.CurrentCultureIgnoreCase);
            return Names;
        }
    }
}
