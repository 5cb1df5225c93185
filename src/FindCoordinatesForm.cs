using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal dialog where the user types a latitude and longitude in decimal degrees; the map
    /// then centres on that point. OK closes only when both entries are valid, so the values read
    /// after a DialogResult of OK are always in range.
    /// </summary>
    public partial class FindCoordinatesForm : Form
    {
        /// <summary>
        /// Returned for an entry that is not a number or is out of range. It lies outside
        /// +/-180, so the map's own range check rejects it as well.
        /// </summary>
        private const double NotACoordinate = 1000.0;

        private double Latitude;
        private double Longitude;

        internal FindCoordinatesForm()
        {
            InitializeComponent();

            Latitude = NotACoordinate;
            Longitude = NotACoordinate;

            GuideTextBox.Text = "Enter the Latitude and Longitude in decimal degrees, then choose OK to center the Map on that spot. " +
                "Latitudes south of the Equator and Longitudes west of Greenwich are negative. For example, Latitude 37.7749 " +
                "and Longitude -122.4194 is San Francisco.";
            ErrorLabel.Text = "";
        }
        ///===============================================================
        internal double GetLatitude()
        {
            return Latitude;
        }
        ///===============================================================
        internal double GetLongitude()
        {
            return Longitude;
        }
        ///===============================================================
        /// <summary>
        /// Reads both text boxes. Either value is NotACoordinate when its entry is bad. Returns
        /// true only when both entries are valid.
        /// </summary>
        private bool ReadEntries()
        {
            Latitude = ParseCoordinate(LatitudeTextBox.Text, 90.0, true);
            Longitude = ParseCoordinate(LongitudeTextBox.Text, 180.0, false);

            if (Latitude == NotACoordinate)
            {
                ErrorLabel.Text = "Please enter a Latitude from -90 to 90.";
                LatitudeTextBox.Select();
                return false;
            }

            if (Longitude == NotACoordinate)
            {
                ErrorLabel.Text = "Please enter a Longitude from -180 to 180.";
                LongitudeTextBox.Select();
                return false;
            }

            ErrorLabel.Text = "";
            return true;
        }
        ///===============================================================
        /// <summary>
        /// A number within +/-Limit gives itself; anything else gives NotACoordinate. The number
        /// is read by Utility.GetLatitudeFromString / GetLongitudeFromString, which treat text of
        /// fewer than 2 characters as empty, so a single digit such as "5" is taken as parsed
        /// here instead of becoming their default of 37 or -98.
        /// </summary>
        private static double ParseCoordinate(string Entry, double Limit, bool IsLatitude)
        {
            if (Entry == null)
                return NotACoordinate;

            string S = Entry.Trim();
            double Value;

            if (!Double.TryParse(S, out Value))
                return NotACoordinate;

            if (Double.IsNaN(Value) || Math.Abs(Value) > Limit)
                return NotACoordinate;

            if (S.Length < 2)
                return Value;

            if (IsLatitude)
                return Utility.GetLatitudeFromString(S);

            return Utility.GetLongitudeFromString(S);
        }
        ///===============================================================
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (!ReadEntries())
                return;

            DialogResult = DialogResult.OK;
            Close();
        }
        ///===============================================================
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        ///===============================================================
    }
}
