/*
 * Holds one street segment parsed from a delimited text line: name fields, an address range, a
 * city and a list of longitude/latitude vertices. ReadFromFileString fills the fields and then
 * recomputes the bounding box, and GetFileString writes the same layout back, so the two form a
 * round trip; the getters feed drawing, searching and highlighting.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
	internal class Street
	{
		private string TigerLineID = "";
		private string FeatureName = "";
		private string FeatureClassCode = "";
		private string City = "";
		private int StartAddress;
		private int EndAddress;
		/// <summary>
		/// Replaced only by a successful parse; until then it is the two-slot array made by the
		/// constructor.
		/// </summary>
		private StreetVertex[] VertexArray;
		private double MinLong;
		private double MaxLong;
		private double MinLat;
		private double MaxLat;
		/// <summary>
		/// Drawing uses this to pick a thick red pen and to always label the street.
		/// </summary>
		private bool Special;

		internal Street()
		{
			VertexArray = new StreetVertex[2];
		}

		internal int GetVertexArrayLength()
		{
			return VertexArray.Length;
		}

		internal bool GetSpecial()
		{
			return Special;
		}

		internal void SetSpecial( bool SetTo )
		{
			Special = SetTo;
		}

		internal double GetLongitudeAt( int Where )
		{
			return VertexArray[Where].Longitude;
		}

		internal double GetLatitudeAt( int Where )
		{
			return VertexArray[Where].Latitude;
		}

		internal double GetMinLong()
		{
			return MinLong;
		}

		internal double GetMaxLong()
		{
			return MaxLong;
		}

		internal double GetMinLat()
		{
			return MinLat;
		}

		internal double GetMaxLat()
		{
			return MaxLat;
		}

		/// <summary>
		/// Expects at least seven 'ή'-separated fields: ID, name, class code, start address, end
		/// address, city, vertices; extra fields are ignored. Returns false on fewer fields or
		/// fewer than two readable vertices, leaving any fields already assigned in place.
		/// </summary>
		internal bool ReadFromFileString( string Line )
		{
			try
			{
				string[] Split1 = Line.Split( 'ή' );
				if( Split1.Length < 7 )
				{
					return false;
				}

				TigerLineID = Utility.GetCleanUnicodeString( Split1[0], 100 );
				FeatureName = Utility.GetCleanUnicodeString( Split1[1], 100 );
				FeatureClassCode = Utility.GetCleanUnicodeString( Split1[2], 100 );
				// A non-numeric address becomes -1 rather than failing the line.
				try
				{
					StartAddress = int.Parse( Split1[3] );
				}
				catch
				{
					StartAddress = -1;
				}
				try
				{
					EndAddress = int.Parse( Split1[4] );
				}
				catch
				{
					EndAddress = -1;
				}
				City = Utility.GetCleanUnicodeString( Split1[5], 100 );
				string VertexString = Utility.GetCleanUnicodeString( Split1[6], 10000 );
				// Each vertex is index 'ά' longitude 'ά' latitude, and the index is not used.
				// Because GetFileString ends every vertex with 'δ', the last piece is empty and is
				// dropped by the field count check below.
				string[] VertexArraySplit = VertexString.Split( 'δ' );
				if( VertexArraySplit.Length < 2 )
				{
					return false;
				}
				
				// Sized for every piece, then trimmed to NumberUsed, so skipped pieces leave no
				// gaps. E.g. "0ά-100.5ά40.1δ1ά-100.4ά40.2δ" splits into 3 pieces, 2 are used, and
				// the array shrinks from 3 to 2.
				VertexArray = new StreetVertex[VertexArraySplit.Length];
				int NumberUsed = 0;
				for( int i = 0; i < VertexArraySplit.Length; i++ )
				{
					string Corner = VertexArraySplit[i];
					string[] CornerSplit = Corner.Split( 'ά' );
					if( CornerSplit.Length >= 3 )
					{
						StreetVertex OneVertex = new StreetVertex();
						try
						{
							OneVertex.Longitude = double.Parse( CornerSplit[1] );
						}
						catch
						{
							// Can't read it, so ignore this vertex.
							continue;
						}
						try
						{
							OneVertex.Latitude = double.Parse( CornerSplit[2] );
						}
						catch
						{
							// Can't read it, so ignore this vertex.
							continue;
						}
						VertexArray[NumberUsed] = OneVertex;
						NumberUsed++;
					}
				}

				// Most lines are probably two vertices, but possibly more.

				if( NumberUsed < 2 )
				{
					return false;
				}
				try
				{
					Array.Resize( ref VertexArray, NumberUsed );
				}
				catch
				{
					return false;
				}
				// The bounds are recomputed only after the array is final, since drawing culls on
				// them.
				SetMinLongitude();
				SetMaxLongitude();
				SetMinLatitude();
				SetMaxLatitude();
			}
			catch( Exception Ex )
			{
				MessageBox.Show( "Could not read the string:\r\n" + Line  + "\r\n" + Ex.Message , "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the fields in the order ReadFromFileString expects, each vertex as index,
		/// longitude and latitude to six decimals, ended by 'δ'.
		/// </summary>
		internal string GetFileString()
		{
			// The Rec has arrays that will be written, too.
			string Line = TigerLineID + 'ή' + FeatureName + 'ή' + FeatureClassCode + 'ή' + StartAddress.ToString() + 'ή' + EndAddress.ToString() + 'ή' + City + 'ή';

			string VertexString = "";
			for( int i = 0; i < VertexArray.Length; i++ )
			{
				// Round to 6 decimal places.
				VertexString += i.ToString() + 'ά' + VertexArray[i].Longitude.ToString("N6") + 'ά' + VertexArray[i].Latitude.ToString("N6") + 'δ';
			}
			return Line + VertexString;
		}

		/// <summary>
		/// Latitude comes before longitude here and every value is tab-terminated, so two vertices
		/// give four numbers and a trailing tab.
		/// </summary>
		internal string GetVertexArrayString()
		{
			string Res = "";
			for( int i = 0; i < VertexArray.Length; i++ )
			{
				Res = Res + VertexArray[i].Latitude.ToString( "N6" ) + "\t" + VertexArray[i].Longitude.ToString( "N6" ) + "\t";
			}
			return Res;
		}

		internal string GetTigerLineID()
		{
			return TigerLineID;
		}
		internal string GetFeatureName()
		{
			return FeatureName;
		}

		internal string GetFeatureClassCode()
		{
			return FeatureClassCode;
		}

		internal int GetStartAddress()
		{
			return StartAddress;
		}

		internal int GetEndAddress()
		{
			return EndAddress;
		}

		internal string GetCity()
		{
			return City;
		}

#region Internal funcs

		/// <summary>
		/// Starts from 1000, outside any real longitude, so the first vertex always replaces it;
		/// the other three bounds use the same scan with 1000 or -1000.
		/// </summary>
		private void SetMinLongitude()
		{
			MinLong = 1000;
			for( int i = 0; i < VertexArray.Length; i++ )
			{
				if( VertexArray[i].Longitude < MinLong )
				{
					MinLong = VertexArray[i].Longitude;
				}
			}
		}

		private void SetMaxLongitude()
		{
			MaxLong = -1000;
			for( int i = 0; i < VertexArray.Length; i++ )
			{
				if( VertexArray[i].Longitude > MaxLong )
				{
					MaxLong = VertexArray[i].Longitude;
				}
			}
		}

		private void SetMinLatitude()
		{
			MinLat = 1000;
			for( int i = 0; i < VertexArray.Length; i++ )
			{
				if( VertexArray[i].Latitude < MinLat )
				{
					MinLat = VertexArray[i].Latitude;
				}
			}
		}

		private void SetMaxLatitude()
		{
			MaxLat = -1000;
			for( int i = 0; i < VertexArray.Length; i++ )
			{
				if( VertexArray[i].Latitude > MaxLat )
				{
					MaxLat = VertexArray[i].Latitude;
				}
			}
		}

#endregion
	}
}
