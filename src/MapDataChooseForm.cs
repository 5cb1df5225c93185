/*
 * Dialog that shows a read-only guide text and a Countries group with low and high resolution
 * options, and closes with OK or Cancel as its DialogResult. The constructor builds the controls,
 * keeps the MainForm reference and fills the guide text. The Shown handler then puts the low
 * resolution option forward the first time the form appears. The button handlers only set the
 * result and close, so ShowDialog returns it to the caller.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelvoTor {
    /// <summary>
    /// The UI form allows you to choose the resolution of the map data to use.
    /// </summary>
    public class MapDataChooseForm : Form {
        //
        //  GLOBALS
        //

        /// <summary>
        ///  Global reference to the MainForm
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// Whether the form has already been shown once.
        /// </summary>
        private bool FormShownOnce;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.GroupBox CountriesGroupBox;
        private System.Windows.Forms.TextBox GuideTextBox;
        /// <summary>
        /// Both radio buttons sit in CountriesGroupBox, so checking one clears the other.
        /// </summary>
        private System.Windows.Forms.RadioButton CountriesHighResRadioButton;
        private System.Windows.Forms.RadioButton CountriesLowResRadioButton;

        /// <summary>
        /// Private constructor to block default constructor
        /// </summary>
        private MapDataChooseForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for this form.
        /// </summary>
        /// <param name="UseForm">The refence to the MainForm.</param>

        internal MapDataChooseForm(MainForm UseForm) {
            InitializeComponent();
            MForm = UseForm;

            string the_msg = "You can choose if you want to use higher resolution map data, but if you choose higher " +
                                "resolution data it will be slower and have larger map data files..." +
                                "";

            // GuideTextBox is read-only, so this text only informs and cannot be edited.
            GuideTextBox.Text = the_msg;
        }


        /// <summary>
        /// Handles an OK button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e) {

            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handles a cancel button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void ACancelButton_Click(object sender, EventArgs e) {
            // Cancel is returned the same way, with no other state touched.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Select gives the low resolution button focus, which for an auto-checking radio button
        /// also checks it, so it starts as the choice. FormShownOnce limits this to the first
        /// showing.
        /// </summary>
        private void MapDataChooseForm_Shown(object sender, EventArgs e) {
            if (FormShownOnce == false) {
                FormShownOnce = true;
                CountriesLowResRadioButton.Select();
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Components are released only on an explicit dispose, not from a finalizer; the base
            // class then disposes the controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapDataChooseForm));
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.CountriesGroupBox = new System.Windows.Forms.GroupBox();
            this.CountriesHighResRadioButton = new System.Windows.Forms.RadioButton();
            this.CountriesLowResRadioButton = new System.Windows.Forms.RadioButton();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.CountriesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(8, 424);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(94, 424);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 1;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // CountriesGroupBox
            // 
            this.CountriesGroupBox.Controls.Add(this.CountriesHighResRadioButton);
            this.CountriesGroupBox.Controls.Add(this.CountriesLowResRadioButton);
            this.CountriesGroupBox.Location = new System.Drawing.Point(8, 96);
            this.CountriesGroupBox.Name = "CountriesGroupBox";
            this.CountriesGroupBox.Size = new System.Drawing.Size(308, 86);
            this.CountriesGroupBox.TabIndex = 2;
            this.CountriesGroupBox.TabStop = false;
            this.CountriesGroupBox.Text = " Countries ";
            // 
            // CountriesHighResRadioButton
            // 
            this.CountriesHighResRadioButton.AutoSize = true;
            this.CountriesHighResRadioButton.Location = new System.Drawing.Point(8, 54);
            this.CountriesHighResRadioButton.Name = "CountriesHighResRadioButton";
            this.CountriesHighResRadioButton.Size = new System.Drawing.Size(205, 21);
            this.CountriesHighResRadioButton.TabIndex = 1;
            this.CountriesHighResRadioButton.TabStop = true;
            this.CountriesHighResRadioButton.Text = "Use Higher Resolution Data";
            this.CountriesHighResRadioButton.UseVisualStyleBackColor = true;
            // 
            // CountriesLowResRadioButton
            // 
            this.CountriesLowResRadioButton.AutoSize = true;
            this.CountriesLowResRadioButton.Location = new System.Drawing.Point(8, 26);
            this.CountriesLowResRadioButton.Name = "CountriesLowResRadioButton";
            this.CountriesLowResRadioButton.Size = new System.Drawing.Size(188, 21);
            this.CountriesLowResRadioButton.TabIndex = 0;
            this.CountriesLowResRadioButton.TabStop = true;
            this.CountriesLowResRadioButton.Text = "Use Low Resolution Data";
            this.CountriesLowResRadioButton.UseVisualStyleBackColor = true;
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(724, 80);
            this.GuideTextBox.TabIndex = 3;
            // 
            // MapDataChooseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(738, 460);
            this.Controls.Add(this.GuideTextBox);
            this.Controls.Add(this.CountriesGroupBox);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "MapDataChooseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Map Data Choices";
            this.Shown += new System.EventHandler(this.MapDataChooseForm_Shown);
            this.CountriesGroupBox.ResumeLayout(false);
            this.CountriesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
