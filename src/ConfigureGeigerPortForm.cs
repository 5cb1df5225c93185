using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO.Ports;

namespace TelvoTor
{
  public partial class ConfigureGeigerPortForm : Form
  {
    #region // Vars
    private MainForm MForm;
    #endregion // Vars
    #region // Constructors and Dispose

    private ConfigureGeigerPortForm()
    { // Constructor for inherited code - do not use
      InitializeComponent();
    } // Constructor for inherited code - do not use
    internal ConfigureGeigerPortForm(MainForm UseForm)
    { // Form Constructor - called from MainForm
      InitializeComponent();
      MForm = UseForm;
      string GuideText = "If you do not know what COM Port number to select, first make sure that your Data Cable is plugged into your computer, "
        + "and that you have correctly installed any required Driver for that cable. Then navigate to your computer's Device Manager, accessible "
        + "through Control Panel / System / Hardware on XP, or Control Panel / System on Windows 7. Once in Device manager, look under Ports for "
        + "your Data Cable which might say something like Communications Port or USB Serial Port. You will then see the COM Port listed immediately after that.";
      GuideTextBox.Text = GuideText;
      FillPortsList();
    } // Form Constructor - called from MainForm
    #endregion // Constructors and Dispose

    #region // Form Functions

    /// <summary>
    /// Selects the saved port if it is still listed, otherwise the first entry. Does nothing when
    /// the list is empty, since setting index 0 would throw.
    /// </summary>
    private void ShowSelectedPortInList()
    { // Show Selected port in list
      if (PortsComboBox.Items.Count < 1)
        return;

      string PrevPort = MForm.GlobalProps.GetGeigerPort();
      if (PrevPort == "")
      { // No one has ever selected a port for the Geiger Counter
        PortsComboBox.SelectedIndex = 0;
        return;
      } // No one has ever selected a port for the Geiger Counter
      // Search the list
      for (int i = 0; i < PortsComboBox.Items.Count; ++i)
      { // Loop through
        // The match is exact and case-sensitive, so a saved "com3" would not select "COM3".
        if (PrevPort == (string)PortsComboBox.Items[i])
        { // Found
          PortsComboBox.SelectedIndex = i;
          return;
        } // Found
      } // Loop through
      // The saved port is no longer listed, so the first port is selected and OK would save it in
      // its place.
      PortsComboBox.SelectedIndex = 0;
      return;
    } // Show Selected port in list

    /// <summary>
    /// Rebuilds the list from scratch and is also used by Refresh. An error shows a message and can
    /// leave the list empty or partly filled.
    /// </summary>
    private void FillPortsList()
    { // Fill the ports combo box
      try
      { // Begin try - Fill Ports list
        // Used Tree Map to sort Serial Ports alphabetically - Do not allow duplicates
        SortedDictionary<string, int> MainPorts = new SortedDictionary<string, int>();

        // Clear the list, so do not want it sorted during this fill process
        PortsComboBox.Sorted = false;
        PortsComboBox.Items.Clear();

        // Get Available Ports using SerialPortTest, and eliminate duplicates
        SerialPortTest PortTest = new SerialPortTest();
        // A name can come back more than once. The dictionary keeps one copy and sorts as text, so
        // COM1, COM10, COM2 are listed in that order.
        foreach (string PortName in SerialPort.GetPortNames())
        { // Get all available Ports
          // Only names the availability test accepts are listed.
          if (PortTest.PortIsAvailable(PortName))
            if (!MainPorts.ContainsKey(PortName))
              MainPorts.Add(PortName, 0);
        } // Get all available Ports

        // Fill List
        foreach (KeyValuePair<string, int> PortPair in MainPorts)
          PortsComboBox.Items.Add(PortPair.Key);

        ShowSelectedPortInList();
      } // End try - Fill Ports list
      catch (Exception e)
      { // Catch
        MessageBox.Show("Error getting serial port information.\r\n" 
          + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
      } // Catch
    } // Fill the ports combo box

    private void OKButton_Click(object sender, EventArgs e)
    { // Close Form, storing results
      // In a drop-down list, Text is the selected item, or empty when no port is listed.
      string Port = PortsComboBox.Text.Trim();
      string MessageS = "";
      if (Port == "")
      { // No port selected
        MessageS = "You have not selected a COM Port yet. Please select the COM Port that is associated "
          + "with your Geiger counter.";
        MessageBox.Show(MessageS, "GeigerGraph", MessageBoxButtons.OK);
        PortsComboBox.Select();
        return;
      } // No port selected
      // The port is stored only here. Cancel and closing the window keep the previous setting.
      MForm.GlobalProps.SetGeigerPort(Port);
      Close();
    } // Close Form, storing results

    private void RefreshPortsButton_Click(object sender, EventArgs e)
    { // Refresh
      FillPortsList();
    } // Refresh

    private void HelpCablesButton_Click(object sender, EventArgs e)
    {
      MForm.GoToWebSite("http://www.cablehelp.example/DataCables.htm");
    }

    private void ACancelButton_Click(object sender, EventArgs e)
    { // Cancel clicked
      Close();
    } // Cancel clicked
    #endregion // Form Functions
  }
}
