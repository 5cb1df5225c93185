/*
 * Lets the user edit one alert phone number for text messages, which is read from and written back
 * to MForm.GlobalProps. All controls live in a TextMsgConfigFormComp; the constructor loads the
 * stored number, or a placeholder when none is stored. The number is reformatted into digit groups
 * when its box loses focus, and saved when the form closes. The validation buttons first require a
 * registration, then save the number and hand the code request or the typed code to MForm.
 */
using System;
using System.Windows.Forms;

//***************************************************************************************************************
//***************************************************************************************************************

namespace TelvoTor
{
	public class TextMsgConfigForm : Form
	{
		private MainForm MForm;
		private TextMsgConfigFormComp TxtConfFormComp;
		/// <summary>
		/// Guards the Shown handler so the phone box is focused only the first time the form
		/// appears.
		/// </summary>
		private bool ShownOnce;
	
		//==================================================================
		private TextMsgConfigForm()
		{
		}
		
		//==================================================================
		public TextMsgConfigForm(MainForm UseForm)
		{
			MForm = UseForm;
			
			// The component object is given this form and builds every control, so only its
			// MainPanel has to be added here.
			TxtConfFormComp = new TextMsgConfigFormComp(this); 
			this.Controls.Add(TxtConfFormComp.MainPanel);
			
			this.Shown += new System.EventHandler(TextConfigForm_Shown);
			
			//--------------
			//--------------
			//set tooltips
			TxtConfFormComp.DelayNumericUpDown.Minimum = 5;
			// The delay box accepts values from 5 to 10000.
			TxtConfFormComp.DelayNumericUpDown.Maximum = 10000;

			TxtConfFormComp.MainToolTip.AutoPopDelay = 15000;
			TxtConfFormComp.MainToolTip.InitialDelay = 1000;
			TxtConfFormComp.MainToolTip.ReshowDelay = 500;
			TxtConfFormComp.MainToolTip.OwnerDraw = false;
			TxtConfFormComp.MainToolTip.IsBalloon = true;

			string Msg1;
			Msg1="something\r\n";
			Msg1 = "Something.\r\n";
			Msg1 = "Something.\r\n";
			// Msg1 is reassigned several times, but only this last value becomes the tooltip.
			Msg1 = "Enter the phone number where\r\nthe alert text message will be\r\nsent to.";
			TxtConfFormComp.MainToolTip.SetToolTip(TxtConfFormComp.TextPhonePrTextBox, Msg1);
			
			Msg1 = "Something.\r\n";
			Msg1 = "Something\r\n";
			
			//========================================
			SetGuideText();
			
			TxtConfFormComp.TextPhonePrTextBox.Text = MForm.GlobalProps.GetTextPhonePr();

			// Only the primary number is edited here, so the first and second phone labels and
			// boxes stay hidden.
			TxtConfFormComp.TextPhone1stLabel.Visible = false;
			TxtConfFormComp.TextPhone2ndLabel.Visible = false;
			TxtConfFormComp.TextPhone1stTextBox.Visible = false;
			TxtConfFormComp.TextPhone2ndTextBox.Visible = false;
			
			// An empty stored number shows a placeholder in the text box. If the user leaves it
			// untouched, an empty number is saved when the form closes.
			if(TxtConfFormComp.TextPhonePrTextBox.Text == "")
			{
				// The placeholder is already in the grouped form CleanPhoneForUser produces, so
				// cleaning leaves it unchanged and SaveTextPhoneNumbers can match it exactly.
				TxtConfFormComp.TextPhonePrTextBox.Text = "123 456 7890";
			}
		}
		
		//=====================================================================
		//=====================================================================
		internal void TextMsgConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The save reads the text box, so it has to run before FreeAll releases the
			// components.
			SaveTextPhoneNumbers();
			
			TxtConfFormComp.FreeAll();
		}

		//======================================================================
		private void SetGuideText()
		{
			string Msg1;
			
			Msg1 = "Use this form to set up the program, upon a Radiation Alert, to issue those Alerts by Text Message.";
			
			TxtConfFormComp.GuideTextBox.Text = Msg1;
				
		}
		

		//==========================================================
		private void TextConfigForm_Shown(Object sender, EventArgs e)
		{
			if(ShownOnce == false)
			{
				ShownOnce = true;
				TxtConfFormComp.TextPhonePrTextBox.Select();
			}
		}
		
		//==========================================================
		internal void ACancelButton_Click(Object sender, EventArgs e)
		{
			this.Close();
		}

		//==========================================================
		internal void OKButton_Click(Object sender, EventArgs e)
		{
			this.Close();
		}
		
		//==========================================================
		
		internal void TextPhoneTextBox_Leave(Object sender, EventArgs e)
		{
			// Rewrites whatever was typed into grouped digits, e.g. "(555) 123-4567" becomes "555
			// 123 4567".
			TxtConfFormComp.TextPhonePrTextBox.Text = CleanPhoneForUser(TxtConfFormComp.TextPhonePrTextBox.Text);
		}
		
		//==========================================================

		internal void MailServerTextBox_Leave(Object sender, EventArgs e)
		{		
		}
		
