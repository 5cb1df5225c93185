namespace TelvoTor {
  partial class SearchFilesForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFilesForm));
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.TopPanel = new System.Windows.Forms.Panel();
      this.MainTextBox = new System.Windows.Forms.TextBox();
      this.SearchInTextBox = new System.Windows.Forms.TextBox();
      this.StartInLabel = new System.Windows.Forms.Label();
      this.SearchButton = new System.Windows.Forms.Button();
      this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.SearchedLabel = new System.Windows.Forms.Label();
      this.menuStrip1.SuspendLayout();
      this.TopPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(626, 28);
      this.menuStrip1.TabIndex = 0;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cancelToolStripMenuItem,
            this.closeToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // closeToolStripMenuItem
      // 
      this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
      this.closeToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
      this.closeToolStripMenuItem.Text = "&Close";
      this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
      // 
      // TopPanel
      // 
      this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TopPanel.Controls.Add(this.SearchedLabel);
      this.TopPanel.Controls.Add(this.SearchButton);
      this.TopPanel.Controls.Add(this.StartInLabel);
      this.TopPanel.Controls.Add(this.SearchInTextBox);
      this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.TopPanel.Location = new System.Drawing.Point(0, 28);
      this.TopPanel.Name = "TopPanel";
      this.TopPanel.Size = new System.Drawing.Size(626, 74);
      this.TopPanel.TabIndex = 1;
      // 
      // MainTextBox
      // 
      this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainTextBox.Location = new System.Drawing.Point(0, 102);
      this.MainTextBox.Multiline = true;
      this.MainTextBox.Name = "MainTextBox";
      this.MainTextBox.ReadOnly = true;
      this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.MainTextBox.Size = new System.Drawing.Size(626, 393);
      this.MainTextBox.TabIndex = 2;
      // 
      // SearchInTextBox
      // 
      this.SearchInTextBox.Location = new System.Drawing.Point(118, 8);
      this.SearchInTextBox.Name = "SearchInTextBox";
      this.SearchInTextBox.Size = new System.Drawing.Size(342, 23);
      this.SearchInTextBox.TabIndex = 0;
      // 
      // StartInLabel
      // 
      this.StartInLabel.AutoSize = true;
      this.StartInLabel.Location = new System.Drawing.Point(8, 10);
      this.StartInLabel.Name = "StartInLabel";
      this.StartInLabel.Size = new System.Drawing.Size(109, 18);
      this.StartInLabel.TabIndex = 1;
      this.StartInLabel.Text = "Start Search In:";
      // 
      // SearchButton
      // 
      this.SearchButton.Location = new System.Drawing.Point(468, 6);
      this.SearchButton.Name = "SearchButton";
      this.SearchButton.Size = new System.Drawing.Size(75, 26);
      this.SearchButton.TabIndex = 2;
      this.SearchButton.Text = "Search";
      this.SearchButton.UseVisualStyleBackColor = true;
      this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
      // 
      // cancelToolStripMenuItem
      // 
      this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
      this.cancelToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
      this.cancelToolStripMenuItem.Text = "Ca&ncel";
      this.cancelToolStripMenuItem.Click += new System.EventHandler(this.cancelToolStripMenuItem_Click);
      // 
      // SearchedLabel
      // 
      this.SearchedLabel.AutoSize = true;
      this.SearchedLabel.Location = new System.Drawing.Point(8, 44);
      this.SearchedLabel.Name = "SearchedLabel";
      this.SearchedLabel.Size = new System.Drawing.Size(75, 18);
      this.SearchedLabel.TabIndex = 3;
      this.SearchedLabel.Text = "Searched:";
      // 
      // SearchFilesForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(626, 495);
      this.Controls.Add(this.MainTextBox);
      this.Controls.Add(this.TopPanel);
      this.Controls.Add(this.menuStrip1);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MainMenuStrip = this.menuStrip1;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "SearchFilesForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Search for Files";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchFilesForm_KeyDown);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.TopPanel.ResumeLayout(false);
      this.TopPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
    private System.Windows.Forms.Panel TopPanel;
    private System.Windows.Forms.TextBox MainTextBox;
    private System.Windows.Forms.Label StartInLabel;
    private System.Windows.Forms.TextBox SearchInTextBox;
    private System.Windows.Forms.Button SearchButton;
    private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
    private System.Windows.Forms.Label SearchedLabel;
  }
}
