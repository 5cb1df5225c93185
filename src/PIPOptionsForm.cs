/*
 * Modal dialog that asks for a PIP title; OK and Cancel set DialogResult and close, and the caller
 * reads the entered title through GetPIPTitle afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
public class PIPOptionsForm : Form
	{
	private IContainer components;
	private Label label1;
	private TextBox TitleTextBox;
	private Button ACancelButton;
	private Button OKButton;
	private Label TitleLabel;

	public PIPOptionsForm()
		{
		InitializeComponent();
		}

	private void OKButton_Click(object sender, EventArgs e)
		{
		this.DialogResult = DialogResult.OK;
		this.Close();
		}

	internal string GetPIPTitle()
		{
		// Surrounding whitespace is trimmed before the text goes to Utility.GetCleanUnicodeString.
		return Utility.GetCleanUnicodeString(this.TitleTextBox.Text.Trim(), 20);
		}

	private void ACancelButton_Click(object sender, EventArgs e)
		{
		this.DialogResult = DialogResult.Cancel;
		this.Close();
		}

	protected override void Dispose(bool disposing)
		{
		// Owned components are released only on an explicit Dispose, not from finalization.
		if (disposing && this.components != null)
			{
			this.components.Dispose();
			}
		base.Dispose(disposing);
		}

	private void InitializeComponent()
		{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PIPOptionsForm));
		this.label1 = new Label();
		this.TitleTextBox = new TextBox();
		this.ACancelButton = new Button();
		this.OKButton = new Button();
		this.TitleLabel = new Label();
		this.SuspendLayout();

		this.label1.AutoSize = true;
		this.label1.Location = new Point(16, 46);
		this.label1.Name = "label1";
		this.label1.Size = new Size(106, 18);
		this.label1.TabIndex = 9;
		this.label1.Text = "Other options?";

		this.TitleTextBox.Location = new Point(46, 8);
		this.TitleTextBox.Name = "TitleTextBox";
		this.TitleTextBox.Size = new Size(182, 23);
		this.TitleTextBox.TabIndex = 8;

		this.ACancelButton.Cursor = Cursors.Hand;
		this.ACancelButton.Location = new Point(92, 80);
		this.ACancelButton.Name = "ACancelButton";
		this.ACancelButton.Size = new Size(75, 26);
		this.ACancelButton.TabIndex = 7;
		this.ACancelButton.Text = "&Cancel";
		this.ACancelButton.UseVisualStyleBackColor = true;
		this.ACancelButton.Click += new EventHandler(this.ACancelButton_Click);

		this.OKButton.Cursor = Cursors.Hand;
		this.OKButton.Location = new Point(10, 80);
		this.OKButton.Name = "OKButton";
		this.OKButton.Size = new Size(75, 26);
		this.OKButton.TabIndex = 6;
		this.OKButton.Text = "&OK";
		this.OKButton.UseVisualStyleBackColor = true;
		this.OKButton.Click += new EventHandler(this.OKButton_Click);

		this.TitleLabel.AutoSize = true;
		this.TitleLabel.Location = new Point(8, 10);
		this.TitleLabel.Name = "TitleLabel";
		this.TitleLabel.Size = new Size(39, 18);
		this.TitleLabel.TabIndex = 5;
		this.TitleLabel.Text = "Title:";

		this.AutoScaleMode = AutoScaleMode.None;
		this.BackColor = Color.LightGray;
		this.ClientSize = new Size(235, 113);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.TitleTextBox);
		this.Controls.Add(this.ACancelButton);
		this.Controls.Add(this.OKButton);
		this.Controls.Add(this.TitleLabel);
		this.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.MinimizeBox = false;
		this.Name = "PIPOptionsForm";
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "PIP Options";
		this.ResumeLayout(false);
		this.PerformLayout();
		}
	}
}
