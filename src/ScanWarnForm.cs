/*
 * Shows a fixed warning text with an acknowledge button that closes the form and a button that
 * opens one of two license pages through the owning MainForm.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor {
  public partial class ScanWarnForm : Form {

    private MainForm MForm;

    private ScanWarnForm() {
      InitializeComponent();
    }

    internal ScanWarnForm(MainForm UseForm) {
      InitializeComponent();
      MForm = UseForm;
      // Replaces the designer title, since this form is used here as a warning rather than the
      // license dialog.
      this.Text = "Warning";
      string Msg = "Scanning potentially radioactive materials " +
        "while connected to the Network is prohibited. You can still " +
       "use the software to record such a test, but click on the Pause Send CPM Data button at the top center of the main screen. " +
       "Remember to Enable Send CPM Data when done with your test. Please see the license agreement for more information.";

      MainTextBox.Text = Msg;
    }

    private void AgreeButton_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void LicenseButton_Click(object sender, EventArgs e) {

      // Subscription levels below 10 get the first page; every other level gets the second.
      if (MForm.GetSubscriptionLevel() < 10) {
        MForm.GoToWebSite("http://www.countersite.example/LicenseGGStd.htm");
      }else {
        MForm.GoToWebSite("http://www.countersite.example/LicenseCysaNia.htm");
      }

    }
  }
}
