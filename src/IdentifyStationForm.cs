/*
 * Shows and edits the monitoring station's identity: station name, registration key, location,
 * altitude, unit choices, contact details and Geiger counter model. All of it is read from and
 * written back to MForm.GlobalProps. The constructor fills each control from the stored settings,
 * shows the stored altitude in feet when the English unit is chosen, and computes a suggested
 * baseline CPM from the model and altitude. While the form is open, Leave and TextChanged handlers
 * reformat coordinates and altitude, run a city lookup when the state box is left, and show
 * reminders. OKButton_Click checks the entries, writes them back with altitude in meters, and may
 * open further screens. FormShownOnce and FormIsClosing keep handlers from reacting to the
 * constructor's own assignments or to the form closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
   {
   /// <summary>
   /// A modal data-entry form for the station's settings. Its only link to the rest of the program
   /// is the MainForm passed to the constructor.
   /// </summary>
   public class IdentifyStationForm : Form
      {
      /// <summary>
      /// Owning main form. GlobalProps is read in the constructor and written in OKButton_Click,
      /// and the form also reaches the Geiger model list, city data and main-form helpers through
      /// it.
      /// </summary>
      private MainForm MForm;
      /// <summary>
      /// Stays false until the first Shown event. LatLongFormatComboBox_TextChanged and both
      /// coordinate display methods return early while it is false, so the Text assignments in the
      /// constructor do not reformat the boxes.
      /// </summary>
      private bool FormShownOnce = false;
      /// <summary>
      /// Set in FormClosing and never cleared. USStateComboBox_Leave checks it so that a Leave
      /// raised while the form closes does not start a city search and its message boxes.
      /// </summary>
      private bool FormIsClosing = false;
      /// <summary>
      /// The model selected when the list was loaded, or "None" for a station whose name ends in
      /// "Remote". OKButton_Click compares the final choice with it to decide whether the Geiger
      /// configuration screen is needed.
      /// </summary>
      private string OldGeigerModel = "";
      /// <summary>
      /// The model shown when the model box last gained focus. GeigerModelsComboBox_Leave compares
      /// against it to see whether the user switched models during that visit.
      /// </summary>
      private string PreviousGeigerModel = "";

      /// <summary>
      /// Order matters here. InitializeComponent must run first because every later line uses its
      /// controls. The state and country lists are filled before their Text is set. The altitude
      /// box is filled before SetupGeigerModels and UpdateCalculatedBaseCPM, because the suggestion
      /// reads both the model box and the altitude box.
      /// </summary>
      public IdentifyStationForm(MainForm UseForm)
         {
         InitializeComponent();

         MForm = UseForm;
         VersionLabel.Text = "Version: " + MForm.GetVersionString();

         SetGuideText();
         SetupStatesComboBox();  // loads state names
         SetupCountryComboBox();
         SetupToolTips();

         // The join checkbox starts from the stored flag, but the next check forces it on when the
         // registration key is short. For example, an empty key has length 0, so the box is
         // checked.
         SendToServerCheckBox.Checked = MForm.GlobalProps.GetHasJoinedCysaNia();

         if (MForm.GlobalProps.GetRegistration().Length < 10)
            {
            SendToServerCheckBox.Checked = true;
            } // End If

         // The unit choice also sets the unit label, so the altitude number loaded below is shown
         // with the matching unit.
         DistanceComboBox.Items.Clear();
         DistanceComboBox.Items.Add("English");
         DistanceComboBox.Items.Add("Metric");
         if (MForm.GlobalProps.GetDistanceIsMetric())
            {
            DistanceComboBox.Text = "Metric";
            AltitudeUnitLabel.Text = "meters";
            }
         else
            {
            DistanceComboBox.Text = "English";
            AltitudeUnitLabel.Text = "feet";
            } // End If

         // Setting LatLongFormatComboBox.Text here raises TextChanged, but the handler returns at
         // once because FormShownOnce is still false.
         LatLongFormatComboBox.Items.Clear();
         LatLongFormatComboBox.Items.Add("Degrees and Minutes");
         LatLongFormatComboBox.Items.Add("Degrees in Decimal");
         if (MForm.GlobalProps.GetLatLongIsDecimal())
            LatLongFormatComboBox.Text = "Degrees in Decimal";
         else LatLongFormatComboBox.Text = "Degrees and Minutes";

         // Out-of-range stored coordinates are replaced before display. A longitude of 200 becomes
         // -180, and a latitude of -95 becomes 90. These are the same fallbacks OKButton_Click
         // saves when a box is left empty.
         double ULongitude = MForm.GetLongitude();
         double ULatitude = MForm.GetLatitude();

         if (Math.Abs(ULongitude) > 180) ULongitude = -180;
         if (Math.Abs(ULatitude) > 90) ULatitude = 90;

         // Decimal format uses six places, for example 41.85 shown as "41.850000". The other
         // format goes through the Utility degree-and-minute formatters.
         if (MForm.GlobalProps.GetLatLongIsDecimal())
            {
            LatitudeTextBox.Text = ULatitude.ToString("N6");
            LongitudeTextBox.Text = ULongitude.ToString("N6");
            }
         else
            {
            LongitudeTextBox.Text = Utility.ShowLongitudeInDegreeMinSec(ULongitude);
            LatitudeTextBox.Text = Utility.ShowLatitudeInDegreeMinSec(ULatitude);
            } // End If

         // The environment box is a drop-down list, so its items must exist before its Text is set
         // further below.
         EnvironmentComboBox.Items.Clear();
         EnvironmentComboBox.Items.Add("Indoor");
         EnvironmentComboBox.Items.Add("Outdoor");
         EnvironmentComboBox.Items.Add("Indoor/Outdoor");
         EnvironmentComboBox.Items.Add("Mobile");

         PersonMonitoringTextBox.Text = MForm.GlobalProps.GetPersonMonitoring();
         EMailTextBox.Text = MForm.GlobalProps.GetEMail();
         PhoneTextBox.Text = MForm.GlobalProps.GetPhone();

         CityTextBox.Text = MForm.GlobalProps.GetCity();
         CountryComboBox.Text = MForm.GlobalProps.GetCountry();
         USStateComboBox.Text = MForm.GlobalProps.GetStateProvince();

         // The stored altitude is in meters. For the English unit it is multiplied by feet per
         // meter and rounded, for example 200 m becomes 656.17 and then 656. OKButton_Click
         // divides by the same factor when saving.
         double UAltitude = MForm.GetAltitude();
         if (MForm.GlobalProps.GetDistanceIsMetric() == false)
            {
            UAltitude = UAltitude*3.280839895013123;
            } // End If

         int IntegerAltitude = (int)Math.Round(UAltitude);

         // "N0" adds the culture's group separator, for example "1,300" under en-US. Every parser
         // of this box strips that separator before calling double.Parse.
         AltitudeTextBox.Text = IntegerAltitude.ToString("N0");

         String Rgs;
         Rgs = MForm.GlobalProps.GetRegistration();

         PasswordTextBox.Text = Rgs;

         PasswordTextBox.Enabled = true;
         StationNameTextBox.Text = MForm.GlobalProps.GetStationName();
         OtherCriteriaTextBox.Text = MForm.GlobalProps.GetOtherCriteria();
         EnvironmentComboBox.Text = MForm.GlobalProps.GetRNEnvironment();

         if (MForm.GlobalProps.GetShowIdentifyFormAtStartup())
            {
            ShowFormCheckBox.Checked = true;
            }
         else ShowFormCheckBox.Checked = false;

         // A stored baseline of zero or less leaves the box blank. At OK a blank box takes the
         // suggested value instead.
         int IntegerUserBaseline;
         IntegerUserBaseline = MForm.GlobalProps.GetFixedUserBaseline();
         if (IntegerUserBaseline > 0)
            {
            UserBaselineTextBox.Text = IntegerUserBaseline.ToString("N0");
            }
         else UserBaselineTextBox.Text = "";

         // The suggestion needs the model box filled, so SetupGeigerModels must run before
         // UpdateCalculatedBaseCPM.
         SetupGeigerModels();
         UpdateCalculatedBaseCPM();
         } // End Constructor

      /// <summary>
      /// The shared tooltip is used by several Leave handlers. These delays apply when a control's
      /// own tooltip hovers; explicit Show calls pass their own 10000 ms duration.
      /// </summary>
      private void SetupToolTips()
         {
         // Setup Tooltip stuff.
         MainToolTip.AutoPopDelay = 5000;
         MainToolTip.InitialDelay = 1000;
         MainToolTip.ReshowDelay = 500;
         MainToolTip.OwnerDraw = false;
         MainToolTip.IsBalloon = true;
         }

      /// <summary>
      /// Sorting is turned off while items are added inside BeginUpdate and EndUpdate, then turned
      /// on once at the end. The list is therefore sorted in one pass, not re-sorted after each
      /// insert.
      /// </summary>
      private void SetupGeigerModels()
         {
         // loads models list
         GeigerModelsComboBox.Sorted = false;
         GeigerModelsComboBox.Items.Clear();
         GeigerModelsComboBox.BeginUpdate();
         List<string> OurList;
         OurList = MForm.GCounterForm.GModels.GetModelsList();

         foreach (string GModel in OurList)
            {
            GeigerModelsComboBox.Items.Add(GModel);
            } // End For
         GeigerModelsComboBox.EndUpdate();
         GeigerModelsComboBox.Sorted = true;
         // OldGeigerModel records the stored model here, before any user change, so that OK can
         // tell whether the model was switched.
         OldGeigerModel = MForm.GlobalProps.GetGeigerModel();
         GeigerModelsComboBox.Text = OldGeigerModel;

         // A station name ending in "Remote" forces both the shown model and OldGeigerModel to
         // "None".
         if (MForm.GlobalProps.GetStationName().EndsWith("Remote"))
            {
            // Cannot contain a detector
            GeigerModelsComboBox.Text = "None";
            OldGeigerModel = "None";
            } // End If
         }

      /// <summary>
      /// Fills the read-only guide box at the top of the form. The text has no effect on saved
      /// data.
      /// </summary>
      private void SetGuideText()
         {
         String UGuideText;
         UGuideText = "This program incorporates various ways to make permanent records of your monitored Radiation data. Use this entry form to identify those records by the \"Person Monitoring\", along with \"City, State, Country\", \"Altitude\", and \"Geiger Counter Model\" used.  Since the Radiation level recorded is dependent upon the latter three factors, by specifying them, any record of monitoring that you make will be thus identified.\r\n\r\nAlso, if you have the Network version of GeigerGraph, your City and State will be needed to determine your Latitude and Longitude coordinates for placing your Monitoring Station on the Radiation Map built into the program.\r\n\r\nFor Network version users, the \"Station Name\" and \"Registration Key\" are required to use this program and to share Radiation data over the Internet or a LAN as part of a Radiation Network.\r\n\r\nUse the additional field called \"Other Criteria\" to enter any other variable that you feel is pertinent to your analysis.";

         GuideTextBox.Text = UGuideText;
         }

      /// <summary>
      /// Reads, checks and saves every field, in order. Each of the three parse failures
      /// (longitude, latitude, altitude) returns early, and settings written before that point stay
      /// written. Those are the format, unit, join flag, baseline and, for later failures, the
      /// coordinates. The form stays open so the user can correct the box that was selected.
      /// </summary>
      private void OKButton_Click(object sender, EventArgs e)
         {
         String UMessageText;

         // At subscription level 10 or above, leaving the join box unchecked asks for
         // confirmation. Answering No returns before anything is saved.
         if (MForm.GetSubscriptionLevel() >= 10)
            {
            if (!SendToServerCheckBox.Checked)
               {
               // Powerful version
               UMessageText = "If you leave the \"Join Radiation Network\" checkbox unchecked then " +
                              "no information will be sent to the Radiation Network server. You will not be able " +
                              "to see other stations on the map and other stations will not be able to see your station." +
                              "\r\n\r\n" + "Continue without joining the Radiation Network?";
               if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show(UMessageText, "GeigerGraph",
                                                                            MessageBoxButtons.YesNo,
                                                                            MessageBoxIcon.Question))
                  {
                  return;
                  } // End If

               } // End If

            } // End If

         // Save Lat/Long format.
         if (LatLongFormatComboBox.Text.Trim() == "Degrees in Decimal")
            {
            MForm.GlobalProps.SetLatLongIsDecimal(true);
            }
         else MForm.GlobalProps.SetLatLongIsDecimal(false);

         // Save Distance format.
         if (DistanceComboBox.Text.Trim() == "Metric")
            {
            AltitudeUnitLabel.Text = "meters";
            MForm.GlobalProps.SetDistanceIsMetric(true);
            }
         else
            {
            AltitudeUnitLabel.Text = "feet";
            MForm.GlobalProps.SetDistanceIsMetric(false);
            } // End If

         MForm.GlobalProps.SetHasJoinedCysaNia(SendToServerCheckBox.Checked);

         // A blank user baseline takes the suggested text. When that text is "N/A", the parse
         // below fails and the baseline falls back to 100.
         if (UserBaselineTextBox.Text.Trim() == "")
            {
            UserBaselineTextBox.Text = CalculatedCPMTextBox.Text;
            }

         string UBSX = UserBaselineTextBox.Text;
         UBSX = UBSX.Replace(",", "");
         int UBase = 100;
         try
            {
            // double.Parse accepts the current culture's thousands separators, so "1,200" under
            // en-US gives 1200, and "123.6" rounds to 124.
            UBase = (int)Math.Round(double.Parse(UserBaselineTextBox.Text));
            }
         catch (Exception)
            {
            UBase = 100;
            } // End Try

         // A user value below half the suggestion is replaced by the suggestion. For example, with
         // a suggestion of 20 an entry of 8 is below 10, so 20 is saved. With no suggestion (0)
         // this step is skipped.
         int SuggestedBaseline = GetSuggestedBaseline();
         if (SuggestedBaseline > 1)
            {
            if (UBase < (double)SuggestedBaseline*0.5)
               {
               UBase = SuggestedBaseline;
               } // End If
            } // End If

         // Values under 5 become 100, which also catches 0 and negative entries. For example, "3"
         // with no suggestion is saved as 100.
         if (UBase < 5) UBase = 100;
         MForm.GlobalProps.SetUserBaseline(UBase); // must save new value.  

         // Longitude
         double ULong = -180;
         string StrLng = Utility.GetCleanUnicodeString(LongitudeTextBox.Text, 30);
         StrLng = StrLng.Trim();
         if (StrLng.Length > 0)
            {
            // Text holding an apostrophe or double quote is read as degrees and minutes. Anything
            // else must parse as a decimal number. An empty box keeps -180 and saves it without
            // any message.
            if (StrLng.Contains("'") || StrLng.Contains("\""))
               {
               // Old-fashioned way
               ULong = Utility.GetLongFromDegreeMinSec(StrLng);
               }
            else
               {
               try
                  {
                  ULong = double.Parse(StrLng);
                  }
               catch (Exception)
                  {
                  MessageBox.Show("The longitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
                  LongitudeTextBox.Select();
                  return;
                  } // End Try
               } // End If
            } // End If
         MForm.GlobalProps.SetLongitude(ULong);

         // Latitude
         string StrLat = Utility.GetCleanUnicodeString(LatitudeTextBox.Text, 30);
         // Same rules as longitude, but an empty box saves 90.
         double ULat = 90;
         StrLat = StrLat.Trim();
         if (StrLat.Length > 0)
            {
            if (StrLat.Contains("'") || StrLat.Contains("\""))
               {
               // Old-fashioned way
               ULat = Utility.GetLatFromDegreeMinSec(StrLat);
               }
            else
               {
               try
                  {
                  ULat = double.Parse(StrLat);
                  }
               catch (Exception)
                  {
                  MessageBox.Show("The latitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
                  LatitudeTextBox.Select();
                  return;
                  } // End Try
               } // End If
            } // End If
         MForm.GlobalProps.SetLatitude(ULat);

         // Altitude
         double UAltitude = 0;
         string StrAlt = Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100);
         StrAlt = StrAlt.Trim();
         if (StrAlt.Length > 0)
            {
            // The group separator written by "N0" formatting is removed first, so "1,300" parses
            // as 1300.
            StrAlt = StrAlt.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
            try
               {
               UAltitude = double.Parse(StrAlt);
               }
            catch (Exception)
               {
               MessageBox.Show("The altitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
               AltitudeTextBox.Select();

               return;
               } // End Try
            } // End If

         // The number typed is in feet when the English unit is chosen. It is stored in meters,
         // for example 1300 ft / 3.2808 = 396.24 m.
         if (MForm.GlobalProps.GetDistanceIsMetric() == false)
            {
            // Convert back from Feet to Meters
            UAltitude = UAltitude/3.280839895013123;
            } // End If

         MForm.GlobalProps.SetAltitude(UAltitude);

         // The free-text fields go through Utility.GetCleanUnicodeString before being stored. Each
         // call passes its own number as the second argument.
         MForm.GlobalProps.SetPersonMonitoring(Utility.GetCleanUnicodeString(PersonMonitoringTextBox.Text, 100));
         MForm.GlobalProps.SetEMail(Utility.GetCleanUnicodeString(EMailTextBox.Text, 100));
         MForm.GlobalProps.SetPhone(Utility.GetCleanUnicodeString(PhoneTextBox.Text, 100));
         MForm.GlobalProps.SetCity(Utility.GetCleanUnicodeString(CityTextBox.Text, 100));
         MForm.GlobalProps.SetCountry(Utility.GetCleanUnicodeString(CountryComboBox.Text, 100));
         MForm.GlobalProps.SetStateProvince(Utility.GetCleanUnicodeString(USStateComboBox.Text, 100));


         String UPassword;

         UPassword = Utility.GetCleanUnicodeString(PasswordTextBox.Text, 1000);

         MForm.GlobalProps.SetRegistration(UPassword);
         // The station name is cleaned again here, with the same call StationNameTextBox_Leave
         // uses, so a name typed without leaving the box is still stored cleaned.
         MForm.GlobalProps.SetStationName(Utility.CleanStationName(StationNameTextBox.Text));
         MForm.GlobalProps.SetOtherCriteria(Utility.GetCleanUnicodeString(OtherCriteriaTextBox.Text, 1000));

         MForm.GlobalProps.SetRNEnvironment(Utility.GetCleanUnicodeString(EnvironmentComboBox.Text, 100));

         MForm.GlobalProps.SetShowIdentifyFormAtStartup(ShowFormCheckBox.Checked);

         // The model is stored before the "Other" check. Any model added through
         // AddGeigerModelForm therefore does not replace the stored choice.
         string UGModel = Utility.CleanAsciiTextField(GeigerModelsComboBox.Text, false).Trim();
         MForm.GlobalProps.SetGeigerModel2(UGModel);
         // Check if "Other" option was chosen
         if (UGModel == "Other")
            {
            // show  Add Model form                         
            UMessageText = "You have selected the model named \"Other\". Would you like to add a " +
                             "new geiger model to the list of geiger models now?";
            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(UMessageText, "GeigerGraph",
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question))
               {
               // The add-model form is modal and disposed as soon as it closes.
               using (var AddGModelForm = new AddGeigerModelForm(MForm))
                  {
                  AddGModelForm.ShowDialog();
                  }
               }
            }

         // The Geiger counter form is told to reload its model after the new model has been
         // stored.
         MForm.GCounterForm.UpdateGeigerModel();
         // An empty model, or a model that differs from the one loaded (for example "None" changed
         // to a real model), leads to the configuration screen outside demo mode. This form is
         // hidden first and closes after ShowConfigureGeigerScreen returns.
         if ((UGModel == "") || (OldGeigerModel != UGModel))
            {
            // Switched Geiger Counter  
            // Get user's specifics on the CPM/RPM response of this counter.
            if (!MForm.GetIsInDemoModeNoMessage())
               {
               this.Hide();
               MForm.ShowConfigureGeigerScreen();
               } // End If

            } // End If
         Close();
         }

      /// <summary>
      /// Closes without copying any edited field into GlobalProps; only OKButton_Click does that
      /// copy.
      /// </summary>
      private void ACancelButton_Click(object sender, EventArgs e)
         {
         Close();
         }

      /// <summary>
      /// Fills the state box with two-letter codes. Sorting is suspended while adding and applied
      /// once at the end, as in SetupGeigerModels.
      /// </summary>
      private void SetupStatesComboBox()
         {
         USStateComboBox.Sorted = false;
         USStateComboBox.Items.Clear();
         USStateComboBox.BeginUpdate();
         USStateComboBox.Items.Add("AL");
         USStateComboBox.Items.Add("AK");
         USStateComboBox.Items.Add("AZ");
         USStateComboBox.Items.Add("AR");
         USStateComboBox.Items.Add("CA");
         USStateComboBox.Items.Add("CO");
         USStateComboBox.Items.Add("CT");
         USStateComboBox.Items.Add("DE");
         USStateComboBox.Items.Add("DC");
         USStateComboBox.Items.Add("FL");
         USStateComboBox.Items.Add("GA");
         USStateComboBox.Items.Add("HI");
         USStateComboBox.Items.Add("ID");
         USStateComboBox.Items.Add("IL");
         USStateComboBox.Items.Add("IN");
         USStateComboBox.Items.Add("IA");
         USStateComboBox.Items.Add("KS");
         USStateComboBox.Items.Add("KY");
         USStateComboBox.Items.Add("LA");
         USStateComboBox.Items.Add("ME");
         USStateComboBox.Items.Add("MD");
         USStateComboBox.Items.Add("MA");
         USStateComboBox.Items.Add("MI");
         USStateComboBox.Items.Add("MN");
         USStateComboBox.Items.Add("MS");
         USStateComboBox.Items.Add("MO");
         USStateComboBox.Items.Add("MT");
         USStateComboBox.Items.Add("NE");
         USStateComboBox.Items.Add("NV");
         USStateComboBox.Items.Add("NH");
         USStateComboBox.Items.Add("NJ");
         USStateComboBox.Items.Add("NM");
         USStateComboBox.Items.Add("NY");
         USStateComboBox.Items.Add("NC");
         USStateComboBox.Items.Add("ND");
         USStateComboBox.Items.Add("OH");
         USStateComboBox.Items.Add("OK");
         USStateComboBox.Items.Add("OR");
         USStateComboBox.Items.Add("PA");
         USStateComboBox.Items.Add("RI");
         USStateComboBox.Items.Add("SC");
         USStateComboBox.Items.Add("SD");
         USStateComboBox.Items.Add("TN");
         USStateComboBox.Items.Add("TX");
         USStateComboBox.Items.Add("UT");
         USStateComboBox.Items.Add("VT");
         USStateComboBox.Items.Add("VA");
         USStateComboBox.Items.Add("WA");
         USStateComboBox.Items.Add("WV");
         USStateComboBox.Items.Add("WI");
         USStateComboBox.Items.Add("WY");
         USStateComboBox.Items.Add("PR");
         USStateComboBox.Items.Add("VI");

         USStateComboBox.EndUpdate();
         USStateComboBox.Sorted = true;
         }


      /// <summary>
      /// Sorted is turned off and never turned back on, so the list keeps insertion order with
      /// "United States" at the top.
      /// </summary>
      private void SetupCountryComboBox()
         {
         CountryComboBox.Sorted = false;
         CountryComboBox.Items.Clear();
         CountryComboBox.BeginUpdate();
         CountryComboBox.Items.Add("United States");
         CountryComboBox.Items.Add("Afghanistan");
         CountryComboBox.Items.Add("Albania");
         CountryComboBox.Items.Add("Algeria");
         CountryComboBox.Items.Add("Am. Samoa");
         CountryComboBox.Items.Add("Andorra");
         CountryComboBox.Items.Add("Angola");
         CountryComboBox.Items.Add("Anguilla");
         CountryComboBox.Items.Add("Antartica");
         CountryComboBox.Items.Add("Antigua & Barbuda");
         CountryComboBox.Items.Add("Argentina");
         CountryComboBox.Items.Add("Armenia");
         CountryComboBox.Items.Add("Aruba");
         CountryComboBox.Items.Add("Australia");
         CountryComboBox.Items.Add("Austria");
         CountryComboBox.Items.Add("Azerbaijan");
         CountryComboBox.Items.Add("Bahamas");
         CountryComboBox.Items.Add("Bahrain");
         CountryComboBox.Items.Add("Bangladesh");
         CountryComboBox.Items.Add("Barbados");
         CountryComboBox.Items.Add("Belarus");
         CountryComboBox.Items.Add("Belgium");
         CountryComboBox.Items.Add("Belize");
         CountryComboBox.Items.Add("Benin");
         CountryComboBox.Items.Add("Bermuda");
         CountryComboBox.Items.Add("Bhutan");
         CountryComboBox.Items.Add("Bolivia");
         CountryComboBox.Items.Add("Bosnia And Herzegovina");
         CountryComboBox.Items.Add("Botswana");
         CountryComboBox.Items.Add("Bouvet Island");
         CountryComboBox.Items.Add("Brazil");
         CountryComboBox.Items.Add("Brunei");
         CountryComboBox.Items.Add("Bulgaria");
         CountryComboBox.Items.Add("Burkina Faso");
         CountryComboBox.Items.Add("Burundi");
         CountryComboBox.Items.Add("Cambodia");
         CountryComboBox.Items.Add("Cameroon");
         CountryComboBox.Items.Add("Canada");
         CountryComboBox.Items.Add("Cape Verde");
         CountryComboBox.Items.Add("Cayman Is.");
         CountryComboBox.Items.Add("Central African Rep.");
         CountryComboBox.Items.Add("Chad");
         CountryComboBox.Items.Add("Chile");
         CountryComboBox.Items.Add("China");
         CountryComboBox.Items.Add("Christmas Is.");
         CountryComboBox.Items.Add("Cocos (Keeling) Is.");
         CountryComboBox.Items.Add("Columbia");
         CountryComboBox.Items.Add("Comoros");
         CountryComboBox.Items.Add("Congo");
         CountryComboBox.Items.Add("Cook Is.");
         CountryComboBox.Items.Add("Costa Rica");
         CountryComboBox.Items.Add("Croatia");
         CountryComboBox.Items.Add("Cuba");
         CountryComboBox.Items.Add("Cyprus");
         CountryComboBox.Items.Add("Czech Republic");
         CountryComboBox.Items.Add("Denmark");
         CountryComboBox.Items.Add("Djibouti");
         CountryComboBox.Items.Add("Dominica");
         CountryComboBox.Items.Add("Dominican Rep.");
         CountryComboBox.Items.Add("East Timor");
         CountryComboBox.Items.Add("Ecuador");
         CountryComboBox.Items.Add("Egypt");
         CountryComboBox.Items.Add("El Salvador");
         CountryComboBox.Items.Add("Equ. Guinea");
         CountryComboBox.Items.Add("Eritrea");
         CountryComboBox.Items.Add("Estonia");
         CountryComboBox.Items.Add("Ethiopia");
         CountryComboBox.Items.Add("Falkland Is.");
         CountryComboBox.Items.Add("Faroe Is.");
         CountryComboBox.Items.Add("Fiji");
         CountryComboBox.Items.Add("Finland");
         CountryComboBox.Items.Add("France");
         CountryComboBox.Items.Add("Corsica (Fr.)");
         CountryComboBox.Items.Add("French Guiana");
         CountryComboBox.Items.Add("French Polynesia");
         CountryComboBox.Items.Add("French Southern Terr.");
         CountryComboBox.Items.Add("Gabon");
         CountryComboBox.Items.Add("Gambia");
         CountryComboBox.Items.Add("Georgia");
         CountryComboBox.Items.Add("Germany");
         CountryComboBox.Items.Add("Ghana");
         CountryComboBox.Items.Add("Gibralter");
         CountryComboBox.Items.Add("Greece");
         CountryComboBox.Items.Add("Greenland");
         CountryComboBox.Items.Add("Grenada");
         CountryComboBox.Items.Add("Guadeloupe");
         CountryComboBox.Items.Add("Guam");
         CountryComboBox.Items.Add("Guatemala");
         CountryComboBox.Items.Add("Guinea");
         CountryComboBox.Items.Add("Guinea Bissau");
         CountryComboBox.Items.Add("Guyana");
         CountryComboBox.Items.Add("Haiti");
         CountryComboBox.Items.Add("Heard and McDonald Islands");
         CountryComboBox.Items.Add("Honduras");
         CountryComboBox.Items.Add("Hong Kong");
         CountryComboBox.Items.Add("Hungary");
         CountryComboBox.Items.Add("Iceland");
         CountryComboBox.Items.Add("India");
         CountryComboBox.Items.Add("Indonesia");
         CountryComboBox.Items.Add("Iran");
         CountryComboBox.Items.Add("Iraq");
         CountryComboBox.Items.Add("Ireland");
         CountryComboBox.Items.Add("Israel");
         CountryComboBox.Items.Add("Italy");
         CountryComboBox.Items.Add("Ivory Coast");
         CountryComboBox.Items.Add("Jamaica");
         CountryComboBox.Items.Add("Japan");
         CountryComboBox.Items.Add("Jordan");
         CountryComboBox.Items.Add("Kazakhstan");
         CountryComboBox.Items.Add("Kenya");
         CountryComboBox.Items.Add("Kirabati");
         CountryComboBox.Items.Add("Korea (N)");
         CountryComboBox.Items.Add("Korea (S)");
         CountryComboBox.Items.Add("Kuwait");
         CountryComboBox.Items.Add("Kyrgyzstan");
         CountryComboBox.Items.Add("Laos");
         CountryComboBox.Items.Add("Latvia");
         CountryComboBox.Items.Add("Lebanon");
         CountryComboBox.Items.Add("Lesotho");
         CountryComboBox.Items.Add("Liberia");
         CountryComboBox.Items.Add("Libya");
         CountryComboBox.Items.Add("Liechtenstein");
         CountryComboBox.Items.Add("Lithuania");
         CountryComboBox.Items.Add("Luxembourg");
         CountryComboBox.Items.Add("Macau");
         CountryComboBox.Items.Add("Macedonia");
         CountryComboBox.Items.Add("Madagascar");
         CountryComboBox.Items.Add("Malawi");
         CountryComboBox.Items.Add("Malaysia");
         CountryComboBox.Items.Add("Maldives");
         CountryComboBox.Items.Add("Mali");
         CountryComboBox.Items.Add("Malta");
         CountryComboBox.Items.Add("Marshall Is.");
         CountryComboBox.Items.Add("Martinique");
         CountryComboBox.Items.Add("Mauritania");
         CountryComboBox.Items.Add("Mauritius");
         CountryComboBox.Items.Add("Mayotte");
         CountryComboBox.Items.Add("Mexico");
         CountryComboBox.Items.Add("Micronesia");
         CountryComboBox.Items.Add("Moldova");
         CountryComboBox.Items.Add("Monaco");
         CountryComboBox.Items.Add("Mongolia");
         CountryComboBox.Items.Add("Montserrat");
         CountryComboBox.Items.Add("Morocco");
         CountryComboBox.Items.Add("Mozambique");
         CountryComboBox.Items.Add("Myanmar");
         CountryComboBox.Items.Add("Namibia");
         CountryComboBox.Items.Add("Nauru");
         CountryComboBox.Items.Add("Nepal");
         CountryComboBox.Items.Add("Netherlands");
         CountryComboBox.Items.Add("Netherlands Antilles");
         CountryComboBox.Items.Add("New Caledonia");
         CountryComboBox.Items.Add("New Zealand");
         CountryComboBox.Items.Add("Nicaragua");
         CountryComboBox.Items.Add("Niger");
         CountryComboBox.Items.Add("Nigeria");
         CountryComboBox.Items.Add("Niue");
         CountryComboBox.Items.Add("Norfolk Is.");
         CountryComboBox.Items.Add("Northern Mariana Islands");
         CountryComboBox.Items.Add("Norway");
         CountryComboBox.Items.Add("Oman");
         CountryComboBox.Items.Add("Pakistan");
         CountryComboBox.Items.Add("Palau");
         CountryComboBox.Items.Add("Panama");
         CountryComboBox.Items.Add("Papua New Guinea");
         CountryComboBox.Items.Add("Paraguay");
         CountryComboBox.Items.Add("Peru");
         CountryComboBox.Items.Add("Philippines");
         CountryComboBox.Items.Add("Pitcairn");
         CountryComboBox.Items.Add("Poland");
         CountryComboBox.Items.Add("Portugal");
         CountryComboBox.Items.Add("Puerto Rico");
         CountryComboBox.Items.Add("PRI");
         CountryComboBox.Items.Add("Puerto Rico");
         CountryComboBox.Items.Add("Qatar");
         CountryComboBox.Items.Add("Reunion");
         CountryComboBox.Items.Add("Romania");
         CountryComboBox.Items.Add("Russia");
         CountryComboBox.Items.Add("Rwanda");
         CountryComboBox.Items.Add("Saint Lucia");
         CountryComboBox.Items.Add("Samoa");
         CountryComboBox.Items.Add("San Marino");
         CountryComboBox.Items.Add("Sao Tome/Principe");
         CountryComboBox.Items.Add("Saudi Arabia");
         CountryComboBox.Items.Add("Senegal");
         CountryComboBox.Items.Add("Seychelles");
         CountryComboBox.Items.Add("Sierra Leone");
         CountryComboBox.Items.Add("Singapore");
         CountryComboBox.Items.Add("Slovakia");
         CountryComboBox.Items.Add("Slovenia");
         CountryComboBox.Items.Add("Solomon Is.");
         CountryComboBox.Items.Add("Somalia");
         CountryComboBox.Items.Add("South Africa");
         CountryComboBox.Items.Add("S. Georgia/S. Sandwich Is.");
         CountryComboBox.Items.Add("Spain");
         CountryComboBox.Items.Add("Sri Lanka");
         CountryComboBox.Items.Add("St. Helena");
         CountryComboBox.Items.Add("St. Pierre/Miquelon");
         CountryComboBox.Items.Add("St. Kitts & Nevis");
         CountryComboBox.Items.Add("St. Vincent");
         CountryComboBox.Items.Add("Sudan");
         CountryComboBox.Items.Add("Suriname");
         CountryComboBox.Items.Add("Svalbard/Jan Mayen Is.");
         CountryComboBox.Items.Add("Swaziland");
         CountryComboBox.Items.Add("Sweden");
         CountryComboBox.Items.Add("Switzerland");
         CountryComboBox.Items.Add("Syria");
         CountryComboBox.Items.Add("Taiwan");
         CountryComboBox.Items.Add("Tajikistan");
         CountryComboBox.Items.Add("Tanzania");
         CountryComboBox.Items.Add("Thailand");
         CountryComboBox.Items.Add("Togo");
         CountryComboBox.Items.Add("Tokelau");
         CountryComboBox.Items.Add("Tonga");
         CountryComboBox.Items.Add("Trinidad & Tobago");
         CountryComboBox.Items.Add("Tunisia");
         CountryComboBox.Items.Add("Turkey");
         CountryComboBox.Items.Add("Turkmenistan");
         CountryComboBox.Items.Add("Turks and Caicos Is.");
         CountryComboBox.Items.Add("Tuvula");
         CountryComboBox.Items.Add("Uganda");
         CountryComboBox.Items.Add("Ukraine");
         CountryComboBox.Items.Add("United Arab Emirates");
         CountryComboBox.Items.Add("United Kingdom");
         CountryComboBox.Items.Add("Uruguay");
         CountryComboBox.Items.Add("Uzbekistan");
         CountryComboBox.Items.Add("Vanuatu");
         CountryComboBox.Items.Add("Venezuela");
         CountryComboBox.Items.Add("Viet Nam");
         CountryComboBox.Items.Add("Virgin Is. (British)");
         CountryComboBox.Items.Add("Virgin Is. (US)");
         CountryComboBox.Items.Add("Wallis/Futuna Is.");
         CountryComboBox.Items.Add("Yemen");
         CountryComboBox.Items.Add("Yugoslavia");
         CountryComboBox.Items.Add("Zaire");
         CountryComboBox.Items.Add("Zambia");
         CountryComboBox.Items.Add("Zimbabwe");

         CountryComboBox.EndUpdate();
         }

      /// <summary>
      /// Cleans the name as soon as focus leaves, so the user sees the form that OK will store.
      /// </summary>
      private void StationNameTextBox_Leave(object sender, EventArgs e)
         {
         // Change name to a valid user name
         String UNewStr;
         UNewStr = Utility.CleanStationName(StationNameTextBox.Text);
         StationNameTextBox.Text = UNewStr;
         }

      private void PrivacyButton_Click(object sender, EventArgs e)
         {
         MForm.GoToWebSite("http://www.stationmap.example/PrivacyPolicy.htm");
         }

      /// <summary>
      /// Looks up coordinates for a city. A single match goes straight to SetCityResults. With
      /// several matches, an exact match is used if one is found. Otherwise, or with no match, the
      /// user is told and CitySearchForm opens. The only caller shown passes an empty country.
      /// </summary>
      internal void DoCitySearch(String Name, String State, String Country)
         {
         // Uses data engine to get lat/long                    
         // find a matching city
         List<CityRec> FoundCities;
         FoundCities = MForm.MapData.AllCities.FindCities(Name, State, Country);
         String UMessage = "";

         if (FoundCities.Count == 1)
            {
            // Only one.
            CityRec Cit = FoundCities[0];
            SetCityResults(Cit);
            return;
            }

         if (FoundCities.Count > 1)
            {
            // First of many.
            CityRec ExactResult;
            // FindCityExact reports no match through an empty Name.
            ExactResult = MForm.MapData.AllCities.FindCityExact(Name, State, Country);

            if (ExactResult.Name.Length > 0)
               {
               SetCityResults(ExactResult);
               return;
               } // End If

            } // End If
         if (FoundCities.Count == 0)
            {
            UMessage = "The City that you entered was not found in the program's database." +
                          " On the next screen you can search for your city.";
            // With no match, the city name is cleared so the search form opens without the name
            // that failed.
            Name = "";
            }
         else
            {
            UMessage = "The City that you entered has more than one match in the program's database." +
                          " On the next screen you can search for your city.";
            }
         MessageBox.Show(UMessage, "GeigerGraph",
                         MessageBoxButtons.OK);

         // Show a form that lets user select a city.
         using (CitySearchForm CSF = new CitySearchForm(MForm, Name, State))
            {
            CSF.ShowDialog();
            CityRec NewCity;
            NewCity = CSF.GetShowCityRec();
            // Nothing is set when the search form returns a record with a null name, or when it
            // was not closed with a valid search.
            if (NewCity.Name == null) return;
            if (CSF.GetClosedWithValidSearch() == false) return;

            SetCityResults(NewCity);
            } // End Using
         }

      /// <summary>
      /// SetCityResults checks the record, asks the user to confirm, and only then writes the
      /// coordinate, city and state boxes. Callers here ignore the returned flag.
      /// </summary>
      private bool SetCityResults(CityRec Rec)
         {
         // Returns true if set.
         // Returns false if not set.
         if (Rec.Name == null) return false;
         if (Rec.Name.Length == 0) return false;
         // Coordinates beyond 200 in magnitude reject the record without a prompt; for example, a
         // latitude of 250 returns false.
         if ((Math.Abs((double)Rec.Latitude) > 200) || (Math.Abs((double)Rec.Longitude) > 200)) return false;

         String ULatitude = Rec.Latitude.ToString("N6");
         String ULongitude = Rec.Longitude.ToString("N6");
         // The display format comes from the stored GlobalProps setting, not from the current text
         // of LatLongFormatComboBox.
         if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
            {
            // Set to old style if needed.
            ULatitude = Utility.ShowLatitudeInDegreeMinSec(Rec.Latitude);
            ULongitude = Utility.ShowLongitudeInDegreeMinSec(Rec.Longitude);
            }

         String UMessageText;
         UMessageText = "These are the Latitude and Longitude coordinates for the center of the city that you entered: Latitude " +
                        ULatitude + " Longitude: " + ULongitude + ". In order to distinguish your monitoring station from any others within that " +
                        "same city, you may fine tune your coordinates to your exact location within that city. So if you know those coordinates now, you can edit the derived " +
                        "coordinates accordingly. If you don't know your exact coordinates now, you will have the opportunity later to zoom in on the program's Radiation Map to set your exact coordinates." +
                        "\r\n\r\n" +
                        "Use these coordinates?";
         // Answering No leaves every box as it was.
         if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show(UMessageText, "GeigerGraph",
                                                                      MessageBoxButtons.YesNo,
                                                                      MessageBoxIcon.Question))
            {
            return false;
            }

         LatitudeTextBox.Text = ULatitude;
         LongitudeTextBox.Text = ULongitude;
         CityTextBox.Text = Rec.Name;
         // The state box is overwritten with the record's state. The country box is not touched.
         USStateComboBox.Text = Rec.State;
         return true;
         }

      /// <summary>
      /// Leaving the state box runs the city lookup with the current city and state.
      /// </summary>
      private void USStateComboBox_Leave(object sender, EventArgs e)
         {
         if (FormIsClosing) return;

         DoCitySearch(CityTextBox.Text, USStateComboBox.Text, "");
         } // End USStateComboBox_Leave

      /// <summary>
      /// First display only: marks the form as shown, which enables the format handlers, and puts
      /// focus on OK.
      /// </summary>
      private void IdentifyStationForm_Shown(object sender, EventArgs e)
         {
         if (FormShownOnce == false)
            {
            FormShownOnce = true;

            OKButton.Select();
            }
         }

      /// <summary>
      /// Shows altitude guidance in a message box. Nothing is changed.
      /// </summary>
      private void AltitudeTipButton_Click(object sender, EventArgs e)
         {
         string UMessage;
         UMessage = "If you don''t know the Altitude for your Location, feel free to estimate it or look it up online. Or you can connect a " +
                    "GPS device from the Radiation Map screen later on, and derive Altitude from that.\r\n\r\n" + "Some examples of Altitude: " +
                    "New York is about 30 feet, Chicago about 650 feet, Memphis 265 feet, Omaha about 1,300 feet, Denver about 5,280 feet, " +
                    "Leadville, CO about 11,000 feet, Phoenix about 1,100 feet, and San Francisco 128 feet.";
         MessageBox.Show(UMessage, "GeigerGraph", MessageBoxButtons.OK);
         } // End AltitudeTipButton_Click

      /// <summary>
      /// Explains the two coordinate formats in a message box. Nothing is changed.
      /// </summary>
      private void LatLongInfoButton_Click(object sender, EventArgs e)
         {
         string UMessage;
         UMessage = "Latitude, in the default format, is defined as the number of degrees, in decimal form, north of the Equator. Longitude is defined as the number of degrees, in decimal form, " +
                    "west of the Greenwich, England Prime Meridian, entered as a negative number. For example, the coordinates for Chicago would be entered as 41.850000 and -87.650000.\r\n\r\n" +
                    "In the alternate format, Latitude is defined as the number of degrees, and minutes in decimal form, north or south of the equator. Longitude is defined as the number of " +
                    "degrees, and minutes in decimal form, east or west of the Greenwich, England Prime Meridian, entered as a positive number. For example, the coordinates for Chicago " +
                    "would be entered as 41d 50.9999' N and 87d 39.0001' W.";
         MessageBox.Show(UMessage, "GeigerGraph", MessageBoxButtons.OK);
         } // End LatLongInfoButton_Click

      /// <summary>
      /// Shows a one-line hint about the station name and key.
      /// </summary>
      private void AltHelpButton_Click(object sender, EventArgs e)
         {
         String UGuideText;
         UGuideText = "Enter the Station Name and Registration Key that was issued to you.";
         MessageBox.Show(UGuideText, "GeigerGraph", MessageBoxButtons.OK);
         }

      /// <summary>
      /// Raising the flag here lets Leave handlers that fire during closing skip their work.
      /// </summary>
      private void IdentifyStationForm_FormClosing(object sender, FormClosingEventArgs e)
         {
         FormIsClosing = true;
         } // End IdentifyStationForm_FormClosing

      /// <summary>
      /// Rounds the altitude box to a whole number and reports text that is not a number. An empty
      /// box returns with nothing changed. For example, "1299.6" becomes "1,300" under en-US.
      /// </summary>
      private void AltitudeTextBox_Leave(object sender, EventArgs e)
         {
         if (FormIsClosing) return;

         double UAltitude = 0;
         string StrAlt = Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100);
         StrAlt = StrAlt.Trim();
         if (StrAlt.Length < 1) return;

         StrAlt = StrAlt.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
         try
            {
            UAltitude = double.Parse(StrAlt);
            }
         catch (Exception)
            {
            MessageBox.Show("The altitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
            AltitudeTextBox.Select();
            return;
            } // End Try

         int IntegerAltitude = (int)Math.Round(UAltitude);

         AltitudeTextBox.Text = IntegerAltitude.ToString("N0");
         }

      private void CountryComboBox_TextChanged(object sender, EventArgs e)
         {
         }

      private void CityTextBox_Leave(object sender, EventArgs e)
         {
         }

      /// <summary>
      /// Redisplays both coordinates in the newly chosen format, once the form has been shown.
      /// </summary>
      private void LatLongFormatComboBox_TextChanged(object sender, EventArgs e)
         {
         if (FormShownOnce == false) return;

         UpdateLongitudeDisplay();
         UpdateLatitudeDisplay();
         }

      /// <summary>
      /// Reads the latitude text in either format and rewrites it in the format currently selected
      /// in LatLongFormatComboBox.
      /// </summary>
      private void UpdateLatitudeDisplay()
         {
         if (FormShownOnce == false) return;

         // Latitude
         string StrLat = Utility.GetCleanUnicodeString(LatitudeTextBox.Text, 30);
         // Empty or bad degree text becomes 90 with no message; bad decimal text is left as typed.
         double ULat = 90;
         StrLat = StrLat.Trim();
         if (StrLat.Length > 0)
            {
            if (StrLat.Contains("'") || StrLat.Contains("\""))
               {
               // Old-fashioned way
               ULat = Utility.GetLatFromDegreeMinSec(StrLat);
               }
            else
               {
               try
                  {
                  ULat = double.Parse(StrLat);
                  }
               catch (Exception)
                  {
                  return;
                  } // End Try
               } // End If
            } // End If


         // The target format is taken from the combo box's current text, so it can differ from the
         // stored setting until OK is pressed.
         if (LatLongFormatComboBox.Text == "Degrees in Decimal")
            {
            // Display in decimal format
            LatitudeTextBox.Text = ULat.ToString("N6");
            }
         else LatitudeTextBox.Text = Utility.ShowLatitudeInDegreeMinSec(ULat);
         }

      /// <summary>
      /// Same as UpdateLatitudeDisplay for longitude. Empty or bad degree text becomes -180.
      /// </summary>
      private void UpdateLongitudeDisplay()
         {
         if (FormShownOnce == false) return;

         // Longitude
         double ULong = -180;
         string StrLng = Utility.GetCleanUnicodeString(LongitudeTextBox.Text, 30);
         StrLng = StrLng.Trim();
         if (StrLng.Length > 0)
            {
            if (StrLng.Contains("'") || StrLng.Contains("\""))
               {
               // Old-fashioned way
               ULong = Utility.GetLongFromDegreeMinSec(StrLng);
               }
            else
               {
               try
                  {
                  ULong = double.Parse(StrLng);
                  }
               catch (Exception)
                  {
                  return;
                  } // End Try
               } // End If
            } // End If

         // As for latitude, the combo box's current text picks the output format.
         if (LatLongFormatComboBox.Text == "Degrees in Decimal")
            {
            // Display in decimal format
            LongitudeTextBox.Text = ULong.ToString("N6");
            }
         else LongitudeTextBox.Text = Utility.ShowLongitudeInDegreeMinSec(ULong);

         }

      /// <summary>
      /// Saves the unit choice at once, updates the unit label, and reloads the altitude box from
      /// MForm.GetAltitude, converting meters to feet for the English unit. Any altitude the user
      /// typed is replaced by the stored value.
      /// </summary>
      private void DistanceComboBox_TextChanged(object sender, EventArgs e)
         {
         if (FormShownOnce == false) return;

         if (DistanceComboBox.Text == "Metric")
            {
            AltitudeUnitLabel.Text = "meters";
            MForm.GlobalProps.SetDistanceIsMetric(true);
            }
         else
            {
            AltitudeUnitLabel.Text = "feet";
            MForm.GlobalProps.SetDistanceIsMetric(false);
            } // End If

         double UAltitude = MForm.GetAltitude();
         if (MForm.GlobalProps.GetDistanceIsMetric() == false)
            {
            UAltitude = UAltitude*3.280839895013123;
            } // End If

         int IntegerAltitude = (int)Math.Round(UAltitude);

         AltitudeTextBox.Text = IntegerAltitude.ToString("N0");
         }

      /// <summary>
      /// Reformats the longitude, then shows a reminder for 10 seconds at an offset of (50, 28)
      /// from the text box's location.
      /// </summary>
      private void LongitudeTextBox_Leave(object sender, EventArgs e)
         {
         UpdateLongitudeDisplay();

         string UMessageText;
         UMessageText = "If you should ever change your Permanent Location, including\r\n your Altitude, be sure to return to this Identify screen\r\n  to update that.";

         // Locate this tooltip  near this button
         Point TPoint = LongitudeTextBox.Location;
         MainToolTip.Show(UMessageText, this, TPoint.X + 50, TPoint.Y + 28, 10000);
         }

      /// <summary>
      /// Shows the suggestion from GetSuggestedBaseline. A result below 1 means no suggestion, and
      /// the box shows "N/A".
      /// </summary>
      private void UpdateCalculatedBaseCPM()
         {
         int AverageCPM;
         AverageCPM = GetSuggestedBaseline();

         if (AverageCPM < 1)
            {
            CalculatedCPMTextBox.Text = "N/A";
            return;
            }
         CalculatedCPMTextBox.Text = AverageCPM.ToString("N0");
         }

      /// <summary>
      /// Returns 0 when the model is unknown or the altitude text is not a number. Otherwise it
      /// returns the rounded suggested CPM.
      /// </summary>
      private int GetSuggestedBaseline()
         {
         // Calculates the suggested average CPM from the geiger model and the altitude.
         string UGModel = GeigerModelsComboBox.Text.Trim();
         double GeigerCalibrationConstant = MForm.GCounterForm.GModels.GetGeigerGammaByName(UGModel);

         // A model whose lookup gives less than 1 has no suggestion, so 0 is returned.
         if (GeigerCalibrationConstant < 1) return 0;

         double UAltitude = 0;
         string StrAlt = Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100);
         StrAlt = StrAlt.Trim();
         if (StrAlt.Length > 0)
            {
            StrAlt = StrAlt.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
            try
               {
               UAltitude = double.Parse(StrAlt);
               }
            catch (Exception)
               {
               // A bad altitude also gives 0, so the box shows "N/A" rather than a message.
               return 0;
               } // End Try
            } // End If

         // The formula works in feet. The unit comes from the Distance box's current text.
         if (DistanceComboBox.Text.Trim() == "Metric")
            {
            // Convert Meters to Feet
            UAltitude = UAltitude*3.280839895013123;
            } // End If

         // Worked example: with a lookup value of 1000 and 1000 ft, 1000/100 = 10 plus 1 × (0.9 +
         // 1000/1000/1.3 = 1.669) gives 11.67, which rounds to 12. With 1000 entered in meters,
         // the altitude becomes 3280.84 ft and the result is 10 + 5.48, which rounds to 15.
         double AverageCPM = GeigerCalibrationConstant/100 + (UAltitude/1000*(.9 + GeigerCalibrationConstant/1000/1.3));

         return (int)Math.Round(AverageCPM);
         }

      /// <summary>
      /// On leaving the model box, the suggestion is recomputed first. Outside demo mode, a changed
      /// model clears the user baseline so OK falls back to the new suggestion, and the explanation
      /// is shown on every leave.
      /// </summary>
      private void GeigerModelsComboBox_Leave(object sender, EventArgs e)
         {
         UpdateCalculatedBaseCPM();
         if (MForm.GetIsInDemoModeNoMessage()) return;

         if (PreviousGeigerModel != GeigerModelsComboBox.Text.Trim())
            {
            UserBaselineTextBox.Text = "";
            }

         string UMessageText;
         UMessageText = "Based on your chosen Geiger Model and selected Altitude, the program has suggested an Average CPM value for your Geiger Counter at your entered location. " +
                        "You may override this value, either now or later, if you derive a more accurate number. This CPM Average is used in the program to serve as a baseline for Radiation Alerts, so it is important that " +
                        "the entry here be accurate.";
         MessageBox.Show(UMessageText, "GeigerGraph", MessageBoxButtons.OK);
         } // GeigerModelsComboBox_Leave

      private void LatitudeTextBox_Leave(object sender, EventArgs e)
         {
         UpdateLatitudeDisplay();
         }

      /// <summary>
      /// This is the handler wired to the altitude box. An empty box writes "0", a number is
      /// rounded with "N0", and unreadable text is left untouched with no message. The suggestion
      /// is refreshed only after a successful parse or an empty box.
      /// </summary>
      private void AltitudeTextBox_Leave_1(object sender, EventArgs e)
	      {
         // Altitude
         double UAltitude = 0;
         string StrAlt = Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100);
         StrAlt = StrAlt.Trim();
         // Group separators are stripped so that text written by earlier "N0" formatting, for
         // example "1,300" under en-US, parses back.
         if (StrAlt.Length > 0)
            {
            StrAlt = StrAlt.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
            try
               {
               UAltitude = double.Parse(StrAlt);
               }
            catch (Exception)
               {
               return; 
               } // End Try
            } // End If

         AltitudeTextBox.Text = UAltitude.ToString("N0");
         UpdateCalculatedBaseCPM();
	      }

      private void CalculatedCPMTextBox_Leave(object sender, EventArgs e)
         {
         }

      /// <summary>
      /// After a non-empty baseline entry outside demo mode, a reminder appears next to the model
      /// box. Its location is used with the same (50, 28) offset as the longitude tooltip.
      /// </summary>
      private void UserBaselineTextBox_Leave(object sender, EventArgs e)
         {
         if (UserBaselineTextBox.Text.Trim() == "") return;
         if (MForm.GetIsInDemoModeNoMessage()) return;

         string UMessageText;
         UMessageText = "Because the radiation count rate of a Geiger counter\r\n is dependent on its particular design, if you should ever\r\n change the Geiger Model you are using, be sure to return to\r\n this Identify screen to update that.";

         // Locate this tooltip  near this button
         Point TPoint = GeigerModelsComboBox.Location;
         MainToolTip.Show(UMessageText, this, TPoint.X + 50, TPoint.Y + 28, 10000);
         } // End UserBaselineTextBox_Leave

      /// <summary>
      /// Shows help for the station name and key fields in a message box.
      /// </summary>
      private void StationHelpButton_Click(object sender, EventArgs e)
         {
         String UGuideText;
         UGuideText = "Enter the Station Name and Registration Key that were provided you on download or with a CD." +
                      "\r\n\r\n" + "If you are just instead running the Program in Demonstration or Simulation mode only, you can leave those fields blank, but still enter your Location data to show how the program places you on the Radiation Map.";
         MessageBox.Show(UGuideText, "GeigerGraph", MessageBoxButtons.OK);
         }

      /// <summary>
      /// Contains("Outdoor") matches both "Outdoor" and "Indoor/Outdoor".
      /// </summary>
      private void EnvironmentComboBox_Leave(object sender, EventArgs e)
         {
         // Checks if more information should be entered for recommended criteria.
         if (EnvironmentComboBox.Text.Contains("Outdoor"))
            {
            string UMessageText;
            UMessageText = "Please enter a description of your Environment" + "\r\n" + " in the Other Criteria field.";

            // Locate this tooltip  near this button
            Point TPoint = EnvironmentComboBox.Location;
            // The combo box's location is relative to RecommendedGroupBox, so the group box's
            // location is added to place the tooltip in form coordinates.
            Point RPoint = RecommendedGroupBox.Location;
            MainToolTip.Show(UMessageText, this, RPoint.X + TPoint.X + 50, RPoint.Y + TPoint.Y + 28, 10000);

            } // End If
         } // End EnvironmentComboBox_Leave

      /// <summary>
      /// Records the model on entry so GeigerModelsComboBox_Leave can tell whether it changed.
      /// </summary>
      private void GeigerModelsComboBox_Enter(object sender, EventArgs e)
         {
         PreviousGeigerModel = GeigerModelsComboBox.Text.Trim();
         }

      /// <summary>
      /// This is the handler wired to the unit box. It changes only the unit label, and the
      /// altitude number is not converted. The same digits are then read in the new unit by
      /// GetSuggestedBaseline and OKButton_Click; for example, 1000 entered as feet is treated as
      /// 1000 m after switching to Metric.
      /// </summary>
      private void DistanceComboBox_TextChanged_1(object sender, EventArgs e)
         {
         if (DistanceComboBox.Text == "Metric")
            {
            AltitudeUnitLabel.Text = "meters";
            }
         else
            {
            AltitudeUnitLabel.Text = "feet";
            } // End If
         }

      /// <summary>
      /// Disposing components also disposes MainToolTip, which is created with that container.
      /// </summary>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }

      #region Windows Form Designer generated code

      /// <summary>
      /// Container for components that are not controls; MainToolTip is registered in it.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// One tooltip instance is shared by the longitude, baseline and environment reminders.
      /// </summary>
      private System.Windows.Forms.ToolTip MainToolTip;
      private System.Windows.Forms.Panel BottomPanel;
      private System.Windows.Forms.Button ACancelButton;
      private System.Windows.Forms.Button OKButton;
      private System.Windows.Forms.Button PrivacyButton;
      private System.Windows.Forms.Label VersionLabel;
      private System.Windows.Forms.CheckBox SendToServerCheckBox;
      private System.Windows.Forms.CheckBox ShowFormCheckBox;
      private System.Windows.Forms.GroupBox OptionalGroupBox;
      private System.Windows.Forms.TextBox EMailTextBox;
      private System.Windows.Forms.TextBox PhoneTextBox;
      private System.Windows.Forms.Label PhoneLabel;
      private System.Windows.Forms.Label EMailLabel;
      private System.Windows.Forms.Label PersonMonitoringLabel;
      private System.Windows.Forms.TextBox PersonMonitoringTextBox;
      private System.Windows.Forms.GroupBox RecommendedGroupBox;
      private System.Windows.Forms.TextBox OtherCriteriaTextBox;
      private System.Windows.Forms.Label OtherCriteriaLabel;
      private System.Windows.Forms.ComboBox EnvironmentComboBox;
      private System.Windows.Forms.Label EnvironmentLabel;
      private System.Windows.Forms.GroupBox RequiredGroupBox;
      private System.Windows.Forms.ComboBox GeigerModelsComboBox;
      private System.Windows.Forms.Button LatLongInfoButton;
      private System.Windows.Forms.Label GeigerModelLabel;
      private System.Windows.Forms.Button AltitudeTipButton;
      private System.Windows.Forms.TextBox AltitudeTextBox;
      private System.Windows.Forms.Label AltitudeUnitLabel;
      private System.Windows.Forms.Label AltitudeLabel;
      private System.Windows.Forms.Label LongitudeLabel;
      private System.Windows.Forms.TextBox LongitudeTextBox;
      private System.Windows.Forms.Label LatitudeLabel;
      private System.Windows.Forms.TextBox LatitudeTextBox;
      private System.Windows.Forms.ComboBox USStateComboBox;
      private System.Windows.Forms.Label USStateLabel;
      private System.Windows.Forms.Label CityLabel;
      private System.Windows.Forms.TextBox CityTextBox;
      private System.Windows.Forms.ComboBox CountryComboBox;
      private System.Windows.Forms.Label CountryLabel;
      private System.Windows.Forms.ComboBox DistanceComboBox;
      private System.Windows.Forms.Label DistanceLabel;
      private System.Windows.Forms.ComboBox LatLongFormatComboBox;
      private System.Windows.Forms.Label LatLongFormatLabel;
      private System.Windows.Forms.Button StationHelpButton;
      /// <summary>
      /// Holds the registration key. It is loaded from and saved to the registration setting.
      /// </summary>
      private System.Windows.Forms.TextBox PasswordTextBox;
      private System.Windows.Forms.Label PasswordLabel;
      private System.Windows.Forms.TextBox StationNameTextBox;
      private System.Windows.Forms.Label StationNameLabel;
      private System.Windows.Forms.TextBox GuideTextBox;
      private System.Windows.Forms.Label UserEnteredCPMLabel;
      private System.Windows.Forms.Label CalculatedCPMLabel;
      /// <summary>
      /// User-entered baseline CPM. When blank at OK, it is filled from CalculatedCPMTextBox.
      /// </summary>
      private System.Windows.Forms.TextBox UserBaselineTextBox;
      /// <summary>
      /// Read-only. Its text is set only by UpdateCalculatedBaseCPM and is either a number or
      /// "N/A".
      /// </summary>
      private System.Windows.Forms.TextBox CalculatedCPMTextBox;
      private System.Windows.Forms.Label SuggestedLabel;

      /// <summary>
      /// Builds the controls and wires their events. Leave on the altitude box goes to
      /// AltitudeTextBox_Leave_1, and TextChanged on the unit box goes to
      /// DistanceComboBox_TextChanged_1. Layout is suspended while controls are added and resumed
      /// at the end.
      /// </summary>
      private void InitializeComponent()
         {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyStationForm));
         this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.BottomPanel = new System.Windows.Forms.Panel();
         this.PrivacyButton = new System.Windows.Forms.Button();
         this.ACancelButton = new System.Windows.Forms.Button();
         this.OKButton = new System.Windows.Forms.Button();
         this.VersionLabel = new System.Windows.Forms.Label();
         this.SendToServerCheckBox = new System.Windows.Forms.CheckBox();
         this.ShowFormCheckBox = new System.Windows.Forms.CheckBox();
         this.OptionalGroupBox = new System.Windows.Forms.GroupBox();
         this.EMailTextBox = new System.Windows.Forms.TextBox();
         this.PhoneTextBox = new System.Windows.Forms.TextBox();
         this.PhoneLabel = new System.Windows.Forms.Label();
         this.EMailLabel = new System.Windows.Forms.Label();
         this.PersonMonitoringLabel = new System.Windows.Forms.Label();
         this.PersonMonitoringTextBox = new System.Windows.Forms.TextBox();
         this.RecommendedGroupBox = new System.Windows.Forms.GroupBox();
         this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
         this.OtherCriteriaLabel = new System.Windows.Forms.Label();
         this.EnvironmentComboBox = new System.Windows.Forms.ComboBox();
         this.EnvironmentLabel = new System.Windows.Forms.Label();
         this.RequiredGroupBox = new System.Windows.Forms.GroupBox();
         this.SuggestedLabel = new System.Windows.Forms.Label();
         this.UserEnteredCPMLabel = new System.Windows.Forms.Label();
         this.CalculatedCPMLabel = new System.Windows.Forms.Label();
         this.UserBaselineTextBox = new System.Windows.Forms.TextBox();
         this.CalculatedCPMTextBox = new System.Windows.Forms.TextBox();
         this.GeigerModelsComboBox = new System.Windows.Forms.ComboBox();
         this.LatLongInfoButton = new System.Windows.Forms.Button();
         this.GeigerModelLabel = new System.Windows.Forms.Label();
         this.AltitudeTipButton = new System.Windows.Forms.Button();
         this.AltitudeTextBox = new System.Windows.Forms.TextBox();
         this.AltitudeUnitLabel = new System.Windows.Forms.Label();
         this.AltitudeLabel = new System.Windows.Forms.Label();
         this.LongitudeLabel = new System.Windows.Forms.Label();
         this.LongitudeTextBox = new System.Windows.Forms.TextBox();
         this.LatitudeLabel = new System.Windows.Forms.Label();
         this.LatitudeTextBox = new System.Windows.Forms.TextBox();
         this.USStateComboBox = new System.Windows.Forms.ComboBox();
         this.USStateLabel = new System.Windows.Forms.Label();
         this.CityLabel = new System.Windows.Forms.Label();
         this.CityTextBox = new System.Windows.Forms.TextBox();
         this.CountryComboBox = new System.Windows.Forms.ComboBox();
         this.CountryLabel = new System.Windows.Forms.Label();
         this.DistanceComboBox = new System.Windows.Forms.ComboBox();
         this.DistanceLabel = new System.Windows.Forms.Label();
         this.LatLongFormatComboBox = new System.Windows.Forms.ComboBox();
         this.LatLongFormatLabel = new System.Windows.Forms.Label();
         this.StationHelpButton = new System.Windows.Forms.Button();
         this.PasswordTextBox = new System.Windows.Forms.TextBox();
         this.PasswordLabel = new System.Windows.Forms.Label();
         this.StationNameTextBox = new System.Windows.Forms.TextBox();
         this.StationNameLabel = new System.Windows.Forms.Label();
         this.GuideTextBox = new System.Windows.Forms.TextBox();
         this.BottomPanel.SuspendLayout();
         this.OptionalGroupBox.SuspendLayout();
         this.RecommendedGroupBox.SuspendLayout();
         this.RequiredGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // BottomPanel
         // 
         this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.BottomPanel.Controls.Add(this.PrivacyButton);
         this.BottomPanel.Controls.Add(this.ACancelButton);
         this.BottomPanel.Controls.Add(this.OKButton);
         this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.BottomPanel.Location = new System.Drawing.Point(0, 587);
         this.BottomPanel.Name = "BottomPanel";
         this.BottomPanel.Size = new System.Drawing.Size(794, 38);
         this.BottomPanel.TabIndex = 6;
         // 
         // PrivacyButton
         // 
         this.PrivacyButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.PrivacyButton.Location = new System.Drawing.Point(352, 6);
         this.PrivacyButton.Name = "PrivacyButton";
         this.PrivacyButton.Size = new System.Drawing.Size(164, 26);
         this.PrivacyButton.TabIndex = 4;
         this.PrivacyButton.Text = "View &Privacy Policy";
         this.PrivacyButton.UseVisualStyleBackColor = true;
         this.PrivacyButton.Click += new System.EventHandler(this.PrivacyButton_Click);
         // 
         // ACancelButton
         // 
         this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.ACancelButton.Location = new System.Drawing.Point(92, 6);
         this.ACancelButton.Name = "ACancelButton";
         this.ACancelButton.Size = new System.Drawing.Size(75, 26);
         this.ACancelButton.TabIndex = 2;
         this.ACancelButton.Text = "&Cancel";
         this.ACancelButton.UseVisualStyleBackColor = true;
         this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
         // 
         // OKButton
         // 
         this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.OKButton.Location = new System.Drawing.Point(8, 6);
         this.OKButton.Name = "OKButton";
         this.OKButton.Size = new System.Drawing.Size(75, 26);
         this.OKButton.TabIndex = 1;
         this.OKButton.Text = "&OK";
         this.OKButton.UseVisualStyleBackColor = true;
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // VersionLabel
         // 
         this.VersionLabel.AutoSize = true;
         this.VersionLabel.Location = new System.Drawing.Point(354, 550);
         this.VersionLabel.Name = "VersionLabel";
         this.VersionLabel.Size = new System.Drawing.Size(62, 18);
         this.VersionLabel.TabIndex = 506;
         this.VersionLabel.Text = "Version:";
         // 
         // SendToServerCheckBox
         // 
         this.SendToServerCheckBox.AutoSize = true;
         this.SendToServerCheckBox.Location = new System.Drawing.Point(10, 558);
         this.SendToServerCheckBox.Name = "SendToServerCheckBox";
         this.SendToServerCheckBox.Size = new System.Drawing.Size(208, 22);
         this.SendToServerCheckBox.TabIndex = 5;
         this.SendToServerCheckBox.Text = "&Join the Radiation Network";
         this.SendToServerCheckBox.UseVisualStyleBackColor = true;
         // 
         // ShowFormCheckBox
         // 
         this.ShowFormCheckBox.AutoSize = true;
         this.ShowFormCheckBox.Location = new System.Drawing.Point(10, 530);
         this.ShowFormCheckBox.Name = "ShowFormCheckBox";
         this.ShowFormCheckBox.Size = new System.Drawing.Size(278, 22);
         this.ShowFormCheckBox.TabIndex = 4;
         this.ShowFormCheckBox.Text = "Sho&w this entry form again at start up.";
         this.ShowFormCheckBox.UseVisualStyleBackColor = true;
         // 
         // OptionalGroupBox
         // 
         this.OptionalGroupBox.Controls.Add(this.EMailTextBox);
         this.OptionalGroupBox.Controls.Add(this.PhoneTextBox);
         this.OptionalGroupBox.Controls.Add(this.PhoneLabel);
         this.OptionalGroupBox.Controls.Add(this.EMailLabel);
         this.OptionalGroupBox.Controls.Add(this.PersonMonitoringLabel);
         this.OptionalGroupBox.Controls.Add(this.PersonMonitoringTextBox);
         this.OptionalGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.OptionalGroupBox.Location = new System.Drawing.Point(8, 438);
         this.OptionalGroupBox.Name = "OptionalGroupBox";
         this.OptionalGroupBox.Size = new System.Drawing.Size(778, 86);
         this.OptionalGroupBox.TabIndex = 3;
         this.OptionalGroupBox.TabStop = false;
         this.OptionalGroupBox.Text = " Optional ";
         // 
         // EMailTextBox
         // 
         this.EMailTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.EMailTextBox.Location = new System.Drawing.Point(148, 52);
         this.EMailTextBox.Name = "EMailTextBox";
         this.EMailTextBox.Size = new System.Drawing.Size(252, 23);
         this.EMailTextBox.TabIndex = 3;
         // 
         // PhoneTextBox
         // 
         this.PhoneTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.PhoneTextBox.Location = new System.Drawing.Point(532, 22);
         this.PhoneTextBox.Name = "PhoneTextBox";
         this.PhoneTextBox.Size = new System.Drawing.Size(230, 23);
         this.PhoneTextBox.TabIndex = 2;
         // 
         // PhoneLabel
         // 
         this.PhoneLabel.AutoSize = true;
         this.PhoneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.PhoneLabel.Location = new System.Drawing.Point(420, 24);
         this.PhoneLabel.Name = "PhoneLabel";
         this.PhoneLabel.Size = new System.Drawing.Size(112, 18);
         this.PhoneLabel.TabIndex = 47;
         this.PhoneLabel.Text = "Phone Num&ber:";
         // 
         // EMailLabel
         // 
         this.EMailLabel.AutoSize = true;
         this.EMailLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.EMailLabel.Location = new System.Drawing.Point(4, 54);
         this.EMailLabel.Name = "EMailLabel";
         this.EMailLabel.Size = new System.Drawing.Size(112, 18);
         this.EMailLabel.TabIndex = 46;
         this.EMailLabel.Text = "E-&Mail Address:";
         // 
         // PersonMonitoringLabel
         // 
         this.PersonMonitoringLabel.AutoSize = true;
         this.PersonMonitoringLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.PersonMonitoringLabel.Location = new System.Drawing.Point(4, 24);
         this.PersonMonitoringLabel.Name = "PersonMonitoringLabel";
         this.PersonMonitoringLabel.Size = new System.Drawing.Size(134, 18);
         this.PersonMonitoringLabel.TabIndex = 45;
         this.PersonMonitoringLabel.Text = "&Person Monitoring:";
         // 
         // PersonMonitoringTextBox
         // 
         this.PersonMonitoringTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.PersonMonitoringTextBox.Location = new System.Drawing.Point(148, 22);
         this.PersonMonitoringTextBox.Name = "PersonMonitoringTextBox";
         this.PersonMonitoringTextBox.Size = new System.Drawing.Size(252, 23);
         this.PersonMonitoringTextBox.TabIndex = 1;
         // 
         // RecommendedGroupBox
         // 
         this.RecommendedGroupBox.Controls.Add(this.OtherCriteriaTextBox);
         this.RecommendedGroupBox.Controls.Add(this.OtherCriteriaLabel);
         this.RecommendedGroupBox.Controls.Add(this.EnvironmentComboBox);
         this.RecommendedGroupBox.Controls.Add(this.EnvironmentLabel);
         this.RecommendedGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.RecommendedGroupBox.Location = new System.Drawing.Point(8, 310);
         this.RecommendedGroupBox.Name = "RecommendedGroupBox";
         this.RecommendedGroupBox.Size = new System.Drawing.Size(778, 120);
         this.RecommendedGroupBox.TabIndex = 2;
         this.RecommendedGroupBox.TabStop = false;
         this.RecommendedGroupBox.Text = " Recommended ";
         // 
         // OtherCriteriaTextBox
         // 
         this.OtherCriteriaTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.OtherCriteriaTextBox.Location = new System.Drawing.Point(132, 58);
         this.OtherCriteriaTextBox.MaxLength = 1000;
         this.OtherCriteriaTextBox.Multiline = true;
         this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
         this.OtherCriteriaTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.OtherCriteriaTextBox.Size = new System.Drawing.Size(632, 54);
         this.OtherCriteriaTextBox.TabIndex = 2;
         // 
         // OtherCriteriaLabel
         // 
         this.OtherCriteriaLabel.AutoSize = true;
         this.OtherCriteriaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.OtherCriteriaLabel.Location = new System.Drawing.Point(4, 60);
         this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
         this.OtherCriteriaLabel.Size = new System.Drawing.Size(100, 18);
         this.OtherCriteriaLabel.TabIndex = 74;
         this.OtherCriteriaLabel.Text = "Oth&er Criteria:";
         // 
         // EnvironmentComboBox
         // 
         this.EnvironmentComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
         this.EnvironmentComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.EnvironmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.EnvironmentComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.EnvironmentComboBox.FormattingEnabled = true;
         this.EnvironmentComboBox.Location = new System.Drawing.Point(132, 26);
         this.EnvironmentComboBox.Name = "EnvironmentComboBox";
         this.EnvironmentComboBox.Size = new System.Drawing.Size(632, 25);
         this.EnvironmentComboBox.TabIndex = 1;
         this.EnvironmentComboBox.Leave += new System.EventHandler(this.EnvironmentComboBox_Leave);
         // 
         // EnvironmentLabel
         // 
         this.EnvironmentLabel.AutoSize = true;
         this.EnvironmentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.EnvironmentLabel.Location = new System.Drawing.Point(4, 28);
         this.EnvironmentLabel.Name = "EnvironmentLabel";
         this.EnvironmentLabel.Size = new System.Drawing.Size(95, 18);
         this.EnvironmentLabel.TabIndex = 72;
         this.EnvironmentLabel.Text = "En&vironment:";
         // 
         // RequiredGroupBox
         // 
         this.RequiredGroupBox.BackColor = System.Drawing.Color.DarkGray;
         this.RequiredGroupBox.Controls.Add(this.SuggestedLabel);
         this.RequiredGroupBox.Controls.Add(this.UserEnteredCPMLabel);
         this.RequiredGroupBox.Controls.Add(this.CalculatedCPMLabel);
         this.RequiredGroupBox.Controls.Add(this.UserBaselineTextBox);
         this.RequiredGroupBox.Controls.Add(this.CalculatedCPMTextBox);
         this.RequiredGroupBox.Controls.Add(this.GeigerModelsComboBox);
         this.RequiredGroupBox.Controls.Add(this.LatLongInfoButton);
         this.RequiredGroupBox.Controls.Add(this.GeigerModelLabel);
         this.RequiredGroupBox.Controls.Add(this.AltitudeTipButton);
         this.RequiredGroupBox.Controls.Add(this.AltitudeTextBox);
         this.RequiredGroupBox.Controls.Add(this.AltitudeUnitLabel);
         this.RequiredGroupBox.Controls.Add(this.AltitudeLabel);
         this.RequiredGroupBox.Controls.Add(this.LongitudeLabel);
         this.RequiredGroupBox.Controls.Add(this.LongitudeTextBox);
         this.RequiredGroupBox.Controls.Add(this.LatitudeLabel);
         this.RequiredGroupBox.Controls.Add(this.LatitudeTextBox);
         this.RequiredGroupBox.Controls.Add(this.USStateComboBox);
         this.RequiredGroupBox.Controls.Add(this.USStateLabel);
         this.RequiredGroupBox.Controls.Add(this.CityLabel);
         this.RequiredGroupBox.Controls.Add(this.CityTextBox);
         this.RequiredGroupBox.Controls.Add(this.CountryComboBox);
         this.RequiredGroupBox.Controls.Add(this.CountryLabel);
         this.RequiredGroupBox.Controls.Add(this.DistanceComboBox);
         this.RequiredGroupBox.Controls.Add(this.DistanceLabel);
         this.RequiredGroupBox.Controls.Add(this.LatLongFormatComboBox);
         this.RequiredGroupBox.Controls.Add(this.LatLongFormatLabel);
         this.RequiredGroupBox.Controls.Add(this.StationHelpButton);
         this.RequiredGroupBox.Controls.Add(this.PasswordTextBox);
         this.RequiredGroupBox.Controls.Add(this.PasswordLabel);
         this.RequiredGroupBox.Controls.Add(this.StationNameTextBox);
         this.RequiredGroupBox.Controls.Add(this.StationNameLabel);
         this.RequiredGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.RequiredGroupBox.Location = new System.Drawing.Point(8, 86);
         this.RequiredGroupBox.Name = "RequiredGroupBox";
         this.RequiredGroupBox.Size = new System.Drawing.Size(780, 214);
         this.RequiredGroupBox.TabIndex = 1;
         this.RequiredGroupBox.TabStop = false;
         this.RequiredGroupBox.Text = " Required ";
         // 
         // SuggestedLabel
         // 
         this.SuggestedLabel.AutoSize = true;
         this.SuggestedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.SuggestedLabel.Location = new System.Drawing.Point(302, 184);
         this.SuggestedLabel.Name = "SuggestedLabel";
         this.SuggestedLabel.Size = new System.Drawing.Size(82, 18);
         this.SuggestedLabel.TabIndex = 31;
         this.SuggestedLabel.Text = "Suggested:";
         // 
         // UserEnteredCPMLabel
         // 
         this.UserEnteredCPMLabel.AutoSize = true;
         this.UserEnteredCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.UserEnteredCPMLabel.Location = new System.Drawing.Point(492, 184);
         this.UserEnteredCPMLabel.Name = "UserEnteredCPMLabel";
         this.UserEnteredCPMLabel.Size = new System.Drawing.Size(99, 18);
         this.UserEnteredCPMLabel.TabIndex = 29;
         this.UserEnteredCPMLabel.Text = "User Entered:";
         // 
         // CalculatedCPMLabel
         // 
         this.CalculatedCPMLabel.AutoSize = true;
         this.CalculatedCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.CalculatedCPMLabel.Location = new System.Drawing.Point(4, 184);
         this.CalculatedCPMLabel.Name = "CalculatedCPMLabel";
         this.CalculatedCPMLabel.Size = new System.Drawing.Size(294, 18);
         this.CalculatedCPMLabel.TabIndex = 27;
         this.CalculatedCPMLabel.Text = "Baseline Average CPM (Counts per Minute)";
         // 
         // UserBaselineTextBox
         // 
         this.UserBaselineTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.UserBaselineTextBox.Location = new System.Drawing.Point(592, 180);
         this.UserBaselineTextBox.Name = "UserBaselineTextBox";
         this.UserBaselineTextBox.Size = new System.Drawing.Size(86, 23);
         this.UserBaselineTextBox.TabIndex = 30;
         this.UserBaselineTextBox.Leave += new System.EventHandler(this.UserBaselineTextBox_Leave);
         // 
         // CalculatedCPMTextBox
         // 
         this.CalculatedCPMTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.CalculatedCPMTextBox.Location = new System.Drawing.Point(384, 180);
         this.CalculatedCPMTextBox.Name = "CalculatedCPMTextBox";
         this.CalculatedCPMTextBox.ReadOnly = true;
         this.CalculatedCPMTextBox.Size = new System.Drawing.Size(86, 23);
         this.CalculatedCPMTextBox.TabIndex = 28;
         this.CalculatedCPMTextBox.Leave += new System.EventHandler(this.CalculatedCPMTextBox_Leave);
         // 
         // GeigerModelsComboBox
         // 
         this.GeigerModelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.GeigerModelsComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.GeigerModelsComboBox.FormattingEnabled = true;
         this.GeigerModelsComboBox.Location = new System.Drawing.Point(110, 146);
         this.GeigerModelsComboBox.Name = "GeigerModelsComboBox";
         this.GeigerModelsComboBox.Size = new System.Drawing.Size(432, 25);
         this.GeigerModelsComboBox.TabIndex = 26;
         this.GeigerModelsComboBox.Enter += new System.EventHandler(this.GeigerModelsComboBox_Enter);
         this.GeigerModelsComboBox.Leave += new System.EventHandler(this.GeigerModelsComboBox_Leave);
         // 
         // LatLongInfoButton
         // 
         this.LatLongInfoButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.LatLongInfoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LatLongInfoButton.Location = new System.Drawing.Point(732, 80);
         this.LatLongInfoButton.Name = "LatLongInfoButton";
         this.LatLongInfoButton.Size = new System.Drawing.Size(42, 26);
         this.LatLongInfoButton.TabIndex = 18;
         this.LatLongInfoButton.Text = "In&fo";
         this.LatLongInfoButton.UseVisualStyleBackColor = true;
         this.LatLongInfoButton.Click += new System.EventHandler(this.LatLongInfoButton_Click);
         // 
         // GeigerModelLabel
         // 
         this.GeigerModelLabel.AutoSize = true;
         this.GeigerModelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.GeigerModelLabel.Location = new System.Drawing.Point(4, 150);
         this.GeigerModelLabel.Name = "GeigerModelLabel";
         this.GeigerModelLabel.Size = new System.Drawing.Size(101, 18);
         this.GeigerModelLabel.TabIndex = 25;
         this.GeigerModelLabel.Text = "&Geiger Model:";
         // 
         // AltitudeTipButton
         // 
         this.AltitudeTipButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.AltitudeTipButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.AltitudeTipButton.Location = new System.Drawing.Point(468, 111);
         this.AltitudeTipButton.Name = "AltitudeTipButton";
         this.AltitudeTipButton.Size = new System.Drawing.Size(75, 26);
         this.AltitudeTipButton.TabIndex = 24;
         this.AltitudeTipButton.Text = "Tip";
         this.AltitudeTipButton.UseVisualStyleBackColor = true;
         this.AltitudeTipButton.Click += new System.EventHandler(this.AltitudeTipButton_Click);
         // 
         // AltitudeTextBox
         // 
         this.AltitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.AltitudeTextBox.Location = new System.Drawing.Point(302, 112);
         this.AltitudeTextBox.Name = "AltitudeTextBox";
         this.AltitudeTextBox.Size = new System.Drawing.Size(100, 23);
         this.AltitudeTextBox.TabIndex = 22;
         this.AltitudeTextBox.Leave += new System.EventHandler(this.AltitudeTextBox_Leave_1);
         // 
         // AltitudeUnitLabel
         // 
         this.AltitudeUnitLabel.AutoSize = true;
         this.AltitudeUnitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.AltitudeUnitLabel.Location = new System.Drawing.Point(408, 116);
         this.AltitudeUnitLabel.Name = "AltitudeUnitLabel";
         this.AltitudeUnitLabel.Size = new System.Drawing.Size(37, 18);
         this.AltitudeUnitLabel.TabIndex = 23;
         this.AltitudeUnitLabel.Text = "Feet";
         // 
         // AltitudeLabel
         // 
         this.AltitudeLabel.AutoSize = true;
         this.AltitudeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.AltitudeLabel.Location = new System.Drawing.Point(230, 116);
         this.AltitudeLabel.Name = "AltitudeLabel";
         this.AltitudeLabel.Size = new System.Drawing.Size(59, 18);
         this.AltitudeLabel.TabIndex = 21;
         this.AltitudeLabel.Text = "&Altitude:";
         // 
         // LongitudeLabel
         // 
         this.LongitudeLabel.AutoSize = true;
         this.LongitudeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LongitudeLabel.Location = new System.Drawing.Point(510, 84);
         this.LongitudeLabel.Name = "LongitudeLabel";
         this.LongitudeLabel.Size = new System.Drawing.Size(76, 18);
         this.LongitudeLabel.TabIndex = 16;
         this.LongitudeLabel.Text = "Longi&tude:";
         // 
         // LongitudeTextBox
         // 
         this.LongitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LongitudeTextBox.Location = new System.Drawing.Point(586, 80);
         this.LongitudeTextBox.Name = "LongitudeTextBox";
         this.LongitudeTextBox.Size = new System.Drawing.Size(140, 23);
         this.LongitudeTextBox.TabIndex = 17;
         this.LongitudeTextBox.Leave += new System.EventHandler(this.LongitudeTextBox_Leave);
         // 
         // LatitudeLabel
         // 
         this.LatitudeLabel.AutoSize = true;
         this.LatitudeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LatitudeLabel.Location = new System.Drawing.Point(296, 84);
         this.LatitudeLabel.Name = "LatitudeLabel";
         this.LatitudeLabel.Size = new System.Drawing.Size(63, 18);
         this.LatitudeLabel.TabIndex = 14;
         this.LatitudeLabel.Text = "Latit&ude:";
         // 
         // LatitudeTextBox
         // 
         this.LatitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LatitudeTextBox.Location = new System.Drawing.Point(360, 80);
         this.LatitudeTextBox.Name = "LatitudeTextBox";
         this.LatitudeTextBox.Size = new System.Drawing.Size(140, 23);
         this.LatitudeTextBox.TabIndex = 15;
         this.LatitudeTextBox.Leave += new System.EventHandler(this.LatitudeTextBox_Leave);
         // 
         // USStateComboBox
         // 
         this.USStateComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
         this.USStateComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.USStateComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.USStateComboBox.FormattingEnabled = true;
         this.USStateComboBox.Location = new System.Drawing.Point(624, 48);
         this.USStateComboBox.Name = "USStateComboBox";
         this.USStateComboBox.Size = new System.Drawing.Size(148, 25);
         this.USStateComboBox.TabIndex = 11;
         this.USStateComboBox.Leave += new System.EventHandler(this.USStateComboBox_Leave);
         // 
         // USStateLabel
         // 
         this.USStateLabel.AutoSize = true;
         this.USStateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.USStateLabel.Location = new System.Drawing.Point(516, 52);
         this.USStateLabel.Name = "USStateLabel";
         this.USStateLabel.Size = new System.Drawing.Size(108, 18);
         this.USStateLabel.TabIndex = 10;
         this.USStateLabel.Text = "&State/Province:";
         // 
         // CityLabel
         // 
         this.CityLabel.AutoSize = true;
         this.CityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.CityLabel.Location = new System.Drawing.Point(298, 52);
         this.CityLabel.Name = "CityLabel";
         this.CityLabel.Size = new System.Drawing.Size(37, 18);
         this.CityLabel.TabIndex = 8;
         this.CityLabel.Text = "Cit&y:";
         // 
         // CityTextBox
         // 
         this.CityTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.CityTextBox.Location = new System.Drawing.Point(336, 48);
         this.CityTextBox.Name = "CityTextBox";
         this.CityTextBox.Size = new System.Drawing.Size(168, 23);
         this.CityTextBox.TabIndex = 9;
         this.CityTextBox.Leave += new System.EventHandler(this.CityTextBox_Leave);
         // 
         // CountryComboBox
         // 
         this.CountryComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
         this.CountryComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.CountryComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.CountryComboBox.FormattingEnabled = true;
         this.CountryComboBox.Location = new System.Drawing.Point(104, 48);
         this.CountryComboBox.Name = "CountryComboBox";
         this.CountryComboBox.Size = new System.Drawing.Size(178, 25);
         this.CountryComboBox.TabIndex = 7;
         this.CountryComboBox.TextChanged += new System.EventHandler(this.CountryComboBox_TextChanged);
         // 
         // CountryLabel
         // 
         this.CountryLabel.AutoSize = true;
         this.CountryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.CountryLabel.Location = new System.Drawing.Point(4, 54);
         this.CountryLabel.Name = "CountryLabel";
         this.CountryLabel.Size = new System.Drawing.Size(64, 18);
         this.CountryLabel.TabIndex = 6;
         this.CountryLabel.Text = "Count&ry:";
         // 
         // DistanceComboBox
         // 
         this.DistanceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.DistanceComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.DistanceComboBox.FormattingEnabled = true;
         this.DistanceComboBox.Location = new System.Drawing.Point(88, 112);
         this.DistanceComboBox.Name = "DistanceComboBox";
         this.DistanceComboBox.Size = new System.Drawing.Size(121, 25);
         this.DistanceComboBox.TabIndex = 20;
         this.DistanceComboBox.TextChanged += new System.EventHandler(this.DistanceComboBox_TextChanged_1);
         // 
         // DistanceLabel
         // 
         this.DistanceLabel.AutoSize = true;
         this.DistanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.DistanceLabel.Location = new System.Drawing.Point(4, 116);
         this.DistanceLabel.Name = "DistanceLabel";
         this.DistanceLabel.Size = new System.Drawing.Size(70, 18);
         this.DistanceLabel.TabIndex = 19;
         this.DistanceLabel.Text = "D&istance:";
         // 
         // LatLongFormatComboBox
         // 
         this.LatLongFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.LatLongFormatComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LatLongFormatComboBox.FormattingEnabled = true;
         this.LatLongFormatComboBox.Location = new System.Drawing.Point(84, 80);
         this.LatLongFormatComboBox.Name = "LatLongFormatComboBox";
         this.LatLongFormatComboBox.Size = new System.Drawing.Size(206, 25);
         this.LatLongFormatComboBox.TabIndex = 13;
         this.LatLongFormatComboBox.TextChanged += new System.EventHandler(this.LatLongFormatComboBox_TextChanged);
         // 
         // LatLongFormatLabel
         // 
         this.LatLongFormatLabel.AutoSize = true;
         this.LatLongFormatLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.LatLongFormatLabel.Location = new System.Drawing.Point(4, 84);
         this.LatLongFormatLabel.Name = "LatLongFormatLabel";
         this.LatLongFormatLabel.Size = new System.Drawing.Size(69, 18);
         this.LatLongFormatLabel.TabIndex = 12;
         this.LatLongFormatLabel.Text = "&Lat/Long:";
         // 
         // StationHelpButton
         // 
         this.StationHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.StationHelpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.StationHelpButton.Location = new System.Drawing.Point(706, 17);
         this.StationHelpButton.Name = "StationHelpButton";
         this.StationHelpButton.Size = new System.Drawing.Size(64, 26);
         this.StationHelpButton.TabIndex = 5;
         this.StationHelpButton.Text = "&Help";
         this.StationHelpButton.UseVisualStyleBackColor = true;
         this.StationHelpButton.Click += new System.EventHandler(this.StationHelpButton_Click);
         // 
         // PasswordTextBox
         // 
         this.PasswordTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.PasswordTextBox.Location = new System.Drawing.Point(388, 18);
         this.PasswordTextBox.Name = "PasswordTextBox";
         this.PasswordTextBox.Size = new System.Drawing.Size(312, 23);
         this.PasswordTextBox.TabIndex = 4;
         // 
         // PasswordLabel
         // 
         this.PasswordLabel.AutoSize = true;
         this.PasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.PasswordLabel.Location = new System.Drawing.Point(268, 20);
         this.PasswordLabel.Name = "PasswordLabel";
         this.PasswordLabel.Size = new System.Drawing.Size(120, 18);
         this.PasswordLabel.TabIndex = 3;
         this.PasswordLabel.Text = "Registration &Key:";
         // 
         // StationNameTextBox
         // 
         this.StationNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.StationNameTextBox.Location = new System.Drawing.Point(104, 18);
         this.StationNameTextBox.Name = "StationNameTextBox";
         this.StationNameTextBox.Size = new System.Drawing.Size(140, 23);
         this.StationNameTextBox.TabIndex = 2;
         this.StationNameTextBox.Leave += new System.EventHandler(this.StationNameTextBox_Leave);
         // 
         // StationNameLabel
         // 
         this.StationNameLabel.AutoSize = true;
         this.StationNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.StationNameLabel.Location = new System.Drawing.Point(4, 20);
         this.StationNameLabel.Name = "StationNameLabel";
         this.StationNameLabel.Size = new System.Drawing.Size(102, 18);
         this.StationNameLabel.TabIndex = 1;
         this.StationNameLabel.Text = "Station &Name:";
         // 
         // GuideTextBox
         // 
         this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
         this.GuideTextBox.Multiline = true;
         this.GuideTextBox.Name = "GuideTextBox";
         this.GuideTextBox.ReadOnly = true;
         this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.GuideTextBox.Size = new System.Drawing.Size(780, 70);
         this.GuideTextBox.TabIndex = 512;
         this.GuideTextBox.TabStop = false;
         // 
         // IdentifyStationForm
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.AutoScroll = true;
         this.BackColor = System.Drawing.Color.DarkGray;
         this.ClientSize = new System.Drawing.Size(794, 625);
         this.Controls.Add(this.GuideTextBox);
         this.Controls.Add(this.RequiredGroupBox);
         this.Controls.Add(this.RecommendedGroupBox);
         this.Controls.Add(this.OptionalGroupBox);
         this.Controls.Add(this.SendToServerCheckBox);
         this.Controls.Add(this.ShowFormCheckBox);
         this.Controls.Add(this.VersionLabel);
         this.Controls.Add(this.BottomPanel);
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimizeBox = false;
         this.Name = "IdentifyStationForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Identify Monitoring Station";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IdentifyStationForm_FormClosing);
         this.Shown += new System.EventHandler(this.IdentifyStationForm_Shown);
         this.BottomPanel.ResumeLayout(false);
         this.OptionalGroupBox.ResumeLayout(false);
         this.OptionalGroupBox.PerformLayout();
         this.RecommendedGroupBox.ResumeLayout(false);
         this.RecommendedGroupBox.PerformLayout();
         this.RequiredGroupBox.ResumeLayout(false);
         this.RequiredGroupBox.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
         }

      #endregion
      }
   }
