/*
 * A modal dialog that loads the local alert settings from MForm.GlobalProps into its controls and
 * writes them back only when OK is clicked; Cancel closes without saving. Stored values outside a
 * control's range are replaced by defaults (3 minutes, 100 CPM, multiple 2.5) before being shown.
 * Other buttons play sounds through MForm.PlaySound or open the e-mail and program-execution setup
 * dialogs, which are handled separately from this form's OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
	public class AlertOptionsForm : Form
	{
		/// <summary>
		/// Owning main form: the source and destination of every setting, and the player for test
		/// sounds.
		/// </summary>
		private MainForm MForm;

		/// <summary>
		/// Makes the Shown handler set the initial focus only on the first showing.
		/// </summary>
		private bool FormShownOnce;

		private IContainer components;

		private TextBox GuideTextBox;

		private Button OKButton;

		private Button ProgramExecuteButton;

		private Button TestSoundButton;

		private Button RemoteSoundButton;

		private Button ACancelButton;

		private Button EMailAlertsButton;

		private GroupBox AlertLevelGroupBox;

		private NumericUpDown AlertMultNumericUpDown;

		private CheckBox EnableAlertPopupCheckBox;

		private NumericUpDown AlertCPMNumericUpDown;

		private Label ConsecMinToAlertLabel;

		private NumericUpDown ConsecMinToAlertNumericUpDown;

		private Label SetMultLabel;

		private Label SetCPMLabel;

		private Label LesserOfLabel;

		private Button RestoreDefaultsButton;

		private CheckBox SeriesAlertLevelCheckBox;

		private AlertOptionsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The only constructor that sets MForm, which the load, save, sound and configuration
		/// handlers all rely on.
		/// </summary>
		public AlertOptionsForm(MainForm UseForm)
		{
			InitializeComponent();
			MForm = UseForm;
			// Accounts below subscription level 10 cannot test the remote alert sound.
			if (MForm.GetSubscriptionLevel() < 10)
			{
				RemoteSoundButton.Enabled = false;
			}
			// The ranges must be set before any Value assignment, because NumericUpDown rejects
			// values outside Minimum..Maximum.
			ConsecMinToAlertNumericUpDown.Minimum = 1m;
			ConsecMinToAlertNumericUpDown.Maximum = 60m;
			AlertCPMNumericUpDown.Minimum = 1m;
			AlertCPMNumericUpDown.Maximum = 100000m;
			int consecutiveAlertHowMany = MForm.GlobalProps.GetConsecutiveAlertHowMany();
			// Out-of-range stored counts fall back to 3; for example, 0 becomes 3, and so does 90,
			// which is above the maximum of 60.
			if (consecutiveAlertHowMany < 1)
			{
				consecutiveAlertHowMany = 3;
			}
			if ((decimal)consecutiveAlertHowMany > ConsecMinToAlertNumericUpDown.Maximum)
			{
				consecutiveAlertHowMany = 3;
			}
			// The fallback here is a second guard in case the assignment still fails.
			try
			{
				ConsecMinToAlertNumericUpDown.Value = consecutiveAlertHowMany;
			}
			catch
			{
				ConsecMinToAlertNumericUpDown.Value = 3m;
			}
			// The same variable is reused for the CPM alert level, where anything outside
			// 1..100000 becomes 100.
			consecutiveAlertHowMany = MForm.GlobalProps.GetAlertLevel();
			if ((decimal)consecutiveAlertHowMany < AlertCPMNumericUpDown.Minimum)
			{
				consecutiveAlertHowMany = 100;
			}
			if ((decimal)consecutiveAlertHowMany > AlertCPMNumericUpDown.Maximum)
			{
				consecutiveAlertHowMany = 100;
			}
			try
			{
				AlertCPMNumericUpDown.Value = consecutiveAlertHowMany;
			}
			catch
			{
				AlertCPMNumericUpDown.Value = 100m;
			}
			// The multiple is checked against the designer-set limits of its control; out-of-range
			// values, or values that fail conversion to decimal, become 2.5.
			double alertMultipleLevel = MForm.GlobalProps.GetAlertMultipleLevel();
			if (alertMultipleLevel < (double)AlertMultNumericUpDown.Minimum)
			{
				alertMultipleLevel = 2.5;
			}
			if (alertMultipleLevel > (double)AlertMultNumericUpDown.Maximum)
			{
				alertMultipleLevel = 2.5;
			}
			try
			{
				AlertMultNumericUpDown.Value = (decimal)alertMultipleLevel;
			}
			catch
			{
				AlertMultNumericUpDown.Value = 2.5m;
			}
			EnableAlertPopupCheckBox.Checked = MForm.GlobalProps.GetEnableAlertPopup();
			SeriesAlertLevelCheckBox.Checked = MForm.GlobalProps.GetGraphShowAlertLevel();
			string text2 = (GuideTextBox.Text = "Notice how you can set an Alert level in two ways, one as a Multiple of your Base readings, and the other as simply an absolute level of CPM. You can also require the program to accumulate more than 1 minute of elevated radiation level before alerting you to such. This feature would be useful in a situation where, for whatever reason, your environment experiences a momentary \"spike\" of radiation that you don't want triggering an alert. Thus, you would set \"Consecutive Minutes to Alert\" below to 2 or more minutes.\r\n\r\nWhen an Alert is triggered, you will receive both visual and audible indicators. Uncheck the box if you wish to disable the Alert Pop-Up. You can choose to show the Alert Level on the Graph to visualize your readings against that. Keep in mind, though, that in doing so, it limits the height of your graphing under normal readings.\r\n\r\nIn addition to issuing visual and audible Alerts, you can also set up the program, upon an Alert, to Send an Email or Text, or to execute a Computer Program. Select those button options below for more details.\r\n\r\nNote the \"Test Alert Sound\" button below. Go ahead and select that to play the sound file that you will hear whenever a radiation Alert is issued so that you know what to expect.");
		}

		/// <summary>
		/// The integer casts lose nothing because both controls use zero decimal places; the
		/// multiple keeps its two decimals when converted to double.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			int alertHowMany = (int)ConsecMinToAlertNumericUpDown.Value;
			MForm.GlobalProps.SetConsecutiveAlertHowMany(alertHowMany);
			alertHowMany = (int)AlertCPMNumericUpDown.Value;
			MForm.GlobalProps.SetAlertLevel(alertHowMany);
			double alertMultipleLevel = (double)AlertMultNumericUpDown.Value;
			MForm.GlobalProps.SetAlertMultipleLevel(alertMultipleLevel);
			MForm.GlobalProps.SetEnableAlertPopup(EnableAlertPopupCheckBox.Checked);
			MForm.GlobalProps.SetGraphShowAlertLevel(SeriesAlertLevelCheckBox.Checked);
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Only the three numeric controls are reset; nothing is saved until OK, and the checkboxes
		/// keep their state.
		/// </summary>
		private void RestoreDefaultsButton_Click(object sender, EventArgs e)
		{
			ConsecMinToAlertNumericUpDown.Value = 3m;
			AlertCPMNumericUpDown.Value = 100m;
			AlertMultNumericUpDown.Value = 2.5m;
		}

		private void ACancelButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The path is built from the executable's folder, so the Sounds directory must sit beside
		/// it.
		/// </summary>
		private void TestSoundButton_Click(object sender, EventArgs e)
		{
			MForm.PlaySound(Application.StartupPath + "\\Sounds\\Alert.wav");
		}

		private void RemoteSoundButton_Click(object sender, EventArgs e)
		{
			MForm.PlaySound(Application.StartupPath + "\\Sounds\\RemoteAlert.wav");
		}

		private void NetworkAlertsButton_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The using block disposes the child dialog after it closes, and its result is ignored.
		/// </summary>
		private void EMailAlertsButton_Click(object sender, EventArgs e)
		{
			using (EMailConfigForm eMailConfigForm = new EMailConfigForm(MForm))
			{
				eMailConfigForm.ShowDialog();
			}
		}

		private void ProgramExecuteButton_Click(object sender, EventArgs e)
		{
			using (ProgramExecuteConfigForm programExecuteConfigForm = new ProgramExecuteConfigForm(MForm))
			{
				programExecuteConfigForm.ShowDialog();
			}
		}

		/// <summary>
		/// Shown can fire again if the form is reopened, so the flag limits focusing the multiple
		/// field to the first time.
		/// </summary>
		private void AlertOptionsForm_Shown(object sender, EventArgs e)
		{
			if (!FormShownOnce)
			{
				FormShownOnce = true;
				AlertMultNumericUpDown.Select();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout, which also wires the click and Shown handlers; the constructor narrows
		/// some of the numeric ranges afterward.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AlertOptionsForm));
			GuideTextBox = new TextBox();
			OKButton = new Button();
			ProgramExecuteButton = new Button();
			TestSoundButton = new Button();
			RemoteSoundButton = new Button();
			ACancelButton = new Button();
			EMailAlertsButton = new Button();
			AlertLevelGroupBox = new GroupBox();
			SeriesAlertLevelCheckBox = new CheckBox();
			RestoreDefaultsButton = new Button();
			LesserOfLabel = new Label();
			SetMultLabel = new Label();
			SetCPMLabel = new Label();
			ConsecMinToAlertLabel = new Label();
			ConsecMinToAlertNumericUpDown = new NumericUpDown();
			AlertMultNumericUpDown = new NumericUpDown();
			EnableAlertPopupCheckBox = new CheckBox();
			AlertCPMNumericUpDown = new NumericUpDown();
			AlertLevelGroupBox.SuspendLayout();
			((ISupportInitialize)ConsecMinToAlertNumericUpDown).BeginInit();
			((ISupportInitialize)AlertMultNumericUpDown).BeginInit();
			((ISupportInitialize)AlertCPMNumericUpDown).BeginInit();
			SuspendLayout();
			GuideTextBox.Location = new Point(6, 6);
			GuideTextBox.Multiline = true;
			GuideTextBox.Name = "GuideTextBox";
			GuideTextBox.ReadOnly = true;
			GuideTextBox.ScrollBars = ScrollBars.Vertical;
			GuideTextBox.Size = new Size(552, 98);
			GuideTextBox.TabIndex = 0;
			OKButton.Cursor = Cursors.Hand;
			OKButton.Location = new Point(6, 342);
			OKButton.Name = "OKButton";
			OKButton.Size = new Size(75, 26);
			OKButton.TabIndex = 6;
			OKButton.Text = "&OK";
			OKButton.UseVisualStyleBackColor = true;
			OKButton.Click += new EventHandler(OKButton_Click);
			ProgramExecuteButton.Cursor = Cursors.Hand;
			ProgramExecuteButton.Location = new Point(302, 142);
			ProgramExecuteButton.Name = "ProgramExecuteButton";
			ProgramExecuteButton.Size = new Size(258, 26);
			ProgramExecuteButton.TabIndex = 3;
			ProgramExecuteButton.Text = "Configure &Program Execution";
			ProgramExecuteButton.UseVisualStyleBackColor = true;
			ProgramExecuteButton.Click += new EventHandler(ProgramExecuteButton_Click);
			TestSoundButton.Cursor = Cursors.Hand;
			TestSoundButton.Location = new Point(302, 172);
			TestSoundButton.Name = "TestSoundButton";
			TestSoundButton.Size = new Size(258, 26);
			TestSoundButton.TabIndex = 4;
			TestSoundButton.Text = "Test &Alert Sound";
			TestSoundButton.UseVisualStyleBackColor = true;
			TestSoundButton.Click += new EventHandler(TestSoundButton_Click);
			RemoteSoundButton.Cursor = Cursors.Hand;
			RemoteSoundButton.Location = new Point(302, 202);
			RemoteSoundButton.Name = "RemoteSoundButton";
			RemoteSoundButton.Size = new Size(258, 26);
			RemoteSoundButton.TabIndex = 5;
			RemoteSoundButton.Text = "Test &Remote Alert Sound";
			RemoteSoundButton.UseVisualStyleBackColor = true;
			RemoteSoundButton.Click += new EventHandler(RemoteSoundButton_Click);
			ACancelButton.Cursor = Cursors.Hand;
			ACancelButton.Location = new Point(92, 342);
			ACancelButton.Name = "ACancelButton";
			ACancelButton.Size = new Size(75, 26);
			ACancelButton.TabIndex = 7;
			ACancelButton.Text = "&Cancel";
			ACancelButton.UseVisualStyleBackColor = true;
			ACancelButton.Click += new EventHandler(ACancelButton_Click);
			EMailAlertsButton.Cursor = Cursors.Hand;
			EMailAlertsButton.Location = new Point(302, 112);
			EMailAlertsButton.Name = "EMailAlertsButton";
			EMailAlertsButton.Size = new Size(258, 26);
			EMailAlertsButton.TabIndex = 2;
			EMailAlertsButton.Text = "Configure &E-Mail Alerts";
			EMailAlertsButton.UseVisualStyleBackColor = true;
			EMailAlertsButton.Click += new EventHandler(EMailAlertsButton_Click);
			AlertLevelGroupBox.BackColor = Color.DarkGray;
			AlertLevelGroupBox.Controls.Add(SeriesAlertLevelCheckBox);
			AlertLevelGroupBox.Controls.Add(RestoreDefaultsButton);
			AlertLevelGroupBox.Controls.Add(LesserOfLabel);
			AlertLevelGroupBox.Controls.Add(SetMultLabel);
			AlertLevelGroupBox.Controls.Add(SetCPMLabel);
			AlertLevelGroupBox.Controls.Add(ConsecMinToAlertLabel);
			AlertLevelGroupBox.Controls.Add(ConsecMinToAlertNumericUpDown);
			AlertLevelGroupBox.Controls.Add(AlertMultNumericUpDown);
			AlertLevelGroupBox.Controls.Add(EnableAlertPopupCheckBox);
			AlertLevelGroupBox.Controls.Add(AlertCPMNumericUpDown);
			AlertLevelGroupBox.ForeColor = Color.Black;
			AlertLevelGroupBox.Location = new Point(6, 112);
			AlertLevelGroupBox.Name = "AlertLevelGroupBox";
			AlertLevelGroupBox.Size = new Size(276, 222);
			AlertLevelGroupBox.TabIndex = 1;
			AlertLevelGroupBox.TabStop = false;
			AlertLevelGroupBox.Text = " Alert Level (for Local Station)  ";
			SeriesAlertLevelCheckBox.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			SeriesAlertLevelCheckBox.Location = new Point(8, 156);
			SeriesAlertLevelCheckBox.Name = "SeriesAlertLevelCheckBox";
			SeriesAlertLevelCheckBox.Size = new Size(190, 22);
			SeriesAlertLevelCheckBox.TabIndex = 10;
			SeriesAlertLevelCheckBox.Text = "&Show On Graph";
			SeriesAlertLevelCheckBox.UseVisualStyleBackColor = true;
			RestoreDefaultsButton.Cursor = Cursors.Hand;
			RestoreDefaultsButton.Location = new Point(8, 186);
			RestoreDefaultsButton.Name = "RestoreDefaultsButton";
			RestoreDefaultsButton.Size = new Size(164, 26);
			RestoreDefaultsButton.TabIndex = 9;
			RestoreDefaultsButton.Text = "Restore &Defaults";
			RestoreDefaultsButton.UseVisualStyleBackColor = true;
			RestoreDefaultsButton.Click += new EventHandler(RestoreDefaultsButton_Click);
			LesserOfLabel.AutoSize = true;
			LesserOfLabel.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			LesserOfLabel.Location = new Point(8, 24);
			LesserOfLabel.Name = "LesserOfLabel";
			LesserOfLabel.Size = new Size(74, 18);
			LesserOfLabel.TabIndex = 1;
			LesserOfLabel.Text = "Lesser of:";
			SetMultLabel.AutoSize = true;
			SetMultLabel.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			SetMultLabel.Location = new Point(24, 46);
			SetMultLabel.Name = "SetMultLabel";
			SetMultLabel.Size = new Size(117, 18);
			SetMultLabel.TabIndex = 2;
			SetMultLabel.Text = "Multiple of &Base:";
			SetCPMLabel.AutoSize = true;
			SetCPMLabel.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			SetCPMLabel.Location = new Point(24, 74);
			SetCPMLabel.Name = "SetCPMLabel";
			SetCPMLabel.Size = new Size(110, 18);
			SetCPMLabel.TabIndex = 4;
			SetCPMLabel.Text = "Set CPM &Level:";
			ConsecMinToAlertLabel.AutoSize = true;
			ConsecMinToAlertLabel.Location = new Point(10, 104);
			ConsecMinToAlertLabel.Name = "ConsecMinToAlertLabel";
			ConsecMinToAlertLabel.Size = new Size(200, 18);
			ConsecMinToAlertLabel.TabIndex = 6;
			ConsecMinToAlertLabel.Text = "Consecutive &Minutes to Alert:";
			ConsecMinToAlertNumericUpDown.Location = new Point(208, 102);
			ConsecMinToAlertNumericUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
			ConsecMinToAlertNumericUpDown.Name = "ConsecMinToAlertNumericUpDown";
			ConsecMinToAlertNumericUpDown.Size = new Size(60, 23);
			ConsecMinToAlertNumericUpDown.TabIndex = 7;
			ConsecMinToAlertNumericUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
			AlertMultNumericUpDown.DecimalPlaces = 2;
			AlertMultNumericUpDown.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
			AlertMultNumericUpDown.Location = new Point(144, 44);
			AlertMultNumericUpDown.Maximum = new decimal(new int[4] { 100000, 0, 0, 0 });
			AlertMultNumericUpDown.Minimum = new decimal(new int[4] { 11, 0, 0, 65536 });
			AlertMultNumericUpDown.Name = "AlertMultNumericUpDown";
			AlertMultNumericUpDown.Size = new Size(68, 23);
			AlertMultNumericUpDown.TabIndex = 3;
			AlertMultNumericUpDown.Value = new decimal(new int[4] { 15, 0, 0, 65536 });
			EnableAlertPopupCheckBox.AutoSize = true;
			EnableAlertPopupCheckBox.Location = new Point(8, 128);
			EnableAlertPopupCheckBox.Name = "EnableAlertPopupCheckBox";
			EnableAlertPopupCheckBox.Size = new Size(133, 22);
			EnableAlertPopupCheckBox.TabIndex = 8;
			EnableAlertPopupCheckBox.Text = "Enable Pop &Up ";
			EnableAlertPopupCheckBox.UseVisualStyleBackColor = true;
			AlertCPMNumericUpDown.Location = new Point(144, 72);
			AlertCPMNumericUpDown.Maximum = new decimal(new int[4] { 100000, 0, 0, 0 });
			AlertCPMNumericUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
			AlertCPMNumericUpDown.Name = "AlertCPMNumericUpDown";
			AlertCPMNumericUpDown.Size = new Size(68, 23);
			AlertCPMNumericUpDown.TabIndex = 5;
			AlertCPMNumericUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
			base.AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Silver;
			base.ClientSize = new Size(565, 376);
			base.Controls.Add(AlertLevelGroupBox);
			base.Controls.Add(EMailAlertsButton);
			base.Controls.Add(ACancelButton);
			base.Controls.Add(RemoteSoundButton);
			base.Controls.Add(TestSoundButton);
			base.Controls.Add(ProgramExecuteButton);
			base.Controls.Add(OKButton);
			base.Controls.Add(GuideTextBox);
			Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "AlertOptionsForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "Alert Options";
			base.Shown += new EventHandler(AlertOptionsForm_Shown);
			AlertLevelGroupBox.ResumeLayout(false);
			AlertLevelGroupBox.PerformLayout();
			((ISupportInitialize)ConsecMinToAlertNumericUpDown).EndInit();
			((ISupportInitialize)AlertMultNumericUpDown).EndInit();
			((ISupportInitialize)AlertCPMNumericUpDown).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
