/*
 * Holds the equipment stat table. item_tableRow parses four string cells into the integer fields
 * PRICE, ATK, JUMP and HP. item_table is a singleton whose private constructor fills Rows with one
 * row per rowIds value, built from string literals. It is created through the nested class the
 * first time Instance is read, and GetRow returns the row at the enum's integer position.
 */
using System;
using GoogleFu;
using System.Collections.Generic;

namespace GoogleFu {
[System.Serializable]
public class item_tableRow {
	// -------
	// Columns
	// -------
	public Int32 _PRICE;
	public Int32 _ATK;
	public Int32 _JUMP;
	public Int32 _HP;
	
	// ------------
	// Constructors
	// ------------
	public item_tableRow (string __PRICE,string __ATK,string __JUMP,string __HP )
	{
		// A value that fails to parse is logged and left at 0.
		Int32 ___PRICE;
		// Parsed with the current culture. "1500" becomes 1500, and on failure the field keeps its
		// default of 0.
		if(Int32.TryParse(__PRICE, out ___PRICE)) {
			_PRICE = ___PRICE;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert PRICE string: " +__PRICE+ " to int");
		}
		Int32 ___ATK;
		if(Int32.TryParse(__ATK, out ___ATK)) {
			_ATK = ___ATK;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert ATK string: " +__ATK+ " to int");
		}
		Int32 ___JUMP;
		if(Int32.TryParse(__JUMP, out ___JUMP)) {
			_JUMP = ___JUMP;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert JUMP string: " +__JUMP+ " to int");
		}
		Int32 ___HP;
		if(Int32.TryParse(__HP, out ___HP)) {
			_HP = ___HP;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert HP string: " +__HP+ " to int");
		}
	}
}
	
public sealed  class item_table
{	
	/// <summary>
	/// Equipment items: none, then six levels each of boots, cloth and weapon. boots_1 is id 1, the
	/// boots UserInfoManager equips by default.
	/// </summary>
	public enum rowIds
	{
		none,
		boots_1,
		boots_2,
		boots_3,
		boots_4,
		boots_5,
		boots_6,
		cloth_1,
		cloth_2,
		cloth_3,
		cloth_4,
		cloth_5,
		cloth_6,
		weapon_1,
		weapon_2,
		weapon_3,
		weapon_4,
		weapon_5,
		weapon_6,
	}
	/// <summary>
	/// The list index equals the rowIds value, so adding, removing or reordering rows moves every
	/// lookup after that point.
	/// </summary>
	public List<item_tableRow> Rows = new List<item_tableRow>();
	/// <summary>
	/// Row order must follow rowIds, as GetRow indexes by enum position. Columns: PRICE, ATK, JUMP, HP.
	/// </summary>
	private item_table ()
	{
		Rows.Add(new item_tableRow("0","0","0","0" ));
		// Boots raise JUMP in steps of 5, from 5 at boots_1 to 30 at boots_6. Price climbs 0, 500,
		// 1500, 3000, 6000, 10000, and the cloth and weapon lines repeat the same prices.
		Rows.Add(new item_tableRow("0","0","5","0" ));
		Rows.Add(new item_tableRow("500","0","10","0" ));
		Rows.Add(new item_tableRow("1500","0","15","0" ));
		Rows.Add(new item_tableRow("3000","0","20","0" ));
		Rows.Add(new item_tableRow("6000","0","25","0" ));
		Rows.Add(new item_tableRow("10000","0","30","0" ));
		// Cloth rows raise only HP, from 10 at cloth_1 to 60 at cloth_6.
		Rows.Add(new item_tableRow("0","0","0","10" ));
		Rows.Add(new item_tableRow("500","0","0","20" ));
		Rows.Add(new item_tableRow("1500","0","0","30" ));
		Rows.Add(new item_tableRow("3000","0","0","40" ));
		Rows.Add(new item_tableRow("6000","0","0","50" ));
		Rows.Add(new item_tableRow("10000","0","0","60" ));
		// Weapon rows raise only ATK: 5 at weapon_1, then 10, 20, 30, 40, 50.
		Rows.Add(new item_tableRow("0","5","0","0" ));
		Rows.Add(new item_tableRow("500","10","0","0" ));
		Rows.Add(new item_tableRow("1500","20","0","0" ));
		Rows.Add(new item_tableRow("3000","30","0","0" ));
		Rows.Add(new item_tableRow("6000","40","0","0" ));
		Rows.Add(new item_tableRow("10000","50","0","0" ));
		
	}
	public static item_table Instance
	{
		get
		{
			// The empty static constructor of Nesteditem_table keeps the runtime from initializing
			// instance early. The table is therefore built on the first read of Instance.
			return Nesteditem_table.instance;
		}
	}
	
	public item_tableRow GetRow(rowIds rowID)
	{
		item_tableRow row = null;
		try {
			// The enum value is the list position. weapon_1 is 13, so it gets the row with ATK 5.
			row = Rows[(int)rowID];
		} catch(System.Collections.Generic.KeyNotFoundException knfe)
		{
			UnityEngine.Debug.LogError("" + rowID + " not found: " + knfe.Message);
			row = null;
		}
		return row;
	}
	
	private class Nesteditem_table
	{
		static Nesteditem_table()
		{
		}
		/// <summary>
		/// The runtime runs this initializer once, so every Instance read returns the same table.
		/// </summary>
		internal static readonly item_table instance = new item_table();
	}
	
}
}
