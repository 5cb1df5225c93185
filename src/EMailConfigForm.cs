/*
 * Edits the e-mail alert settings and the recipient list that MainForm keeps in GlobalProps and
 * MailData. The constructor loads the stored values into the controls, using placeholder text for
 * empty ones. It then calls SetupGrid and FillRows to show the recipients, which occupy the first
 * rows of the grid in stored order. OK writes the settings back and calls SaveToMailData, which
 * rebuilds and writes the recipient list. The form closes only if that call returns true, so a
 * missing enabled recipient keeps it open. Cancel closes without writing anything, and the Leave
 * handlers fill dependent fields as the user tabs through.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
	public partial class EMailConfigForm : Form
	{
		/// <summary>
		/// Owner whose GlobalProps holds every scalar setting and whose MailData holds the
		/// recipient list; all loading and saving goes through it.
		/// </summary>
		private MainForm MForm;
		/// <summary>
		/// Guards the one-time initial focus in EMailConfigForm_Shown.
		/// </summary>
		private bool ShownOnce;

        /// <summary>
        /// Leaves MForm unset and loads nothing; only the overload taking a MainForm fills the
        /// controls and grid.
        /// </summary>
        private EMailConfigForm()
		{
			InitializeComponent();
		}

        public EMailConfigForm(MainForm UseForm)
        {
			// Must run first, because every later line touches controls and grid columns that it
			// creates.
			InitializeComponent();

			MForm = UseForm;
			
			// Range checked by NumericUpDown: assigning a Value outside 5..10000 throws, which the
			// catch further down relies on.
			DelayNumericUpDown.Minimum = 5;
			DelayNumericUpDown.Maximum = 10000;

			MainToolTip.AutoPopDelay = 15000;
			MainToolTip.InitialDelay = 1000;
			MainToolTip.ReshowDelay = 500;
			MainToolTip.OwnerDraw = false;
			MainToolTip.IsBalloon = true;
			
			string toolTipString = "This is normally something\r\n" +
					"like mail.yourdomain.com." +
					"It is the outgoing (SMTP)\r\nmail server.";
			MainToolTip.SetToolTip(MailServerTextBox, toolTipString);

			toolTipString = "This is your login user ID,\r\n" +
					"normally your full e-mail address.";
			MainToolTip.SetToolTip(UserIDTextBox, toolTipString);

			toolTipString = "This is the password you use\r\n" +
					"to log in to your e-mail account.";
			MainToolTip.SetToolTip(PasswordTextBox, toolTipString);

			toolTipString = "Your e-mail address\r\n" +
					"that you are sending from.";
			MainToolTip.SetToolTip(FromAddressTextBox, toolTipString);

			toolTipString = "This is normally (but not always), the same\r\n" +
					"as the domain name of your e-mail server.\r\n" +
					"If your e-mail server is mail.domainname.com\r\n" +
					"then your domain name for this entry is\r\n" +
					"domainname.com";
			MainToolTip.SetToolTip(DomainTextBox, toolTipString);

			toolTipString = "This port value is normally 587.\r\n" +
					"If you have a GoDaddy.com e-mail\r\n" +
					"account it is probably port 80.";
			MainToolTip.SetToolTip(PortTextBox, toolTipString);

			// SetupGrid must run before FillRows, which writes into cells of columns 0 to 3.
			SetupGrid();
			SetGuideText();

			MailServerTextBox.Text = MForm.GlobalProps.GetEMailSMTPServer();
			UserIDTextBox.Text = MForm.GlobalProps.GetEMailUserID();
			PasswordTextBox.Text = MForm.GlobalProps.GetEMailPassword();
			FromAddressTextBox.Text = MForm.GlobalProps.GetEMailFromAddress();
			DomainTextBox.Text = MForm.GlobalProps.GetEMailDomain();

			// An empty stored value is shown as placeholder text; OK saves whatever text is in the
			// box, so an unchanged placeholder is stored as the setting.
			if(MailServerTextBox.Text == "")
			{
				MailServerTextBox.Text = "mail.example.com";
			}

			if(UserIDTextBox.Text == "")
			{
				UserIDTextBox.Text = "yourname@example.com";
			}

			if(PasswordTextBox.Text == "")
			{
				PasswordTextBox.Text = "YourEmailAccountPassword";
			}

			if(FromAddressTextBox.Text == "")
			{
				FromAddressTextBox.Text = "yourname@example.com";
			}

			if(DomainTextBox.Text == "")
			{
				DomainTextBox.Text = "example.com";
			}

			// An empty stored port string shows 587, the same default that OKButton_Click falls
			// back to.
			string portString = MForm.GlobalProps.GetEMailPort();
			if(portString == "")
			{
				portString = "587";
			}
			PortTextBox.Text = portString;

			int temp;
			
			temp = MForm.GlobalProps.GetEMailCycleDelay();

			// A stored delay outside 5..10000 makes the Value setter throw, so it falls back to 5;
			// for example a stored 0 or 20000 shows as 5.
			try
			{
				DelayNumericUpDown.Value = temp;
			}
			catch(Exception ex)
			{
				DelayNumericUpDown.Value = 5;
			}
			
			EnableSendingCheckBox.Checked =
				MForm.GlobalProps.GetEMailEnableSending();

			FillRows();
		}

		/// <summary>
		/// Fills the two read-only guide boxes; GuideTextBox sits above the settings group and
		/// Guide2TextBox below it.
		/// </summary>
		private void SetGuideText()
		{
			string str = "Use this form to set up the program, upon a " +
				"Radiation Alert, to issue those Alerts by E-mail or Text. " +
				"First, complete your Mail Server data and your own E-mail " +
				"address. Hold the mouse pointer over an entry field to see " +
				"helpful information about it. You can also refer to your " +
				"E-mail program set up and copy that.\r\n" +
				"\r\nNote the Cycle Delay Time. The default setting is 5 " +
				"minutes, which means that for any continuous radiation " +
				"Alert, the program would send Alerts by E-mail every 5" +
				" minutes. So keep or change this to any other interval of " +
				"your choosing.";
			GuideTextBox.Text = str;

			str = "Enter the Name and E-mail/Text address of all persons " +
				"you want to receive Alerts. Tip - Enter only one (Enabled) " +
				"E-mail/Text address in the spreadsheet for the recipients " +
				"until you test your E-mail settings to make sure you can " +
				"send it. Use the \"Send E-mail\" column to enable the " +
				"sending to any one recipient, by typing Yes next to " +
				"that recipient. Or, type in No to temporarily disable the " +
				"sending to any one of the recipients without having to " +
				"permanently delete their E-mail address. Use the Comments " +
				"column for notes you wish to make for any recipient.\r\n" +
				"\r\nFor texting Alerts to a Cell Phone, enter your Text " +
				"address into the E-mail/Text address field, with a " +
				"format like this: 10digitphonenumber@vtext.com (if you " +
				"had a Verizon cell phone). For some other popular " +
				"providers:\r\n" +
				"\r\nAT&T: phonenumber@txt.att.net\r\nT-Mobile: " +
				"phonenumber@tmomail.net" +
				"\r\nVirgin Mobile: phonenumber@vmobl.com\r\n" +
				"Cingular: phonenumber@cingularme.com\r\n" +
				"Sprint: phonenumber@messaging.sprintpcs.com\r\n" +
				"Nextel: phonenumber@messaging.nextel.com\r\n" +
				"\r\nFinally, note the checkbox that says \"Enable Sending " +
				"E-mail Alerts\". It must be checked in order for any E-mail " +
				"Alerts to be sent. Or, by unchecking the box, you can " +
				"temporarily disable the E-mail Alerts, without having to " +
				"delete any of your data entry.";

			Guide2TextBox.Text = str;

		}

		/// <summary>
		/// Reconfigures the designer's four columns by index, so it assumes exactly those four
		/// columns exist; BeginInit/EndInit batch the changes.
		/// </summary>
		internal void SetupGrid()
		{
			((ISupportInitialize)MainDataGridView).BeginInit();

			MainDataGridView.ColumnHeadersHeightSizeMode =
				DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			MainDataGridView.AllowUserToAddRows = false;
			MainDataGridView.AllowUserToDeleteRows = false;
			MainDataGridView.AllowUserToResizeRows = false;
			MainDataGridView.ClipboardCopyMode =
				DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			MainDataGridView.RowHeadersVisible = false;
			MainDataGridView.RowTemplate.Height = 24;
			MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
			MainDataGridView.GridColor = SystemColors.AppWorkspace;

			DataGridViewCellStyle style1 = new DataGridViewCellStyle();
			style1.Font = new Font("Microsoft Sans Serif", 14, 
				    FontStyle.Regular, GraphicsUnit.Pixel);
			style1.Alignment = DataGridViewContentAlignment.MiddleLeft;
	 		style1.BackColor = SystemColors.Window;
			style1.ForeColor = SystemColors.ControlText;
			style1.SelectionBackColor = SystemColors.Highlight;
			style1.SelectionForeColor = SystemColors.HighlightText;
			style1.WrapMode = DataGridViewTriState.False;
			style1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			MainDataGridView.DefaultCellStyle = style1;

			DataGridViewCellStyle style2 = new DataGridViewCellStyle();
			style2.Font = new Font("Microsoft Sans Serif", 14, 
				    FontStyle.Regular, GraphicsUnit.Pixel);
			style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
	 		style2.BackColor = SystemColors.Control;
			style2.ForeColor = SystemColors.WindowText;
			style2.SelectionBackColor = SystemColors.Highlight;
			style2.SelectionForeColor = SystemColors.HighlightText;
			style2.WrapMode = DataGridViewTriState.True;
			MainDataGridView.ColumnHeadersDefaultCellStyle = style2;

			// Programmatic sort mode stops a header click from reordering rows, which keeps grid
			// rows in the order that SaveToMailData reads them.
			MainDataGridView.Columns[0].SortMode =
				DataGridViewColumnSortMode.Programmatic;
			MainDataGridView.Columns[1].SortMode =
				DataGridViewColumnSortMode.Programmatic;
			MainDataGridView.Columns[2].SortMode =
				DataGridViewColumnSortMode.Programmatic;
			MainDataGridView.Columns[3].SortMode =
				DataGridViewColumnSortMode.Programmatic;

			MainDataGridView.Columns[0].ReadOnly = false;
			MainDataGridView.Columns[1].ReadOnly = false;
			MainDataGridView.Columns[2].ReadOnly = false;
			MainDataGridView.Columns[3].ReadOnly = false;
			
			MainDataGridView.Columns[0].Width = 200;
			MainDataGridView.Columns[1].Width = 200;
			MainDataGridView.Columns[2].Width = 60;
			MainDataGridView.Columns[3].Width = 100;

			MainDataGridView.Columns[0].HeaderText = "Name";
			MainDataGridView.Columns[1].HeaderText = "E-mail/Text Address";
			MainDataGridView.Columns[2].HeaderText = "Send E-mail";
			// Column 3 has no header; FillRows always writes "" into it and SaveToMailData never
			// reads it, so its text is not kept.
			MainDataGridView.Columns[3].HeaderText = "";

			// Starting row count; FillRows later resizes the grid to the stored record count plus
			// 100.
			MainDataGridView.RowCount = 100;

			((ISupportInitialize)MainDataGridView).EndInit();
		}

		/// <summary>
		/// Sets every cell to "" so rows left unfilled by FillRows read back as empty strings, not
		/// null, in SaveToMailData.
		/// </summary>
		private void ClearGrid()
		{
			for (int r = 0; r < MainDataGridView.RowCount; r++) 
			{
				for (int c = 0; c < MainDataGridView.ColumnCount; c++) 
				{
					MainDataGridView.Rows[r].Cells[c].Value = "";
				}
			}
		}

		private void EMailConfigForm_Shown(object sender, EventArgs e)
		{
			// Moves the focus to the From address box only on the first Shown event.
			if(ShownOnce == false)
			{
				ShownOnce = true;

				FromAddressTextBox.Select();
			}
			return;

		}

		/// <summary>
		/// Closes without writing to GlobalProps or MailData, so stored settings stay as they were.
		/// </summary>
		private void ACancelButton_Click(object sender, EventArgs e)
		{
			Close();
			return;
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// Each text value is trimmed and passed through GetCleanUnicodeString with a length
			// limit: 100 for the password and 200 for the other fields.
			MForm.GlobalProps.SetEMailSMTPServer(
				Utility.GetCleanUnicodeString(MailServerTextBox.Text.Trim(),
							200));

			MForm.GlobalProps.SetEMailUserID(
				Utility.GetCleanUnicodeString(UserIDTextBox.Text.Trim(),
							200));

			MForm.GlobalProps.SetEMailPassword(
				Utility.GetCleanUnicodeString(PasswordTextBox.Text.Trim(),
							100));

			MForm.GlobalProps.SetEMailFromAddress(
				Utility.GetCleanUnicodeString(FromAddressTextBox.Text.Trim(),
							200));

			MForm.GlobalProps.SetEMailDomain(
				Utility.GetCleanUnicodeString(DomainTextBox.Text.Trim(),
							200));

			// Port...

			int portTemp = 587;
			
			string tempString = 
				Utility.GetCleanUnicodeString(PortTextBox.Text, 20);

			// An empty port string keeps the default 587; text that int.Parse rejects, such as
			// "abc", also ends up as 587.
			if(tempString != "")
			{
				try
				{
					portTemp = int.Parse(tempString);
				}
				catch(Exception ex)
				{
					portTemp = 587;
				}
			}

			// Values outside 1..64000 revert to 587; for example "70000" parses but is stored as
			// "587".
			if(portTemp < 1)
			{
				portTemp = 587;
			}
			if(portTemp > 64000)
			{
				portTemp = 587;
			}

			MForm.GlobalProps.SetEMailPort(portTemp.ToString());

			// For cycle delay time...

			int temp = 0;

			temp = (int)DelayNumericUpDown.Value;

			// The control's Minimum is already 5; this keeps the stored delay at 5 or more either
			// way.
			if(temp < 5)
			{
				temp = 5;
			}

			MForm.GlobalProps.SetEMailCycleDelay(temp);

			MForm.GlobalProps.SetEMailEnableSending(
				                   EnableSendingCheckBox.Checked);
			
			// The settings above are already stored even if this returns false; in that case the
			// form stays open with sending switched off.
			if(SaveToMailData())
			{
				Close();
			}
			
			return;
		}

		/// <summary>
		/// Shows stored recipients from row 0 upward. The grid gets 100 spare rows beyond the
		/// record count, so last = 3 gives 103 rows.
		/// </summary>
		internal void FillRows()
		{
			int last = MForm.MailData.GetMailArrayLast();

			MainDataGridView.RowCount = last + 100;
			
			ClearGrid();

			// With no records, two sample rows are shown; the 100 spare rows guarantee that rows 0
			// and 1 exist.
			if(last == 0)
			{
				SetSampleText();

				return;
			}

			int rowCount = 0;

			for(int index=0; index<last; ++index)
			{
				EMailRec rec = MForm.MailData.GetRecord(index);

				// Filling stops at the first record with an empty Name; records after it are not
				// shown.
				if(rec.Name == "")
				{
					return;
				}

				MainDataGridView.Rows[rowCount].Cells[0].Value = rec.Name;
				MainDataGridView.Rows[rowCount].Cells[1].Value = rec.Address;
				MainDataGridView.Rows[rowCount].Cells[2].Value = rec.Send;

				MainDataGridView.Rows[rowCount].Cells[3].Value = "";

				++rowCount;
			}

			return;
		}

		internal void SetSampleText()
		{
			MainDataGridView.Rows[0].Cells[0].Value = "John Doe";
			MainDataGridView.Rows[0].Cells[1].Value = "John@ADomainName.com";
			MainDataGridView.Rows[0].Cells[2].Value = "Yes";
			MainDataGridView.Rows[0].Cells[3].Value = "";

			MainDataGridView.Rows[1].Cells[0].Value = "Jane Doe";
			MainDataGridView.Rows[1].Cells[1].Value = "Jane@ADomainName.com";
			MainDataGridView.Rows[1].Cells[2].Value = "No";
			MainDataGridView.Rows[1].Cells[3].Value = "";

		}

		/// <summary>
		/// Rebuilds MailData from every grid row, blank ones included, writes it out, and reports
		/// whether the form may close.
		/// </summary>
		internal bool SaveToMailData()
		{
			EMailRec rec = new EMailRec();

			// Clearing first means the saved list reflects only what the grid holds now.
			MForm.MailData.ClearAll();

			int sendCount = 0;

			for(int row=0; row<MainDataGridView.RowCount; ++row) 
			{
				rec.Name = Convert.ToString(MainDataGridView.Rows[row].Cells[0].Value);
				rec.Address = Convert.ToString(MainDataGridView.Rows[row].Cells[1].Value);
				rec.Send = Convert.ToString(MainDataGridView.Rows[row].Cells[2].Value);
				rec.Comments = "";

				rec.Name = Utility.GetCleanUnicodeString(rec.Name,
							200);

				rec.Address = Utility.GetCleanUnicodeString(rec.Address,
							200);

				rec.Send = Utility.GetCleanUnicodeString(rec.Send,
							200);

				// Only rows that AddRecord accepts are counted. A row counts as enabled when its
				// Send text contains "y" in any case, so "Yes" counts and "No" does not.
				if (MForm.MailData.AddRecord(rec)) 
				{
					if (rec.Send.ToLower().Contains("y"))
					{
						sendCount += 1;
					}
				}
			}

			// The list is written before the enabled-count check, so it is saved even when false
			// is returned below.
			MForm.MailData.WriteToTextFile();

			// With no counted recipients and sending enabled, sending is switched off in both the
			// checkbox and GlobalProps. The user is told and false keeps the form open. If sending
			// is already off, true is returned.
			if(sendCount == 0)
			{
				if(EnableSendingCheckBox.Checked == true)
				{
					EnableSendingCheckBox.Checked = false;
					
					MForm.GlobalProps.SetEMailEnableSending(false);
					
					string str = "There are no valid and enabled e-mail " +
						         "addresses to send to, but e-mail sending " +
						         "is enabled. E-mail sending has been " + 
						         "disabled.";
					
					MessageBox.Show(str, "GeigerGraph",
						  MessageBoxButtons.OK);
						  
					return false;
				}

			}

			return true;
		}

		/// <summary>
		/// Each time focus leaves the From box, the User ID box is overwritten with the trimmed
		/// From address, replacing anything typed there.
		/// </summary>
		private void FromAddressTextBox_Leave(object sender, EventArgs e)
		{
			string str = FromAddressTextBox.Text.Trim();

			UserIDTextBox.Text = str;
			return;
		}

		/// <summary>
		/// Fills Domain, and in one case Port, from the server name whenever focus leaves the box,
		/// replacing their current text.
		/// </summary>
		private void MailServerTextBox_Leave(object sender, EventArgs e)
		{
			string mail = MailServerTextBox.Text.Trim();

			// A server containing this host name, matched case-insensitively, gets domain
			// "secureserver.net" and port 80, the value the port tooltip gives for that provider.
			if(mail.ToLower().Contains("smtpout.secureserver.net"))
			{
				DomainTextBox.Text = "secureserver.net";
				PortTextBox.Text = "80";
				return;
			}

			DomainTextBox.Text = 
				Utility.GetDomainFromSMTPServer(mail);
			return;
		}

		private void PasteButton_Click(object sender, EventArgs e)
		{
			return;
		}

		/// <summary>
		/// Resets only the controls; the grid is untouched and nothing is stored until OK.
		/// </summary>
		private void ClearDataButton_Click(object sender, EventArgs e)
		{
			MailServerTextBox.Text = "";
			UserIDTextBox.Text = "";
			PasswordTextBox.Text = "";
			FromAddressTextBox.Text = "";
			DomainTextBox.Text = "";
			PortTextBox.Text = "587";
			
			// Setting 5 is within the control's range; the catch just guards the Value setter.
			try
			{
				DelayNumericUpDown.Value = 5;
			}
			catch(Exception ex)
			{
			}
			
			EnableSendingCheckBox.Checked = false;
		}
       
    }
}
