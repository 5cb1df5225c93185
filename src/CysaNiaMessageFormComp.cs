/*
 * Builds the controls, menu and background workers of a status window that shows server messages
 * in a read-only text box, and hands them to the form passed to its constructor. Every worker,
 * timer tick, menu click, button click and the closing event is routed to a handler on that form,
 * so this class holds no logic of its own. All objects are created first, then configured while
 * layout is suspended, then the form itself is set up and layout is resumed. FreeAll disposes
 * everything again when the form is done with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Holds the form's controls and components as internal fields so the form's code can reach
    /// them. The UI is built once, from the constructor.
    /// </summary>
    public class CysaNiaMessageFormComp
    {
        /// <summary>
        /// Target of every event hookup and of the form-level settings applied at the end of
        /// InitializeComponents.
        /// </summary>
        private CysaNiaMessageForm RNMessageForm;

        /// <summary>
        /// Fills its parent and holds the menu strip, the settings panel and the text box. Its
        /// Location and Size are replaced by docking at layout time.
        /// </summary>
        internal Panel MainPanel;
        internal BackgroundWorker HttpDescriptBackgroundWorker;
        internal Timer SendDescriptTimer;
        internal BackgroundWorker ChatBackgroundWorker;
        internal BackgroundWorker RegisterBackgroundWorker;
        internal BackgroundWorker TextValidCodeBackgroundWorker;
        internal BackgroundWorker SendTextValidCodeBackgroundWorker;
        internal MenuStrip menuStrip1;
        internal ToolStripMenuItem fileToolStripMenuItem;
        internal ToolStripMenuItem saveToolStripMenuItem;
        internal ToolStripMenuItem copyAllToolStripMenuItem;
        internal ToolStripMenuItem proxyServerTestToolStripMenuItem;
        internal Panel TopPanel;
        internal TextBox MainTextBox;
        internal GroupBox AdvancedGroupBox;
        internal CheckBox LocalLoopbackCheckBox;
        internal Button SaveSettingsButton;
        internal Label NetworkDelayLabel;
        internal CheckBox Port80CheckBox;
        internal BackgroundWorker CurrentHistoryBackgroundWorker;
        internal BackgroundWorker HourlyHistoryBackgroundWorker;
        internal BackgroundWorker DailyFileBackgroundWorker;
        internal BackgroundWorker CPM3BackgroundWorker;
        internal BackgroundWorker AverageGraphBackgroundWorker;
        internal ToolStripMenuItem testToolStripMenuItem;
        internal BackgroundWorker GetPublicKeyBackgroundWorker;
        internal BackgroundWorker GetValidStationNameBackgroundWorker;

        /// <summary>
        /// The form is dereferenced right away in InitializeComponents, so it must not be null and
        /// must already expose every handler named there.
        /// </summary>
        internal CysaNiaMessageFormComp(CysaNiaMessageForm UseRNMessageForm)
        {
            RNMessageForm = UseRNMessageForm;
            InitializeComponents();
        }//CysaNiaMessageFormComp constructor.

        /// <summary>
        /// Follows the usual designer order: create every object, suspend layout on the containers,
        /// set properties and wire events, then resume layout. The handlers it wires are methods on
        /// RNMessageForm, which must accept the matching event signatures.
        /// </summary>
        private void InitializeComponents()
        {
            MainPanel = new Panel();
            MainPanel.BorderStyle = BorderStyle.FixedSingle;
            MainPanel.Dock = DockStyle.Fill;
            // With Dock set to Fill, these coordinates only matter until the panel is first laid
            // out inside a parent.
            MainPanel.Location = new Point(0, 478);
            MainPanel.Name = "MainPanel";
            MainPanel.Size = new Size(779, 36);

            // The resources are looked up by the CysaNiaMessageForm type, so the "$this.Icon" entry
            // read below must exist in that form's resources.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CysaNiaMessageForm));
            // Every object is created before any is configured, so items referenced out of order
            // stay valid. testToolStripMenuItem, for example, is added to the File menu well
            // before its own properties are set.
            HttpDescriptBackgroundWorker = new BackgroundWorker();
            SendDescriptTimer = new Timer();
            ChatBackgroundWorker = new BackgroundWorker();
            RegisterBackgroundWorker = new BackgroundWorker();
            TextValidCodeBackgroundWorker = new BackgroundWorker();
            SendTextValidCodeBackgroundWorker = new BackgroundWorker();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            copyAllToolStripMenuItem = new ToolStripMenuItem();
            proxyServerTestToolStripMenuItem = new ToolStripMenuItem();
            testToolStripMenuItem = new ToolStripMenuItem();
            TopPanel = new Panel();
            NetworkDelayLabel = new Label();
            AdvancedGroupBox = new GroupBox();
            Port80CheckBox = new CheckBox();
            SaveSettingsButton = new Button();
            LocalLoopbackCheckBox = new CheckBox();
            MainTextBox = new TextBox();
            CurrentHistoryBackgroundWorker = new BackgroundWorker();
            HourlyHistoryBackgroundWorker = new BackgroundWorker();
            DailyFileBackgroundWorker = new BackgroundWorker();
            CPM3BackgroundWorker = new BackgroundWorker();
            AverageGraphBackgroundWorker = new BackgroundWorker();
            GetPublicKeyBackgroundWorker = new BackgroundWorker();
            GetValidStationNameBackgroundWorker = new BackgroundWorker();
            // Layout is suspended on each container that gets children added, so that adding
            // controls and setting sizes does not trigger a layout pass for every change. Each
            // call is paired with a ResumeLayout at the end of this method.
            menuStrip1.SuspendLayout();
            TopPanel.SuspendLayout();
            AdvancedGroupBox.SuspendLayout();
            MainPanel.SuspendLayout();
            
            //
            // HttpDescriptBackgroundWorker.
            //
            HttpDescriptBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.HttpDescriptBackgroundWorker_DoWork);
            HttpDescriptBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.HttpDescriptBackgroundWorker_ProgressChanged);
            HttpDescriptBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.HttpDescriptBackgroundWorker_RunWorkerCompleted);

            //
            // SendDescriptTimer
            //
            SendDescriptTimer.Tick += new EventHandler(RNMessageForm.SendDescriptTimer_Tick);

            //
            // ChatBackgroundWorker
            //
            ChatBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.ChatBackgroundWorker_DoWork);
            ChatBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.ChatBackgroundWorker_ProgressChanged);
            ChatBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.ChatBackgroundWorker_RunWorkerCompleted);

            //
            // RegisterBackgroundWorker
            //
            RegisterBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.RegisterBackgroundWorker_DoWork);
            RegisterBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.RegisterBackgroundWorker_ProgressChanged);
            RegisterBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.RegisterBackgroundWorker_RunWorkerCompleted);

            //
            // TextValidCodeBackgroundWorker
            //
            TextValidCodeBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.TextValidCodeBackgroundWorker_DoWork);
            TextValidCodeBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.TextValidCodeBackgroundWorker_ProgressChanged);
            TextValidCodeBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.TextValidCodeBackgroundWorker_RunWorkerCompleted);

            //
            // SendTextValidCodeBackgroundWorker
            //
            SendTextValidCodeBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.SendTextValidCodeBackgroundWorker_DoWork);
            SendTextValidCodeBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.SendTextValidCodeBackgroundWorker_ProgressChanged);
            SendTextValidCodeBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.SendTextValidCodeBackgroundWorker_RunWorkerCompleted);

            //
            // menuStrip1
            //
            menuStrip1.ImageScalingSize = new Size(20, 20);
            // The File item is the only top-level entry; every command sits in its drop-down.
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(584, 40);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";

            //
            // fileToolStripMenuItem
            //
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveToolStripMenuItem, copyAllToolStripMenuItem, proxyServerTestToolStripMenuItem, testToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(64, 36);
            // The ampersand marks the mnemonic, so Alt+F opens this menu. The same convention
            // applies to the other Text values that contain "&".
            fileToolStripMenuItem.Text = "&File";

            //
            // saveToolStripMenuItem
            //
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Size = new Size(273, 36);
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.Click += new EventHandler(RNMessageForm.saveToolStripMenuItem_Click);
            
            //
            // copyAllToolStripMenuItem
            //
            copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            copyAllToolStripMenuItem.Size = new Size(273, 36);
            copyAllToolStripMenuItem.Text = "&Copy All";
            copyAllToolStripMenuItem.Click += new EventHandler(RNMessageForm.copyAllToolStripMenuItem_Click);

            //
            // proxyServerTestToolStripMenuItem
            //
            proxyServerTestToolStripMenuItem.Name = "proxyServerTestToolStripMenuItem";
            proxyServerTestToolStripMenuItem.Size = new Size(273, 36);
            proxyServerTestToolStripMenuItem.Text = "Proxy Server &Test";
            proxyServerTestToolStripMenuItem.Click += new EventHandler(RNMessageForm.proxyServerTestToolStripMenuItem_Click);

            //
            // TopPanel
            //
            TopPanel.BackColor = Color.DarkGray;
            TopPanel.BorderStyle = BorderStyle.FixedSingle;
            // The label and the group box are positioned absolutely inside this panel, not docked.
            TopPanel.Controls.Add(NetworkDelayLabel);
            TopPanel.Controls.Add(AdvancedGroupBox);
            TopPanel.Dock = DockStyle.Top;
            // A y of 40 places the panel directly under the 40-pixel-high menu strip. Docking to
            // Top recomputes this position anyway.
            TopPanel.Location = new Point(0, 40);
            TopPanel.Name = "TopPanel";
            TopPanel.Size = new Size(584, 148);
            TopPanel.TabIndex = 2;

            // 
            // NetworkDelayLabel
            // 
            NetworkDelayLabel.AutoSize = true;
            // The group box spans y 8 to 106 (8 + 98), so a y of 118 puts the label just below it.
            // Until the form updates it, it shows "n/a".
            NetworkDelayLabel.Location = new Point(6, 118);
            NetworkDelayLabel.Name = "NetworkDelayLabel";
            NetworkDelayLabel.Size = new Size(151, 20);
            NetworkDelayLabel.TabIndex = 29;
            NetworkDelayLabel.Text = "Network Delay: n/a";
            
            // 
            // AdvancedGroupBox
            // 
            AdvancedGroupBox.Controls.Add(Port80CheckBox);
            AdvancedGroupBox.Controls.Add(SaveSettingsButton);
            AdvancedGroupBox.Controls.Add(LocalLoopbackCheckBox);
            AdvancedGroupBox.Location = new Point(8, 8);
            AdvancedGroupBox.Name = "AdvancedGroupBox";
            AdvancedGroupBox.Size = new Size(566, 98);
            AdvancedGroupBox.TabIndex = 28;
            // A group box only frames its children, so it is kept out of the tab order itself.
            AdvancedGroupBox.TabStop = false;
            AdvancedGroupBox.Text = @" Advanced Network Settings ";
            
            // 
            // Port80CheckBox
            // 
            Port80CheckBox.AutoSize = true;
            Port80CheckBox.Location = new Point(12, 64);
            Port80CheckBox.Name = "Port80CheckBox";
            Port80CheckBox.Size = new Size(120, 24);
            Port80CheckBox.TabIndex = 31;
            // Neither check box gets an event handler here. Only the Save Settings button below is
            // wired to the form.
            Port80CheckBox.Text = @"Use &Port 80";
            Port80CheckBox.UseVisualStyleBackColor = true;
            
            // 
            // SaveSettingsButton
            // 
            SaveSettingsButton.Cursor = Cursors.Hand;
            SaveSettingsButton.Location = new Point(404, 64);
            SaveSettingsButton.Name = "SaveSettingsButton";
            SaveSettingsButton.Size = new Size(152, 26);
            SaveSettingsButton.TabIndex = 29;
            SaveSettingsButton.Text = @"&Save Settings";
            SaveSettingsButton.UseVisualStyleBackColor = true;
            SaveSettingsButton.Click += new EventHandler(RNMessageForm.SaveSettingsButton_Click);
            
            // 
            // LocalLoopbackCheckBox
            // 
            LocalLoopbackCheckBox.AutoSize = true;
            LocalLoopbackCheckBox.Location = new Point(372, 30);
            LocalLoopbackCheckBox.Name = "LocalLoopbackCheckBox";
            LocalLoopbackCheckBox.Size = new Size(184, 24);
            LocalLoopbackCheckBox.TabIndex = 28;
            LocalLoopbackCheckBox.Text = @"Use Local Loopback";
            LocalLoopbackCheckBox.UseVisualStyleBackColor = true;
            
            //
            // MainTextBox
            //
            MainTextBox.Dock = DockStyle.Fill;
            // The numbers follow from the stacked layout: 188 = 40 (menu) + 148 (top panel), and
            // the height of 257 = 445 (client height) − 188. Fill docking recomputes both at
            // layout time.
            MainTextBox.Location = new Point(0, 188);
            MainTextBox.Multiline = true;
            MainTextBox.Name = "MainTextBox";
            // Multiline, read-only and vertically scrollable, so the text box works as an output
            // log the user can scroll but not edit.
            MainTextBox.ReadOnly = true;
            MainTextBox.ScrollBars = ScrollBars.Vertical;
            MainTextBox.Size = new Size(584, 257);
            MainTextBox.TabIndex = 3;
            
            //
            // CurrentHistoryBackgroundWorker
            //
            CurrentHistoryBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.CurrentHistoryBackgroundWorker_DoWork);
            CurrentHistoryBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.CurrentHistoryBackgroundWorker_ProgressChanged);
            CurrentHistoryBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.CurrentHistoryBackgroundWorker_RunWorkerCompleted);

            //
            // HourlyHistoryBackgroundWorker
            //
            HourlyHistoryBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.HourlyHistoryBackgroundWorker_DoWork);
            HourlyHistoryBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.HourlyHistoryBackgroundWorker_ProgressChanged);
            HourlyHistoryBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.HourlyHistoryBackgroundWorker_RunWorkerCompleted);

            //
            // DailyFileBackgroundWorker
            //
            DailyFileBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.DailyFileBackgroundWorker_DoWork);
            DailyFileBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.DailyFileBackgroundWorker_ProgressChanged);
            DailyFileBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.DailyFileBackgroundWorker_RunWorkerCompleted);

            //
            // CPM3BackgroundWorker
            //
            CPM3BackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.CPM3BackgroundWorker_DoWork);
            CPM3BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.CPM3BackgroundWorker_ProgressChanged);
            CPM3BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.CPM3BackgroundWorker_RunWorkerCompleted);

            //
            // AverageGraphBackgroundWorker
            //
            AverageGraphBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.AverageGraphBackgroundWorker_DoWork);
            AverageGraphBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.AverageGraphBackgroundWorker_ProgressChanged);
            AverageGraphBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.AverageGraphBackgroundWorker_RunWorkerCompleted);

            // 
            // testToolStripMenuItem
            // 
            testToolStripMenuItem.Name = "testToolStripMenuItem";
            testToolStripMenuItem.Size = new Size(273, 36);
            testToolStripMenuItem.Text = "Test";
            testToolStripMenuItem.Click += new EventHandler(RNMessageForm.testToolStripMenuItem_Click);

            //
            // GetPublicKeyBackgroundWorker
            //
            GetPublicKeyBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.GetPublicKeyBackgroundWorker_DoWork);
            GetPublicKeyBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.GetPublicKeyBackgroundWorker_ProgressChanged);
            GetPublicKeyBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.GetPublicKeyBackgroundWorker_RunWorkerCompleted);

            //
            // GetValidStationNameBackgroundWorker
            //
            GetValidStationNameBackgroundWorker.DoWork += new DoWorkEventHandler(RNMessageForm.GetValidStationNameBackgroundWorker_DoWork);
            GetValidStationNameBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(RNMessageForm.GetValidStationNameBackgroundWorker_ProgressChanged);
            GetValidStationNameBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RNMessageForm.GetValidStationNameBackgroundWorker_RunWorkerCompleted);

            //
            // CysaNiaMessageForm
            //
            RNMessageForm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            RNMessageForm.ClientSize = new Size(584, 445);
            // Windows Forms docks children from the last added to the first. menuStrip1 therefore
            // takes the top edge first, TopPanel docks beneath it, and MainTextBox fills what is
            // left. If the Fill control were added last, it would dock first and cover the whole
            // panel.
            MainPanel.Controls.Add(MainTextBox);
            MainPanel.Controls.Add(TopPanel);
            MainPanel.Controls.Add(menuStrip1);
            RNMessageForm.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            RNMessageForm.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            // Setting MainMenuStrip makes this strip the form's main menu for keyboard activation
            // and MDI merging.
            RNMessageForm.MainMenuStrip = menuStrip1;
            RNMessageForm.Name = "CysaNiaMessageForm";
            RNMessageForm.Text = @"Radiation Network Status";
            // The form's own closing handler runs through this hookup.
            RNMessageForm.FormClosing += new FormClosingEventHandler(RNMessageForm.CysaNiaMessageForm_FormClosing);
            
            // ResumeLayout(false) lifts the suspension without laying out at once. PerformLayout
            // then forces a single pass with all properties in place. This is repeated for each
            // container suspended earlier.
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            TopPanel.ResumeLayout(false);
            TopPanel.PerformLayout();
            AdvancedGroupBox.ResumeLayout(false);
            AdvancedGroupBox.PerformLayout();
            MainPanel.ResumeLayout(false);
            MainPanel.PerformLayout();
        }//InitializeComponents.

        /// <summary>
        /// Disposes every component created by InitializeComponents. The fields still hold the
        /// disposed objects afterwards, so nothing here should be used once this has run.
        /// </summary>
        internal void FreeAll()
        {
            HttpDescriptBackgroundWorker.Dispose();
            SendDescriptTimer.Dispose();
            ChatBackgroundWorker.Dispose();
            RegisterBackgroundWorker.Dispose();
            TextValidCodeBackgroundWorker.Dispose();
            SendTextValidCodeBackgroundWorker.Dispose();
            menuStrip1.Dispose();
            fileToolStripMenuItem.Dispose();
            saveToolStripMenuItem.Dispose();
            copyAllToolStripMenuItem.Dispose();
            proxyServerTestToolStripMenuItem.Dispose();
            TopPanel.Dispose();
            MainTextBox.Dispose();
            AdvancedGroupBox.Dispose();
            LocalLoopbackCheckBox.Dispose();
            SaveSettingsButton.Dispose();
            NetworkDelayLabel.Dispose();
            Port80CheckBox.Dispose();
            CurrentHistoryBackgroundWorker.Dispose();
            HourlyHistoryBackgroundWorker.Dispose();
            DailyFileBackgroundWorker.Dispose();
            CPM3BackgroundWorker.Dispose();
            AverageGraphBackgroundWorker.Dispose();
            testToolStripMenuItem.Dispose();
            GetPublicKeyBackgroundWorker.Dispose();
            GetValidStationNameBackgroundWorker.Dispose();
            // MainPanel is disposed last. Disposing a control also disposes the child controls it
            // still contains, so its children have already gone through Dispose by this point.
            MainPanel.Dispose();
        }//FreeAll

    }//CysaNiaMessageFormComp class.
}//TelvoTor namespace.
