namespace TelvoTor
{
  partial class ConfigureGeigerPortForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureGeigerPortForm));
      this.RefreshPortsButton = new System.Windows.Forms.Button();
      this.GeigerPortLabel = new System.Windows.Forms.Label();
      this.PortsComboBox = new System.Windows.Forms.ComboBox();
      this.GuideTextBox = new System.Windows.Forms.TextBox();
      this.OKButton = new System.Windows.Forms.Button();
      this.ACancelButton = new System.Windows.Forms.Button();
      this.HelpCablesButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // RefreshPortsButton
      // 
      this.RefreshPortsButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.RefreshPortsButton.Location = new System.Drawing.Point(318, 130);
      this.RefreshPortsButton.Name = "RefreshPortsButton";
      this.RefreshPortsButton.Size = new System.Drawing.Size(118, 26);
      this.RefreshPortsButton.TabIndex = 11;
      this.RefreshPortsButton.Text = "&Refresh Ports";
      this.RefreshPortsButton.UseVisualStyleBackColor = true;
      this.RefreshPortsButton.Click += new System.EventHandler(this.RefreshPortsButton_Click);
      // 
      // GeigerPortLabel
      // 
      this.GeigerPortLabel.AutoSize = true;
      this.GeigerPortLabel.Location = new System.Drawing.Point(4, 134);
      this.GeigerPortLabel.Name = "GeigerPortLabel";
      this.GeigerPortLabel.Size = new System.Drawing.Size(145, 18);
      this.GeigerPortLabel.TabIndex = 9;
      this.GeigerPortLabel.Text = "Geiger Counter &Port:";
      // 
      // PortsComboBox
      // 
      this.PortsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PortsComboBox.FormattingEnabled = true;
      this.PortsComboBox.Location = new System.Drawing.Point(150, 130);
      this.PortsComboBox.Name = "PortsComboBox";
      this.PortsComboBox.Size = new System.Drawing.Size(160, 25);
      this.PortsComboBox.TabIndex = 10;
      // 
      // GuideTextBox
      // 
      this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
      this.GuideTextBox.Multiline = true;
      this.GuideTextBox.Name = "GuideTextBox";
      this.GuideTextBox.ReadOnly = true;
      this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.GuideTextBox.Size = new System.Drawing.Size(430, 112);
      this.GuideTextBox.TabIndex = 12;
      // 
      // OKButton
      // 
      this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.OKButton.Location = new System.Drawing.Point(6, 162);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new System.Drawing.Size(75, 26);
      this.OKButton.TabIndex = 13;
      this.OKButton.Text = "&OK";
      this.OKButton.UseVisualStyleBackColor = true;
      this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
      // 
      // ACancelButton
      // 
      this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.ACancelButton.Location = new System.Drawing.Point(90, 162);
      this.ACancelButton.Name = "ACancelButton";
      this.ACancelButton.Size = new System.Drawing.Size(75, 26);
      this.ACancelButton.TabIndex = 14;
      this.ACancelButton.Text = "&Cancel";
      this.ACancelButton.UseVisualStyleBackColor = true;
      this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
      // 
      // HelpCablesButton
      // 
      this.HelpCablesButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.HelpCablesButton.Location = new System.Drawing.Point(180, 162);
      this.HelpCablesButton.Name = "HelpCablesButton";
      this.HelpCablesButton.Size = new System.Drawing.Size(218, 26);
      this.HelpCablesButton.TabIndex = 15;
      this.HelpCablesButton.Text = "&Help for Data Cables";
      this.HelpCablesButton.UseVisualStyleBackColor = true;
      this.HelpCablesButton.Click += new System.EventHandler(this.HelpCablesButton_Click);
      // 
      // ConfigureGeigerPortForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(444, 196);
      this.Controls.Add(this.HelpCablesButton);
      this.Controls.Add(this.ACancelButton);
      this.Controls.Add(this.OKButton);
      this.Controls.Add(this.GuideTextBox);
      this.Controls.Add(this.RefreshPortsButton);
      this.Controls.Add(this.GeigerPortLabel);
      this.Controls.Add(this.PortsComboBox);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.Name = "ConfigureGeigerPortForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Configure Geiger Port";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button RefreshPortsButton;
    private System.Windows.Forms.Label GeigerPortLabel;
    private System.Windows.Forms.ComboBox PortsComboBox;
    private System.Windows.Forms.TextBox GuideTextBox;
    private System.Windows.Forms.Button OKButton;
    private System.Windows.Forms.Button ACancelButton;
    private System.Windows.Forms.Button HelpCablesButton;
  }
}
