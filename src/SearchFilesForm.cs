/*
 * Searches a directory tree on the UI thread for .txt files and lists those whose path contains a
 * fixed marker. SearchButton_Click resets the counters and calls ProcessOneDirectory, which
 * recurses into each subdirectory after scanning its files. Between items CheckEvents pumps the
 * message loop so Escape, the Cancel menu item and label updates take effect; once Cancelled is
 * set, every level of the recursion returns.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace TelvoTor {
  public partial class SearchFilesForm : Form {

    private bool Cancelled;
    private int HowManyFilesSearched;
    private int DirectoriesSearched;
    private bool Searching;


    public SearchFilesForm() {
      InitializeComponent();
      SearchInTextBox.Text = @"C:\";
    }

    private void closeToolStripMenuItem_Click(object sender, EventArgs e) {
      this.Close();
    }


    internal void ShowStatus(string Status) {
      if (this.IsDisposed) {
        return;
      }
      MainTextBox.AppendText(Status + "\r\n");
    }

    /// <summary>
    /// Any exception, such as an unreadable directory, skips the rest of that directory only; the
    /// caller carries on with its next sibling.
    /// </summary>
    private void ProcessOneDirectory(string Name) {

      try {
        DirectoriesSearched++;
        SearchedLabel.Text = "Searched: " + DirectoriesSearched.ToString("N0") + " directories.";

        string[] Files = System.IO.Directory.GetFiles(Name, "*.txt");

        foreach (string F in Files) {

          if (!CheckEvents()) {
            return;
          }

          HowManyFilesSearched++;
          SearchOneFile(F);
        }

        string[] Dirs = System.IO.Directory.GetDirectories(Name);

        foreach (string D in Dirs) {

          if (!CheckEvents()) {
            return;
          }

          ProcessOneDirectory(D);
        }
      }
      catch (System.Exception) {
        return;
      }
    }

    private void SearchOneFile(string FileName) {
      // Matches against the full path, so a file inside a directory whose name contains the marker
      // is also listed.
      if (FileName.Contains("AllStations_")) {
        ShowStatus(FileName);
      }
    }

    private void MainForm_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape) {
        Cancelled = true;
      }
    }

    private bool CheckEvents() {
      Application.DoEvents();

      if (Cancelled) {
        return false;
      }

      return true;
    }

    private void SearchButton_Click(object sender, EventArgs e) {
      // Guards against re-entry, since DoEvents during the search can deliver another click on
      // this button.
      if (Searching) {
        return;
      }
      Searching = true;
      try {
      DirectoriesSearched = 0;
      Cancelled = false;
      HowManyFilesSearched = 0;
      MainTextBox.Text = "Searching...";
      ProcessOneDirectory(SearchInTextBox.Text.Trim());
      ShowStatus(" ");
      ShowStatus("Finished searching " + HowManyFilesSearched.ToString("N0") + " files.");
      }
      finally {
        Searching = false;
      }
    }

    private void SearchFilesForm_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape) {
        Cancelled = true;
      }

    }

    private void cancelToolStripMenuItem_Click(object sender, EventArgs e) {
      Cancelled = true;
    }
  }
}
