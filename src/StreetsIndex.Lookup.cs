/*
 * Reads the shared StreetsArray, checking entries from index 0 up to but not including
 * StreetsArrayLast, to answer two lookups. One lists the counties recorded for a state. The other
 * builds the web address of a state and county's street data file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelvoTor
{
	////////////////////////////////////////////////////////////////
	//
	////////////////////////////////////////////////////////////////
	internal partial class StreetsIndex
	{
		//
		////////////////////////////////////////////////////////////////
		// Returns all matching counties from StreetsArray for given State.
		//
		////////////////////////////////////////////////////////////////
		internal List<string> GetMatchingCounties( string State )
		{
			// An empty list comes back for a null or empty State. Repeated entries for a state add
			// the county again.
			List<string>		Result = new List<string>();
			//
			if ( State == null )
				return Result;
			//
			if ( State == "" )
				return Result;
			//
			for ( int Loop = 0; Loop < StreetsArrayLast; Loop++ )
			{
				// The comparison is exact and case-sensitive.
				if ( State == StreetsArray[ Loop ].State )
					Result.Add( StreetsArray[ Loop ].County );
			}//for (
			//
			return Result;
		}//GetMatchingCounties(
		//
		////////////////////////////////////////////////////////////////
		//	Gets the street filename.
		//
		//	StreetsIndex.txt
		//	AZ,Maricopa,0,AArea
		//	AZ,PimaA,0,AArea
		////////////////////////////////////////////////////////////////
		internal string GetStreetFileName( string State, string County )
		{
			// A null State or County gets past these checks, matches no entry and gets "" from the
			// end.
			if ( State == "" )
				return "";
			//
			if ( County == "" )
				return "";
			//
			for ( int Loop = 0; Loop < StreetsArrayLast; Loop++ )
			{
				if ( State == StreetsArray[ Loop ].State )
				{
					if ( County == StreetsArray[ Loop ].County )
					{
						// The first matching entry wins. Only County has spaces replaced. For
						// example, "AZ", "Santa Cruz" and file name "X" give
						// "AZ_Santa_Cruz_X.txt".
						string	SubFileName = StreetsArray[ Loop ].State + "_" + 
							StreetsArray[ Loop ].County.Replace( " ", "_" ) + "_" + 
							StreetsArray[ Loop ].FileName + ".txt";
						//
						return "http://www.counter-data.example/MapData/Streets/" + SubFileName;
					}//if(
				}//if(
			}//for(
			//
			return "";
		}//GetStreetFileName(

	}//class
}//namespace
