using System;
using System.Windows.Forms;

namespace TelvoTor
  {
  partial class ChatForm
    {
    private ChatForm()
      {
      this.InitializeComponent();
      }


    internal ChatForm( MainForm UseForm )
    {
      InitializeComponent();
      MForm = UseForm;

      // configure tooltips
      MainToolTip.AutoPopDelay = 5000;
      MainToolTip.InitialDelay = 1000;
      MainToolTip.ReshowDelay = 500;
      MainToolTip.OwnerDraw = false;
      MainToolTip.IsBalloon = true;

      StopScrollingButton.Text = "Pause Scr&oll";
      PlaySoundsCheckBox.Checked = MForm.GlobalProps.GetChatSoundIsEnabled();
      ShowPopupCheckBox.Checked = MForm.GlobalProps.GetChatPopupIsEnabled();

      }

    internal void FreeEverything()
      {
      }

    private void CloseButton_Click( object sender, EventArgs e )
    {
      this.Close();
    }

    internal void ShowChatLine(String Line)
      {
      // never interrupt "busy" thread if shutdown in progress
      if (MForm.GetShuttingDown()== true)
        return;

      MainTextBox.AppendText( Line + "\r\n" );
      }

    private void TypingTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        {

        String ChatString = Utility.GetCleanUnicodeString( TypingTextBox.Text, 1024 );
        TypingTextBox.Text = "";

        ChatString = ChatString.Trim();
        if (ChatString.Length < 2) return;  // to short to send

        MForm.SendChatLine( "All", ChatString );
        return;
        }
    }

    private void TypingTextBox_KeyUp( object sender, KeyEventArgs e )
      {
      if (e.KeyCode == Keys.Return)
        {
        // actually clear here
        TypingTextBox.Text = "";
        TypingTextBox.Select( 0, 0 );
        return;
        }
      }

    private void ChatForm_Shown( object sender, EventArgs e )
    {
      // start refresh timer once only
      if (this.FormShownOnce == false)
        {
        LinesTimer.Interval = 250;
        LinesTimer.Start();

        FormShownOnce = true;

        TypingTextBox.Select();
        }

    }

    private void LinesTimer_Tick(object sender, EventArgs e)
      {
      LinesTimer.Stop();
      try
        {
        ShowNewChatLines();
        }
      finally
        {
        LinesTimer.Start();
        }
      }

    internal void ShowNewChatLines()
      {
      int LastOffset = MForm.ChatRecords.GetChatArrayLast();

      int FirstOffset = MForm.ChatRecords.GetIndexOfTimeSequence( LastTimeSequenceShown );
      if (FirstOffset < 0) return;

      for (int ChatOffset = FirstOffset; ChatOffset < LastOffset; ChatOffset++)
        {
        ulong LargeTimeStamp= MForm.ChatRecords.GetTimeSequence( ChatOffset );

        // not yet seen? for public only
        if (LargeTimeStamp > LastTimeSequenceShown && "All" == MForm.ChatRecords.GetSentTo( ChatOffset ))
          {
          LastTimeSequenceShown = LargeTimeStamp;

          ECTime Time= new ECTime( LargeTimeStamp >> 8 );

          String SenderLine = MForm.ChatRecords.GetSentFrom( ChatOffset )
                 + ": " + Time.ToLocalTimeString() + " on " + Time.ToLocalDateStringShort();
          this.ShowChatLine( SenderLine );

          String TextLine = MForm.ChatRecords.GetChatText( ChatOffset );
          SenderLine = TextLine;
          this.ShowChatLine( SenderLine );

          this.ShowChatLine( " " );

          }
        }

      }

    private void SaveTextButton_Click( object sender, EventArgs e )
      {
      String FileName= MForm.GetMainDataDirectoryFixed() + "MyData\\" + "ChatText.txt";
      WriteToTextFile( FileName );

      MForm.StartProgramOrFile( FileName, true );
      }

    internal bool WriteToTextFile( String FileName )
      {
      try
        {
        using (System.IO.StreamWriter OutFile = new System.IO.StreamWriter( FileName ))
          {
          int LastOffset = MForm.ChatRecords.GetChatArrayLast();

          for (int ChatOffset = 0; ChatOffset < LastOffset; ChatOffset++)
            {
            // date and time of timestamp
            ulong LargeTimeStamp = MForm.ChatRecords.GetTimeSequence( ChatOffset );
            ECTime Time = new ECTime( LargeTimeStamp >> 8 );
            String Line1= Time.ToLocalTimeString() + " on " + Time.ToLocalDateString();
            OutFile.WriteLine( Line1 );

            // for universal chat from whomever, else Private we are not interested in
            if ("All" == MForm.ChatRecords.GetSentTo( ChatOffset ))
              {
              // name and text
              String Line2 = MForm.ChatRecords.GetSentFrom( ChatOffset ) + ": "
                     + MForm.ChatRecords.GetChatText( ChatOffset );
              OutFile.WriteLine( Line2 );

              // separator
              OutFile.WriteLine( " " );
              }
            }
          }
        }
      catch(Exception)
        {
        return false;
        }

      return true;  // OK
      }

    private void PlaySoundsCheckBox_Click( object sender, EventArgs e )
    {

    if (PlaySoundsCheckBox.Checked == true)
      {
      // turn off
      PlaySoundsCheckBox.Checked = false;
      MForm.GlobalProps.SetChatSoundIsEnabled( false );
      return;
      }

    // turn on
    PlaySoundsCheckBox.Checked = true;
    MForm.GlobalProps.SetChatSoundIsEnabled( true );
    }

    private void ShowPopupCheckBox_Click( object sender, EventArgs e )
    {

    if (ShowPopupCheckBox.Checked == true)
      {
      // turn off
      ShowPopupCheckBox.Checked = false;
      MForm.GlobalProps.SetChatPopupIsEnabled( false );
      return;
      }

    // turn on
    ShowPopupCheckBox.Checked = true;
    MForm.GlobalProps.SetChatPopupIsEnabled( true );
    }

    private void ChatForm_FormClosing( object sender, FormClosingEventArgs e )
      {
      // never close form
      e.Cancel = true;

      // remove chat popup button too
      MForm.HideAllChatPopupButtons();

      // autosave before hide
      String FileName= MForm.GetMainDataDirectoryFixed() + "MyData\\" + "ChatText.txt";
      WriteToTextFile( FileName );

      // just hide
      this.Hide();
      }

    private void StopScrollingButton_Click( object sender, EventArgs e )
    {

    if (LinesTimer.Enabled == true)
      {
      LinesTimer.Stop();
      StopScrollingButton.Text = "Start Scr&oll";
      }
    else
      {
      LinesTimer.Start();
      StopScrollingButton.Text = "Pause Scr&oll";
      }
    }

    private void PrivateChatButton_Click( object sender, EventArgs e )
    {
    using ( PrivateChatSelectForm PrivateChatSelect = new PrivateChatSelectForm(MForm) )
      {

      // show separate selection dialog
      PrivateChatSelect.ShowDialog();
      }
    }

    private void HelpButton_Click( object sender, EventArgs e )
      {
      // give help
      String s="To chat with persons at other Monitoring Stations on the Radiation Network, "
               + "simply type a line of text in to the top box and press the Enter key.\r\n\r\n"

               + "By default, incoming Chat is signified both audibly and visually, so keep "
               + "those corresponding boxes checked if you want that notice.\r\n\r\n"

               + "Select the Pause Scroll button when Chat activity is so busy that you need "
               + "extra time to read the conversations. Then re-Start Scroll once you have caught up.\r\n\r\n"

               + "To engage in Private Chat between just you and one other Network participant, "
               + "choose the Private Chat button below.\r\n\r\n"

               + "Be sure to read Chat Rules for proper protocol.";
      
      MessageBox.Show( s, "GeigerGraph", MessageBoxButtons.OK );

      }

    private void ChatForm_ResizeEnd( object sender, EventArgs e )
      {
      }

    private void ChatForm_Resize( object sender, EventArgs e )
      {
      }

    private void ChatForm_Activated( object sender, EventArgs e )
      {
      MForm.HideAllChatPopupButtons();

      MainTextBox.Select();
      MainTextBox.SelectionStart = this.MainTextBox.Text.Length;
      MainTextBox.ScrollToCaret();

      TypingTextBox.Select();
      }

    private void RulesButton_Click( object sender, EventArgs e )
      {
      // show local
      String s="It's simple:\r\n"
         + "No personal attacks.\r\n"
         + "No profanity.\r\n"
         + "Be respectful and tolerant of other viewpoints.";

      MessageBox.Show( s, "GeigerGraph", MessageBoxButtons.OK );

      }
    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }


    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ChatForm ) );
    this.TopPanel = new System.Windows.Forms.Panel();
    this.TypeTextLabel = new System.Windows.Forms.Label();
    this.TypingTextBox = new System.Windows.Forms.TextBox();
    this.BottomPanel = new System.Windows.Forms.Panel();
    this.RulesButton = new System.Windows.Forms.Button();
    this.AHelpButton = new System.Windows.Forms.Button();
    this.ShowPopupCheckBox = new System.Windows.Forms.CheckBox();
    this.PlaySoundsCheckBox = new System.Windows.Forms.CheckBox();
    this.StopScrollingButton = new System.Windows.Forms.Button();
    this.PrivateChatButton = new System.Windows.Forms.Button();
    this.SaveTextButton = new System.Windows.Forms.Button();
    this.CloseButton = new System.Windows.Forms.Button();
    this.MainTextBox = new System.Windows.Forms.TextBox();
    this.LinesTimer = new System.Windows.Forms.Timer( this.components );
    this.MainToolTip = new System.Windows.Forms.ToolTip( this.components );
    this.TopPanel.SuspendLayout();
    this.BottomPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // TopPanel
    // 
    this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.TopPanel.Controls.Add( this.TypeTextLabel );
    this.TopPanel.Controls.Add( this.TypingTextBox );
    this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
    this.TopPanel.Location = new System.Drawing.Point( 0, 0 );
    this.TopPanel.Name = "TopPanel";
    this.TopPanel.Size = new System.Drawing.Size( 527, 90 );
    this.TopPanel.TabIndex = 0;
    // 
    // TypeTextLabel
    // 
    this.TypeTextLabel.AutoSize = true;
    this.TypeTextLabel.Location = new System.Drawing.Point( 6, 6 );
    this.TypeTextLabel.Name = "TypeTextLabel";
    this.TypeTextLabel.Size = new System.Drawing.Size( 221, 18 );
    this.TypeTextLabel.TabIndex = 1;
    this.TypeTextLabel.Text = "Type some text and press &Enter:";
    // 
    // TypingTextBox
    // 
    this.TypingTextBox.BackColor = System.Drawing.Color.White;
    this.TypingTextBox.Location = new System.Drawing.Point( 6, 26 );
    this.TypingTextBox.MaxLength = 1024;
    this.TypingTextBox.Multiline = true;
    this.TypingTextBox.Name = "TypingTextBox";
    this.TypingTextBox.Size = new System.Drawing.Size( 512, 56 );
    this.TypingTextBox.TabIndex = 2;
    this.TypingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler( this.TypingTextBox_KeyDown );
    this.TypingTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler( this.TypingTextBox_KeyUp );
    // 
    // BottomPanel
    // 
    this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.BottomPanel.Controls.Add( this.RulesButton );
    this.BottomPanel.Controls.Add( this.AHelpButton );
    this.BottomPanel.Controls.Add( this.ShowPopupCheckBox );
    this.BottomPanel.Controls.Add( this.PlaySoundsCheckBox );
    this.BottomPanel.Controls.Add( this.StopScrollingButton );
    this.BottomPanel.Controls.Add( this.PrivateChatButton );
    this.BottomPanel.Controls.Add( this.SaveTextButton );
    this.BottomPanel.Controls.Add( this.CloseButton );
    this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.BottomPanel.Location = new System.Drawing.Point( 0, 362 );
    this.BottomPanel.Name = "BottomPanel";
    this.BottomPanel.Size = new System.Drawing.Size( 527, 70 );
    this.BottomPanel.TabIndex = 3;
    // 
    // RulesButton
    // 
    this.RulesButton.Cursor = System.Windows.Forms.Cursors.Hand;
    this.RulesButton.Location = new System.Drawing.Point( 350, 4 );
    this.RulesButton.Name = "RulesButton";
    this.RulesButton.Size = new System.Drawing.Size( 96, 26 );
    this.RulesButton.TabIndex = 6;
    this.RulesButton.Text = "Chat &Rules";
    this.RulesButton.UseVisualStyleBackColor = true;
    this.RulesButton.Click += new System.EventHandler( this.RulesButton_Click );
    // 
    // AHelpButton
    // 
    this.AHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
    this.AHelpButton.Location = new System.Drawing.Point( 456, 4 );
    this.AHelpButton.Name = "AHelpButton";
    this.AHelpButton.Size = new System.Drawing.Size( 60, 26 );
    this.AHelpButton.TabIndex = 7;
    this.AHelpButton.Text = "&Help";
    this.AHelpButton.UseVisualStyleBackColor = true;
    this.AHelpButton.Click += new System.EventHandler( this.HelpButton_Click );
    // 
    // ShowPopupCheckBox
    // 
    this.ShowPopupCheckBox.AutoCheck = false;
    this.ShowPopupCheckBox.AutoSize = true;
    this.ShowPopupCheckBox.Location = new System.Drawing.Point( 186, 8 );
    this.ShowPopupCheckBox.Name = "ShowPopupCheckBox";
    this.ShowPopupCheckBox.Size = new System.Drawing.Size( 155, 22 );
    this.ShowPopupCheckBox.TabIndex = 5;
    this.ShowPopupCheckBox.Text = "Show Chat &Pop-up";
    this.ShowPopupCheckBox.UseVisualStyleBackColor = true;
    this.ShowPopupCheckBox.Click += new System.EventHandler( this.ShowPopupCheckBox_Click );
    // 
    // PlaySoundsCheckBox
    // 
    this.PlaySoundsCheckBox.AutoCheck = false;
    this.PlaySoundsCheckBox.AutoSize = true;
    this.PlaySoundsCheckBox.Location = new System.Drawing.Point( 6, 8 );
    this.PlaySoundsCheckBox.Name = "PlaySoundsCheckBox";
    this.PlaySoundsCheckBox.Size = new System.Drawing.Size( 148, 22 );
    this.PlaySoundsCheckBox.TabIndex = 4;
    this.PlaySoundsCheckBox.Text = "Pla&y Chat Sounds";
    this.PlaySoundsCheckBox.UseVisualStyleBackColor = true;
    this.PlaySoundsCheckBox.Click += new System.EventHandler( this.PlaySoundsCheckBox_Click );
    // 
    // StopScrollingButton
    // 
    this.StopScrollingButton.Cursor = System.Windows.Forms.Cursors.Hand;
    this.StopScrollingButton.Location = new System.Drawing.Point( 378, 36 );
    this.StopScrollingButton.Name = "StopScrollingButton";
    this.StopScrollingButton.Size = new System.Drawing.Size( 138, 26 );
    this.StopScrollingButton.TabIndex = 11;
    this.StopScrollingButton.Text = "Pause Scr&oll";
    this.StopScrollingButton.UseVisualStyleBackColor = true;
    this.StopScrollingButton.Click += new System.EventHandler( this.StopScrollingButton_Click );
    // 
    // PrivateChatButton
    // 
    this.PrivateChatButton.Cursor = System.Windows.Forms.Cursors.Hand;
    this.PrivateChatButton.Location = new System.Drawing.Point( 236, 36 );
    this.PrivateChatButton.Name = "PrivateChatButton";
    this.PrivateChatButton.Size = new System.Drawing.Size( 136, 26 );
    this.PrivateChatButton.TabIndex = 10;
    this.PrivateChatButton.Text = "Pri&vate Chat";
    this.PrivateChatButton.UseVisualStyleBackColor = true;
    this.PrivateChatButton.Click += new System.EventHandler( this.PrivateChatButton_Click );
    // 
    // SaveTextButton
    // 
    this.SaveTextButton.Cursor = System.Windows.Forms.Cursors.Hand;
    this.SaveTextButton.Location = new System.Drawing.Point( 92, 36 );
    this.SaveTextButton.Name = "SaveTextButton";
    this.SaveTextButton.Size = new System.Drawing.Size( 136, 26 );
    this.SaveTextButton.TabIndex = 9;
    this.SaveTextButton.Text = "&Save Chat Text";
    this.SaveTextButton.UseVisualStyleBackColor = true;
    this.SaveTextButton.Click += new System.EventHandler( this.SaveTextButton_Click );
    // 
    // CloseButton
    // 
    this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
    this.CloseButton.Location = new System.Drawing.Point( 8, 36 );
    this.CloseButton.Name = "CloseButton";
    this.CloseButton.Size = new System.Drawing.Size( 75, 26 );
    this.CloseButton.TabIndex = 8;
    this.CloseButton.Text = "&Close";
    this.CloseButton.UseVisualStyleBackColor = true;
    this.CloseButton.Click += new System.EventHandler( this.CloseButton_Click );
    // 
    // MainTextBox
    // 
    this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
    this.MainTextBox.Location = new System.Drawing.Point( 0, 90 );
    this.MainTextBox.Multiline = true;
    this.MainTextBox.Name = "MainTextBox";
    this.MainTextBox.ReadOnly = true;
    this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    this.MainTextBox.Size = new System.Drawing.Size( 527, 272 );
    this.MainTextBox.TabIndex = 2;
    // 
    // LinesTimer
    // 
    this.LinesTimer.Tick += new System.EventHandler( this.LinesTimer_Tick );
    // 
    // ChatForm
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.BackColor = System.Drawing.Color.Silver;
    this.ClientSize = new System.Drawing.Size( 527, 432 );
    this.Controls.Add( this.MainTextBox );
    this.Controls.Add( this.BottomPanel );
    this.Controls.Add( this.TopPanel );
    this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)) );
    this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
    this.Name = "ChatForm";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Universal Chat";
    this.Activated += new System.EventHandler( this.ChatForm_Activated );
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ChatForm_FormClosing );
    this.Shown += new System.EventHandler( this.ChatForm_Shown );
    this.ResizeEnd += new System.EventHandler( this.ChatForm_ResizeEnd );
    this.Resize += new System.EventHandler( this.ChatForm_Resize );
    this.TopPanel.ResumeLayout( false );
    this.TopPanel.PerformLayout();
    this.BottomPanel.ResumeLayout( false );
    this.BottomPanel.PerformLayout();
    this.ResumeLayout( false );
    this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Panel TopPanel;
    private System.Windows.Forms.Panel BottomPanel;
    private System.Windows.Forms.Button PrivateChatButton;
    private System.Windows.Forms.Button SaveTextButton;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Label TypeTextLabel;
    private System.Windows.Forms.TextBox TypingTextBox;
    private System.Windows.Forms.TextBox MainTextBox;
    private System.Windows.Forms.Timer LinesTimer;
    private System.Windows.Forms.Button StopScrollingButton;
    private System.Windows.Forms.CheckBox ShowPopupCheckBox;
    private System.Windows.Forms.CheckBox PlaySoundsCheckBox;
    private System.Windows.Forms.Button AHelpButton;
    private System.Windows.Forms.ToolTip MainToolTip;
    private System.Windows.Forms.Button RulesButton;
    }
  }
