/*
 * Loads a monitoring station's identifying settings (station name, registration key, place,
 * coordinates, altitude, Geiger model, baseline CPM, environment) from the main form's GlobalProps
 * into editable controls, and writes them back when OK is pressed. The constructor fills the pick
 * lists and converts stored values for display: altitude goes from meters to feet when English
 * units are set, and coordinates become decimal or degree text. It also computes a suggested
 * baseline CPM from the chosen model and the altitude. The coordinate and distance handlers do
 * nothing until the Shown handler sets FormShownOnce, so they cannot rewrite fields while the
 * constructor is still filling them. OK checks coordinates and altitude, converts altitude back to
 * meters, stores the fields and tells the counter form about the model before closing; Cancel only
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    public class IdentifyStationStandardForm : Form
    {
        /// <summary>
        /// The main form handed to the constructor. Every setting is read from and written to its
        /// GlobalProps, and the model list and per-model values come from its GCounterForm.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Stays false until the first Shown event. UpdateLatitudeDisplay, UpdateLongitudeDisplay
        /// and DistanceComboBox_TextChanged check it, because setting combo box text in the
        /// constructor raises TextChanged before the form is visible.
        /// </summary>
        private bool FormShownOnce;

        /// <summary>
        /// Model name as loaded when the form opened. SetupGeigerModels sets it to the simulation
        /// name when no station name is stored.
        /// </summary>
        private string OldGeigerModel = "";
        /// <summary>
        /// Registration text as loaded when the form opened.
        /// </summary>
        private string OldRegKey = "";

        private IContainer components;
        private TextBox GuideTextBox;
        private Label PersonMonitoringLabel;
        private TextBox PersonMonitoringTextBox;
        private ComboBox CountryComboBox;
        private Label CountryLabel;
        private ComboBox USStateComboBox;
        private Label USStateLabel;
        private Label CityLabel;
        private TextBox CityTextBox;
        private Button LatLongInfoButton;
        private Label LongitudeLabel;
        private TextBox LongitudeTextBox;
        private Label LatitudeLabel;
        private TextBox LatitudeTextBox;
        private ComboBox LatLongFormatComboBox;
        private Label LatLongFormatLabel;
        private ComboBox DistanceComboBox;
        private Label DistanceLabel;
        private Button AltitudeTipButton;
        private TextBox AltitudeTextBox;
        private Label AltitudeUnitLabel;
        private Label AltitudeLabel;
        private ComboBox GeigerModelsComboBox;
        private Label GeigerModelLabel;
        private TextBox OtherCriteriaTextBox;
        private Label OtherCriteriaLabel;
        private CheckBox ShowFormCheckBox;
        private Button ACancelButton;
        private Button OKButton;
        private Label VersionLabel;
        private ToolTip MainToolTip;
        private Label StationNameLabel;
        private TextBox StationNameTextBox;
        private TextBox PasswordTextBox;
        private Label PasswordLabel;
        private Button StationHelpButton;
        private ComboBox EnvironmentComboBox;
        private Label EnvironmentLabel;
        private Label SuggestedLabel;
        private Label UserEnteredCPMLabel;
        private Label CalculatedCPMLabel;
        private TextBox UserBaselineTextBox;
        private TextBox CalculatedCPMTextBox;

        /// <summary>
        /// Builds the controls only, without loading any settings or setting MForm.
        /// </summary>
        private IdentifyStationStandardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order of steps matters. The pick lists are filled before their Text is set, and the
        /// altitude and Distance box are set before the suggested CPM is computed. That computation
        /// reads the model box, the altitude text and the Distance box text.
        /// </summary>
        internal IdentifyStationStandardForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            // Puts the version string from the main form after a fixed prefix.
            VersionLabel.Text = "Version: " + MForm.GetVersionString();

            SetGuideText();

            SetupStatesComboBox();
            SetupCountryComboBox();

            EnvironmentComboBox.Items.Clear();
            EnvironmentComboBox.Items.Add ("Indoor");
            EnvironmentComboBox.Items.Add ("Outdoor");
            EnvironmentComboBox.Items.Add ("Indoor/Outdoor");

            // The box is a drop-down list, so the shown text is taken from the three items added
            // above.
            EnvironmentComboBox.Text = MForm.GlobalProps.GetRNEnvironment ();

            DistanceComboBox.Items.Clear();
            DistanceComboBox.Items.Add("English");
            DistanceComboBox.Items.Add("Metric");
            // The stored unit choice picks both the Distance box text and the label after the
            // altitude box, so the shown number and its unit agree.
            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                DistanceComboBox.Text = "Metric";
                AltitudeUnitLabel.Text = "meters";
            }
            else
            {
                DistanceComboBox.Text = "English";
                AltitudeUnitLabel.Text = "feet";
            }

            LatLongFormatComboBox.Items.Clear();
            LatLongFormatComboBox.Items.Add("Degrees and Minutes");
            LatLongFormatComboBox.Items.Add("Degrees in Decimal");
            // Setting this Text raises LatLongFormatComboBox_TextChanged, but the update methods
            // return at once because FormShownOnce is still false. The fields are formatted just
            // below instead.
            if (MForm.GlobalProps.GetLatLongIsDecimal())
            {
                LatLongFormatComboBox.Text = "Degrees in Decimal";
            }
            else { LatLongFormatComboBox.Text = "Degrees and Minutes"; }

            double LongValue = MForm.GetLongitude ();
            double LatValue = MForm.GetLatitude ();
            // Out-of-range stored values are replaced before display. A longitude of 200 shows as
            // -180, and a latitude of -95 shows as 90. These are the same defaults the parsers use
            // for empty fields.
            if (Math.Abs (LongValue) > 180) { LongValue = -180; }
            if (Math.Abs (LatValue) > 90) { LatValue = 90; }
            if (MForm.GlobalProps.GetLatLongIsDecimal())
            {
                // N6 gives six decimals in the current culture, so 41.8999 shows as 41.899900.
                // double.Parse later reads it back in that same culture.
                LatitudeTextBox.Text = LatValue.ToString("N6");
                LongitudeTextBox.Text = LongValue.ToString("N6");
            }
            else {
                // Degree text goes through Utility. When the text is parsed again, it is
                // recognized by an apostrophe or double quote.
                LongitudeTextBox.Text = Utility.ShowLongitudeInDegreeMinSec (LongValue);
                LatitudeTextBox.Text = Utility.ShowLatitudeInDegreeMinSec (LatValue);
            }

            // The stored registration text is shown in a plain, enabled text box. OK writes
            // whatever the box holds back to GlobalProps.
            String GateKeeperString = MForm.GlobalProps.GetRegistration();
            OldRegKey = GateKeeperString;
            PasswordTextBox.Text = GateKeeperString;
            PasswordTextBox.Enabled = true;

            StationNameTextBox.Text = MForm.GlobalProps.GetStationName();
            PersonMonitoringTextBox.Text = MForm.GlobalProps.GetPersonMonitoring();
            CityTextBox.Text = MForm.GlobalProps.GetCity();
            CountryComboBox.Text = MForm.GlobalProps.GetCountry();
            USStateComboBox.Text = MForm.GlobalProps.GetStateProvince();

            // Altitude is kept in meters. It is shown in feet only when English units are set.
            double AltValue = MForm.GetAltitude();
            if (!MForm.GlobalProps.GetDistanceIsMetric())
            {
                // alt is in meters; convert to ft
                AltValue *= (100 / 30.48);  // convert meters to feet
            }
            // The value is rounded to whole units before display. For example, 200 m becomes
            // 656.17 ft and shows as 656.
            int AltRounded = (int)Math.Round(AltValue);
            // N0 adds the culture's group separator, so 500 m shows as 1,640. This is why every
            // altitude parser removes NumberGroupSeparator before calling double.Parse.
            AltitudeTextBox.Text = AltRounded.ToString("N0");

            OtherCriteriaTextBox.Text = MForm.GlobalProps.GetOtherCriteria();

            if (MForm.GlobalProps.GetShowIdentifyFormAtStartup())
            {
                ShowFormCheckBox.Checked = true;
            }
            else { ShowFormCheckBox.Checked = false; }

            // ToolTip delays are in milliseconds: a tip appears after 1 s, stays for 5 s, and
            // reappears 0.5 s after moving to another control.
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            // A stored baseline of 0 or below leaves the box empty. When OK sees an empty box it
            // copies in the suggested value.
            int NewBaseline = MForm.GlobalProps.GetFixedUserBaseline();
            if (NewBaseline > 0)
            {
                UserBaselineTextBox.Text = NewBaseline.ToString();
            }
            else { UserBaselineTextBox.Text = ""; }

            // The model list must be loaded and the model text set before UpdateCalculatedBaseCPM,
            // which reads that text to look up the model's value.
            SetupGeigerModels();
            UpdateCalculatedBaseCPM();
        }

        /// <summary>
        /// Fills the read-only guide box at the top of the form with fixed help text.
        /// </summary>
        private void SetGuideText ()
        {
            String GuideString =
"This program incorporates various ways to make permanent records of your monitored Radiation data. Use "
+ "this entry form to identify those records by the \"Person Monitoring\", along with "
+ "\"City, State, Country\", \"Altitude\", and \"Geiger Counter Model\" used.  Since the Radiation level "
+ "recorded is dependent upon the latter three factors, by specifying them, any record of monitoring that "
+ "you make will be thus identified.\r\n\r\n"
+ "Use the additional field called \"Other Criteria\" to enter any other variable that you feel is pertinent to your analysis.";

            GuideTextBox.Text = GuideString;
        }
     
        /// <summary>
        /// Fills the model box from the counter form's model list and selects the stored model.
        /// When no station name is stored, it selects the simulation entry instead.
        /// </summary>
        private void SetupGeigerModels ()
        {
            // Sorting is turned off while the items are added and turned on afterwards, so the
            // list shows in alphabetical order whatever order GetModelsList returns.
            GeigerModelsComboBox.Sorted = false;
            GeigerModelsComboBox.Items.Clear();
            GeigerModelsComboBox.BeginUpdate();

            List<String> TheList = MForm.GCounterForm.GModels.GetModelsList();
            foreach (String ModelName in TheList)
            {
                GeigerModelsComboBox.Items.Add(ModelName);
            }
            GeigerModelsComboBox.EndUpdate();

            GeigerModelsComboBox.Sorted = true;

            // The Text is set after sorting. Because the box is a drop-down list, the stored name
            // shows only if it matches one of the loaded items.
            OldGeigerModel = MForm.GlobalProps.GetGeigerModel();
            GeigerModelsComboBox.Text = OldGeigerModel;

            // The station name check is made after the stored model has been applied, so the
            // simulation entry overrides it.
            if ("" == MForm.GlobalProps.GetStationName())
            {
                // in simulation mode
                GeigerModelsComboBox.Text = "Simulation (no Alert)";
                OldGeigerModel = "Simulation (no Alert)";
            }
        }

        /// <summary>
        /// Stores the settings one field at a time, in order. A bad longitude, latitude or altitude
        /// shows a message, selects the field and returns with the form still open. Anything stored
        /// before that return, such as the environment, units, baseline or longitude, stays stored.
        /// Close runs only when every field has been stored.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Limited to 100 characters by GetCleanUnicodeString, as are the place and person
            // fields below.
            MForm.GlobalProps.SetRNEnvironment (
                Utility.GetCleanUnicodeString (EnvironmentComboBox.Text, 100));

            // Only the exact item text selects decimal. Any other text stores the
            // degree-and-minute format.
            if (LatLongFormatComboBox.Text.Trim() == "Degrees in Decimal")
            {
                MForm.GlobalProps.SetLatLongIsDecimal(true);
            }
            else { MForm.GlobalProps.SetLatLongIsDecimal(false); }

            // The unit is stored here, before the altitude is parsed. The conversion below then
            // reads this new setting, so the typed altitude is taken in the unit shown in the
            // Distance box at the moment OK is pressed.
            if (DistanceComboBox.Text.Trim() == "Metric")
            {
                AltitudeUnitLabel.Text = "meters";
                MForm.GlobalProps.SetDistanceIsMetric(true);
            }
            else
            {
                AltitudeUnitLabel.Text = "feet";
                MForm.GlobalProps.SetDistanceIsMetric(false);
            }

            // An empty user box takes the suggested text. If a later field fails and the form
            // stays open, the copied value stays visible.
            if (UserBaselineTextBox.Text.Trim() == "")
            {
                UserBaselineTextBox.Text = CalculatedCPMTextBox.Text;
            }
            // Int32.Parse with its default style rejects group separators and "N/A". Text such as
            // "1,234" falls through to the suggested value. If that fails too, the baseline falls
            // back to 100.
            int UserBaseline = 100;
            try { UserBaseline = Int32.Parse(UserBaselineTextBox.Text); }
            catch (Exception)
            {
                UserBaselineTextBox.Text = CalculatedCPMTextBox.Text;
                try { UserBaseline = Int32.Parse(UserBaselineTextBox.Text); }
                catch (Exception) { UserBaseline = 100; }
            }
            // Any parsed value below 1 is raised to 1, so "0" or "-5" stores a baseline of 1.
            if (UserBaseline < 1) { UserBaseline = 1; }
            MForm.GlobalProps.SetUserBaseline(UserBaseline);

            // An empty longitude stores -180, the same default the constructor uses for
            // out-of-range values.
            double DoubleValue = -180;
            String TextValue = Utility.GetCleanUnicodeString (LongitudeTextBox.Text, 30);
            TextValue = TextValue.Trim();
            if (TextValue.Length > 0)
            {
                // An apostrophe or double quote marks degree-and-minute text. Anything else must
                // be a plain decimal in the current culture.
                if ((TextValue.Contains("'")) || (TextValue.Contains("\"")))
                {
                    // Looks like a degree value?
                    DoubleValue = Utility.GetLongFromDegreeMinSec(TextValue);
                }
                else
                {
                    try { DoubleValue = double.Parse(TextValue); }
                    catch (Exception)
                    {
                        // Returning here keeps the dialog open with the longitude field selected,
                        // so the user can correct it and press OK again.
                        MessageBox.Show("The longitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
                        LongitudeTextBox.Select();
                        return;
                    }
                }
            }
            MForm.GlobalProps.SetLongitude(DoubleValue);

            TextValue = Utility.GetCleanUnicodeString(LatitudeTextBox.Text, 30);
            // An empty latitude stores 90.
            DoubleValue = 90;
            TextValue = TextValue.Trim();
            if (TextValue.Length > 0)
            {
                if ((TextValue.Contains("'")) || (TextValue.Contains("\"")))
                {
                    // Looks like a degree value?
                    DoubleValue = Utility.GetLatFromDegreeMinSec(TextValue);
                }
                else
                {
                    try { DoubleValue = double.Parse(TextValue); }
                    catch (Exception)
                    {
                        MessageBox.Show("The latitude is not a valid number.", "GeigerGraph",  MessageBoxButtons.OK);
                        LatitudeTextBox.Select();
                        return;
                    }
                }
            }
            // The latitude goes through the same steps as the longitude above: degree text through
            // Utility, otherwise a culture decimal, and on failure a message and return.
            MForm.GlobalProps.SetLatitude(DoubleValue);

            // An empty altitude stores 0 m.
            DoubleValue = 0;
            TextValue = Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100);
            TextValue = TextValue.Trim();
            if (TextValue.Length > 0)
            {
                // Group separators are removed first, because the field is shown with N0
                // formatting. In a culture that uses commas, "1,640" becomes "1640".
                TextValue = TextValue.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
                try { DoubleValue = double.Parse(TextValue); }
                catch (Exception)
                {
                    MessageBox.Show("The altitude is not a valid number.", "GeigerGraph",  MessageBoxButtons.OK);
                    AltitudeTextBox.Select();
                    return;
                }
            }
            // The setting was stored a few lines above from the Distance box. With English units,
            // 656 ft times 0.3048 stores 199.95 m.
            if (!MForm.GlobalProps.GetDistanceIsMetric())
            {
                // alt is in feet; convert to meters
                DoubleValue = DoubleValue * (30.48 / 100);  // convert English to meters
            }
            MForm.GlobalProps.SetAltitude(DoubleValue);

            // The registration text is stored as typed, trimmed of unwanted characters and cut to
            // 1000 characters. The station name has its own cleaner.
            String RequestString = Utility.GetCleanUnicodeString(PasswordTextBox.Text, 1000);
            MForm.GlobalProps.SetRegistration(RequestString);
            MForm.GlobalProps.SetStationName (Utility.CleanStationName (StationNameTextBox.Text));
            MForm.GlobalProps.SetPersonMonitoring (
                Utility.GetCleanUnicodeString (PersonMonitoringTextBox.Text, 100));
            MForm.GlobalProps.SetCity (
                Utility.GetCleanUnicodeString (CityTextBox.Text, 100));
            MForm.GlobalProps.SetCountry (
                Utility.GetCleanUnicodeString (CountryComboBox.Text, 100));
            MForm.GlobalProps.SetStateProvince(
                Utility.GetCleanUnicodeString(USStateComboBox.Text, 100));

            MForm.GlobalProps.SetOtherCriteria(
                Utility.GetCleanUnicodeString(OtherCriteriaTextBox.Text, 300));
            // The checkbox decides whether this form is shown again at startup.
            MForm.GlobalProps.SetShowIdentifyFormAtStartup (ShowFormCheckBox.Checked);

            // The model name is cleaned to ASCII and trimmed before it is stored.
            // UpdateGeigerModel runs only after the new name is in GlobalProps.
            RequestString = GeigerModelsComboBox.Text;
            RequestString = Utility.CleanAsciiTextField(RequestString, false);
            RequestString = RequestString.Trim();
            MForm.GlobalProps.SetGeigerModel2 (RequestString);
            MForm.GCounterForm.UpdateGeigerModel();

            // Close is reached only after every field has been stored.
            Close();
        }

        /// <summary>
        /// Closes without writing anything back to GlobalProps.
        /// </summary>
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads the two-letter state and territory codes. The box is editable, so any other state
        /// or province name can be typed in, with suggestions drawn from these items.
        /// </summary>
        private void SetupStatesComboBox()
        {
            // As in SetupGeigerModels, sorting is switched off while adding and switched on at the
            // end, so the codes appear in alphabetical order.
            USStateComboBox.Sorted = false;
            USStateComboBox.Items.Clear();
            USStateComboBox.BeginUpdate();
			
            USStateComboBox.Items.Add ("AL");
            USStateComboBox.Items.Add ("AK");
            USStateComboBox.Items.Add ("AZ");
            USStateComboBox.Items.Add ("AR");
            USStateComboBox.Items.Add ("CA");
            USStateComboBox.Items.Add ("CO");
            USStateComboBox.Items.Add ("CT");
            USStateComboBox.Items.Add ("DE");
            USStateComboBox.Items.Add ("DC");
            USStateComboBox.Items.Add ("FL");
            USStateComboBox.Items.Add ("GA");

            USStateComboBox.Items.Add ("HI");
            USStateComboBox.Items.Add ("ID");
            USStateComboBox.Items.Add ("IL");
            USStateComboBox.Items.Add ("IN");
            USStateComboBox.Items.Add ("IA");
            USStateComboBox.Items.Add ("KS");
            USStateComboBox.Items.Add ("KY");
            USStateComboBox.Items.Add ("LA");
            USStateComboBox.Items.Add ("ME");
            USStateComboBox.Items.Add ("MD");
            USStateComboBox.Items.Add ("MA");
            USStateComboBox.Items.Add ("MI");
            USStateComboBox.Items.Add ("MN");
            USStateComboBox.Items.Add ("MS");
            USStateComboBox.Items.Add ("MO");
            USStateComboBox.Items.Add ("MT");
            USStateComboBox.Items.Add ("NE");
            USStateComboBox.Items.Add ("NV");
            USStateComboBox.Items.Add ("NH");
            USStateComboBox.Items.Add ("NJ");
            USStateComboBox.Items.Add ("NM");
            USStateComboBox.Items.Add ("NY");
            USStateComboBox.Items.Add ("NC");
            USStateComboBox.Items.Add ("ND");

            USStateComboBox.Items.Add ("OH");
            USStateComboBox.Items.Add ("OK");
            USStateComboBox.Items.Add ("OR");
            USStateComboBox.Items.Add ("PA");
            USStateComboBox.Items.Add ("RI");
            USStateComboBox.Items.Add ("SC");
            USStateComboBox.Items.Add ("SD");
            USStateComboBox.Items.Add ("TN");
            USStateComboBox.Items.Add ("TX");
            USStateComboBox.Items.Add ("UT");
            USStateComboBox.Items.Add ("VT");
            USStateComboBox.Items.Add ("VA");

            USStateComboBox.Items.Add ("WA");
            USStateComboBox.Items.Add ("WV");
            USStateComboBox.Items.Add ("WI");
            USStateComboBox.Items.Add ("WY");
            USStateComboBox.Items.Add ("PR");
            USStateComboBox.Items.Add ("VI");

            USStateComboBox.EndUpdate();
            USStateComboBox.Sorted = true;
        }

       /// <summary>
       /// Loads the country names into an editable box that suggests from its items. Any country
       /// not listed can still be typed.
       /// </summary>
       private void SetupCountryComboBox()
        {
            // Sorted is left off, so the items keep the order they are added in and United States
            // stays at the top.
            CountryComboBox.Sorted = false;
            CountryComboBox.Items.Clear();
            CountryComboBox.BeginUpdate();
			
 
            CountryComboBox.Items.Add("United States");
            CountryComboBox.Items.Add ("Afghanistan");
            CountryComboBox.Items.Add ("Albania");
            CountryComboBox.Items.Add ("Algeria");
            CountryComboBox.Items.Add ("Am. Samoa");
            CountryComboBox.Items.Add ("Andorra");
            CountryComboBox.Items.Add ("Angola");
            CountryComboBox.Items.Add ("Anguilla");
            CountryComboBox.Items.Add ("Antartica");
            CountryComboBox.Items.Add ("Antigua & Barbuda");
            CountryComboBox.Items.Add ("Argentina");
            CountryComboBox.Items.Add ("Armenia");
            CountryComboBox.Items.Add ("Aruba");
            CountryComboBox.Items.Add ("Australia");
            CountryComboBox.Items.Add ("Austria");
            CountryComboBox.Items.Add ("Azerbaijan");
            CountryComboBox.Items.Add ("Bahamas");
            CountryComboBox.Items.Add ("Bahrain");
            CountryComboBox.Items.Add ("Bangladesh");
            CountryComboBox.Items.Add ("Barbados");
            CountryComboBox.Items.Add ("Belarus");
            CountryComboBox.Items.Add ("Belgium");
            CountryComboBox.Items.Add ("Belize");
            CountryComboBox.Items.Add ("Benin");
            CountryComboBox.Items.Add ("Bermuda");
            CountryComboBox.Items.Add ("Bhutan");
            CountryComboBox.Items.Add ("Bolivia");
            CountryComboBox.Items.Add ("Bosnia And Herzegovina");
            CountryComboBox.Items.Add ("Botswana");
            CountryComboBox.Items.Add ("Bouvet Island");
            CountryComboBox.Items.Add ("Brazil");
            CountryComboBox.Items.Add ("Brunei");
            CountryComboBox.Items.Add ("Bulgaria");
            CountryComboBox.Items.Add ("Burkina Faso");
            CountryComboBox.Items.Add ("Burundi");
            CountryComboBox.Items.Add ("Cambodia");
            CountryComboBox.Items.Add ("Cameroon");
            CountryComboBox.Items.Add ("Canada");
            CountryComboBox.Items.Add ("Cape Verde");
            CountryComboBox.Items.Add ("Cayman Is.");
            CountryComboBox.Items.Add ("Central African Rep.");
            CountryComboBox.Items.Add ("Chad");
            CountryComboBox.Items.Add ("Chile");
            CountryComboBox.Items.Add ("China");
            CountryComboBox.Items.Add ("Christmas Is.");
            CountryComboBox.Items.Add ("Cocos (Keeling) Is.");
            CountryComboBox.Items.Add ("Columbia");
            CountryComboBox.Items.Add ("Comoros");
            CountryComboBox.Items.Add ("Congo");
            CountryComboBox.Items.Add ("Cook Is.");
            CountryComboBox.Items.Add ("Costa Rica");
            CountryComboBox.Items.Add ("Croatia");
            CountryComboBox.Items.Add ("Cuba");
            CountryComboBox.Items.Add ("Cyprus");
            CountryComboBox.Items.Add ("Czech Republic");
            CountryComboBox.Items.Add ("Denmark");
            CountryComboBox.Items.Add ("Djibouti");
            CountryComboBox.Items.Add ("Dominica");
            CountryComboBox.Items.Add ("Dominican Rep.");
            CountryComboBox.Items.Add ("East Timor");
            CountryComboBox.Items.Add ("Ecuador");
            CountryComboBox.Items.Add ("Egypt");
            CountryComboBox.Items.Add ("El Salvador");
            CountryComboBox.Items.Add ("Equ. Guinea");
            CountryComboBox.Items.Add ("Eritrea");
            CountryComboBox.Items.Add ("Estonia");
            CountryComboBox.Items.Add ("Ethiopia");
            CountryComboBox.Items.Add ("Falkland Is.");
            CountryComboBox.Items.Add ("Faroe Is.");
            CountryComboBox.Items.Add ("Fiji");
            CountryComboBox.Items.Add ("Finland");
            CountryComboBox.Items.Add ("France");
            CountryComboBox.Items.Add ("Corsica (Fr.)");
            CountryComboBox.Items.Add ("French Guiana");
            CountryComboBox.Items.Add ("French Polynesia");
            CountryComboBox.Items.Add ("French Southern Terr.");
            CountryComboBox.Items.Add ("Gabon");
            CountryComboBox.Items.Add ("Gambia");
            CountryComboBox.Items.Add ("Georgia");
            CountryComboBox.Items.Add ("Germany");
            CountryComboBox.Items.Add ("Ghana");
            CountryComboBox.Items.Add ("Gibralter");
            CountryComboBox.Items.Add ("Greece");
            CountryComboBox.Items.Add ("Greenland");
            CountryComboBox.Items.Add ("Grenada");
            CountryComboBox.Items.Add ("Guadeloupe");
            CountryComboBox.Items.Add ("Guam");
            CountryComboBox.Items.Add ("Guatemala");
            CountryComboBox.Items.Add ("Guinea");
            CountryComboBox.Items.Add ("Guinea Bissau");
            CountryComboBox.Items.Add ("Guyana");
            CountryComboBox.Items.Add ("Haiti");
            CountryComboBox.Items.Add ("Heard and McDonald Islands");
            CountryComboBox.Items.Add ("Honduras");
            CountryComboBox.Items.Add ("Hong Kong");
            CountryComboBox.Items.Add ("Hungary");
            CountryComboBox.Items.Add ("Iceland");
            CountryComboBox.Items.Add ("India");
            CountryComboBox.Items.Add ("Indonesia");
            CountryComboBox.Items.Add ("Iran");
            CountryComboBox.Items.Add ("Iraq");
            CountryComboBox.Items.Add ("Ireland");
            CountryComboBox.Items.Add ("Israel");
            CountryComboBox.Items.Add ("Italy");
            CountryComboBox.Items.Add ("Ivory Coast");
            CountryComboBox.Items.Add ("Jamaica");
            CountryComboBox.Items.Add ("Japan");
            CountryComboBox.Items.Add ("Jordan");
            CountryComboBox.Items.Add ("Kazakhstan");
            CountryComboBox.Items.Add ("Kenya");
            CountryComboBox.Items.Add ("Kirabati");
            CountryComboBox.Items.Add ("Korea (N)");
            CountryComboBox.Items.Add ("Korea (S)");
            CountryComboBox.Items.Add ("Kuwait");
            CountryComboBox.Items.Add ("Kyrgyzstan");
            CountryComboBox.Items.Add ("Laos");
            CountryComboBox.Items.Add ("Latvia");
            CountryComboBox.Items.Add ("Lebanon");
            CountryComboBox.Items.Add ("Lesotho");
            CountryComboBox.Items.Add ("Liberia");
            CountryComboBox.Items.Add ("Libya");
            CountryComboBox.Items.Add ("Liechtenstein");
            CountryComboBox.Items.Add ("Lithuania");
            CountryComboBox.Items.Add ("Luxembourg");
            CountryComboBox.Items.Add ("Macau");
            CountryComboBox.Items.Add ("Macedonia");
            CountryComboBox.Items.Add ("Madagascar");
            CountryComboBox.Items.Add ("Malawi");
            CountryComboBox.Items.Add ("Malaysia");
            CountryComboBox.Items.Add ("Maldives");
            CountryComboBox.Items.Add ("Mali");
            CountryComboBox.Items.Add ("Malta");
            CountryComboBox.Items.Add ("Marshall Is.");
            CountryComboBox.Items.Add ("Martinique");
            CountryComboBox.Items.Add ("Mauritania");
            CountryComboBox.Items.Add ("Mauritius");
            CountryComboBox.Items.Add ("Mayotte");
            CountryComboBox.Items.Add ("Mexico");
            CountryComboBox.Items.Add ("Micronesia");
            CountryComboBox.Items.Add ("Moldova");
            CountryComboBox.Items.Add ("Monaco");
            CountryComboBox.Items.Add ("Mongolia");
            CountryComboBox.Items.Add ("Montserrat");
            CountryComboBox.Items.Add ("Morocco");
            CountryComboBox.Items.Add ("Mozambique");
            CountryComboBox.Items.Add ("Myanmar");
            CountryComboBox.Items.Add ("Namibia");
            CountryComboBox.Items.Add ("Nauru");
            CountryComboBox.Items.Add ("Nepal");
            CountryComboBox.Items.Add ("Netherlands");
            CountryComboBox.Items.Add ("Netherlands Antilles");
            CountryComboBox.Items.Add ("New Caledonia");
            CountryComboBox.Items.Add ("New Zealand");
            CountryComboBox.Items.Add ("Nicaragua");
            CountryComboBox.Items.Add ("Niger");
            CountryComboBox.Items.Add ("Nigeria");
            CountryComboBox.Items.Add ("Niue");
            CountryComboBox.Items.Add ("Norfolk Is.");
            CountryComboBox.Items.Add ("Northern Mariana Islands");
            CountryComboBox.Items.Add ("Norway");
            CountryComboBox.Items.Add ("Oman");
            CountryComboBox.Items.Add ("Pakistan");
            CountryComboBox.Items.Add ("Palau");
            CountryComboBox.Items.Add ("Panama");
            CountryComboBox.Items.Add ("Papua New Guinea");
            CountryComboBox.Items.Add ("Paraguay");
            CountryComboBox.Items.Add ("Peru");
            CountryComboBox.Items.Add ("Philippines");
            CountryComboBox.Items.Add ("Pitcairn");
            CountryComboBox.Items.Add ("Poland");
            CountryComboBox.Items.Add ("Portugal");
            CountryComboBox.Items.Add ("Puerto Rico");
            CountryComboBox.Items.Add ("PRI");
            CountryComboBox.Items.Add ("Puerto Rico");
            CountryComboBox.Items.Add ("Qatar");
            CountryComboBox.Items.Add ("Reunion");
            CountryComboBox.Items.Add ("Romania");
            CountryComboBox.Items.Add ("Russia");
            CountryComboBox.Items.Add ("Rwanda");
            CountryComboBox.Items.Add ("Saint Lucia");
            CountryComboBox.Items.Add ("Samoa");
            CountryComboBox.Items.Add ("San Marino");
            CountryComboBox.Items.Add ("Sao Tome/Principe");
            CountryComboBox.Items.Add ("Saudi Arabia");
            CountryComboBox.Items.Add ("Senegal");
            CountryComboBox.Items.Add ("Seychelles");
            CountryComboBox.Items.Add ("Sierra Leone");
            CountryComboBox.Items.Add ("Singapore");
            CountryComboBox.Items.Add ("Slovakia");
            CountryComboBox.Items.Add ("Slovenia");
            CountryComboBox.Items.Add ("Solomon Is.");
            CountryComboBox.Items.Add ("Somalia");
            CountryComboBox.Items.Add ("South Africa");
            CountryComboBox.Items.Add ("S. Georgia/S. Sandwich Is.");
            CountryComboBox.Items.Add ("Spain");
            CountryComboBox.Items.Add ("Sri Lanka");
            CountryComboBox.Items.Add ("St. Helena");
            CountryComboBox.Items.Add ("St. Pierre/Miquelon");
            CountryComboBox.Items.Add ("St. Kitts & Nevis");
            CountryComboBox.Items.Add ("St. Vincent");
            CountryComboBox.Items.Add ("Sudan");
            CountryComboBox.Items.Add ("Suriname");
            CountryComboBox.Items.Add ("Svalbard/Jan Mayen Is.");
            CountryComboBox.Items.Add ("Swaziland");
            CountryComboBox.Items.Add ("Sweden");
            CountryComboBox.Items.Add ("Switzerland");
            CountryComboBox.Items.Add ("Syria");
            CountryComboBox.Items.Add ("Taiwan");
            CountryComboBox.Items.Add ("Tajikistan");
            CountryComboBox.Items.Add ("Tanzania");
            CountryComboBox.Items.Add ("Thailand");
            CountryComboBox.Items.Add ("Togo");
            CountryComboBox.Items.Add ("Tokelau");
            CountryComboBox.Items.Add ("Tonga");
            CountryComboBox.Items.Add ("Trinidad & Tobago");
            CountryComboBox.Items.Add ("Tunisia");
            CountryComboBox.Items.Add ("Turkey");
            CountryComboBox.Items.Add ("Turkmenistan");
            CountryComboBox.Items.Add ("Turks and Caicos Is.");
            CountryComboBox.Items.Add ("Tuvula");
            CountryComboBox.Items.Add ("Uganda");
            CountryComboBox.Items.Add ("Ukraine");
            CountryComboBox.Items.Add ("United Arab Emirates");
            CountryComboBox.Items.Add ("United Kingdom");
            CountryComboBox.Items.Add ("Uruguay");
            CountryComboBox.Items.Add ("Uzbekistan");
            CountryComboBox.Items.Add ("Vanuatu");
            CountryComboBox.Items.Add ("Venezuela");
            CountryComboBox.Items.Add ("Viet Nam");
            CountryComboBox.Items.Add ("Virgin Is. (British)");
            CountryComboBox.Items.Add ("Virgin Is. (US)");
            CountryComboBox.Items.Add ("Wallis/Futuna Is.");
            CountryComboBox.Items.Add ("Yemen");
            CountryComboBox.Items.Add ("Yugoslavia");
            CountryComboBox.Items.Add ("Zaire");
            CountryComboBox.Items.Add ("Zambia");
            CountryComboBox.Items.Add ("Zimbabwe");

            // EndUpdate lets the box redraw once with all the items added since BeginUpdate.
            CountryComboBox.EndUpdate();
        }

        /// <summary>
        /// Runs when the form is first displayed. It turns on the handlers that check FormShownOnce
        /// and puts the cursor in the station name box.
        /// </summary>
        private void IdentifyStationStandardForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                FormShownOnce = true;
                StationNameTextBox.Select();
            } 
        }

        /// <summary>
        /// Shows how to enter coordinates in both formats, with sample values for each.
        /// </summary>
        private void LatLongInfoButton_Click(object sender, EventArgs e)
        {
            String InfoString =
"Latitude, in the default format, is defined as the number of degrees, in decimal form, north of the Equator. "
+ "Longitude is defined as the number of degrees, in decimal form, west of the Greenwich, England Prime Meridian, "
+ "entered as a negative number. For example, the coordinates for Chicago would be entered as 41.8999 for "
+ "Latitude and -87.6500 for Longitude.\r\n\r\n"
+ "In the alternate format, Latitude is defined as the number of degrees, and minutes in decimal form, "
+ "north or south of the equator. Longitude is defined as the number of degrees, and minutes in decimal form, "
+ "east or west of the Greenwich, England Prime Meridian, entered as a positive number. For example, the "
+ "coordinates for Chicago would be entered as 41d 50.9999' N and 87d 39.0001' W.";

            MessageBox.Show(InfoString, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Explains why altitude matters and gives sample altitudes in feet.
        /// </summary>
        private void AltitudeTipButton_Click(object sender, EventArgs e)
        {
            String InfoString =
"The level of Radiation detected by your Geiger counter is dependent upon your Altitude among other things. "
+ "Since a major constituent of background radiation is Cosmic Rays, the higher your altitude, the higher "
+ "your radiation level. So enter your Altitude on this Identify screen.\r\n\r\n"
+ "If you don't know the Altitude for your Location, feel free to estimate it or look it up online.\r\n\r\n"
+ "Some examples of Altitude: New York is about 30 feet, Chicago about 650 feet, Memphis 265 feet, Omaha "
+ "about 1,300 feet, Denver about 5,280 feet, Leadville, CO about 11,000 feet, Phoenix about 1,100 feet, "
+ "and San Francisco 128 feet.";

            MessageBox.Show(InfoString, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Fired when the user switches format, and also when the constructor sets the Text. Both
        /// fields are re-parsed from their current text and rewritten in the newly selected format.
        /// </summary>
        private void LatLongFormatComboBox_TextChanged(object sender, EventArgs e)
        {
            UpdateLatitudeDisplay();
            UpdateLongitudeDisplay();
        }

        /// <summary>
        /// Reads the latitude text in either format and rewrites it in the format the format box
        /// now shows. An empty field is filled with 90.000000 or its degree form.
        /// </summary>
        private void UpdateLatitudeDisplay()
        {
            // This check also stops the constructor's format setting from rewriting the field
            // before it has been filled.
            if (!FormShownOnce) { return; } // Do not change anything until form is fully up

            // The text is cut to 30 characters before parsing, the same limit OK uses.
            String TextValue = Utility.GetCleanUnicodeString(LatitudeTextBox.Text, 30);
            double DoubleValue = 90;
            TextValue = TextValue.Trim();
            if (TextValue.Length > 0)
            {
                if ((TextValue.Contains("'")) || (TextValue.Contains("\"")))
                {
                    // Looks like a degree value?
                    DoubleValue = Utility.GetLatFromDegreeMinSec(TextValue);
                }
                else
                {
                    // Decimal text that does not parse is left as typed, so that OK warns about it.
                    try { DoubleValue = double.Parse(TextValue); }
                    catch (Exception) { return; }
                }
            }

            // display value in requested format
            if ((LatLongFormatComboBox.Text) == "Degrees in Decimal")
            {
                // A decimal value is rewritten with six places, so typing 41.9 and leaving the
                // field shows 41.900000.
                LatitudeTextBox.Text = DoubleValue.ToString("N6");
            }
            else
            {
                // In the degree format, Utility produces the text that will later be parsed back
                // by GetLatFromDegreeMinSec.
                LatitudeTextBox.Text = Utility.ShowLatitudeInDegreeMinSec(DoubleValue);
            }
        }

        /// <summary>
        /// Works like UpdateLatitudeDisplay, using the longitude helpers. An empty field defaults
        /// to -180 and shows as -180.000000 or its degree form.
        /// </summary>
        private void UpdateLongitudeDisplay()
        {
            if (!FormShownOnce) { return; } // Do not change anything until form is fully up

            double DoubleValue = -180;
            String TextValue = Utility.GetCleanUnicodeString(LongitudeTextBox.Text, 30);
            TextValue = TextValue.Trim();
            if (TextValue.Length > 0)
            {
                if ((TextValue.Contains("'")) || (TextValue.Contains("\"")))
                {
                    // Looks like a degree value?
                    DoubleValue = Utility.GetLongFromDegreeMinSec(TextValue);
                }
                else
                {
                    // Unparseable decimal text is left as typed, so that OK warns about it.
                    try { DoubleValue = double.Parse(TextValue); }
                    catch (Exception) { return; }
                }
            }

            // display value in requested format
            if ((LatLongFormatComboBox.Text) == "Degrees in Decimal")
            {
                // Six decimal places, so -87.65 shows as -87.650000.
                LongitudeTextBox.Text = DoubleValue.ToString("N6");
            }
            else
            {
                LongitudeTextBox.Text = Utility.ShowLongitudeInDegreeMinSec(DoubleValue);
            }
        }

        /// <summary>
        /// Only the unit label changes. The number in the altitude box is not converted, so it is
        /// read in the new unit by OK and by the suggestion formula.
        /// </summary>
        private void DistanceComboBox_TextChanged(object sender, EventArgs e)
        {
            if (!FormShownOnce) { return; } // Do not change anything until form is fully up

            if (DistanceComboBox.Text.Trim() == "Metric")
            {
                AltitudeUnitLabel.Text = "meters";
            }
            else
            {
                AltitudeUnitLabel.Text = "feet";
            }
        }

        /// <summary>
        /// Normalizes the altitude when focus leaves it and refreshes the suggested CPM. For
        /// "1,300.6" the separator is removed, the value 1300.6 is parsed, and the box shows 1,301.
        /// </summary>
        private void AltitudeTextBox_Leave(object sender, EventArgs e)
        {
            double DoubleValue = 0;
            String TextValue = Utility.GetCleanUnicodeString (AltitudeTextBox.Text, 100);
            TextValue = TextValue.Trim();
            // An empty field becomes 0 and shows as "0".
            if (TextValue.Length > 0)
            {
                TextValue = TextValue.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
                // Unparseable text is left as typed and the suggestion is not recalculated. OK
                // then reports the error.
                try { DoubleValue = double.Parse(TextValue); }
                catch (Exception) { return; }
            }

            AltitudeTextBox.Text = DoubleValue.ToString("N0");
            UpdateCalculatedBaseCPM();
        }

        /// <summary>
        /// Reformats the latitude as soon as the user leaves the field.
        /// </summary>
        private void LatitudeTextBox_Leave(object sender, EventArgs e)
        {
            UpdateLatitudeDisplay();
        }

        /// <summary>
        /// Reformats the longitude as soon as the user leaves the field.
        /// </summary>
        private void LongitudeTextBox_Leave(object sender, EventArgs e)
        {
            UpdateLongitudeDisplay();
        }

        /// <summary>
        /// Tells the user that station name and registration key may both be left blank when
        /// running in simulation mode.
        /// </summary>
        private void StationHelpButton_Click(object sender, EventArgs e)
        {
            String InfoString =
"Enter the Station Name and Registration Key that were provided you on download or with a CD.\r\n\r\n"
+ "If you are just instead running the Program in Demonstration or Simulation mode only, you can leave "
+ "those fields blank.";

            MessageBox.Show(InfoString, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Asks for confirmation, then empties the key box and selects it. The stored registration
        /// is cleared right away, not when OK is pressed.
        /// </summary>
        private void NewRegistrationButton_Click(object sender, EventArgs e)
        {
            String InfoString =
"The program is already registered so it does not need to be changed unless you want to enter a _new_ "
+ "7 digit Registration Key if you need to register the program again (like if you want to register it on a "
+ "different computer). This is only for entering a _new_ 7 digit Registration Key that you have just got from "
+ "Torradex. The 7 digit Registration Key is a one-time key. The same key can not be used again to re-register "
+ "the program.\r\n\r\n"
+ "Do you want to enter a new 7 digit registration key?";

            // Any answer other than Yes leaves the box and the stored value unchanged.
            if (DialogResult.Yes != MessageBox.Show(InfoString, "GeigerGraph", MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question)) { return; }

            PasswordTextBox.Enabled = true;
            PasswordTextBox.Text = "";
            // Because this write happens before OK, closing with Cancel afterwards leaves the
            // stored registration empty.
            MForm.GlobalProps.SetRegistration("");
            PasswordTextBox.Select();
        }

        /// <summary>
        /// Shows the suggested baseline with group separators, or "N/A" when GetSuggestedBaseline
        /// returns less than 1. That happens for a model value under 1 or unparseable altitude
        /// text.
        /// </summary>
        private void UpdateCalculatedBaseCPM ()
        {
            int SuggestedBase = GetSuggestedBaseline ();
            if (SuggestedBase < 1)
            {
                // OK cannot parse "N/A". With an empty user box, that path ends at the 100
                // fallback.
                CalculatedCPMTextBox.Text = "N/A";
                return;
            }
            CalculatedCPMTextBox.Text = SuggestedBase.ToString ("N0");
        }

        /// <summary>
        /// Refreshes the suggestion each time focus leaves the model box, then shows a message
        /// explaining the value. The message appears on every exit, even if the model was not
        /// changed.
        /// </summary>
        private void GeigerModelsComboBox_Leave(object sender, EventArgs e)
        {
            UpdateCalculatedBaseCPM();
 
            String InfoString =
"Based on your chosen Geiger Model and selected Altitude, the program has suggested an Average CPM value for your Geiger Counter at your entered location. You may override this value, either now or later, if you derive a more accurate number. This CPM Average is used in the program to serve as a baseline for Radiation Alerts, so it is important that the entry here be accurate.";

            MessageBox.Show(InfoString, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Computes the suggested counts per minute from the model's value looked up by name and
        /// the altitude in feet. It returns 0 when the model value is below 1 or the altitude text
        /// cannot be parsed.
        /// </summary>
        private int GetSuggestedBaseline ()
        {
            String Value = GeigerModelsComboBox.Text.Trim();
            // The lookup uses the trimmed text shown in the model box, so it reflects the current
            // selection, not the stored setting.
            double ModelBaseline = MForm.GCounterForm.GModels.GetGeigerGammaByName(Value);
            if (ModelBaseline < 1) { return (0); }
            double AltitudeValue = 0;
            String TextValue = Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100);
            TextValue = TextValue.Trim();
            if (TextValue.Length > 0)
            {
                TextValue = TextValue.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
                // Failed parsing returns 0, which UpdateCalculatedBaseCPM shows as "N/A".
                try { AltitudeValue = double.Parse(TextValue); }
                catch (Exception) { return (0); }
            }

            // The formula works in feet. When the Distance box shows metric, the typed number
            // is treated as meters and multiplied by 3.2808, so 1,000 becomes 3,280.8. The unit
            // comes from the Distance box's current text, not from the stored setting.
            if (DistanceComboBox.Text.Trim() == "Metric")
            {
                // alt is in meters; convert to ft
                AltitudeValue = AltitudeValue * (100 / 30.48);  // convert meters to feet
            }

            // The result is the model value divided by 100, plus altitude in thousands of feet
            // times (0.9 + model value / 1000 / 1.3). For a model value of 2000 at 1000 ft: 20 + 1
            // × (0.9 + 1.538) = 22.44.
            double Result = (ModelBaseline / 100.0 + (((AltitudeValue / 1000.0) *
                (0.9 + (ModelBaseline / 1000.0) / 1.3))));

            // Rounded to the nearest whole count, so 22.44 returns 22. Casting to int afterwards
            // drops nothing further.
            return ((int)Math.Round(Result));
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds MainToolTip, which was created with it, so disposing
            // the container also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyStationStandardForm));
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.PersonMonitoringLabel = new System.Windows.Forms.Label();
            this.PersonMonitoringTextBox = new System.Windows.Forms.TextBox();
            this.CountryComboBox = new System.Windows.Forms.ComboBox();
            this.CountryLabel = new System.Windows.Forms.Label();
            this.USStateComboBox = new System.Windows.Forms.ComboBox();
            this.USStateLabel = new System.Windows.Forms.Label();
            this.CityLabel = new System.Windows.Forms.Label();
            this.CityTextBox = new System.Windows.Forms.TextBox();
            this.LatLongInfoButton = new System.Windows.Forms.Button();
            this.LongitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.LatitudeLabel = new System.Windows.Forms.Label();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.LatLongFormatComboBox = new System.Windows.Forms.ComboBox();
            this.LatLongFormatLabel = new System.Windows.Forms.Label();
            this.DistanceComboBox = new System.Windows.Forms.ComboBox();
            this.DistanceLabel = new System.Windows.Forms.Label();
            this.AltitudeTipButton = new System.Windows.Forms.Button();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeUnitLabel = new System.Windows.Forms.Label();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.GeigerModelsComboBox = new System.Windows.Forms.ComboBox();
            this.GeigerModelLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.ShowFormCheckBox = new System.Windows.Forms.CheckBox();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.StationNameLabel = new System.Windows.Forms.Label();
            this.StationNameTextBox = new System.Windows.Forms.TextBox();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.StationHelpButton = new System.Windows.Forms.Button();
            this.EnvironmentComboBox = new System.Windows.Forms.ComboBox();
            this.EnvironmentLabel = new System.Windows.Forms.Label();
            this.SuggestedLabel = new System.Windows.Forms.Label();
            this.UserEnteredCPMLabel = new System.Windows.Forms.Label();
            this.CalculatedCPMLabel = new System.Windows.Forms.Label();
            this.UserBaselineTextBox = new System.Windows.Forms.TextBox();
            this.CalculatedCPMTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(742, 114);
            this.GuideTextBox.TabIndex = 501;
            this.GuideTextBox.TabStop = false;
            // 
            // PersonMonitoringLabel
            // 
            this.PersonMonitoringLabel.AutoSize = true;
            this.PersonMonitoringLabel.Location = new System.Drawing.Point(4, 160);
            this.PersonMonitoringLabel.Name = "PersonMonitoringLabel";
            this.PersonMonitoringLabel.Size = new System.Drawing.Size(134, 18);
            this.PersonMonitoringLabel.TabIndex = 7;
            this.PersonMonitoringLabel.Text = "&Person Monitoring:";
            // 
            // PersonMonitoringTextBox
            // 
            this.PersonMonitoringTextBox.Location = new System.Drawing.Point(140, 158);
            this.PersonMonitoringTextBox.Name = "PersonMonitoringTextBox";
            this.PersonMonitoringTextBox.Size = new System.Drawing.Size(252, 23);
            this.PersonMonitoringTextBox.TabIndex = 8;
            // 
            // CountryComboBox
            // 
            this.CountryComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.CountryComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CountryComboBox.FormattingEnabled = true;
            this.CountryComboBox.Location = new System.Drawing.Point(80, 188);
            this.CountryComboBox.Name = "CountryComboBox";
            this.CountryComboBox.Size = new System.Drawing.Size(182, 25);
            this.CountryComboBox.TabIndex = 10;
            // 
            // CountryLabel
            // 
            this.CountryLabel.AutoSize = true;
            this.CountryLabel.Location = new System.Drawing.Point(4, 192);
            this.CountryLabel.Name = "CountryLabel";
            this.CountryLabel.Size = new System.Drawing.Size(64, 18);
            this.CountryLabel.TabIndex = 9;
            this.CountryLabel.Text = "Count&ry:";
            // 
            // USStateComboBox
            // 
            this.USStateComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.USStateComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.USStateComboBox.FormattingEnabled = true;
            this.USStateComboBox.Location = new System.Drawing.Point(604, 188);
            this.USStateComboBox.Name = "USStateComboBox";
            this.USStateComboBox.Size = new System.Drawing.Size(144, 25);
            this.USStateComboBox.TabIndex = 14;
            // 
            // USStateLabel
            // 
            this.USStateLabel.AutoSize = true;
            this.USStateLabel.Location = new System.Drawing.Point(496, 192);
            this.USStateLabel.Name = "USStateLabel";
            this.USStateLabel.Size = new System.Drawing.Size(108, 18);
            this.USStateLabel.TabIndex = 13;
            this.USStateLabel.Text = "&State/Province:";
            // 
            // CityLabel
            // 
            this.CityLabel.AutoSize = true;
            this.CityLabel.Location = new System.Drawing.Point(278, 192);
            this.CityLabel.Name = "CityLabel";
            this.CityLabel.Size = new System.Drawing.Size(37, 18);
            this.CityLabel.TabIndex = 11;
            this.CityLabel.Text = "Cit&y:";
            // 
            // CityTextBox
            // 
            this.CityTextBox.Location = new System.Drawing.Point(316, 188);
            this.CityTextBox.Name = "CityTextBox";
            this.CityTextBox.Size = new System.Drawing.Size(168, 23);
            this.CityTextBox.TabIndex = 12;
            // 
            // LatLongInfoButton
            // 
            this.LatLongInfoButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LatLongInfoButton.Location = new System.Drawing.Point(708, 220);
            this.LatLongInfoButton.Name = "LatLongInfoButton";
            this.LatLongInfoButton.Size = new System.Drawing.Size(42, 26);
            this.LatLongInfoButton.TabIndex = 21;
            this.LatLongInfoButton.Text = "&Info";
            this.LatLongInfoButton.UseVisualStyleBackColor = true;
            this.LatLongInfoButton.Click += new System.EventHandler(this.LatLongInfoButton_Click);
            // 
            // LongitudeLabel
            // 
            this.LongitudeLabel.AutoSize = true;
            this.LongitudeLabel.Location = new System.Drawing.Point(492, 224);
            this.LongitudeLabel.Name = "LongitudeLabel";
            this.LongitudeLabel.Size = new System.Drawing.Size(76, 18);
            this.LongitudeLabel.TabIndex = 19;
            this.LongitudeLabel.Text = "Lo&ngitude:";
            // 
            // LongitudeTextBox
            // 
            this.LongitudeTextBox.Location = new System.Drawing.Point(570, 220);
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            this.LongitudeTextBox.Size = new System.Drawing.Size(134, 23);
            this.LongitudeTextBox.TabIndex = 20;
            this.LongitudeTextBox.Leave += new System.EventHandler(this.LongitudeTextBox_Leave);
            // 
            // LatitudeLabel
            // 
            this.LatitudeLabel.AutoSize = true;
            this.LatitudeLabel.Location = new System.Drawing.Point(292, 224);
            this.LatitudeLabel.Name = "LatitudeLabel";
            this.LatitudeLabel.Size = new System.Drawing.Size(63, 18);
            this.LatitudeLabel.TabIndex = 17;
            this.LatitudeLabel.Text = "Latit&ude:";
            // 
            // LatitudeTextBox
            // 
            this.LatitudeTextBox.Location = new System.Drawing.Point(354, 220);
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            this.LatitudeTextBox.Size = new System.Drawing.Size(126, 23);
            this.LatitudeTextBox.TabIndex = 18;
            this.LatitudeTextBox.Leave += new System.EventHandler(this.LatitudeTextBox_Leave);
            // 
            // LatLongFormatComboBox
            // 
            this.LatLongFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LatLongFormatComboBox.FormattingEnabled = true;
            this.LatLongFormatComboBox.Location = new System.Drawing.Point(76, 220);
            this.LatLongFormatComboBox.Name = "LatLongFormatComboBox";
            this.LatLongFormatComboBox.Size = new System.Drawing.Size(198, 25);
            this.LatLongFormatComboBox.TabIndex = 16;
            this.LatLongFormatComboBox.TextChanged += new System.EventHandler(this.LatLongFormatComboBox_TextChanged);
            // 
            // LatLongFormatLabel
            // 
            this.LatLongFormatLabel.AutoSize = true;
            this.LatLongFormatLabel.Location = new System.Drawing.Point(4, 224);
            this.LatLongFormatLabel.Name = "LatLongFormatLabel";
            this.LatLongFormatLabel.Size = new System.Drawing.Size(69, 18);
            this.LatLongFormatLabel.TabIndex = 15;
            this.LatLongFormatLabel.Text = "&Lat/Long:";
            // 
            // DistanceComboBox
            // 
            this.DistanceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DistanceComboBox.FormattingEnabled = true;
            this.DistanceComboBox.Location = new System.Drawing.Point(88, 250);
            this.DistanceComboBox.Name = "DistanceComboBox";
            this.DistanceComboBox.Size = new System.Drawing.Size(121, 25);
            this.DistanceComboBox.TabIndex = 23;
            this.DistanceComboBox.TextChanged += new System.EventHandler(this.DistanceComboBox_TextChanged);
            // 
            // DistanceLabel
            // 
            this.DistanceLabel.AutoSize = true;
            this.DistanceLabel.Location = new System.Drawing.Point(4, 254);
            this.DistanceLabel.Name = "DistanceLabel";
            this.DistanceLabel.Size = new System.Drawing.Size(70, 18);
            this.DistanceLabel.TabIndex = 22;
            this.DistanceLabel.Text = "D&istance:";
            // 
            // AltitudeTipButton
            // 
            this.AltitudeTipButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AltitudeTipButton.Location = new System.Drawing.Point(466, 250);
            this.AltitudeTipButton.Name = "AltitudeTipButton";
            this.AltitudeTipButton.Size = new System.Drawing.Size(75, 26);
            this.AltitudeTipButton.TabIndex = 27;
            this.AltitudeTipButton.Text = "&Tip";
            this.AltitudeTipButton.UseVisualStyleBackColor = true;
            this.AltitudeTipButton.Click += new System.EventHandler(this.AltitudeTipButton_Click);
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(300, 250);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.Size = new System.Drawing.Size(100, 23);
            this.AltitudeTextBox.TabIndex = 25;
            this.AltitudeTextBox.Leave += new System.EventHandler(this.AltitudeTextBox_Leave);
            // 
            // AltitudeUnitLabel
            // 
            this.AltitudeUnitLabel.AutoSize = true;
            this.AltitudeUnitLabel.Location = new System.Drawing.Point(406, 254);
            this.AltitudeUnitLabel.Name = "AltitudeUnitLabel";
            this.AltitudeUnitLabel.Size = new System.Drawing.Size(37, 18);
            this.AltitudeUnitLabel.TabIndex = 26;
            this.AltitudeUnitLabel.Text = "Feet";
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.AutoSize = true;
            this.AltitudeLabel.Location = new System.Drawing.Point(228, 254);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(59, 18);
            this.AltitudeLabel.TabIndex = 24;
            this.AltitudeLabel.Text = "&Altitude:";
            // 
            // GeigerModelsComboBox
            // 
            this.GeigerModelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GeigerModelsComboBox.FormattingEnabled = true;
            this.GeigerModelsComboBox.Location = new System.Drawing.Point(112, 282);
            this.GeigerModelsComboBox.Name = "GeigerModelsComboBox";
            this.GeigerModelsComboBox.Size = new System.Drawing.Size(288, 25);
            this.GeigerModelsComboBox.TabIndex = 29;
            this.GeigerModelsComboBox.Leave += new System.EventHandler(this.GeigerModelsComboBox_Leave);
            // 
            // GeigerModelLabel
            // 
            this.GeigerModelLabel.AutoSize = true;
            this.GeigerModelLabel.Location = new System.Drawing.Point(4, 286);
            this.GeigerModelLabel.Name = "GeigerModelLabel";
            this.GeigerModelLabel.Size = new System.Drawing.Size(101, 18);
            this.GeigerModelLabel.TabIndex = 28;
            this.GeigerModelLabel.Text = "&Geiger Model:";
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(108, 380);
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(634, 23);
            this.OtherCriteriaTextBox.TabIndex = 38;
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.AutoSize = true;
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(4, 384);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(100, 18);
            this.OtherCriteriaLabel.TabIndex = 37;
            this.OtherCriteriaLabel.Text = "Oth&er Criteria:";
            // 
            // ShowFormCheckBox
            // 
            this.ShowFormCheckBox.AutoSize = true;
            this.ShowFormCheckBox.Location = new System.Drawing.Point(4, 414);
            this.ShowFormCheckBox.Name = "ShowFormCheckBox";
            this.ShowFormCheckBox.Size = new System.Drawing.Size(278, 22);
            this.ShowFormCheckBox.TabIndex = 39;
            this.ShowFormCheckBox.Text = "&Show this entry form again at start up.";
            this.ShowFormCheckBox.UseVisualStyleBackColor = true;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(92, 444);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 41;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(4, 444);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 40;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(376, 448);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(62, 18);
            this.VersionLabel.TabIndex = 43;
            this.VersionLabel.Text = "Version:";
            // 
            // StationNameLabel
            // 
            this.StationNameLabel.AutoSize = true;
            this.StationNameLabel.Location = new System.Drawing.Point(4, 132);
            this.StationNameLabel.Name = "StationNameLabel";
            this.StationNameLabel.Size = new System.Drawing.Size(102, 18);
            this.StationNameLabel.TabIndex = 1;
            this.StationNameLabel.Text = "Station Name:";
            // 
            // StationNameTextBox
            // 
            this.StationNameTextBox.Location = new System.Drawing.Point(108, 128);
            this.StationNameTextBox.Name = "StationNameTextBox";
            this.StationNameTextBox.Size = new System.Drawing.Size(150, 23);
            this.StationNameTextBox.TabIndex = 2;
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(392, 128);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(284, 23);
            this.PasswordTextBox.TabIndex = 4;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(272, 132);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(120, 18);
            this.PasswordLabel.TabIndex = 3;
            this.PasswordLabel.Text = "Registration Key:";
            // 
            // StationHelpButton
            // 
            this.StationHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StationHelpButton.Location = new System.Drawing.Point(684, 128);
            this.StationHelpButton.Name = "StationHelpButton";
            this.StationHelpButton.Size = new System.Drawing.Size(64, 26);
            this.StationHelpButton.TabIndex = 5;
            this.StationHelpButton.Text = "&Help";
            this.StationHelpButton.UseVisualStyleBackColor = true;
            this.StationHelpButton.Click += new System.EventHandler(this.StationHelpButton_Click);
            // 
            // EnvironmentComboBox
            // 
            this.EnvironmentComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.EnvironmentComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.EnvironmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EnvironmentComboBox.FormattingEnabled = true;
            this.EnvironmentComboBox.Location = new System.Drawing.Point(106, 348);
            this.EnvironmentComboBox.Name = "EnvironmentComboBox";
            this.EnvironmentComboBox.Size = new System.Drawing.Size(234, 25);
            this.EnvironmentComboBox.TabIndex = 36;
            // 
            // EnvironmentLabel
            // 
            this.EnvironmentLabel.AutoSize = true;
            this.EnvironmentLabel.Location = new System.Drawing.Point(4, 352);
            this.EnvironmentLabel.Name = "EnvironmentLabel";
            this.EnvironmentLabel.Size = new System.Drawing.Size(95, 18);
            this.EnvironmentLabel.TabIndex = 35;
            this.EnvironmentLabel.Text = "Environment:";
            // 
            // SuggestedLabel
            // 
            this.SuggestedLabel.AutoSize = true;
            this.SuggestedLabel.Location = new System.Drawing.Point(302, 318);
            this.SuggestedLabel.Name = "SuggestedLabel";
            this.SuggestedLabel.Size = new System.Drawing.Size(82, 18);
            this.SuggestedLabel.TabIndex = 31;
            this.SuggestedLabel.Text = "Suggested:";
            // 
            // UserEnteredCPMLabel
            // 
            this.UserEnteredCPMLabel.AutoSize = true;
            this.UserEnteredCPMLabel.Location = new System.Drawing.Point(492, 318);
            this.UserEnteredCPMLabel.Name = "UserEnteredCPMLabel";
            this.UserEnteredCPMLabel.Size = new System.Drawing.Size(99, 18);
            this.UserEnteredCPMLabel.TabIndex = 33;
            this.UserEnteredCPMLabel.Text = "User Entered:";
            // 
            // CalculatedCPMLabel
            // 
            this.CalculatedCPMLabel.AutoSize = true;
            this.CalculatedCPMLabel.Location = new System.Drawing.Point(4, 318);
            this.CalculatedCPMLabel.Name = "CalculatedCPMLabel";
            this.CalculatedCPMLabel.Size = new System.Drawing.Size(294, 18);
            this.CalculatedCPMLabel.TabIndex = 30;
            this.CalculatedCPMLabel.Text = "Baseline Average CPM (Counts per Minute)";
            // 
            // UserBaselineTextBox
            // 
            this.UserBaselineTextBox.Location = new System.Drawing.Point(592, 314);
            this.UserBaselineTextBox.Name = "UserBaselineTextBox";
            this.UserBaselineTextBox.Size = new System.Drawing.Size(86, 23);
            this.UserBaselineTextBox.TabIndex = 34;
            // 
            // CalculatedCPMTextBox
            // 
            this.CalculatedCPMTextBox.Location = new System.Drawing.Point(384, 314);
            this.CalculatedCPMTextBox.Name = "CalculatedCPMTextBox";
            this.CalculatedCPMTextBox.ReadOnly = true;
            this.CalculatedCPMTextBox.Size = new System.Drawing.Size(86, 23);
            this.CalculatedCPMTextBox.TabIndex = 32;
            // 
            // IdentifyStationStandardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(756, 479);
            this.Controls.Add(this.SuggestedLabel);
            this.Controls.Add(this.UserEnteredCPMLabel);
            this.Controls.Add(this.CalculatedCPMLabel);
            this.Controls.Add(this.UserBaselineTextBox);
            this.Controls.Add(this.CalculatedCPMTextBox);
            this.Controls.Add(this.EnvironmentComboBox);
            this.Controls.Add(this.EnvironmentLabel);
            this.Controls.Add(this.StationHelpButton);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.StationNameTextBox);
            this.Controls.Add(this.StationNameLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ShowFormCheckBox);
            this.Controls.Add(this.OtherCriteriaTextBox);
            this.Controls.Add(this.OtherCriteriaLabel);
            this.Controls.Add(this.GeigerModelsComboBox);
            this.Controls.Add(this.GeigerModelLabel);
            this.Controls.Add(this.AltitudeTipButton);
            this.Controls.Add(this.AltitudeTextBox);
            this.Controls.Add(this.AltitudeUnitLabel);
            this.Controls.Add(this.AltitudeLabel);
            this.Controls.Add(this.DistanceComboBox);
            this.Controls.Add(this.DistanceLabel);
            this.Controls.Add(this.LatLongFormatComboBox);
            this.Controls.Add(this.LatLongFormatLabel);
            this.Controls.Add(this.LatLongInfoButton);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LongitudeTextBox);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.LatitudeTextBox);
            this.Controls.Add(this.USStateComboBox);
            this.Controls.Add(this.USStateLabel);
            this.Controls.Add(this.CityLabel);
            this.Controls.Add(this.CityTextBox);
            this.Controls.Add(this.CountryComboBox);
            this.Controls.Add(this.CountryLabel);
            this.Controls.Add(this.PersonMonitoringLabel);
            this.Controls.Add(this.PersonMonitoringTextBox);
            this.Controls.Add(this.GuideTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "IdentifyStationStandardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Identify Monitoring Station";
            this.Shown += new System.EventHandler(this.IdentifyStationStandardForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
