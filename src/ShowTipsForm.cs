/*
 * Shows a "Did You Know" window that steps through one-line tips read from a text file, choosing
 * the file by the main form's subscription level. The constructor loads the file into a sorted
 * dictionary keyed from 1, then restores the saved tip number and checkbox state from the main
 * form's global properties. The Next and Previous buttons move the index, search for the nearest
 * existing key (wrapping around when none is found) and save the index. On closing, the index is
 * advanced and saved with the checkbox, unless the main form is disposed or shutting down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{

 public class ShowTipsForm : System.Windows.Forms.Form
 {
 private MainForm MForm;
 private bool FormShownOnce = false;
 /// <summary>
 /// After ReadFromTextFile the keys run from 1 with no gaps, because only accepted lines take a
 /// number.
 /// </summary>
 private SortedDictionary<int, string> TipsDictionary;  

 private int TipIndex = 1;
 string FileName = "";


 private System.ComponentModel.IContainer components;
 private System.Windows.Forms.CheckBox ShowGuideCheckBox;
 private System.Windows.Forms.Button OKButton;
 private System.Windows.Forms.TextBox GuideTextBox;
 private System.Windows.Forms.Button PreviousButton;
 private System.Windows.Forms.Button NextButton;
 private System.Windows.Forms.Timer CloseTimer;
 private System.Windows.Forms.ToolTip MainToolTip;
    private Label DummyLabel;


 private ShowTipsForm() : base()
 {
 InitializeComponent();
 }

 internal ShowTipsForm(MainForm UseForm) : base()
 {
 InitializeComponent();
 MForm = UseForm;

 // A level of 10 or above picks the Net tips file; anything lower picks the Std file.
 if (MForm.GetSubscriptionLevel() >= 10)
 {
 FileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\GeigerGraphNetTips.txt";
 }
 else
 {
 FileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\GeigerGraphStdTips.txt";
 }

 TipsDictionary = new SortedDictionary<int, string>();
 ReadFromTextFile(); //populate the strings from the text file


 this.Text = "Did You Know";

 SetupToolTips();

 ShowGuideCheckBox.Checked = MForm.GlobalProps.GetShowSequenceTips();

 SetTipIndexFromConfig();
 }

 private void SetupToolTips()
 {
 MainToolTip.AutoPopDelay = 5000;
 MainToolTip.InitialDelay = 1000;
 MainToolTip.ReshowDelay = 500;
 MainToolTip.OwnerDraw = false;
 MainToolTip.IsBalloon = true;
 MainToolTip.SetToolTip(PreviousButton, "Show Previous Tip");
 MainToolTip.SetToolTip(NextButton, "Show Next Tip");
 }


 private void SetTipIndexFromConfig()
 {
 TipIndex = MForm.GlobalProps.GetTipSequenceNumber();
 }

 private void SaveTipIndex()
 {
 MForm.GlobalProps.SetTipSequenceNumber(TipIndex);
 }

 internal void ShowNextTipScreen()
 {
 // Re-reads the saved index so that a reused form starts from the value stored on its last close.
 SetTipIndexFromConfig();

 string TipString = GetCurrentOrNextTipString();
 // Empty means no tip was found, which happens when the file was missing or empty, so the form
 // stays hidden.
 if (TipString == "")
 {
 return;
 }

 GuideTextBox.Text = TipString;

 Show();
 WindowState = FormWindowState.Normal;
 this.BringToFront();
 }

 private void ShowNextTip()
 {
 string TipString = GetCurrentOrNextTipString();
 SaveTipIndex();

 if (TipString == "")
 {
 return;
 }

 GuideTextBox.Text = TipString;
 }

 private void ShowPreviousTip()
 {
 string TipString = GetCurrentOrPreviousTipString();
 SaveTipIndex();

 if (TipString == "")
 {
 return;
 }

 GuideTextBox.Text = TipString;
 }

 /// <summary>
 /// Probes up to ten keys upward from TipIndex, then restarts from key 1. For example, with 5 tips
 /// and TipIndex 6, keys 6 to 15 are missing, so the method returns tip 1 and sets TipIndex to 1.
 /// </summary>
 private string GetCurrentOrNextTipString()
 {
 string RetVal = "";

 int LoopIndex;
 for (LoopIndex = TipIndex; LoopIndex < (TipIndex + 10); LoopIndex++)
 {
 RetVal = GetString(LoopIndex);
 if (RetVal != "")
 {
 TipIndex = LoopIndex;
 return RetVal;
 }
 }

 TipIndex = 1;
 for (LoopIndex = TipIndex; LoopIndex < (TipIndex + 10); LoopIndex++)
 {
 RetVal = GetString(LoopIndex);
 if (RetVal != "")
 {
 TipIndex = LoopIndex;
 return RetVal;
 }
 }

 return "";
 }

 private string GetCurrentOrPreviousTipString()
 {
 string RetVal = "";

 int LoopIndex;
 // Key 0 is never filled, so this loop ends without a match when it runs below the first tip.
 for (LoopIndex = TipIndex; LoopIndex >= 0; LoopIndex--)
 {
 RetVal = GetString(LoopIndex);
 if (RetVal != "")
 {
 TipIndex = LoopIndex;
 return RetVal;
 }
 }

 // Count + 100 starts above the last key, so the wrap lands on the final tip. With 5 tips, the
 // scan runs from 105 down to 5.
 TipIndex = TipsDictionary.Count + 100;
 for (LoopIndex = TipIndex; LoopIndex >= 0; LoopIndex--)
 {
 RetVal = GetString(LoopIndex);
 if (RetVal != "")
 {
 TipIndex = LoopIndex;
 return RetVal;
 }
 }

 return "";
 }



 private void CloseTimer_Tick(object sender, EventArgs e)
 {
 CloseTimer.Stop();
 Close();
 }

 private void ShowTipsForm_FormClosing(object sender, FormClosingEventArgs e)
 {
 if (MForm.IsDisposed)
 {
 return;
 }

 if (MForm.GetShuttingDown())
 {
 return;
 }

 // Advancing here makes the next ShowNextTipScreen begin after the tip just seen.
 TipIndex = TipIndex + 1;
 SaveTipIndex();

 MForm.GlobalProps.SetShowSequenceTips(ShowGuideCheckBox.Checked);
 }

 private void ShowTipsForm_Shown(object sender, EventArgs e)
 {
 // Focus goes to OK only on the first showing, so later showings keep whatever focus they have.
 if (!FormShownOnce)
 {
 FormShownOnce = true;
 OKButton.Select();
 }
 }


 private void OKButton_Click(object sender, EventArgs e)
 {
 Close();
 }

 private void NextButton_Click(object sender, EventArgs e)
 {
 TipIndex++;
 ShowNextTip();
 }

 private void PreviousButton_Click(object sender, EventArgs e)
 {
 TipIndex--;
 // A negative index wraps to above the last key, and the backward search then finds the final tip.
 if (TipIndex < 0)
 {
 TipIndex = TipsDictionary.Count + 100;
 }

 ShowPreviousTip();
 }

 //putting the code that deals with the Dictionary is next two routines makes it easier to change the structure in the future
 internal int GetTipCount()
 {
 return TipsDictionary.Count;
 }

 internal string GetString(int Key)
 {
 string RetStr = "";

 if (TipsDictionary.TryGetValue(Key, out RetStr))
 {
 return RetStr;
 }

 return "";
 }

 internal void SetString(int Key, string Value)
 {
 // The value goes through the same cleanup as file lines and replaces any tip already stored under
 // Key.
 Value = Utility.GetCleanUnicodeString(Value, 16384);
 TipsDictionary[Key] = Value;
 }

 internal bool ReadFromTextFile()
 {
 // Clearing first means a failed or missing read leaves no stale tips behind.
 TipsDictionary.Clear();

 //see if tips file exists
 if (File.Exists(FileName) == false)
 {
 return false;
 }

 string LineOfText;
 int TipNumber = 1;
 try
 {
 using (StreamReader InStream = new StreamReader(FileName))
 {
 while (InStream.Peek() >= 0)
 {
 LineOfText = InStream.ReadLine();
 if (LineOfText != null)
 {
 LineOfText = LineOfText.Trim();
 // Lines shorter than two characters, checked after trimming and again after cleanup, are skipped
 // and do not use up a tip number.
 if (LineOfText.Length >= 2)
 {
 LineOfText = Utility.GetCleanUnicodeString(LineOfText, 16384);
 if (LineOfText.Length >= 2) //check again after cleanup
 {
 TipsDictionary[TipNumber] = LineOfText;
 TipNumber++;
 }
 }
 }
 }
 }
 }
 catch (Exception)
 {
 // On an exception the tips read before the failure stay in the dictionary, yet the method still
 // returns false.
 return false;
 }
 return true;
 }







 #region Windows Form Designer generated code

 /// <summary>
 /// Clean up any resources being used.
 /// </summary>
 protected override void Dispose( bool disposing )
 {
 // components owns the timer and tooltip, so disposing it releases both.
 if (disposing)
 {
 if (components != null)
 {
 components.Dispose();
 }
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
 System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowTipsForm));
 this.ShowGuideCheckBox = new System.Windows.Forms.CheckBox();
 this.OKButton = new System.Windows.Forms.Button();
 this.GuideTextBox = new System.Windows.Forms.TextBox();
 this.PreviousButton = new System.Windows.Forms.Button();
 this.NextButton = new System.Windows.Forms.Button();
 this.CloseTimer = new System.Windows.Forms.Timer(this.components);
 this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
 this.DummyLabel = new System.Windows.Forms.Label();
 this.SuspendLayout();
 // 
 // ShowGuideCheckBox
 // 
 this.ShowGuideCheckBox.AutoSize = true;
 this.ShowGuideCheckBox.Checked = true;
 this.ShowGuideCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
 this.ShowGuideCheckBox.Location = new System.Drawing.Point(88, 128);
 this.ShowGuideCheckBox.Name = "ShowGuideCheckBox";
 this.ShowGuideCheckBox.Size = new System.Drawing.Size(265, 22);
 this.ShowGuideCheckBox.TabIndex = 5;
 this.ShowGuideCheckBox.Text = "Show &tips automatically in the future";
 this.ShowGuideCheckBox.UseVisualStyleBackColor = true;
 // 
 // OKButton
 // 
 this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
 this.OKButton.Location = new System.Drawing.Point(4, 126);
 this.OKButton.Name = "OKButton";
 this.OKButton.Size = new System.Drawing.Size(75, 26);
 this.OKButton.TabIndex = 4;
 this.OKButton.Text = "&OK";
 this.OKButton.UseVisualStyleBackColor = true;
 this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
 // 
 // GuideTextBox
 // 
 this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
 this.GuideTextBox.Multiline = true;
 this.GuideTextBox.Name = "GuideTextBox";
 this.GuideTextBox.ReadOnly = true;
 this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
 this.GuideTextBox.Size = new System.Drawing.Size(462, 80);
 this.GuideTextBox.TabIndex = 1;
 // 
 // PreviousButton
 // 
 this.PreviousButton.Cursor = System.Windows.Forms.Cursors.Hand;
 this.PreviousButton.Image = ((System.Drawing.Image)(resources.GetObject("PreviousButton.Image")));
 this.PreviousButton.Location = new System.Drawing.Point(4, 96);
 this.PreviousButton.Name = "PreviousButton";
 this.PreviousButton.Size = new System.Drawing.Size(26, 26);
 this.PreviousButton.TabIndex = 2;
 this.PreviousButton.UseVisualStyleBackColor = true;
 this.PreviousButton.Click += new System.EventHandler(this.PreviousButton_Click);
 // 
 // NextButton
 // 
 this.NextButton.Cursor = System.Windows.Forms.Cursors.Hand;
 this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.Image")));
 this.NextButton.Location = new System.Drawing.Point(442, 96);
 this.NextButton.Name = "NextButton";
 this.NextButton.Size = new System.Drawing.Size(26, 26);
 this.NextButton.TabIndex = 3;
 this.NextButton.UseVisualStyleBackColor = true;
 this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
 // 
 // CloseTimer
 // 
 this.CloseTimer.Tick += new System.EventHandler(this.CloseTimer_Tick);
 // 
 // DummyLabel
 // 
 this.DummyLabel.AutoSize = true;
 this.DummyLabel.Location = new System.Drawing.Point(100, 100);
 this.DummyLabel.Name = "DummyLabel";
 this.DummyLabel.Size = new System.Drawing.Size(297, 18);
 this.DummyLabel.TabIndex = 9;
 this.DummyLabel.Text = "Click on the arrows to scroll through the list.";
 // 
 // ShowTipsForm
 // 
 this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
 this.BackColor = System.Drawing.Color.Silver;
 this.ClientSize = new System.Drawing.Size(475, 162);
 this.Controls.Add(this.DummyLabel);
 this.Controls.Add(this.NextButton);
 this.Controls.Add(this.PreviousButton);
 this.Controls.Add(this.ShowGuideCheckBox);
 this.Controls.Add(this.OKButton);
 this.Controls.Add(this.GuideTextBox);
 this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
 this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
 this.MaximizeBox = false;
 this.MinimizeBox = false;
 this.Name = "ShowTipsForm";
 this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
 this.Text = "GeigerGraph";
 this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowTipsForm_FormClosing);
 this.Shown += new System.EventHandler(this.ShowTipsForm_Shown);
 this.ResumeLayout(false);
 this.PerformLayout();
 }

 #endregion
 }
}
