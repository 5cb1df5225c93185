/*
 * Shows one station's identification details in a fixed dialog of read-only text boxes. The public
 * constructor fills every box once from the station's getters, so the display is a snapshot and
 * never refreshes. Altitude and coordinates are formatted using the display settings read through
 * MainForm's GlobalProps. Out-of-range values and early timestamps are shown as "n/a". The OK
 * button only closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelvoTor
{
	// *********************** Public class StationIDForm *************************
	// 
	// StationIDForm is a user form that allows the operating user to view
	// station identification for a selected Cysania station.

	public class StationIDForm : Form
	{
		#region Class data
		/// <summary>
		/// Used only to read the metric and decimal display settings while the constructor runs.
		/// </summary>
		private MainForm MForm;                  // pointer to the MainForm
		private CysaNiaStation Station;           // the operating CysaNiaStation
		#endregion

		#region Constructor
		/// <summary>
		/// Only builds the controls and leaves Station and MForm null, so nothing is filled in.
		/// </summary>
		private StationIDForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both arguments are dereferenced at once, so neither may be null.
		/// </summary>
		internal StationIDForm(CysaNiaStation UseStation, MainForm UseForm)
		{
			// UseStation is an active CysaNia station
			// UseForm is MainForm
			InitializeComponent();

			// Save then incoming references
			MForm = UseForm;
			Station = UseStation;

			// Present the different criteria
			StationNameTextBox.Text = Station.GetStationName();
			PersonMonitoringTextBox.Text = Station.GetPersonMonitoring();
			CityTextBox.Text = Station.GetCity();
			StateTextBox.Text = Station.GetState();
			CountryTextBox.Text = Station.GetCountry();
			GeigerModelTextBox.Text = Station.GetGeigerModel();

			EnvironmentTextBox.Text = Station.GetRNEnvironment();
			OtherCriteriaTextBox.Text = Station.GetOtherCriteria();
			VersionTextBox.Text = Station.GetVersionS();
			EMailTextBox.Text = Station.GetEMail();
			TelephoneTextBox.Text = Station.GetTelephone();
			// "N0" rounds the baseline to a whole number and adds the current culture's group
			// separators, e.g. 1234.6 becomes "1,235".
			BaselineTextBox.Text = Station.GetUserBaseline().ToString("N0");

			// Altitude in meters or feet
			Double aval = Station.GetAltitude();
			// Converts meters to feet before rounding, e.g. 100 m becomes 328.08, which is shown
			// as 328 feet.
			if (MForm.GlobalProps.GetDistanceIsMetric() == false)
				aval = aval * 3.280839895013123;
			// Math.Round uses round-half-to-even here, so 2.5 rounds to 2.
			int Alt = (int)Math.Round(aval);

			// See if the altitude in meters is invalid (below Dead Sea)
			if (Alt < -5000)
			{
				// The -5000 cutoff is compared with the already converted value, so it is in feet
				// when the display is not metric.
				AltitudeTextBox.Text = "n/a";
			}
			else
			{
				// Reads the same flag again to choose the unit suffix, so it matches the
				// conversion made above.
				if (MForm.GlobalProps.GetDistanceIsMetric() == true)
				{
					AltitudeTextBox.Text = Alt.ToString("N0") + " meters";
				}
				else
				{
					AltitudeTextBox.Text = Alt.ToString("N0") + " feet";
				}
			}

			// Latitude and Longitude
			// Fetch in decimal format
			double latitd = Station.GetLatitude();
			double longtd = Station.GetLongitude();
			// "N6" gives six decimal places with group separators, e.g. 45.5 becomes "45.500000".
			string latitstr = latitd.ToString("N6");
			string longtstr = longtd.ToString("N6");

			// Possibly convert to degrees minutes seconds
			if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
			{
				// DMS format
				longtstr = Utility.ShowLongitudeInDegreeMinSec(longtd);
				// These strings replace the decimal text, but the range checks below still test
				// the raw numbers.
				latitstr = Utility.ShowLatitudeInDegreeMinSec(latitd);
			}

			// Check for invalid values
			if (Math.Abs(latitd) > 90)
			{
				LatitudeTextBox.Text = "n/a";
			}
			else
			{
				LatitudeTextBox.Text = latitstr;
			}

			// As with latitude, a value beyond ±180 shows "n/a" whatever the chosen format.
			if (Math.Abs(longtd) > 180)
			{
				LongitudeTextBox.Text = "n/a";
			}
			else
			{
				LongitudeTextBox.Text = longtstr;
			}

			// Fetch the time criteria
			ECTime ThisTime = new ECTime(Station.GetLastTransactTimeIndex());
			// Any timestamp whose local year is before 2012 is shown as "n/a".
			if (ThisTime.GetLocalYear() < 2012)
				LastTransactTextBox.Text = "n/a";
			else
				LastTransactTextBox.Text = ThisTime.ToLocalTimeString() + " on " + ThisTime.ToLocalDateString();

			// Get the original time that this station made a transaction with the server
			ThisTime.SetFromIndex(Station.GetOriginalSignInTimeIndex());
			// Reuses the same ECTime and overwrites its value, so the last-transaction text must
			// be built first.
			if (ThisTime.GetLocalYear() < 2012)
				JoinDateTextBox.Text = "n/a";
			else
				JoinDateTextBox.Text = ThisTime.ToLocalDateString();
		}
		#endregion

		#region Private component events
		/// <summary>
		/// Closes the dialog; nothing is saved because every field is display only.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			// Close this form
			Close();
		}
		#endregion

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label StationNameLabel;
		private System.Windows.Forms.Label PersonMonitoringLabel;
		private System.Windows.Forms.Label CityLabel;
		private System.Windows.Forms.Label StateLabel;
		private System.Windows.Forms.Label CountryLabel;
		private System.Windows.Forms.Label GeigerModelLabel;
		private System.Windows.Forms.TextBox StationNameTextBox;
		private System.Windows.Forms.TextBox PersonMonitoringTextBox;
		private System.Windows.Forms.TextBox CityTextBox;
		private System.Windows.Forms.TextBox StateTextBox;
		private System.Windows.Forms.TextBox CountryTextBox;
		private System.Windows.Forms.TextBox GeigerModelTextBox;
		private System.Windows.Forms.Label EnvironmentLabel;
		private System.Windows.Forms.Label OtherCriteriaLabel;
		private System.Windows.Forms.Label LatitudeLabel;
		private System.Windows.Forms.Label LongitudeLabel;
		private System.Windows.Forms.Label AltitudeLabel;
		private System.Windows.Forms.TextBox EnvironmentTextBox;
		private System.Windows.Forms.TextBox OtherCriteriaTextBox;
		private System.Windows.Forms.TextBox LatitudeTextBox;
		private System.Windows.Forms.TextBox LongitudeTextBox;
		private System.Windows.Forms.TextBox AltitudeTextBox;
		private System.Windows.Forms.Label LastTransactLabel;
		private System.Windows.Forms.TextBox LastTransactTextBox;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.Label PhoneLabel;
		private System.Windows.Forms.Label EMailLabel;
		private System.Windows.Forms.TextBox TelephoneTextBox;
		private System.Windows.Forms.TextBox EMailTextBox;
		private System.Windows.Forms.Label JoinDateLabel;
		private System.Windows.Forms.TextBox JoinDateTextBox;
		private System.Windows.Forms.Label BaselineLabel;
		private System.Windows.Forms.TextBox BaselineTextBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places all controls and wires OKButton's Click handler, so it must run
		/// before any text box is used. SuspendLayout and ResumeLayout hold back layout until every
		/// control has been added.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationIDForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.OKButton = new System.Windows.Forms.Button();
            this.StationNameLabel = new System.Windows.Forms.Label();
            this.PersonMonitoringLabel = new System.Windows.Forms.Label();
            this.CityLabel = new System.Windows.Forms.Label();
            this.StateLabel = new System.Windows.Forms.Label();
            this.CountryLabel = new System.Windows.Forms.Label();
            this.GeigerModelLabel = new System.Windows.Forms.Label();
            this.StationNameTextBox = new System.Windows.Forms.TextBox();
            this.PersonMonitoringTextBox = new System.Windows.Forms.TextBox();
            this.CityTextBox = new System.Windows.Forms.TextBox();
            this.StateTextBox = new System.Windows.Forms.TextBox();
            this.CountryTextBox = new System.Windows.Forms.TextBox();
            this.GeigerModelTextBox = new System.Windows.Forms.TextBox();
            this.EnvironmentLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.LatitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeLabel = new System.Windows.Forms.Label();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.EnvironmentTextBox = new System.Windows.Forms.TextBox();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.LastTransactLabel = new System.Windows.Forms.Label();
            this.LastTransactTextBox = new System.Windows.Forms.TextBox();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.PhoneLabel = new System.Windows.Forms.Label();
            this.EMailLabel = new System.Windows.Forms.Label();
            this.TelephoneTextBox = new System.Windows.Forms.TextBox();
            this.EMailTextBox = new System.Windows.Forms.TextBox();
            this.JoinDateLabel = new System.Windows.Forms.Label();
            this.JoinDateTextBox = new System.Windows.Forms.TextBox();
            this.BaselineLabel = new System.Windows.Forms.Label();
            this.BaselineTextBox = new System.Windows.Forms.TextBox();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 366);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(685, 37);
            this.BottomPanel.TabIndex = 18;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(6, 4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // StationNameLabel
            // 
            this.StationNameLabel.AutoSize = true;
            this.StationNameLabel.Location = new System.Drawing.Point(6, 14);
            this.StationNameLabel.Name = "StationNameLabel";
            this.StationNameLabel.Size = new System.Drawing.Size(102, 18);
            this.StationNameLabel.TabIndex = 1;
            this.StationNameLabel.Text = "Station Name:";
            // 
            // PersonMonitoringLabel
            // 
            this.PersonMonitoringLabel.AutoSize = true;
            this.PersonMonitoringLabel.Location = new System.Drawing.Point(6, 46);
            this.PersonMonitoringLabel.Name = "PersonMonitoringLabel";
            this.PersonMonitoringLabel.Size = new System.Drawing.Size(134, 18);
            this.PersonMonitoringLabel.TabIndex = 2;
            this.PersonMonitoringLabel.Text = "Person Monitoring:";
            // 
            // CityLabel
            // 
            this.CityLabel.AutoSize = true;
            this.CityLabel.Location = new System.Drawing.Point(6, 78);
            this.CityLabel.Name = "CityLabel";
            this.CityLabel.Size = new System.Drawing.Size(37, 18);
            this.CityLabel.TabIndex = 3;
            this.CityLabel.Text = "City:";
            // 
            // StateLabel
            // 
            this.StateLabel.AutoSize = true;
            this.StateLabel.Location = new System.Drawing.Point(230, 78);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(108, 18);
            this.StateLabel.TabIndex = 4;
            this.StateLabel.Text = "State/Province:";
            // 
            // CountryLabel
            // 
            this.CountryLabel.AutoSize = true;
            this.CountryLabel.Location = new System.Drawing.Point(456, 78);
            this.CountryLabel.Name = "CountryLabel";
            this.CountryLabel.Size = new System.Drawing.Size(64, 18);
            this.CountryLabel.TabIndex = 5;
            this.CountryLabel.Text = "Country:";
            // 
            // GeigerModelLabel
            // 
            this.GeigerModelLabel.AutoSize = true;
            this.GeigerModelLabel.Location = new System.Drawing.Point(6, 138);
            this.GeigerModelLabel.Name = "GeigerModelLabel";
            this.GeigerModelLabel.Size = new System.Drawing.Size(101, 18);
            this.GeigerModelLabel.TabIndex = 6;
            this.GeigerModelLabel.Text = "Geiger Model:";
            // 
            // StationNameTextBox
            // 
            this.StationNameTextBox.Location = new System.Drawing.Point(146, 10);
            this.StationNameTextBox.Name = "StationNameTextBox";
            this.StationNameTextBox.ReadOnly = true;
            this.StationNameTextBox.Size = new System.Drawing.Size(256, 23);
            this.StationNameTextBox.TabIndex = 1;
            // 
            // PersonMonitoringTextBox
            // 
            this.PersonMonitoringTextBox.Location = new System.Drawing.Point(146, 42);
            this.PersonMonitoringTextBox.Name = "PersonMonitoringTextBox";
            this.PersonMonitoringTextBox.ReadOnly = true;
            this.PersonMonitoringTextBox.Size = new System.Drawing.Size(256, 23);
            this.PersonMonitoringTextBox.TabIndex = 2;
            // 
            // CityTextBox
            // 
            this.CityTextBox.Location = new System.Drawing.Point(46, 74);
            this.CityTextBox.Name = "CityTextBox";
            this.CityTextBox.ReadOnly = true;
            this.CityTextBox.Size = new System.Drawing.Size(164, 23);
            this.CityTextBox.TabIndex = 3;
            // 
            // StateTextBox
            // 
            this.StateTextBox.Location = new System.Drawing.Point(340, 74);
            this.StateTextBox.Name = "StateTextBox";
            this.StateTextBox.ReadOnly = true;
            this.StateTextBox.Size = new System.Drawing.Size(100, 23);
            this.StateTextBox.TabIndex = 4;
            // 
            // CountryTextBox
            // 
            this.CountryTextBox.Location = new System.Drawing.Point(522, 74);
            this.CountryTextBox.Name = "CountryTextBox";
            this.CountryTextBox.ReadOnly = true;
            this.CountryTextBox.Size = new System.Drawing.Size(156, 23);
            this.CountryTextBox.TabIndex = 5;
            // 
            // GeigerModelTextBox
            // 
            this.GeigerModelTextBox.Location = new System.Drawing.Point(110, 134);
            this.GeigerModelTextBox.Name = "GeigerModelTextBox";
            this.GeigerModelTextBox.ReadOnly = true;
            this.GeigerModelTextBox.Size = new System.Drawing.Size(138, 23);
            this.GeigerModelTextBox.TabIndex = 9;
            // 
            // EnvironmentLabel
            // 
            this.EnvironmentLabel.AutoSize = true;
            this.EnvironmentLabel.Location = new System.Drawing.Point(448, 138);
            this.EnvironmentLabel.Name = "EnvironmentLabel";
            this.EnvironmentLabel.Size = new System.Drawing.Size(95, 18);
            this.EnvironmentLabel.TabIndex = 13;
            this.EnvironmentLabel.Text = "Environment:";
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.AutoSize = true;
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(6, 170);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(100, 18);
            this.OtherCriteriaLabel.TabIndex = 14;
            this.OtherCriteriaLabel.Text = "Other Criteria:";
            // 
            // LatitudeLabel
            // 
            this.LatitudeLabel.AutoSize = true;
            this.LatitudeLabel.Location = new System.Drawing.Point(8, 108);
            this.LatitudeLabel.Name = "LatitudeLabel";
            this.LatitudeLabel.Size = new System.Drawing.Size(63, 18);
            this.LatitudeLabel.TabIndex = 15;
            this.LatitudeLabel.Text = "Latitude:";
            // 
            // LongitudeLabel
            // 
            this.LongitudeLabel.AutoSize = true;
            this.LongitudeLabel.Location = new System.Drawing.Point(222, 108);
            this.LongitudeLabel.Name = "LongitudeLabel";
            this.LongitudeLabel.Size = new System.Drawing.Size(76, 18);
            this.LongitudeLabel.TabIndex = 16;
            this.LongitudeLabel.Text = "Longitude:";
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.AutoSize = true;
            this.AltitudeLabel.Location = new System.Drawing.Point(418, 108);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(59, 18);
            this.AltitudeLabel.TabIndex = 17;
            this.AltitudeLabel.Text = "Altitude:";
            // 
            // EnvironmentTextBox
            // 
            this.EnvironmentTextBox.Location = new System.Drawing.Point(542, 134);
            this.EnvironmentTextBox.Name = "EnvironmentTextBox";
            this.EnvironmentTextBox.ReadOnly = true;
            this.EnvironmentTextBox.Size = new System.Drawing.Size(136, 23);
            this.EnvironmentTextBox.TabIndex = 11;
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(108, 166);
            this.OtherCriteriaTextBox.Multiline = true;
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.ReadOnly = true;
            this.OtherCriteriaTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(570, 94);
            this.OtherCriteriaTextBox.TabIndex = 12;
            // 
            // LatitudeTextBox
            // 
            this.LatitudeTextBox.Location = new System.Drawing.Point(110, 104);
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            this.LatitudeTextBox.ReadOnly = true;
            this.LatitudeTextBox.Size = new System.Drawing.Size(100, 23);
            this.LatitudeTextBox.TabIndex = 6;
            // 
            // LongitudeTextBox
            // 
            this.LongitudeTextBox.Location = new System.Drawing.Point(300, 104);
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            this.LongitudeTextBox.ReadOnly = true;
            this.LongitudeTextBox.Size = new System.Drawing.Size(100, 23);
            this.LongitudeTextBox.TabIndex = 7;
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(476, 104);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.ReadOnly = true;
            this.AltitudeTextBox.Size = new System.Drawing.Size(202, 23);
            this.AltitudeTextBox.TabIndex = 8;
            // 
            // LastTransactLabel
            // 
            this.LastTransactLabel.AutoSize = true;
            this.LastTransactLabel.Location = new System.Drawing.Point(8, 304);
            this.LastTransactLabel.Name = "LastTransactLabel";
            this.LastTransactLabel.Size = new System.Drawing.Size(122, 18);
            this.LastTransactLabel.TabIndex = 25;
            this.LastTransactLabel.Text = "Last Transaction:";
            // 
            // LastTransactTextBox
            // 
            this.LastTransactTextBox.Location = new System.Drawing.Point(130, 300);
            this.LastTransactTextBox.Name = "LastTransactTextBox";
            this.LastTransactTextBox.ReadOnly = true;
            this.LastTransactTextBox.Size = new System.Drawing.Size(446, 23);
            this.LastTransactTextBox.TabIndex = 15;
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(8, 336);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(62, 18);
            this.VersionLabel.TabIndex = 29;
            this.VersionLabel.Text = "Version:";
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Location = new System.Drawing.Point(70, 334);
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(332, 23);
            this.VersionTextBox.TabIndex = 16;
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.AutoSize = true;
            this.PhoneLabel.Location = new System.Drawing.Point(6, 270);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new System.Drawing.Size(81, 18);
            this.PhoneLabel.TabIndex = 31;
            this.PhoneLabel.Text = "Telephone:";
            // 
            // EMailLabel
            // 
            this.EMailLabel.AutoSize = true;
            this.EMailLabel.Location = new System.Drawing.Point(296, 268);
            this.EMailLabel.Name = "EMailLabel";
            this.EMailLabel.Size = new System.Drawing.Size(54, 18);
            this.EMailLabel.TabIndex = 32;
            this.EMailLabel.Text = "E-Mail:";
            // 
            // TelephoneTextBox
            // 
            this.TelephoneTextBox.Location = new System.Drawing.Point(106, 266);
            this.TelephoneTextBox.Name = "TelephoneTextBox";
            this.TelephoneTextBox.ReadOnly = true;
            this.TelephoneTextBox.Size = new System.Drawing.Size(176, 23);
            this.TelephoneTextBox.TabIndex = 13;
            // 
            // EMailTextBox
            // 
            this.EMailTextBox.Location = new System.Drawing.Point(356, 266);
            this.EMailTextBox.Name = "EMailTextBox";
            this.EMailTextBox.ReadOnly = true;
            this.EMailTextBox.Size = new System.Drawing.Size(322, 23);
            this.EMailTextBox.TabIndex = 14;
            // 
            // JoinDateLabel
            // 
            this.JoinDateLabel.AutoSize = true;
            this.JoinDateLabel.Location = new System.Drawing.Point(442, 336);
            this.JoinDateLabel.Name = "JoinDateLabel";
            this.JoinDateLabel.Size = new System.Drawing.Size(91, 18);
            this.JoinDateLabel.TabIndex = 35;
            this.JoinDateLabel.Text = "Date Joined:";
            // 
            // JoinDateTextBox
            // 
            this.JoinDateTextBox.Location = new System.Drawing.Point(536, 334);
            this.JoinDateTextBox.Name = "JoinDateTextBox";
            this.JoinDateTextBox.Size = new System.Drawing.Size(140, 23);
            this.JoinDateTextBox.TabIndex = 17;
            // 
            // BaselineLabel
            // 
            this.BaselineLabel.AutoSize = true;
            this.BaselineLabel.Location = new System.Drawing.Point(260, 138);
            this.BaselineLabel.Name = "BaselineLabel";
            this.BaselineLabel.Size = new System.Drawing.Size(121, 18);
            this.BaselineLabel.TabIndex = 37;
            this.BaselineLabel.Text = "Baseline in CPM:";
            // 
            // BaselineTextBox
            // 
            this.BaselineTextBox.Location = new System.Drawing.Point(380, 134);
            this.BaselineTextBox.Name = "BaselineTextBox";
            this.BaselineTextBox.ReadOnly = true;
            this.BaselineTextBox.Size = new System.Drawing.Size(56, 23);
            this.BaselineTextBox.TabIndex = 10;
            // 
            // StationIDForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(685, 403);
            this.Controls.Add(this.BaselineTextBox);
            this.Controls.Add(this.BaselineLabel);
            this.Controls.Add(this.JoinDateTextBox);
            this.Controls.Add(this.JoinDateLabel);
            this.Controls.Add(this.EMailTextBox);
            this.Controls.Add(this.TelephoneTextBox);
            this.Controls.Add(this.EMailLabel);
            this.Controls.Add(this.PhoneLabel);
            this.Controls.Add(this.VersionTextBox);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.LastTransactTextBox);
            this.Controls.Add(this.LastTransactLabel);
            this.Controls.Add(this.AltitudeTextBox);
            this.Controls.Add(this.LongitudeTextBox);
            this.Controls.Add(this.LatitudeTextBox);
            this.Controls.Add(this.OtherCriteriaTextBox);
            this.Controls.Add(this.EnvironmentTextBox);
            this.Controls.Add(this.AltitudeLabel);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.OtherCriteriaLabel);
            this.Controls.Add(this.EnvironmentLabel);
            this.Controls.Add(this.GeigerModelTextBox);
            this.Controls.Add(this.CountryTextBox);
            this.Controls.Add(this.StateTextBox);
            this.Controls.Add(this.CityTextBox);
            this.Controls.Add(this.PersonMonitoringTextBox);
            this.Controls.Add(this.StationNameTextBox);
            this.Controls.Add(this.GeigerModelLabel);
            this.Controls.Add(this.CountryLabel);
            this.Controls.Add(this.StateLabel);
            this.Controls.Add(this.CityLabel);
            this.Controls.Add(this.PersonMonitoringLabel);
            this.Controls.Add(this.StationNameLabel);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "StationIDForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Station ID";
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
