/*
 * Shows a fixed, centred window holding one large centred label, whose text callers replace
 * through SetMainText while they work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
public class PleaseWaitForm : Form
	{
	private IContainer components;
	private Label MainLabel;

	public PleaseWaitForm()
		{
		InitializeComponent();
		}

	internal void SetMainText(string TheText)
		{
		this.MainLabel.Text = TheText;
		// Update repaints the window at once, so the new text appears even if the caller keeps the
		// UI thread busy.
		this.Update();
		}

	protected override void Dispose(bool disposing)
		{
		if (disposing && this.components != null)
			{
			this.components.Dispose();
			}
		base.Dispose(disposing);
		}

	private void InitializeComponent()
		{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PleaseWaitForm));
		this.MainLabel = new Label();
		this.SuspendLayout();

		this.MainLabel.Dock = DockStyle.Fill;
		this.MainLabel.Font = new Font("Microsoft Sans Serif", 22F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
		this.MainLabel.Location = new Point(0, 0);
		this.MainLabel.Name = "MainLabel";
		this.MainLabel.Size = new Size(457, 116);
		this.MainLabel.TabIndex = 0;
		this.MainLabel.Text = "label1";
		this.MainLabel.TextAlign = ContentAlignment.MiddleCenter;

		this.AutoScaleMode = AutoScaleMode.None;
		this.ClientSize = new Size(457, 116);
		this.Controls.Add(this.MainLabel);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PleaseWaitForm";
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "GeigerGraph";
		this.ResumeLayout(false);
		}
	}
}
