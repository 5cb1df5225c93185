/*
 * Holds the chat window's state shared by its event handlers.
 */
using System.Windows.Forms;

namespace TelvoTor
  {
  public partial class ChatForm : Form
    {
    private MainForm MForm;

    private bool FormShownOnce = false;
    /// <summary>
    /// Newest time sequence displayed; only later public records get appended.
    /// </summary>
    private ulong LastTimeSequenceShown= 0;

    }
  }
