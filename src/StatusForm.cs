/*
 * Read-only scrolling text window for progress lines; long loops call CheckEvents between steps so
 * it repaints and Escape can stop them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
	public class StatusForm : System.Windows.Forms.Form
	{
		private bool Cancelled = false;
		private System.ComponentModel.IContainer components = null;
		private TextBox MainTextBox;

		public StatusForm()
		{
			InitializeComponent();
		}

		internal void ShowStatus( string Status )
		{
			MainTextBox.AppendText( Status + "\r\n" );
		}

		private void StatusForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Cancelled = true;
			}
		}

		/// <summary>
		/// Pumping messages lets the KeyDown handler run mid-loop; the cancel flag never resets, so
		/// every later call returns false.
		/// </summary>
		internal bool CheckEvents()
		{
			Application.DoEvents();

			if( Cancelled )
			{
				ShowStatus( "Cancelled." );
				return false;
			}
			return true;
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.MainTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// MainTextBox
			// 
			this.MainTextBox.BackColor = System.Drawing.Color.Silver;
			this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.MainTextBox.Location = new System.Drawing.Point(0, 0);
			this.MainTextBox.Multiline = true;
			this.MainTextBox.Name = "MainTextBox";
			this.MainTextBox.ReadOnly = true;
			this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MainTextBox.Size = new System.Drawing.Size(784, 471);
			this.MainTextBox.TabIndex = 0;
			// 
			// StatusForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(784, 471);
			this.Controls.Add(this.MainTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "StatusForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Status";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StatusForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
