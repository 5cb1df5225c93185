/*
 * Edits graph display settings held in MForm.GlobalProps: the constructor copies each stored value
 * into a control, the user changes them, and OK writes all six values back and returns
 * DialogResult.OK. Cancel returns DialogResult.Cancel and writes nothing, so any edits are
 * discarded, including those made by Restore Defaults. Restore Defaults only changes the controls,
 * and its values take effect only if OK is pressed afterwards.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class GraphOptionsForm : Form
    {
        //  a Form Name has been set for this form in the Designer Code
        //
        //==========================================================
        MainForm MForm;
        /// <summary>
        /// Guards the Shown handler so the initial focus move runs only once per form instance.
        /// </summary>
        bool FormShownOnce;
        //==========================================================
        private GraphOptionsForm()
        {
            InitializeComponent();
        } // GraphOptionsForm()
        //==========================================================
        public GraphOptionsForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            // The guide text uses \r\n pairs because a multiline TextBox breaks lines on that
            // sequence.
            string S = "Select up to 3 graph lines based upon averaging period. Since background radiation is random, a 10 minute or 1 hour average helps to visualize trends better. Also, when monitoring environmental radiation, the 10 minute graph line is an early warning indicator of a trend up. The Graph Line Depth can be reduced to essentially convert from a 3D to a 2D look. If your graph runs a long time, reducing the Line Depth may also be used to relieve a bunched pattern of graphing.\r\n\r\nChoose the optional White Background for the graph if that is better for your eyes.\r\n\r\nThe Active Graph is a small Graph inset in the bottom corner of your main graph that serves as a visual indicator of continuous graphing. It updates its graph lines with each pulse detected, versus the main graph which updates only once per minute. While the Active Graph is not especially relevant in the scheme of things, it does demonstrate the randomness of background radiation, with its occasional high spikes and low troughs. Those momentary spikes alone will not trigger an Alert because the Alert system requires at least 1 full minute of readings.";
            GuideTextBox.Text = S;
            // UseForm must be non-null, since every setting is read through MForm.GlobalProps.
            GraphWhiteBackgroundCheckBox.Checked = MForm.GlobalProps.GetGraphUseWhiteBackground();
            SeriesOneMinuteCheckBox.Checked = MForm.GlobalProps.GetGraphShow1Minute();
            SeriesTenMinuteCheckBox.Checked = MForm.GlobalProps.GetGraphShow10Minute();
            SeriesOneHourCheckBox.Checked = MForm.GlobalProps.GetGraphShow1Hour();
            ShowActiveGraphCheckBox.Checked = MForm.GlobalProps.GetShowActiveGraph();
            // The depth control accepts only values from 1 to 20, and setting one outside that
            // range throws. A stored depth of 0 or 25, for example, is caught and shown as 5
            // instead, as is any failure while reading the stored value.
            try
            {
                GraphZValNumericUpDown.Value = MForm.GlobalProps.GetMainGraphZDepth();
            }
            catch
            { GraphZValNumericUpDown.Value = 5; }
        } // GraphOptionsForm()
        //==========================================================
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }//end ACancelButtonClick
        //==========================================================
        private void OKButton_Click(object sender, EventArgs e)
        {
            MForm.GlobalProps.SetGraphUseWhiteBackground(GraphWhiteBackgroundCheckBox.Checked);
            MForm.GlobalProps.SetGraphShow1Minute(SeriesOneMinuteCheckBox.Checked);
            MForm.GlobalProps.SetGraphShow10Minute(SeriesTenMinuteCheckBox.Checked);
            MForm.GlobalProps.SetGraphShow1Hour(SeriesOneHourCheckBox.Checked);
            // The decimal is cast to int; the control's range keeps it between 1 and 20.
            MForm.GlobalProps.SetMainGraphZDepth((int)GraphZValNumericUpDown.Value);
            MForm.GlobalProps.SetShowActiveGraph(ShowActiveGraphCheckBox.Checked);
            // Setting DialogResult lets a caller that used ShowDialog tell OK from Cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }//end OKButtonClick
        //==========================================================
        private void GraphOptionsForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                FormShownOnce = true;
                SeriesOneMinuteCheckBox.Select();
            }
        }
        //==========================================================
        private void RestoreDefaultsButton_Click(object sender, EventArgs e)
        {
            // The defaults turn on all three series lines and the Active Graph, and turn the white
            // background off.
            ShowActiveGraphCheckBox.Checked = true;
            GraphWhiteBackgroundCheckBox.Checked = false;

            SeriesOneMinuteCheckBox.Checked = true;
            SeriesTenMinuteCheckBox.Checked = true;
            SeriesOneHourCheckBox.Checked = true;
            // The default depth is 5; an exception from the setter is swallowed, which leaves the
            // previous depth shown.
            try
            {
                GraphZValNumericUpDown.Value = 5;
            }
            catch { }
        }
    }// end class GraphOptionsForm : Form
}//end namespace
