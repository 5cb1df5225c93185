using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor {
    public partial class ArchiveGraphOptionsForm : Form {
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveGraphOptionsForm));
            this.MaxDaysLabel = new System.Windows.Forms.Label();
            this.MaxDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.MaxDaysNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // MaxDaysLabel
            // 
            this.MaxDaysLabel.AutoSize = true;
            this.MaxDaysLabel.Location = new System.Drawing.Point(8, 12);
            this.MaxDaysLabel.Name = "MaxDaysLabel";
            this.MaxDaysLabel.Size = new System.Drawing.Size(144, 18);
            this.MaxDaysLabel.TabIndex = 0;
            this.MaxDaysLabel.Text = "Max Days on Graph:";
            // 
            // MaxDaysNumericUpDown
            // 
            this.MaxDaysNumericUpDown.Location = new System.Drawing.Point(154, 10);
            this.MaxDaysNumericUpDown.Name = "MaxDaysNumericUpDown";
            this.MaxDaysNumericUpDown.Size = new System.Drawing.Size(120, 23);
            this.MaxDaysNumericUpDown.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(8, 376);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(96, 376);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 3;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // ArchiveGraphOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(478, 412);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MaxDaysNumericUpDown);
            this.Controls.Add(this.MaxDaysLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ArchiveGraphOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Local Historical Graph Options";
            ((System.ComponentModel.ISupportInitialize)(this.MaxDaysNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label MaxDaysLabel;
        private System.Windows.Forms.NumericUpDown MaxDaysNumericUpDown;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
    }
}
