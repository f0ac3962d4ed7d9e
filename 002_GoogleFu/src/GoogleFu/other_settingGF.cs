/*
 * Defines a row type with two integer and two string columns, plus a table class that builds nine
 * such rows in code and serves them through one shared instance. A row is found by the position
 * given by its rowIds value, or by parsing a row name into that enum. A row's values can be read
 * back as strings by column index or by column name.
 */
using System;
using GoogleFu;
using System.Collections.Generic;

namespace GoogleFu {
[System.Serializable]
public class other_settingRow {
	// -------
	// Columns
	// -------
	public Int32 _VALUEINT1;
	public Int32 _VALUEINT2;
	public String _VALUESTRING1;
	public String _VALUESTRING2;
	
	// ------------
	// Constructors
	// ------------
	public other_settingRow (string __VALUEINT1,string __VALUEINT2,string __VALUESTRING1,string __VALUESTRING2 )
	{
		// When Int32.TryParse fails, the error is logged and the assignment is skipped, so the
		// field keeps its default of 0. For example, "-1" parses to -1, while "none" would be
		// logged and leave 0.
		Int32 ___VALUEINT1;
		if(Int32.TryParse(__VALUEINT1, out ___VALUEINT1)) {
			_VALUEINT1 = ___VALUEINT1;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert VALUEINT1 string: " +__VALUEINT1+ " to int");
		}
		Int32 ___VALUEINT2;
		if(Int32.TryParse(__VALUEINT2, out ___VALUEINT2)) {
			_VALUEINT2 = ___VALUEINT2;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert VALUEINT2 string: " +__VALUEINT2+ " to int");
		}
		_VALUESTRING1 = __VALUESTRING1;
		_VALUESTRING2 = __VALUESTRING2;
	}
	
	/// <summary>
	/// This is the column count of a single row, fixed at 4 to match cases 0 to 3 in
	/// GetStringDataByIndex. It does not count Rows.
	/// </summary>
	public int Length { get { return 4; } }
	
	public String this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}
	
	static Dictionary <string,int> _cntLen;
	
	/// <summary>
	/// Index order is VALUEINT1, VALUEINT2, VALUESTRING1, VALUESTRING2. Any index outside 0 to 3
	/// falls through the switch and returns an empty string instead of throwing.
	/// </summary>
	public string GetStringDataByIndex(int index){
		string str = string.Empty;
		switch(index) {
		case 0:
			str = _VALUEINT1 .ToString();
			break;
		case 1:
			str = _VALUEINT2 .ToString();
			break;
		case 2:
			str = _VALUESTRING1 .ToString();
			break;
		case 3:
			str = _VALUESTRING2 .ToString();
			break;
		}
		return str;

	}



	/// <summary>
	/// Upper-cases the argument before matching, so "valueInt1" and "VALUEINT1" both read
	/// _VALUEINT1. An unknown column name returns an empty string.
	/// </summary>
	public String GetStringData(string colID)
	{
		string str = string.Empty;
		switch(colID.ToUpper())
		{
		case "VALUEINT1":
			str = _VALUEINT1.ToString();
			break;
		case "VALUEINT2":
			str = _VALUEINT2.ToString();
			break;
		case "VALUESTRING1":
			str = _VALUESTRING1.ToString();
			break;
		case "VALUESTRING2":
			str = _VALUESTRING2.ToString();
			break;
		}
		return str;
	}
	
	public override string ToString()
	{
		string retString = string.Empty;
		retString += "{"+"VALUEINT1"+" : " +  _VALUEINT1.ToString()+ "} ";
		retString += "{"+"VALUEINT2"+" : " +  _VALUEINT2.ToString()+ "} ";
		retString += "{"+"VALUESTRING1"+" : " +  _VALUESTRING1.ToString()+ "} ";
		retString += "{"+"VALUESTRING2"+" : " +  _VALUESTRING2.ToString()+ "} ";
		return retString;
	}

}
	
public sealed  class other_setting
{	
	/// <summary>
	/// Enumeration of the keys in rows, useful for const-like references, especially
	/// in code that is either stateful or used in expensive loops.
	/// </summary>
	public enum rowIds
	{
		coin_buy1,
		coin_buy2,
		coin_buy3,
		coin_buy4,
		coin_buy5,
		field_item_freeze,
		field_item_player_nodamage,
		field_item_hp_recovery,
		field_item_basecamp_nodamage,
	}
	public string[] rowNames = new string[]{"coin_buy1","coin_buy2","coin_buy3","coin_buy4","coin_buy5","field_item_freeze","field_item_player_nodamage","field_item_hp_recovery","field_item_basecamp_nodamage",};
	public List<other_settingRow> Rows = new List<other_settingRow>();
	/// <summary>
	/// The order of the Add calls must match rowIds: coin_buy1 is 0 and field_item_freeze is 5. So
	/// GetRow("field_item_freeze") returns a row with _VALUEINT1 6 and _VALUEINT2 -1.
	/// </summary>
	private other_setting ()
	{
		Rows.Add(new other_settingRow("2000","100","trollofimpact_coin_001","none" ));
		Rows.Add(new other_settingRow("7000","300","trollofimpact_coin_002","none" ));
		Rows.Add(new other_settingRow("20000","600","trollofimpact_coin_003","none" ));
		Rows.Add(new other_settingRow("90000","900","trollofimpact_coin_004","none" ));
		Rows.Add(new other_settingRow("310000","2000","trollofimpact_coin_005","none" ));
		Rows.Add(new other_settingRow("6","-1","none","none" ));
		Rows.Add(new other_settingRow("8","-1","none","none" ));
		Rows.Add(new other_settingRow("30","-1","none","none" ));
		Rows.Add(new other_settingRow("8","-1","none","none" ));
		
	}
	public static other_setting Instance
	{
		get
		{
			return Nestedother_setting.instance;
		}
	}
	
	public other_settingRow GetRow(rowIds rowID)
	{
		other_settingRow row = null;
		try {
			row = Rows[(int)rowID];
		} catch(System.Collections.Generic.KeyNotFoundException knfe)
		{
			UnityEngine.Debug.LogError("" + rowID + " not found: " + knfe.Message);
			row = null;
		}
		return row;
	}
	
	
	
	public other_settingRow GetRow(string rowString)
	{
		other_settingRow row = null;
		try {
			row = Rows[(int)System.Enum.Parse(typeof(rowIds),rowString)];
			
		} 
		catch(System.ArgumentException)
		{
			UnityEngine.Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}
	
	private class Nestedother_setting
	{
		static Nestedother_setting()
		{
		}
		internal static readonly other_setting instance = new other_setting();
	}
	
}
}
