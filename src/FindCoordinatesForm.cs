using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal dialog where the user types a latitude and longitude in decimal degrees; the map
    /// then centres on that point. The entries are read with Utility.GetLatitudeFromString and
    /// GetLongitudeFromString, and the caller rejects values beyond 90 and 180.
    /// </summary>
    public partial class FindCoordinatesForm : Form
    {
        private double Latitude;
        private double Longitude;

        internal FindCoordinatesForm()
        {
            InitializeComponent();

            GuideTextBox.Text = "Enter the Latitude and Longitude in decimal degrees, then choose OK to center the Map on that spot. " +
                "Latitudes south of the Equator and Longitudes west of Greenwich are negative. For example, Latitude 37.7749 " +
                "and Longitude -122.4194 is San Francisco.";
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
        private void OKButton_Click(object sender, EventArgs e)
        {
            Latitude = Utility.GetLatitudeFromString(LatitudeTextBox.Text);
            Longitude = Utility.GetLongitudeFromString(LongitudeTextBox.Text);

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
