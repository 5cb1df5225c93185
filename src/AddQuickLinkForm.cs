/*
 * Lets the user add a titled web link to the list held by a WebQuickLinksForm. OKButton_Click
 * cleans both fields and closes without saving when either is shorter than two characters or the
 * links form is already disposed; otherwise it stores the record under its title, writes the list
 * out and refills the links combo box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace TelvoTor
{
   public class AddQuickLinkForm : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;

      private MainForm MForm;
      /// <summary>
      /// Checked for IsDisposed in OKButton_Click before any call on it.
      /// </summary>
      private WebQuickLinksForm LinksForm;

      private bool FormShownOnce;

      private System.Windows.Forms.Label TitleLabel;
      private System.Windows.Forms.Label LinkLabel;
      private System.Windows.Forms.TextBox TitleTextBox;
      private System.Windows.Forms.TextBox LinkTextBox;
      private System.Windows.Forms.TextBox GuideTextBox;
      private System.Windows.Forms.Button OKButton;
      private System.Windows.Forms.Button ACancelButton;


      #region Constructors

      private AddQuickLinkForm() :
         base()
      {
         InitializeComponent();
      }


      internal AddQuickLinkForm( MainForm UseForm, WebQuickLinksForm UseLinksForm ) :
         base()
      {
         InitializeComponent();

         MForm = UseForm;
         LinksForm = UseLinksForm;

         string Mess =
@"Use this screen to add a link for a web site not already in the list. It will be saved to your configuration. Give the link a descriptive Title, followed by the actual URL.";


         GuideTextBox.Text = Mess;
         // This prefix is longer than two characters, so a link left unchanged passes the length
         // check in OKButton_Click.
         LinkTextBox.Text = "http://www.";

      }

      #endregion //Constructors



      #region Control Events


      private void OKButton_Click( object sender, System.EventArgs e )
      {
         QuickLinksRec QLRec = new QuickLinksRec();

         // Both fields are trimmed and passed through Utility.GetCleanUnicodeString with a limit
         // argument of 200; the length checks below test that result, not the raw text.
         QLRec.Title =
            Utility.GetCleanUnicodeString( TitleTextBox.Text.Trim(), 200 );
         QLRec.Link =
            Utility.GetCleanUnicodeString( LinkTextBox.Text.Trim(), 200 );
         QLRec.UserAdded = true;

         if ( QLRec.Title.Length < 2 )
         {
            Close();
            return;
         }


         if ( QLRec.Link.Length < 2 )
         {
            Close();
            return;
         }


         if ( LinksForm.IsDisposed )
         {
            Close();
            return;
         }


         // Stored keyed by title, then written out, then the combo box is refilled so the links
         // form lists the new entry.
         LinksForm.SetLinkRec( QLRec.Title, QLRec );

         LinksForm.WriteToTextFile();

         LinksForm.FillLinksComboBox();


         Close();
      }

      private void ACancelButton_Click( object sender, System.EventArgs e )
      {
         Close();
      }


      private void AddQuickLinkForm_Shown( object sender, System.EventArgs e )
      {
         // Puts focus in the title box on the first show only.
         if ( !FormShownOnce )
         {
            FormShownOnce = true;

            TitleTextBox.Select();
         }
      }

      #endregion //Control Events



      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            if ( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }



      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddQuickLinkForm));
         this.TitleLabel = new System.Windows.Forms.Label();
         this.LinkLabel = new System.Windows.Forms.Label();
         this.TitleTextBox = new System.Windows.Forms.TextBox();
         this.LinkTextBox = new System.Windows.Forms.TextBox();
         this.GuideTextBox = new System.Windows.Forms.TextBox();
         this.OKButton = new System.Windows.Forms.Button();
         this.ACancelButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // TitleLabel
         // 
         this.TitleLabel.AutoSize = true;
         this.TitleLabel.Location = new System.Drawing.Point(8, 64);
         this.TitleLabel.Name = "TitleLabel";
         this.TitleLabel.Size = new System.Drawing.Size(39, 18);
         this.TitleLabel.TabIndex = 0;
         this.TitleLabel.Text = "Title:";
         // 
         // LinkLabel
         // 
         this.LinkLabel.AutoSize = true;
         this.LinkLabel.Location = new System.Drawing.Point(8, 96);
         this.LinkLabel.Name = "LinkLabel";
         this.LinkLabel.Size = new System.Drawing.Size(39, 18);
         this.LinkLabel.TabIndex = 1;
         this.LinkLabel.Text = "Link:";
         // 
         // TitleTextBox
         // 
         this.TitleTextBox.Location = new System.Drawing.Point(52, 60);
         this.TitleTextBox.Name = "TitleTextBox";
         this.TitleTextBox.Size = new System.Drawing.Size(624, 23);
         this.TitleTextBox.TabIndex = 1;
         // 
         // LinkTextBox
         // 
         this.LinkTextBox.Location = new System.Drawing.Point(52, 92);
         this.LinkTextBox.Name = "LinkTextBox";
         this.LinkTextBox.Size = new System.Drawing.Size(624, 23);
         this.LinkTextBox.TabIndex = 2;
         // 
         // GuideTextBox
         // 
         this.GuideTextBox.Location = new System.Drawing.Point(8, 8);
         this.GuideTextBox.Multiline = true;
         this.GuideTextBox.Name = "GuideTextBox";
         this.GuideTextBox.ReadOnly = true;
         this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.GuideTextBox.Size = new System.Drawing.Size(668, 44);
         this.GuideTextBox.TabIndex = 5;
         // 
         // OKButton
         // 
         this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.OKButton.Location = new System.Drawing.Point(8, 126);
         this.OKButton.Name = "OKButton";
         this.OKButton.Size = new System.Drawing.Size(75, 26);
         this.OKButton.TabIndex = 3;
         this.OKButton.Text = "&OK";
         this.OKButton.UseVisualStyleBackColor = true;
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // ACancelButton
         // 
         this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.ACancelButton.Location = new System.Drawing.Point(92, 126);
         this.ACancelButton.Name = "ACancelButton";
         this.ACancelButton.Size = new System.Drawing.Size(75, 26);
         this.ACancelButton.TabIndex = 4;
         this.ACancelButton.Text = "&Cancel";
         this.ACancelButton.UseVisualStyleBackColor = true;
         this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
         // 
         // AddQuickLinkForm
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.LightGray;
         this.ClientSize = new System.Drawing.Size(686, 160);
         this.Controls.Add(this.ACancelButton);
         this.Controls.Add(this.OKButton);
         this.Controls.Add(this.GuideTextBox);
         this.Controls.Add(this.LinkTextBox);
         this.Controls.Add(this.TitleTextBox);
         this.Controls.Add(this.LinkLabel);
         this.Controls.Add(this.TitleLabel);
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimizeBox = false;
         this.Name = "AddQuickLinkForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Add Quick Link";
         this.Shown += new System.EventHandler(this.AddQuickLinkForm_Shown);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion //Windows Form Designer generated code


   }
}
