/*
 * Defines a row type for per-skill upgrade data, plus a table class that builds seven rows in code
 * and serves them through one shared instance, indexed by the rowIds enum. Only two columns are
 * parsed to integers when a row is built. The rest, including the comma-separated lists, are kept
 * as raw strings, so splitting and converting them is left to the code that reads them. Lookups
 * and string accessors use the same position-based scheme as the other tables in this namespace.
 */
using System;
using GoogleFu;
using System.Collections.Generic;

namespace GoogleFu {
[System.Serializable]
public class skill_upgradeRow {
	// -------
	// Columns
	// -------
	public Int32 _MAXUPGRADE;
	/// <summary>
	/// Holds either a whole comma-separated list as one string or "none". For example, the poison
	/// row stores "2,6,10,15,20". Nothing in this class splits the string or checks how many
	/// entries it has.
	/// </summary>
	public String _SKILLATK;
	public String _SKILLRANGE;
	public String _PRICE;
	public String _REQUIRESKILL;
	public Int32 _REQUIREUPGRADECOUNT;
	
	// ------------
	// Constructors
	// ------------
	public skill_upgradeRow (string __MAXUPGRADE,string __SKILLATK,string __SKILLRANGE,string __PRICE,string __REQUIRESKILL,string __REQUIREUPGRADECOUNT )
	{
		// _MAXUPGRADE and _REQUIREUPGRADECOUNT are the only parsed columns. A failed parse is
		// logged and leaves the field at 0.
		Int32 ___MAXUPGRADE;
		if(Int32.TryParse(__MAXUPGRADE, out ___MAXUPGRADE)) {
			_MAXUPGRADE = ___MAXUPGRADE;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert MAXUPGRADE string: " +__MAXUPGRADE+ " to int");
		}
		_SKILLATK = __SKILLATK;
		_SKILLRANGE = __SKILLRANGE;
		_PRICE = __PRICE;
		_REQUIRESKILL = __REQUIRESKILL;
		Int32 ___REQUIREUPGRADECOUNT;
		if(Int32.TryParse(__REQUIREUPGRADECOUNT, out ___REQUIREUPGRADECOUNT)) {
			_REQUIREUPGRADECOUNT = ___REQUIREUPGRADECOUNT;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert REQUIREUPGRADECOUNT string: " +__REQUIREUPGRADECOUNT+ " to int");
		}
	}
	
	/// <summary>
	/// Six columns, matching cases 0 to 5 below, in the same order as the constructor parameters.
	/// </summary>
	public int Length { get { return 6; } }
	
	public String this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}
	
	static Dictionary <string,int> _cntLen;
	
	/// <summary>
	/// An index outside 0 to 5 returns an empty string. Integer columns are formatted with
	/// ToString, so a _MAXUPGRADE of 5 comes back as "5".
	/// </summary>
	public string GetStringDataByIndex(int index){
		string str = string.Empty;
		switch(index) {
		case 0:
			str = _MAXUPGRADE .ToString();
			break;
		case 1:
			str = _SKILLATK .ToString();
			break;
		case 2:
			str = _SKILLRANGE .ToString();
			break;
		case 3:
			str = _PRICE .ToString();
			break;
		case 4:
			str = _REQUIRESKILL .ToString();
			break;
		case 5:
			str = _REQUIREUPGRADECOUNT .ToString();
			break;
		}
		return str;

	}



	public String GetStringData(string colID)
	{
		string str = string.Empty;
		// Matching is case-insensitive because of ToUpper. An unknown column name gives an empty
		// string.
		switch(colID.ToUpper())
		{
		case "MAXUPGRADE":
			str = _MAXUPGRADE.ToString();
			break;
		case "SKILLATK":
			str = _SKILLATK.ToString();
			break;
		case "SKILLRANGE":
			str = _SKILLRANGE.ToString();
			break;
		case "PRICE":
			str = _PRICE.ToString();
			break;
		case "REQUIRESKILL":
			str = _REQUIRESKILL.ToString();
			break;
		case "REQUIREUPGRADECOUNT":
			str = _REQUIREUPGRADECOUNT.ToString();
			break;
		}
		return str;
	}
	
