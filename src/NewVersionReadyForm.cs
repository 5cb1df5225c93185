/*
 * Tells the user a new version is ready and offers to open the download page through the main
 * form, or to close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace TelvoTor
{
    public class NewVersionReadyForm : Form
    {
        private MainForm MForm;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.Button GoToDownloadButton;
        private System.Windows.Forms.TextBox MainTextBox;

        private NewVersionReadyForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }


        /// <summary>
        /// Used by the main form; the parameterless constructor leaves MForm unset, and the
        /// download button depends on it.
        /// </summary>
        internal NewVersionReadyForm(MainForm UseForm)
        {

            InitializeComponent();

            MForm = UseForm;



            // The only text shown; the box is read-only, so it stays fixed.
            String MyMessage = "There is a new version of GeigerGraph ready to download.";

            MainTextBox.Text = MyMessage;

        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes without opening anything.
        /// </summary>
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void GoToDownloadButton_Click(object sender, EventArgs e)
        {
            // Opens the page through the same MainForm call the message check uses, then closes
            // the dialog whether or not that succeeded.
            MForm.GoToWebSite("http://www.geiger-news.example/GG5Download.htm");

            Close();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewVersionReadyForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.GoToDownloadButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.ACancelButton);
            this.BottomPanel.Controls.Add(this.GoToDownloadButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 95);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(476, 37);
            this.BottomPanel.TabIndex = 0;
            // 
            // GoToDownloadButton
            // 
            this.GoToDownloadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToDownloadButton.Location = new System.Drawing.Point(8, 4);
            this.GoToDownloadButton.Name = "GoToDownloadButton";
            this.GoToDownloadButton.Size = new System.Drawing.Size(204, 26);
            this.GoToDownloadButton.TabIndex = 0;
            this.GoToDownloadButton.Text = "Go To &Download Page";
            this.GoToDownloadButton.UseVisualStyleBackColor = true;
            this.GoToDownloadButton.Click += new System.EventHandler(this.GoToDownloadButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(226, 4);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 1;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(476, 95);
            this.MainTextBox.TabIndex = 1;
            // 
            // NewVersionReadyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(476, 132);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "NewVersionReadyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Version Ready";
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
