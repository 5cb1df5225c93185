using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace TelvoTor
{
    /// <summary>
    /// The options published by the server in ProgramDataOnly\TorradexOptions.txt, which
    /// MainForm downloads once a day. Each line has the form "Name: value", like the
    /// "Primary Server:" line of RNServers.txt. The name ends at the first colon, so a value may
    /// contain colons. Lines without a colon are ignored, and the first line for a name wins.
    /// </summary>
    internal class TorradexOptions
    {
        private MainForm MForm;

        /// <summary>
        /// Values by name; names compare without regard to case.
        /// </summary>
        private Dictionary<string, string> Values;

        internal TorradexOptions(MainForm UseForm)
        {
            MForm = UseForm;
            Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replaces the values with those in the options file. A missing file leaves no values.
        /// </summary>
        internal void ReadFromTextFile()
        {
            Values.Clear();
            string FileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\TorradexOptions.txt";
            if (!File.Exists(FileName)) return;

            try
            {
                using (StreamReader sr = new StreamReader(FileName))
                {
                    string Line;
                    while ((Line = sr.ReadLine()) != null)
                    {
                        int Colon = Line.IndexOf(':');
                        if (Colon < 1) continue;

                        string Name = Line.Substring(0, Colon).Trim();
                        if (Name == "") continue;
                        if (Values.ContainsKey(Name)) continue;

                        Values[Name] = Line.Substring(Colon + 1).Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not read the file: \r\n" + FileName + "\r\n" + ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The value for Name, cut to MaxLength characters, or "" when the name is absent. A
        /// written "\n" in the value becomes a line break, so one line can hold a multi-line
        /// header.
        /// </summary>
        internal string GetString(string Name, int MaxLength)
        {
            if (Name == null) return "";
            string Value;
            if (!Values.TryGetValue(Name.Trim(), out Value)) return "";

            Value = Value.Replace("\\r\\n", "\r\n");
            Value = Value.Replace("\\n", "\r\n");
            if (MaxLength < 0) MaxLength = 0;
            if (Value.Length > MaxLength) Value = Value.Substring(0, MaxLength);
            return Value;
        }
    }
}