	public override string ToString()
	{
		string retString = string.Empty;
		retString += "{"+"MAXUPGRADE"+" : " +  _MAXUPGRADE.ToString()+ "} ";
		retString += "{"+"SKILLATK"+" : " +  _SKILLATK.ToString()+ "} ";
		retString += "{"+"SKILLRANGE"+" : " +  _SKILLRANGE.ToString()+ "} ";
		retString += "{"+"PRICE"+" : " +  _PRICE.ToString()+ "} ";
		retString += "{"+"REQUIRESKILL"+" : " +  _REQUIRESKILL.ToString()+ "} ";
		retString += "{"+"REQUIREUPGRADECOUNT"+" : " +  _REQUIREUPGRADECOUNT.ToString()+ "} ";
		return retString;
	}

}
	
public sealed  class skill_upgrade
{	
	/// <summary>
	/// Enumeration of the keys in rows, useful for const-like references, especially
	/// in code that is either stateful or used in expensive loops.
	/// </summary>
	public enum rowIds
	{
		none,
		pull_enemy,
		poison,
		build_object,
		jump_fall,
		wheel_wind,
		freeze,
	}
	public string[] rowNames = new string[]{"none","pull_enemy","poison","build_object","jump_fall","wheel_wind","freeze",};
	public List<skill_upgradeRow> Rows = new List<skill_upgradeRow>();
	/// <summary>
	/// Index 0 is the none row, where every column is "none" or "0". Every other row has
	/// _MAXUPGRADE 5 and five entries in each list that is not "none", for example PRICE
	/// "800,1700,5300,9500,13800". Keeping these counts in step is up to whoever edits the rows.
	/// </summary>
	private skill_upgrade ()
	{
		Rows.Add(new skill_upgradeRow("0","none","none","none","none","0" ));
		Rows.Add(new skill_upgradeRow("5","none","20,40,60,90,500","800,1700,5300,9500,13800","none","0" ));
		Rows.Add(new skill_upgradeRow("5","2,6,10,15,20","10,20,35,45,60","800,1700,5300,9500,13800","none","0" ));
		Rows.Add(new skill_upgradeRow("5","50,60,80,100,150","none","800,1700,5300,9500,13800","none","0" ));
		Rows.Add(new skill_upgradeRow("5","10,30,40,60,130","20,30,40,60,100","800,1700,5300,9500,13800","none","0" ));
		Rows.Add(new skill_upgradeRow("5","20,40,50,60,150","10,20,30,60,80","800,1700,5300,9500,13800","none","0" ));
		Rows.Add(new skill_upgradeRow("5","none","20,40,60,90,500","800,1700,5300,9500,13800","none","0" ));
		
	}
	public static skill_upgrade Instance
	{
		get
		{
			return Nestedskill_upgrade.instance;
		}
	}
	
	/// <summary>
	/// rowIds.freeze is 6, which is the seventh Add, so it returns the row with SKILLATK "none" and
	/// SKILLRANGE "20,40,60,90,500".
	/// </summary>
	public skill_upgradeRow GetRow(rowIds rowID)
	{
		skill_upgradeRow row = null;
		try {
			row = Rows[(int)rowID];
		} catch(System.Collections.Generic.KeyNotFoundException knfe)
		{
			UnityEngine.Debug.LogError("" + rowID + " not found: " + knfe.Message);
			row = null;
		}
		return row;
	}
	
	
	
	public skill_upgradeRow GetRow(string rowString)
	{
		skill_upgradeRow row = null;
		try {
			row = Rows[(int)System.Enum.Parse(typeof(rowIds),rowString)];
			
		} 
		catch(System.ArgumentException)
		{
			UnityEngine.Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}
	
	private class Nestedskill_upgrade
	{
		static Nestedskill_upgrade()
		{
		}
		internal static readonly skill_upgrade instance = new skill_upgrade();
	}
	
}
}
