/*
 * Shows a fixed-size welcome window with a picture. The constructor keeps the main form and hides
 * the future-guide checkbox, and Continue simply closes the window.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class WelcomeForm : Form
    {
        private MainForm MForm;

        private WelcomeForm()
        {
            InitializeComponent();
        }

        //Constructor
        public WelcomeForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            ShowWelcomeCheckBox.Visible = false;
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
