/*
 * Defines a row type with three string columns that are stored exactly as given, with no parsing,
 * and can be read back by position or by column name.
 */
using System;
using GoogleFu;
using System.Collections.Generic;

namespace GoogleFu {
[System.Serializable]
public class spawn_seet_for_programRow {
	// -------
	// Columns
	// -------
	public String _SPAWNSEQUENCE;
	public String _SPAWNTIME;
	public String _SPAWNPOSITION;
	
	// ------------
	// Constructors
	// ------------
	public spawn_seet_for_programRow (string __SPAWNSEQUENCE,string __SPAWNTIME,string __SPAWNPOSITION )
	{
		_SPAWNSEQUENCE = __SPAWNSEQUENCE;
		_SPAWNTIME = __SPAWNTIME;
		_SPAWNPOSITION = __SPAWNPOSITION;
	}
	
	/// <summary>
	/// Three columns: GetStringDataByIndex covers indexes 0 to 2 and returns an empty string for
	/// any other index.
	/// </summary>
	public int Length { get { return 3; } }
	
	public String this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}
	
	static Dictionary <string,int> _cntLen;
	
	public string GetStringDataByIndex(int index){
		string str = string.Empty;
		switch(index) {
		case 0:
			str = _SPAWNSEQUENCE .ToString();
			break;
		case 1:
			str = _SPAWNTIME .ToString();
			break;
		case 2:
			str = _SPAWNPOSITION .ToString();
			break;
		}
		return str;

	}



	public String GetStringData(string colID)
	{
		string str = string.Empty;
		// Matches after ToUpper, so "spawnTime" reads _SPAWNTIME. An unknown column name returns
		// an empty string.
		switch(colID.ToUpper())
		{
		case "SPAWNSEQUENCE":
			str = _SPAWNSEQUENCE.ToString();
			break;
		case "SPAWNTIME":
			str = _SPAWNTIME.ToString();
			break;
		case "SPAWNPOSITION":
			str = _SPAWNPOSITION.ToString();
			break;
		}
		return str;
	}
	
	/// <summary>
	/// Builds "{NAME : value} " for each column in order, so the result ends with a trailing space.
	/// </summary>
	public override string ToString()
	{
		string retString = string.Empty;
		retString += "{"+"SPAWNSEQUENCE"+" : " +  _SPAWNSEQUENCE.ToString()+ "} ";
		retString += "{"+"SPAWNTIME"+" : " +  _SPAWNTIME.ToString()+ "} ";
		retString += "{"+"SPAWNPOSITION"+" : " +  _SPAWNPOSITION.ToString()+ "} ";
		return retString;
	}

}
	
	
}
