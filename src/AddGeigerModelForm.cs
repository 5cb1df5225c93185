/*
 * Collects a user-added Geiger counter model description in a fixed dialog and registers it
 * through the main form. The constructor sets gamma sensitivity to 1000, which fires
 * GammaSensNumericUpDown_ValueChanged so the read-only equalization box shows 1000 divided by the
 * sensitivity. OK reads every field back, stores the record under its display name in MForm's
 * model list, writes that list out and selects the model in the global properties before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace TelvoTor
{
   public class AddGeigerModelForm : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Only the internal constructor sets this; OKButton_Click reaches the model list and global
      /// properties through it.
      /// </summary>
      private MainForm MForm;
      /// <summary>
      /// Set on the first Shown event so the initial focus move happens once.
      /// </summary>
      private bool FormShownOnce;

      private System.Windows.Forms.TextBox GuideTextBox;
      private System.Windows.Forms.Label DisplayNameLabel;
      private System.Windows.Forms.Label ModelNameLabel;
      private System.Windows.Forms.Label ManufacturerLabel;
      private System.Windows.Forms.Label GMTubeLabel;
      private System.Windows.Forms.Label GammaSensitivityLabel;
      private System.Windows.Forms.Label EqualizationLabel;
      private System.Windows.Forms.Label PancakeLabel;
      private System.Windows.Forms.ComboBox PancakeComboBox;
      private System.Windows.Forms.TextBox ModelNameTextBox;
      private System.Windows.Forms.TextBox ManufacturerTextBox;
      private System.Windows.Forms.TextBox GMTubeTextBox;
      private System.Windows.Forms.Panel BottomPanel;
      private System.Windows.Forms.Button ACancelButton;
      private System.Windows.Forms.Button OKButton;
      private System.Windows.Forms.NumericUpDown GammaSensNumericUpDown;
      private System.Windows.Forms.TextBox EqualizationTextBox;
      private System.Windows.Forms.TextBox DisplayNameTextBox;



      #region Constructors

      private AddGeigerModelForm() :
         base()
      {
         InitializeComponent();

      }


      internal AddGeigerModelForm( MainForm UseForm ) :
         base()
      {
         InitializeComponent();


         MForm = UseForm;

         string Mess =
@"Using the template of Geiger Model description from the previous screen, enter the corresponding data for your new Geiger Counter model. Not all Geiger Counters are created equal, so if you know the Make and Model of the GM (Geiger-Mueller) tube, include that, along with the ""Gamma Sensitivity"" rating found in the Technical Specifications of your instrument. That will enable the program to ""Equalize"" the readings between your Geiger model and others. If you don't know that spec, the program will default to 1,000 CPM per mR/hr, common on many Geiger counter models, and which sensitivity corresponds to a typical background count of about 10 CPM at sea level.

If your GM tube is also of a ""Pancake"" design, indicate that. Unlike many GM tubes that are routine, long and thin cylinders, a pancake tube is typically short and squat like a thick dollar pancake, and tends to have a much higher count rate than a standard GM tube, perhaps 30 CPM at sea level.";


         GuideTextBox.Text = Mess;
         // Replaces the designer value of 10; the ValueChanged handler is already attached, so
         // this fills the equalization box with 1.000 (1000 / 1000).
         GammaSensNumericUpDown.Value = 1000;
      }

      #endregion //Constructors





      private void OKButton_Click( object sender, System.EventArgs e )
      {
         // lets create the model...

         GeigerModelRec GRec = new GeigerModelRec();

         // Each text field is trimmed and passed through Utility.GetCleanUnicodeString with a
         // limit argument of 100.
         GRec.DisplayName = Utility.GetCleanUnicodeString( DisplayNameTextBox.Text.Trim(), 100 );
         GRec.ModelName = Utility.GetCleanUnicodeString( ModelNameTextBox.Text.Trim(), 100 );
         GRec.Manufacturer = Utility.GetCleanUnicodeString( ManufacturerTextBox.Text.Trim(), 100 );
         GRec.GMTubeMakeModel = Utility.GetCleanUnicodeString( GMTubeTextBox.Text.Trim(), 100 );

         GRec.GammaSensitivity = (double) GammaSensNumericUpDown.Value;

         try
         {
            // Reparses the text shown by GammaSensNumericUpDown_ValueChanged rather than
            // recomputing it; "n/a" or text that fails to parse falls back to 1.0.
            GRec.Equalization = double.Parse( EqualizationTextBox.Text );
         }
         catch
         {
            GRec.Equalization = 1.0;
         }

         GRec.Hardware = GeigerHardware.SerialPulse;

         // Any text other than exactly "Yes", including no selection, yields false.
         if ( PancakeComboBox.Text == "Yes" )
            GRec.Pancake = true;
         else
            GRec.Pancake = false;

         GRec.UserAdded = true;

         // The record is stored keyed by its display name and the list written out before that
         // same name is passed to the global properties.
         MForm.GCounterForm.GModels.SetGeigerModelRec( GRec.DisplayName, GRec );

         MForm.GCounterForm.GModels.WriteToTextFile();

         MForm.GlobalProps.SetGeigerModel2( GRec.DisplayName );


         Close();
      }

      private void AddGeigerModelForm_Shown( object sender, System.EventArgs e )
      {
         if ( !FormShownOnce )
         {
            FormShownOnce = true;

            // Focuses the model name box rather than the guide text, which holds tab index 0.
            ModelNameTextBox.Select();
         }
      }




      private void AddGeigerModelForm_FormClosing( object sender, FormClosingEventArgs e )
      {
      }

      private void ACancelButton_Click( object sender, System.EventArgs e )
      {
         Close();
      }

      private void DisplayNameComboBox_TextChanged( object sender, System.EventArgs e )
      {
      }

      private void GammaSensNumericUpDown_ValueChanged( object sender, System.EventArgs e )
      {
         // Derives the multiplier toward the 1000 CPM per mR/hr standard: 500 gives 1000 / 500 =
         // 2.000, 2000 gives 0.500, formatted to three decimals.
         double GammaSens = (double) GammaSensNumericUpDown.Value;

         // Below 10 the box shows "n/a" and the division is skipped.
         if ( GammaSens < 10.0 )
         {
            EqualizationTextBox.Text = "n/a";
            return;
         }


         const double Stand = 1000.0;

         double Eq = Stand / GammaSens;

         EqualizationTextBox.Text = Eq.ToString( "N3" );
      }

      private void GMTubeTextBox_Leave( object sender, System.EventArgs e )
      {
         // Fills the display name only when it is blank and the trimmed model name is longer than
         // two characters: model "Alpha" with tube "Tube-9" gives "Alpha w/ Tube-9". A name
         // already typed is never overwritten.
         if ( DisplayNameTextBox.Text.Trim() == "" 
           && ModelNameTextBox.Text.Trim().Length > 2 )
               DisplayNameTextBox.Text = ModelNameTextBox.Text.Trim() + " w/ " + GMTubeTextBox.Text.Trim();
      }


      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            if ( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }




      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddGeigerModelForm));
         this.GuideTextBox = new System.Windows.Forms.TextBox();
         this.DisplayNameLabel = new System.Windows.Forms.Label();
         this.ModelNameLabel = new System.Windows.Forms.Label();
         this.ManufacturerLabel = new System.Windows.Forms.Label();
         this.GMTubeLabel = new System.Windows.Forms.Label();
         this.GammaSensitivityLabel = new System.Windows.Forms.Label();
         this.EqualizationLabel = new System.Windows.Forms.Label();
         this.PancakeLabel = new System.Windows.Forms.Label();
         this.PancakeComboBox = new System.Windows.Forms.ComboBox();
         this.ModelNameTextBox = new System.Windows.Forms.TextBox();
         this.ManufacturerTextBox = new System.Windows.Forms.TextBox();
         this.GMTubeTextBox = new System.Windows.Forms.TextBox();
         this.BottomPanel = new System.Windows.Forms.Panel();
         this.ACancelButton = new System.Windows.Forms.Button();
         this.OKButton = new System.Windows.Forms.Button();
         this.GammaSensNumericUpDown = new System.Windows.Forms.NumericUpDown();
         this.EqualizationTextBox = new System.Windows.Forms.TextBox();
         this.DisplayNameTextBox = new System.Windows.Forms.TextBox();
         this.BottomPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.GammaSensNumericUpDown)).BeginInit();
         this.SuspendLayout();
         // 
         // GuideTextBox
         // 
         this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
         this.GuideTextBox.Multiline = true;
         this.GuideTextBox.Name = "GuideTextBox";
         this.GuideTextBox.ReadOnly = true;
         this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.GuideTextBox.Size = new System.Drawing.Size(646, 254);
         this.GuideTextBox.TabIndex = 0;
         // 
         // DisplayNameLabel
         // 
         this.DisplayNameLabel.AutoSize = true;
         this.DisplayNameLabel.Location = new System.Drawing.Point(4, 368);
         this.DisplayNameLabel.Name = "DisplayNameLabel";
         this.DisplayNameLabel.Size = new System.Drawing.Size(104, 18);
         this.DisplayNameLabel.TabIndex = 7;
         this.DisplayNameLabel.Text = "&Display Name:";
         // 
         // ModelNameLabel
         // 
         this.ModelNameLabel.AutoSize = true;
         this.ModelNameLabel.Location = new System.Drawing.Point(4, 274);
         this.ModelNameLabel.Name = "ModelNameLabel";
         this.ModelNameLabel.Size = new System.Drawing.Size(97, 18);
         this.ModelNameLabel.TabIndex = 1;
         this.ModelNameLabel.Text = "Model &Name:";
         // 
         // ManufacturerLabel
         // 
         this.ManufacturerLabel.AutoSize = true;
         this.ManufacturerLabel.Location = new System.Drawing.Point(4, 308);
         this.ManufacturerLabel.Name = "ManufacturerLabel";
         this.ManufacturerLabel.Size = new System.Drawing.Size(99, 18);
         this.ManufacturerLabel.TabIndex = 3;
         this.ManufacturerLabel.Text = "&Manufacturer:";
         // 
         // GMTubeLabel
         // 
         this.GMTubeLabel.AutoSize = true;
         this.GMTubeLabel.Location = new System.Drawing.Point(4, 336);
         this.GMTubeLabel.Name = "GMTubeLabel";
         this.GMTubeLabel.Size = new System.Drawing.Size(160, 18);
         this.GMTubeLabel.TabIndex = 5;
         this.GMTubeLabel.Text = "&GM Tube Make/Model:";
         // 
         // GammaSensitivityLabel
         // 
         this.GammaSensitivityLabel.AutoSize = true;
         this.GammaSensitivityLabel.Location = new System.Drawing.Point(4, 400);
         this.GammaSensitivityLabel.Name = "GammaSensitivityLabel";
         this.GammaSensitivityLabel.Size = new System.Drawing.Size(218, 18);
         this.GammaSensitivityLabel.TabIndex = 9;
         this.GammaSensitivityLabel.Text = "Gamma &Sensitivity CPM/mR/hr:";
         // 
         // EqualizationLabel
         // 
         this.EqualizationLabel.AutoSize = true;
         this.EqualizationLabel.Location = new System.Drawing.Point(322, 400);
         this.EqualizationLabel.Name = "EqualizationLabel";
         this.EqualizationLabel.Size = new System.Drawing.Size(92, 18);
         this.EqualizationLabel.TabIndex = 11;
         this.EqualizationLabel.Text = "&Equalization:";
         // 
         // PancakeLabel
         // 
         this.PancakeLabel.AutoSize = true;
         this.PancakeLabel.Location = new System.Drawing.Point(506, 400);
         this.PancakeLabel.Name = "PancakeLabel";
         this.PancakeLabel.Size = new System.Drawing.Size(70, 18);
         this.PancakeLabel.TabIndex = 13;
         this.PancakeLabel.Text = "&Pancake:";
         // 
         // PancakeComboBox
         // 
         this.PancakeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.PancakeComboBox.FormattingEnabled = true;
         this.PancakeComboBox.Items.AddRange(new object[] {
            "Yes",
            "No"});
         this.PancakeComboBox.Location = new System.Drawing.Point(576, 396);
         this.PancakeComboBox.Name = "PancakeComboBox";
         this.PancakeComboBox.Size = new System.Drawing.Size(76, 25);
         this.PancakeComboBox.TabIndex = 14;
         // 
         // ModelNameTextBox
         // 
         this.ModelNameTextBox.Location = new System.Drawing.Point(222, 270);
         this.ModelNameTextBox.Name = "ModelNameTextBox";
         this.ModelNameTextBox.Size = new System.Drawing.Size(430, 23);
         this.ModelNameTextBox.TabIndex = 2;
         // 
         // ManufacturerTextBox
         // 
         this.ManufacturerTextBox.Location = new System.Drawing.Point(222, 300);
         this.ManufacturerTextBox.Name = "ManufacturerTextBox";
         this.ManufacturerTextBox.Size = new System.Drawing.Size(430, 23);
         this.ManufacturerTextBox.TabIndex = 4;
         // 
         // GMTubeTextBox
         // 
         this.GMTubeTextBox.Location = new System.Drawing.Point(222, 332);
         this.GMTubeTextBox.Name = "GMTubeTextBox";
         this.GMTubeTextBox.Size = new System.Drawing.Size(430, 23);
         this.GMTubeTextBox.TabIndex = 6;
         this.GMTubeTextBox.Leave += new System.EventHandler(this.GMTubeTextBox_Leave);
         // 
         // BottomPanel
         // 
         this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.BottomPanel.Controls.Add(this.ACancelButton);
         this.BottomPanel.Controls.Add(this.OKButton);
         this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.BottomPanel.Location = new System.Drawing.Point(0, 428);
         this.BottomPanel.Name = "BottomPanel";
         this.BottomPanel.Size = new System.Drawing.Size(658, 35);
         this.BottomPanel.TabIndex = 17;
         // 
         // ACancelButton
         // 
         this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.ACancelButton.Location = new System.Drawing.Point(96, 4);
         this.ACancelButton.Name = "ACancelButton";
         this.ACancelButton.Size = new System.Drawing.Size(75, 26);
         this.ACancelButton.TabIndex = 10;
         this.ACancelButton.Text = "&Cancel";
         this.ACancelButton.UseVisualStyleBackColor = true;
         this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
         // 
         // OKButton
         // 
         this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.OKButton.Location = new System.Drawing.Point(6, 4);
         this.OKButton.Name = "OKButton";
         this.OKButton.Size = new System.Drawing.Size(75, 26);
         this.OKButton.TabIndex = 9;
         this.OKButton.Text = "&OK";
         this.OKButton.UseVisualStyleBackColor = true;
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // GammaSensNumericUpDown
         // 
         this.GammaSensNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.GammaSensNumericUpDown.Location = new System.Drawing.Point(222, 396);
         this.GammaSensNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
         this.GammaSensNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.GammaSensNumericUpDown.Name = "GammaSensNumericUpDown";
         this.GammaSensNumericUpDown.Size = new System.Drawing.Size(88, 23);
         this.GammaSensNumericUpDown.TabIndex = 10;
         this.GammaSensNumericUpDown.ThousandsSeparator = true;
         this.GammaSensNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.GammaSensNumericUpDown.ValueChanged += new System.EventHandler(this.GammaSensNumericUpDown_ValueChanged);
         // 
         // EqualizationTextBox
         // 
         this.EqualizationTextBox.Location = new System.Drawing.Point(418, 396);
         this.EqualizationTextBox.Name = "EqualizationTextBox";
         this.EqualizationTextBox.ReadOnly = true;
         this.EqualizationTextBox.Size = new System.Drawing.Size(78, 23);
         this.EqualizationTextBox.TabIndex = 12;
         // 
         // DisplayNameTextBox
         // 
         this.DisplayNameTextBox.Location = new System.Drawing.Point(222, 364);
         this.DisplayNameTextBox.Name = "DisplayNameTextBox";
         this.DisplayNameTextBox.Size = new System.Drawing.Size(430, 23);
         this.DisplayNameTextBox.TabIndex = 8;
         // 
         // AddGeigerModelForm
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.LightGray;
         this.ClientSize = new System.Drawing.Size(658, 463);
         this.Controls.Add(this.DisplayNameTextBox);
         this.Controls.Add(this.EqualizationTextBox);
         this.Controls.Add(this.GammaSensNumericUpDown);
         this.Controls.Add(this.BottomPanel);
         this.Controls.Add(this.GMTubeTextBox);
         this.Controls.Add(this.ManufacturerTextBox);
         this.Controls.Add(this.ModelNameTextBox);
         this.Controls.Add(this.PancakeComboBox);
         this.Controls.Add(this.PancakeLabel);
         this.Controls.Add(this.EqualizationLabel);
         this.Controls.Add(this.GammaSensitivityLabel);
         this.Controls.Add(this.GMTubeLabel);
         this.Controls.Add(this.ManufacturerLabel);
         this.Controls.Add(this.ModelNameLabel);
         this.Controls.Add(this.DisplayNameLabel);
         this.Controls.Add(this.GuideTextBox);
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimizeBox = false;
         this.Name = "AddGeigerModelForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Add Geiger Model";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddGeigerModelForm_FormClosing);
         this.Shown += new System.EventHandler(this.AddGeigerModelForm_Shown);
         this.BottomPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.GammaSensNumericUpDown)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion //Windows Form Designer generated code



   }
}