		//=====================================================================
		private string GetDigits(string In)
		{
			if(In==null)
			{
				return "";
			}
			
			if(In.Trim().Length==0)
			{
				return "";
			}
			
			System.Text.StringBuilder tmpSB = new System.Text.StringBuilder();
			
			int QQ;
			char ch;
			
			// Keeps only the ASCII digits 0 to 9, so "555.123.4567" gives "5551234567"; null or
			// blank input gives an empty string.
			for(QQ=0; QQ<In.Length;QQ++)
			{
				ch = In[QQ];
				if((ch>='0')&&(ch<='9'))
				{
					tmpSB.Append(ch);
				}
			}
			
			return (tmpSB.ToString());
		}
		
		//=====================================================================
		private string CleanPhoneForUser(string phone)
		{
			if(phone==null)
			{
				return "";
			}
			
			phone = phone.Trim();
			if(phone.Length==0)
			{
				return "";
			}
			
			
			
			System.Text.StringBuilder tmpSB = new System.Text.StringBuilder();
			
			int QQ;
			char ch;
			
			// The first pass drops every non-digit; if nothing is left, an empty string is
			// returned.
			for(QQ=0; QQ<phone.Length;QQ++)
			{
				ch = phone[QQ];
				if((ch>='0')&&(ch<='9'))
				{
					tmpSB.Append(ch);
				}
			}
			
			string tmp = tmpSB.ToString();
			tmpSB.Clear();
			
			if(tmp.Length==0)
			{
				return "";
			}
			
			// A space goes after the third and sixth digits, and any further digits stay together:
			// "12345678901" gives "123 456 78901", "12345" gives "123 45", and "123" gives "123 "
			// with a trailing space.
			for(QQ=0;QQ<tmp.Length;QQ++)
			{
				ch = tmp[QQ];
				tmpSB.Append(ch);
				
				if(QQ==2)
				{
					tmpSB.Append(' ');
				}
				if(QQ==5)
				{
					tmpSB.Append(' ');
				}
			}
							
			return tmpSB.ToString();
		
		}
		
		//=====================================================================
		private void SaveTextPhoneNumbers()
		{
		    // Cleaning first means the stored value is always grouped digits; the placeholder is
		    // turned back into an empty number.
		    string phone1 = CleanPhoneForUser(TxtConfFormComp.TextPhonePrTextBox.Text);
			
			if(phone1 == "123 456 7890")
			{
				phone1 = "";
			}
			
			// The box is rewritten too, so it shows exactly what was stored.
			TxtConfFormComp.TextPhonePrTextBox.Text = phone1;
			
			MForm.GlobalProps.SetTextPhonePr(phone1);
		}
		
		//=====================================================================
		internal void GetValidateButton_Click(Object sender, EventArgs e)
		{
			// A registration string shorter than two characters counts as not registered, and
			// nothing is sent.
			if(MForm.GlobalProps.GetRegistration().Length<2)
			{
				MessageBox.Show(
					"GeigerGraph has to be registered first before validating your text message phone number.", 
					"GeigerGraph", MessageBoxButtons.OK);
				
				return;
			}
			
			
			string phone = TxtConfFormComp.TextPhonePrTextBox.Text.Trim();
			
			phone = Utility.GetCleanAsciiString(phone, 100);
			
			string dphone = GetDigits(phone);
			
			// Fewer than 10 digits is rejected, while longer digit strings pass this check.
			if(dphone.Length<10)
			{
				MessageBox.Show("The phone number has to be 10 digits.", 
					"GeigerGraph", MessageBoxButtons.OK);
					
				return;
			}
			
			// The number is saved before the confirmation prompt, so it stays stored even if the
			// user cancels.
			SaveTextPhoneNumbers();
			
			string ms1 = "A validation code will be sent to your phone at:\r\n" + phone +
				"\r\nWhen you receive the text, you can add it to your Contacts so that " + 
				"received Alert texts will show up with the name you give it." + 
				"\r\nPress OK to proceed, or Cancel it.";
				
			if(DialogResult.Cancel == MessageBox.Show(ms1, "GeigerGraph", MessageBoxButtons.OKCancel))
			{
				return;
			}
			
			// The code entry controls are revealed here, so the user can type the code once it
			// arrives.
			TxtConfFormComp.ValidCodeLabel.Visible = true;
			TxtConfFormComp.ValidCodeTextBox.Visible = true;
			TxtConfFormComp.SendValidateButton.Visible = true;
			
			TxtConfFormComp.ValidCodeTextBox.Focus();
			
			MForm.StartGetTextValidCode();
		}
		
			//=====================================================================
		internal void SendValidateButton_Click(Object sender, EventArgs e)
		{
			if(MForm.GlobalProps.GetRegistration().Length<2)
			{
				MessageBox.Show("GeigerGraph has to be registered first before validating your text message phone number.", 
				"GeigerGraph", MessageBoxButtons.OK);
				
				return;
			}


			string text = TxtConfFormComp.ValidCodeTextBox.Text.Trim();
			
			text = Utility.GetCleanAsciiString(text, 100);
			
			// Spaces and tabs are stripped after cleaning, so a code typed as "12 34" is passed on
			// as "1234".
			text = text.Replace(" ", "");
			text = text.Replace("\t", "");
			
			MForm.StartSendTextValidCode(text);
						
			string ms1 = "The code has been sent. You should receive " + 
				"a validation text message on your phone.";
				
			// The confirmation is shown right after the send is started, and the form closes once
			// it is dismissed.
			MessageBox.Show(ms1, "GeigerGraph", MessageBoxButtons.OK);
				
			this.Close();
		}
		
		//=====================================================================
	}
}
