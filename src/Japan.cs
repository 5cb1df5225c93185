/*
 * Collects the distinct place names found in a fixed text file and shows them in sorted order.
 * Each line containing "NAME=" has its value cleaned, and the value is kept only if it is new and
 * at least four characters long. A status window shows progress, and pressing its cancel button,
 * which is checked before each line is read, stops the run with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace TelvoTor
{
	class Japan
	{
		/// <summary>
		/// The keys are the cleaned names. The values are always 0, because the dictionary is used
		/// only to reject duplicates and to keep the names sorted.
		/// </summary>
		SortedDictionary<string, int> NamesDictionary;

		internal bool StudyBigFile()
		{
			string sFilename = "C:\\ShapesData\\Japan.xyz";
			char[] Separators = { '=' };
			
			//In a file from Natural Earth, there are repeated items, I want to list them only once.
			NamesDictionary = new SortedDictionary<string, int>();

			StatusForm MyStatusForm = new StatusForm();
			MyStatusForm.Show();			
			MyStatusForm.Update();

			MyStatusForm.ShowStatus("Study Japan file...");

			try
			{
				using (StreamReader sr = new StreamReader(sFilename))
				{
					while (sr.Peek() >= 0)
					{
						//Check if the cancel button has been pressed:
						if (!MyStatusForm.CheckEvents())
						{
							return false;
						}
						
						string sLine;
						sLine = sr.ReadLine();

						if (sLine.Contains("NAME="))
						{
							string[] sWords;
							// The line is split at every '=', so only the text between the first
							// and second '=' is kept; for example, "NAME=Tokyo=x" yields "Tokyo".
							sWords = sLine.Split(Separators);
							string sName;
							if (sWords.Length >= 2)
							{
								sName = sWords[1].Trim();
								sName = Utility.GetAsciiOnly(sName);
								sName = sName.Replace("(", "");
								sName = sName.Replace(")", "");
								// Digits are removed and hyphens become spaces, so "Nagoya-2"
								// becomes "Nagoya " and is then trimmed to "Nagoya".
								sName = sName.Replace("0", "");
								sName = sName.Replace("1", "");
								sName = sName.Replace("2", "");
								sName = sName.Replace("3", "");
								sName = sName.Replace("4", "");
								sName = sName.Replace("5", "");
								sName = sName.Replace("6", "");
								sName = sName.Replace("7", "");
								sName = sName.Replace("8", "");
								sName = sName.Replace("9", "");
								sName = sName.Replace("-", " ");
								sName = sName.Replace("\"", "");
								sName = sName.Replace(".", "");
								sName = sName.Replace(":", "");
								sName = sName.Replace(";", "");
								sName = sName.Replace("/", "");
								sName = sName.Replace("[", "");
								sName = sName.Replace("]", "");
								sName = sName.Trim();

								// Names left shorter than four characters after cleaning are
								// dropped; for example, "(12)" becomes empty.
								if (sName.Length >= 4)
								{
									if (!NamesDictionary.ContainsKey(sName))
									{
										NamesDictionary.Add(sName, 0);
										MyStatusForm.ShowStatus(sName);
									}	
								}
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Any exception raised while reading or processing the file ends up here, and the
				// method returns false.
				MessageBox.Show("Could not read the file: \r\n" + sFilename + "\r\n" + exc.Message, "GeigerGraph",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			MyStatusForm.ShowStatus(" ");
			MyStatusForm.ShowStatus(" ");
			MyStatusForm.ShowStatus(" ");
			MyStatusForm.ShowStatus("=========");
			MyStatusForm.ShowStatus("Sorted Japan words:");

			// The names are listed in the dictionary's key order, which comes from the default
			// string comparer.
			foreach (KeyValuePair<string, int> kvp in NamesDictionary)
			{
				MyStatusForm.ShowStatus(kvp.Key);
			}

			MyStatusForm.ShowStatus(" ");
			MyStatusForm.ShowStatus(" ");
			MyStatusForm.ShowStatus(" ");
			MyStatusForm.ShowStatus(" ");

			MessageBox.Show("End of Japan study.", "GeigerGraph",
						   MessageBoxButtons.OK);
			
			return true;
		}
	}
}
