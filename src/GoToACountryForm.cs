using System;
using System.Collections.Generic;

namespace TelvoTor
{
    /// <summary>
    /// Modal picker listing the country names of the map data (MapData.AllCountries.CNames).
    /// The map looks the picked name up again with CNames.GetNameRecByName and centres on that
    /// country.
    /// </summary>
    public class GoToACountryForm : GoToAContinentForm
    {
        /// <summary>
        /// ISOCode2 of the placeholder record "Un-named polygons", which is not a country to go to.
        /// </summary>
        private const string PlaceholderISOCode2 = "ZZ";

        internal GoToACountryForm(MainForm UseForm) : base("Country", GetNames(UseForm))
        {
            ClientSize = new System.Drawing.Size(312, 430);
        }
        ///===============================================================
        /// <summary>
        /// The country names in table order, leaving out the placeholder record; the picker lists
        /// each non-empty one once, sorted.
        /// </summary>
        private static List<string> GetNames(MainForm UseForm)
        {
            List<string> Names = new List<string>();

            if (UseForm.MapData == null || UseForm.MapData.AllCountries == null)
                return Names;

            CountryNames CNames = UseForm.MapData.AllCountries.CNames;
            if (CNames == null || CNames.NamesArray == null)
                return Names;

            for (int i = 0; i < CNames.NamesArrayLast; ++i)
            {
                CountryNameRec Rec = CNames.NamesArray[i];

                if (Rec.ISOCode2 == PlaceholderISOCode2)
                    continue;

                Names.Add(Rec.Name);
            }

            return Names;
        }
    }
}
