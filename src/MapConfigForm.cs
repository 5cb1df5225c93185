using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelvoTor {

    /// <summary>
    /// The UI form allows you to choose various options relating to custom map.
    /// </summary>
    public class MapConfigForm : Form {

        //
        //  GLOBALS
        //

        /// <summary>
        ///  Global reference to the MainForm
        /// </summary>
        private MainForm MForm; 

        /// <summary> 
        /// The map properties to possibly change in this form.
        /// </summary>
        private MapPropertiesRec MapRec;

        /// <summary>
        /// The MapViewerForm reference.
        /// </summary>
        private MapViewerForm MapVForm;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.TextBox MapTitleTextBox;
        private System.Windows.Forms.Label MapNameLabel;
        private System.Windows.Forms.Button FTPButton;
        private Label LongitudeLabel;
        private TextBox LongitudeTextBox;
        private Label LatitudeLabel;
        private TextBox LatitudeTextBox;
        private Label ZoomLabel;
        private TextBox ZoomTextBox;
        private Button SetCoordinatesButton;

        /// <summary>
        /// Private constructor to block default constructor
        /// </summary>
        private MapConfigForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for this form.
        /// </summary>
        /// <param name="UseForm">The refence to the MainForm.</param>
        /// <param name="UseRec">The reference to the Properties record.</param>
        /// <param name="UseMapViewerForm">The reference to the Map Viewer form that spawns this dialog, needed for its setting's location.</param>

        internal MapConfigForm(MainForm UseForm, MapPropertiesRec UseRec, MapViewerForm UseMapViewerForm) {
            InitializeComponent();
            MForm = UseForm;
            MapRec = UseRec;
            MapVForm = UseMapViewerForm;

            // Set defaults from the map record presented to us in the contructor.
            MapTitleTextBox.Text = MapRec.Title;

            double use_long = MapRec.Longitude;
            double use_lat = MapRec.Latitude;

            // The same display setting decides the format in SetCoordinatesButton_Click. OK
            // parsing takes the degree-minute-second path only when the text contains ' or ", so
            // the decimal form here falls through to double.Parse.
            if (MForm.GlobalProps.GetLatLongIsDecimal() == true) {
                LatitudeTextBox.Text = use_lat.ToString("N6");
                LongitudeTextBox.Text = use_long.ToString("N6");

            } else {
                LongitudeTextBox.Text = Utility.ShowLongitudeInDegreeMinSec(use_long);
                LatitudeTextBox.Text = Utility.ShowLatitudeInDegreeMinSec(use_lat);
            }

            ZoomTextBox.Text = MapRec.Zoom.ToString("N1");

            string the_msg = "Custom Maps are typically used to create a custom map view, and often in preparation for uploading such map to a web site. " +
                                "For instance, if you were the administrator of a community wide radiation monitoring group, with stations " +
                                "surrounding a nuclear power plant, you could zoom your map in to that region, add appropriate map layers, " +
                                "give it a custom name like Three Mile Island, and then upload it to a website that the same community uses." +
                                "";

            GuideTextBox.Text = the_msg;
        }


        /// <summary>
        /// Takes the edited record to the caller.
        /// </summary>
        /// <returns>A MapPropertiesRec object.</returns>
        internal MapPropertiesRec GetMapRec() {
            return MapRec;
        }


        /// <summary>
        /// Handles a cancel button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ACancelButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles an OK button click, this is where we set all properties as best we can.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e) {
            // Update the Properties object just to keep it up to date, we will pass it back as a result of this dialog if user's OKs.
            string station_name = Utility.CleanStationName(MapTitleTextBox.Text);
            // A cleaned title shorter than 3 characters is ignored silently, and the old title is
            // kept.
            if (station_name.Length > 2) {  // Must have at least 3 chars.
                MapRec.Title = station_name;
            }

            // Longitude
            double use_double = 1000.0;

            string xs = Utility.GetCleanUnicodeString(LongitudeTextBox.Text, 30);
            xs = xs.Trim();

            if (xs.Length > 0) {
                if (xs.Contains("'") == true || xs.Contains("\"") == true) {
                    use_double = Utility.GetLongFromDegreeMinSec(xs);
                } else {
                    // A parse failure returns with the dialog still open. MapRec.Title has already
                    // been written, so the record can be partly updated even though OK did not
                    // complete.
                    try {
                        use_double = double.Parse(xs);
                    } catch (Exception) {
                        MessageBox.Show("The longitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
                        LongitudeTextBox.Select();
                        return;
                    }
                }
            }

            // Longitude is committed before latitude is validated, so a bad latitude still leaves
            // the new longitude in MapRec.
            MapRec.Longitude = use_double;


            // Latitude
            xs = Utility.GetCleanUnicodeString(LatitudeTextBox.Text, 30);
            // An empty box leaves 1000.0, which is outside any real latitude (±90).
            double use_double_2 = 1000.0;

            xs = xs.Trim();
            if (xs.Length > 0) {
                if (xs.Contains("'") == true || xs.Contains("\"") == true) {
                    use_double_2 = Utility.GetLatFromDegreeMinSec(xs);
                } else {
                    try {
                        use_double_2 = double.Parse(xs);
                    } catch (Exception) {
                        MessageBox.Show("The latitude is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
                        LatitudeTextBox.Select();
                        return;
                    }
                }
            }

            MapRec.Latitude = use_double_2;


            // Zoom Level
            double zoom_level = 3;  // This should be the farthest zoom.

            // Unlike the coordinates, this text is not trimmed. Whitespace-only input counts as
            // non-empty and fails double.Parse.
            xs = Utility.GetCleanUnicodeString(ZoomTextBox.Text, 100);
            if (xs.Length > 0) {
                // Group separators of the current culture are stripped before parsing. For example, "1,234.5" parses as 1234.5 under en-US.
                xs = xs.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
                try {
                    zoom_level = double.Parse(xs);
                } catch (Exception) {
                    MessageBox.Show("The Zoom level is not a valid number.", "GeigerGraph", MessageBoxButtons.OK);
                    ZoomTextBox.Select();
                    return;
                }
           }

            MapRec.Zoom = zoom_level;


            // This point is reached only when all three fields parsed or were empty.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Run the text in the map name textbox through a function that will filter out invalid characters.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Map1NameTextBox_Leave(object sender, EventArgs e) {
            // Runs when focus leaves the title box, so the user sees the cleaned title before
            // pressing OK. OK cleans it again either way.
            string station_name = Utility.CleanStationName(MapTitleTextBox.Text);
            MapTitleTextBox.Text = station_name;
        }

        /// <summary>
        /// Configure the properties for uploading a map with the FTP process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FTPButton_Click(object sender, EventArgs e) {
            //
            // We have to get or create the FTP record, and then invoke the form to send the file.
            //

            // Exit if the Main Form is already closing.
            if (MForm.GetShuttingDown() == true) {
                return;
            }


            // Get or create the FTP Props record.
            FTPPropertiesRec ftp_rec = MForm.FTPMgrForm.GetFTPRecordByName(MapRec.KeyName);

            // The lookup is used as returning a record, never null. An empty KeyName marks that
            // nothing matched, and defaults are filled in.
            if (ftp_rec.KeyName == "") {  // No record was found, so we will create one.
                ftp_rec.KeyName = MapRec.KeyName;
                // The file is named after the map key, e.g. key "TMI" gives "TMI.jpg".
                ftp_rec.SendToFileName = MapRec.KeyName + ".jpg";
                // The data directory string is concatenated directly, so it must end with a path
                // separator.
                ftp_rec.SourceFullPath = MForm.GetMainDataDirectoryFixed() + @"MyData\" + ftp_rec.SendToFileName;
                ftp_rec.Frequency = 5;
                ftp_rec.Enabled = true;
            }

            // The upload record is saved as soon as this inner dialog returns OK, even if this map
            // dialog is later cancelled.
            using (FTPConfigFileSendForm frm = new FTPConfigFileSendForm(MForm, ftp_rec)) {
                if (DialogResult.OK == frm.ShowDialog()) {
                    // Update the edited record. 
                    MForm.FTPMgrForm.UpdateFTPRecord(frm.GetFTPRecord());
                }
            }
        }

        /// <summary>
        /// Read the current map's location and zoom and update the textboxes with those values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetCoordinatesButton_Click(object sender, EventArgs e) {
            // Get the current location from the Map Viewer.
            double use_long = MapVForm.GetLongitude();
            // Only the text boxes change here. MapRec is not touched until OK parses them.
            double use_lat = MapVForm.GetLatitude();

            // Transfer the coordinates to the textboxes on our form.
            if (MForm.GlobalProps.GetLatLongIsDecimal() == true) {
                LatitudeTextBox.Text = use_lat.ToString("N6");
                LongitudeTextBox.Text = use_long.ToString("N6");

            } else {
                LongitudeTextBox.Text = Utility.ShowLongitudeInDegreeMinSec(use_long);
                LatitudeTextBox.Text = Utility.ShowLatitudeInDegreeMinSec(use_lat);
            }

            double use_zoom = MapVForm.GetZoom();

            ZoomTextBox.Text = use_zoom.ToString("N1");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapConfigForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.MapTitleTextBox = new System.Windows.Forms.TextBox();
            this.MapNameLabel = new System.Windows.Forms.Label();
            this.FTPButton = new System.Windows.Forms.Button();
            this.LongitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.LatitudeLabel = new System.Windows.Forms.Label();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.ZoomLabel = new System.Windows.Forms.Label();
            this.ZoomTextBox = new System.Windows.Forms.TextBox();
            this.SetCoordinatesButton = new System.Windows.Forms.Button();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.ACancelButton);
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 283);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(521, 42);
            this.BottomPanel.TabIndex = 12;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(92, 6);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 14;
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
            this.OKButton.TabIndex = 13;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(8, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(504, 108);
            this.GuideTextBox.TabIndex = 1;
            this.GuideTextBox.TabStop = false;
            // 
            // MapTitleTextBox
            // 
            this.MapTitleTextBox.Location = new System.Drawing.Point(90, 120);
            this.MapTitleTextBox.Name = "MapTitleTextBox";
            this.MapTitleTextBox.Size = new System.Drawing.Size(200, 23);
            this.MapTitleTextBox.TabIndex = 3;
            this.MapTitleTextBox.Leave += new System.EventHandler(this.Map1NameTextBox_Leave);
            // 
            // MapNameLabel
            // 
            this.MapNameLabel.AutoSize = true;
            this.MapNameLabel.Location = new System.Drawing.Point(6, 124);
            this.MapNameLabel.Name = "MapNameLabel";
            this.MapNameLabel.Size = new System.Drawing.Size(81, 18);
            this.MapNameLabel.TabIndex = 2;
            this.MapNameLabel.Text = "Map &Name";
            // 
            // FTPButton
            // 
            this.FTPButton.Location = new System.Drawing.Point(4, 248);
            this.FTPButton.Name = "FTPButton";
            this.FTPButton.Size = new System.Drawing.Size(252, 26);
            this.FTPButton.TabIndex = 10;
            this.FTPButton.Text = "Configure &Uploading Map";
            this.FTPButton.UseVisualStyleBackColor = true;
            this.FTPButton.Click += new System.EventHandler(this.FTPButton_Click);
            // 
            // LongitudeLabel
            // 
            this.LongitudeLabel.AutoSize = true;
            this.LongitudeLabel.Location = new System.Drawing.Point(6, 188);
            this.LongitudeLabel.Name = "LongitudeLabel";
            this.LongitudeLabel.Size = new System.Drawing.Size(76, 18);
            this.LongitudeLabel.TabIndex = 6;
            this.LongitudeLabel.Text = "Lon&gitude:";
            // 
            // LongitudeTextBox
            // 
            this.LongitudeTextBox.Location = new System.Drawing.Point(90, 184);
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            this.LongitudeTextBox.Size = new System.Drawing.Size(140, 23);
            this.LongitudeTextBox.TabIndex = 7;
            // 
            // LatitudeLabel
            // 
            this.LatitudeLabel.AutoSize = true;
            this.LatitudeLabel.Location = new System.Drawing.Point(6, 156);
            this.LatitudeLabel.Name = "LatitudeLabel";
            this.LatitudeLabel.Size = new System.Drawing.Size(63, 18);
            this.LatitudeLabel.TabIndex = 4;
            this.LatitudeLabel.Text = "&Latitude:";
            // 
            // LatitudeTextBox
            // 
            this.LatitudeTextBox.Location = new System.Drawing.Point(90, 152);
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            this.LatitudeTextBox.Size = new System.Drawing.Size(140, 23);
            this.LatitudeTextBox.TabIndex = 5;
            // 
            // ZoomLabel
            // 
            this.ZoomLabel.AutoSize = true;
            this.ZoomLabel.Location = new System.Drawing.Point(6, 220);
            this.ZoomLabel.Name = "ZoomLabel";
            this.ZoomLabel.Size = new System.Drawing.Size(52, 18);
            this.ZoomLabel.TabIndex = 8;
            this.ZoomLabel.Text = "&Zoom:";
            // 
            // ZoomTextBox
            // 
            this.ZoomTextBox.Location = new System.Drawing.Point(90, 216);
            this.ZoomTextBox.Name = "ZoomTextBox";
            this.ZoomTextBox.Size = new System.Drawing.Size(140, 23);
            this.ZoomTextBox.TabIndex = 9;
            // 
            // SetCoordinatesButton
            // 
            this.SetCoordinatesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SetCoordinatesButton.Location = new System.Drawing.Point(276, 248);
            this.SetCoordinatesButton.Name = "SetCoordinatesButton";
            this.SetCoordinatesButton.Size = new System.Drawing.Size(236, 26);
            this.SetCoordinatesButton.TabIndex = 11;
            this.SetCoordinatesButton.Text = "Use Current &Map Coordinates";
            this.SetCoordinatesButton.UseVisualStyleBackColor = true;
            this.SetCoordinatesButton.Click += new System.EventHandler(this.SetCoordinatesButton_Click);
            // 
            // MapConfigForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(521, 325);
            this.Controls.Add(this.SetCoordinatesButton);
            this.Controls.Add(this.ZoomTextBox);
            this.Controls.Add(this.ZoomLabel);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LongitudeTextBox);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.LatitudeTextBox);
            this.Controls.Add(this.FTPButton);
            this.Controls.Add(this.MapNameLabel);
            this.Controls.Add(this.MapTitleTextBox);
            this.Controls.Add(this.GuideTextBox);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "MapConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Custom Map";
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
