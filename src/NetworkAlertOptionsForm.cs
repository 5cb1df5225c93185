/*
 * Shows a fixed dialog with one check box for remote alert sounds and an OK button; nothing in it
 * reads or stores the check box state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    public class NetworkAlertOptionsForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox PlayRemoteSoundsCheckBox;
        private System.Windows.Forms.Button OKButton;

        public NetworkAlertOptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Close on a modal dialog leaves DialogResult as Cancel, since none is set here.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkAlertOptionsForm));
            this.PlayRemoteSoundsCheckBox = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PlayRemoteSoundsCheckBox
            // 
            this.PlayRemoteSoundsCheckBox.AutoSize = true;
            this.PlayRemoteSoundsCheckBox.Location = new System.Drawing.Point(54, 100);
            this.PlayRemoteSoundsCheckBox.Name = "PlayRemoteSoundsCheckBox";
            this.PlayRemoteSoundsCheckBox.Size = new System.Drawing.Size(203, 22);
            this.PlayRemoteSoundsCheckBox.TabIndex = 0;
            this.PlayRemoteSoundsCheckBox.Text = "Play Remote Alert Sounds";
            this.PlayRemoteSoundsCheckBox.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(42, 278);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // NetworkAlertOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(530, 358);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.PlayRemoteSoundsCheckBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "NetworkAlertOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network Alert Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
