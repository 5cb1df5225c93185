using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// User Setup > Other Options: the detector-failure time and the switches that no other
    /// window sets (tray icon, close warning, sounds, tips, identify screen at startup, GPS
    /// resolution, local test server). Values are read in the constructor and stored on OK.
    /// </summary>
    public partial class OtherOptionsForm : Form
    {
        private MainForm MForm;

        private OtherOptionsForm()
        {
            InitializeComponent();
        }

        internal OtherOptionsForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;

            // Set the range before Value; a saved value outside 1-1440 falls back to 10.
            DetectFailNumericUpDown.Minimum = 1;
            DetectFailNumericUpDown.Maximum = 1440;
            try
            {
                DetectFailNumericUpDown.Value = MForm.GlobalProps.GetDetectFailMinutes();
            }
            catch (Exception)
            {
                DetectFailNumericUpDown.Value = 10;
            }

            ShowNotifyIconCheckBox.Checked = MForm.GlobalProps.GetShowNotifyIcon();
            WarnOnCloseCheckBox.Checked = MForm.GlobalProps.GetWarnOnProgramClose();
            DontPlaySoundsCheckBox.Checked = MForm.GlobalProps.GetDontPlayAnySounds();
            UseClickCheckBox.Checked = MForm.GlobalProps.GetUseClickNotBeep();
            ShowTipsCheckBox.Checked = MForm.GlobalProps.GetShowSequenceTips();
            ShowIdentifyCheckBox.Checked = MForm.GlobalProps.GetShowIdentifyFormAtStartup();
            LowResGPSCheckBox.Checked = MForm.GlobalProps.GetUseLowResGPS();
            LoopBackCheckBox.Checked = MForm.GlobalProps.GetUseLocalLoopBack();
        }

        /// <summary>
        /// Stores every setting of the dialog and closes with DialogResult.OK.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            MForm.GlobalProps.SetDetectFailMinutes((int)DetectFailNumericUpDown.Value);
            MForm.GlobalProps.SetShowNotifyIcon(ShowNotifyIconCheckBox.Checked);
            MForm.GlobalProps.SetWarnOnProgramClose(WarnOnCloseCheckBox.Checked);
            MForm.GlobalProps.SetDontPlayAnySounds(DontPlaySoundsCheckBox.Checked);
            MForm.GlobalProps.SetUseLowResGPS(LowResGPSCheckBox.Checked);
            MForm.GlobalProps.SetUseLocalLoopBack(LoopBackCheckBox.Checked);

            MForm.GlobalProps.SetUseClickNotBeep(UseClickCheckBox.Checked);
            MForm.GlobalProps.SetShowSequenceTips(ShowTipsCheckBox.Checked);
            MForm.GlobalProps.SetShowIdentifyFormAtStartup(ShowIdentifyCheckBox.Checked);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void ACancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

    }
}
