/*
 * Presents a setup dialog for the GPS simulation: the constructor fills a read-only guide text and
 * preselects car speed, the user picks one of five speed radio buttons, and GetSpeedSelected turns
 * the checked button into miles per hour. OK and Cancel both only close the form, and neither sets
 * DialogResult here.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class GPSSimConfigForm : Form
    {
        //  a Form Name has been set for this form in the Designer Code
        //
        //==========================================================
        MainForm MForm;
        /// <summary>
        /// Set on the first Shown event so the focus move below happens only once per form
        /// instance.
        /// </summary>
        bool FormShownOnce;
        //==========================================================
        private GPSSimConfigForm()
        {
            InitializeComponent();
        } // GPSSimConfigForm()
        //==========================================================
        internal GPSSimConfigForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            string S = "If you are not connected to a GPS, you can see how it will work anyway by running this GPS Simulation. It will produce map coordinates, and with your selection of a Speed option below, turn your Monitoring Station into a moving circle on the Radiation Map, with a pointer indicating the direction of travel. You can close the GPS screen to go to the Map screen to watch the simulation, then return here later to stop the simulation.";
            GuideTextBox.Text = S;
            // Car speed is the starting choice, matching the 60 that GetSpeedSelected returns when
            // no button is checked.
            CarSpeedRadioButton.Checked = true;
        } // GPSSimConfigForm()
        //==========================================================
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }//end ACancelButtonClick
        //==========================================================
        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }//end OKButtonClick
        //==========================================================
        internal double GetSpeedSelected()
        {
            // Buttons are tested from slowest to fastest and the first checked one wins; they all
            // sit directly on the form, so only one can be checked at a time, and a checked Plane
            // button gives 450.
            if (FootSpeedRadioButton.Checked)
                return 3;
            if (TrainSpeedRadioButton.Checked)
                return 40;
            if (CarSpeedRadioButton.Checked)
                return 60;
            if (PlaneSpeedRadioButton.Checked)
                return 450;
            if (RocketSpeedRadioButton.Checked)
                return 4500;
            return 60;
        } // GetSpeedSelected()
        //==========================================================
        private void GPSSimConfigForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                FormShownOnce = true;
                // Moves keyboard focus to the car button rather than the guide text box, which is
                // first in tab order.
                CarSpeedRadioButton.Select();
            }
        }
    }// end class GPSSimConfigForm : Form
}//end namespace
