using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Notice shown (modeless) by CysaNiaMessageForm when the server says the station name is
    /// in use on another computer. OK closes it, and the caller makes a new one next time.
    /// </summary>
    public partial class DuplicateNoticeForm : Form
    {
        public DuplicateNoticeForm()
        {
            InitializeComponent();

            MainTextBox.Text = "The Radiation Network server has responded that the Station Name " +
                "is being used on another computer at the same time.\r\n\r\n" +
                "Each computer that sends data to the network needs its own Station Name. " +
                "Stop the program on the other computer, or give this station a different name.";
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
