/*
 * Reuses AlertForm's text box and pause list for the lost-server notice, adds a button that opens
 * MainForm's network troubleshooting view, and sends the chosen pause to the bad-connection timer
 * rather than the radiation alert timer.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Notice that the network server could not be reached. MainForm shows it from
    /// ShowBadConnectionScreen and frees it again when a connection works
    /// (CloseAndFreeBadConnectionForm).
    /// </summary>
    public class BadConnectionForm : AlertForm
    {
        internal BadConnectionForm(MainForm UseForm)
            : base(UseForm, "Bad Server Connection", "Don't show again for:")
        {
            // The client area grows by 56 pixels (240 to 296) while the panel grows by 36 (40 to
            // 76), so the fill-docked text box ends up 220 pixels high instead of 200.
            ClientSize = new System.Drawing.Size(460, 296);

            Button StatusButton = new Button();
            StatusButton.Cursor = Cursors.Hand;
            // Sits at y 40, below the pause row (list at y 6, 24 high), which is why the panel
            // height is raised to 76.
            StatusButton.Location = new System.Drawing.Point(6, 40);
            StatusButton.Size = new System.Drawing.Size(140, 26);
            StatusButton.Text = "&Network Status";
            StatusButton.UseVisualStyleBackColor = true;
            StatusButton.Click += new EventHandler(StatusButton_Click);
            BottomPanel.Height = 76;
            BottomPanel.Controls.Add(StatusButton);

            SetNotice(
                "BAD SERVER CONNECTION\r\n\r\n" +
                "The program could not connect to the Radiation Network server. It keeps " +
                "trying, and moves on to the next server address.\r\n\r\n" +
                "Please check that this computer is connected to the Internet and that a " +
                "firewall does not block the program. Network Status shows the messages " +
                "exchanged with the server.\r\n\r\n" +
                "Time: " + NowText());
        }

        /// <summary>
        /// Sets MainForm's bad-connection pause (BadConnectionUseTime, also stored in GlobalProps).
        /// </summary>
        protected override void Snooze(int Minutes)
        {
            // With this override, OK never changes the radiation alert pause; choosing "None" (0
            // minutes) calls nothing at all.
            MForm.SetBadConnectionUseTime(Minutes);
        }

        private void StatusButton_Click(object sender, EventArgs e)
        {
            MForm.ShowNetworkTroubleshoot();
        }
    }
}
