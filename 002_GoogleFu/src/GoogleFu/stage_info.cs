/*
 * Holds a fixed table of thirty rows, each pairing two integers parsed from strings, behind a
 * lazily created singleton. The private constructor fills Rows in the same order as rowNames and
 * rowIds, so an enum value's ordinal is its row index. Callers go through Instance, then GetRow by
 * enum or by name string. Each row returns its values as text, either by column index or by column
 * name in any case.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
	#region Row Data
	[System.Serializable]
	public class stage_infoRow {
		public int _GATEHP;
		public int _GATECOUNT;
		static Dictionary<string, int> _cntLen = null;
		/// <summary>
		/// Parses each argument with int.TryParse. On failure it logs an error and leaves that
		/// field at its default of 0, so a string like "3a" yields 0 rather than throwing.
		/// </summary>
		public stage_infoRow (string __GATEHP, string __GATECOUNT ) {
			int i_GATEHP;
			if (int.TryParse(__GATEHP,out i_GATEHP)){
				this._GATEHP = i_GATEHP;
			}
			else {
				Debug.LogError ("Failed To Convert GATEHP string: " + __GATEHP + " to int");
			}
			int i_GATECOUNT;
			if (int.TryParse(__GATECOUNT,out i_GATECOUNT)){
				this._GATECOUNT = i_GATECOUNT;
			}
			else {
				Debug.LogError ("Failed To Convert GATECOUNT string: " + __GATECOUNT + " to int");
			}
		}
		/// <summary>
		/// Column count, matching the two indices handled by GetStringDataByIndex.
		/// </summary>
		public int Length {
			get {
				return 2;
			}
		}
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Index 0 gives _GATEHP and 1 gives _GATECOUNT as decimal text. Any other index returns an
		/// empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string data = string.Empty;
			switch (index) {
				case 0:
					data = _GATEHP.ToString();
					break;
				case 1:
					data = _GATECOUNT.ToString();
					break;
			}
			return data;
		}
		/// <summary>
		/// Upper-cases colID before matching, so "gatehp" and "GateHP" both select _GATEHP. Unknown
		/// names return an empty string, and a null colID throws on ToUpper.
		/// </summary>
		public string GetStringData(string colID)
		{
			string data = string.Empty;
			switch (colID.ToUpper()) {
				case "GATEHP":
					data = _GATEHP.ToString();
					break;
				case "GATECOUNT":
					data = _GATECOUNT.ToString();
					break;
			}
			return data;
		}
		/// <summary>
		/// For the first row this yields "{GATEHP : 210} {GATECOUNT : 3} ", trailing space
		/// included.
		/// </summary>
		public override string ToString ()
		{
			string toReturn = string.Empty;
			toReturn += "{GATEHP : " + _GATEHP.ToString() + "} ";
			toReturn += "{GATECOUNT : " + _GATECOUNT.ToString() + "} ";
			return toReturn;
		}
	}
	#endregion
	#region Sheet
	public sealed class stage_info {
		#region Row Names 
		public string[] rowNames = new string[] {
			"stage_01_01",
			"stage_01_02",
			"stage_01_03",
			"stage_02_01",
			"stage_02_02",
			"stage_02_03",
			"stage_03_01",
			"stage_03_02",
			"stage_03_03",
			"stage_04_01",
			"stage_04_02",
			"stage_04_03",
			"stage_05_01",
			"stage_05_02",
			"stage_05_03",
			"stage_06_01",
			"stage_06_02",
			"stage_06_03",
			"stage_07_01",
			"stage_07_02",
			"stage_07_03",
			"stage_08_01",
			"stage_08_02",
			"stage_08_03",
			"stage_09_01",
			"stage_09_02",
			"stage_09_03",
			"stage_10_01",
			"stage_10_02",
			"stage_10_03",
		};
		#endregion
		#region Row Ids
		public enum rowIds {
			stage_01_01,
			stage_01_02,
			stage_01_03,
			stage_02_01,
			stage_02_02,
			stage_02_03,
			stage_03_01,
			stage_03_02,
			stage_03_03,
			stage_04_01,
			stage_04_02,
			stage_04_03,
			stage_05_01,
			stage_05_02,
			stage_05_03,
			stage_06_01,
			stage_06_02,
			stage_06_03,
			stage_07_01,
			stage_07_02,
			stage_07_03,
			stage_08_01,
			stage_08_02,
			stage_08_03,
			stage_09_01,
			stage_09_02,
			stage_09_03,
			stage_10_01,
			stage_10_02,
			stage_10_03,
		}
		#endregion
		#region singleton
		/// <summary>
		/// Row order here must stay aligned with rowNames and rowIds, because GetRow uses the enum
		/// ordinal as the list index. For example, stage_01_03 (ordinal 2) maps to the third row,
		/// ("240","4").
		/// </summary>
		private stage_info () {
			#region Rows
			Rows.Add(new stage_infoRow("210" ,"3"));
			Rows.Add(new stage_infoRow("210" ,"3"));
			Rows.Add(new stage_infoRow("240" ,"4"));
			Rows.Add(new stage_infoRow("240" ,"3"));
			Rows.Add(new stage_infoRow("270" ,"3"));
			Rows.Add(new stage_infoRow("300" ,"4"));
			Rows.Add(new stage_infoRow("360" ,"4"));
			Rows.Add(new stage_infoRow("420" ,"4"));
			Rows.Add(new stage_infoRow("450" ,"5"));
			Rows.Add(new stage_infoRow("525" ,"4"));
			Rows.Add(new stage_infoRow("600" ,"4"));
			Rows.Add(new stage_infoRow("690" ,"5"));
			Rows.Add(new stage_infoRow("1140" ,"4"));
			Rows.Add(new stage_infoRow("1260" ,"5"));
			Rows.Add(new stage_infoRow("1440" ,"6"));
			Rows.Add(new stage_infoRow("1200" ,"5"));
			Rows.Add(new stage_infoRow("1350" ,"5"));
			Rows.Add(new stage_infoRow("1500" ,"6"));
			Rows.Add(new stage_infoRow("2250" ,"5"));
			Rows.Add(new stage_infoRow("2400" ,"5"));
			Rows.Add(new stage_infoRow("2820" ,"6"));
			Rows.Add(new stage_infoRow("2625" ,"6"));
			Rows.Add(new stage_infoRow("2700" ,"7"));
			Rows.Add(new stage_infoRow("3000" ,"8"));
			Rows.Add(new stage_infoRow("4500" ,"7"));
			Rows.Add(new stage_infoRow("5400" ,"7"));
			Rows.Add(new stage_infoRow("6000" ,"8"));
			Rows.Add(new stage_infoRow("4800" ,"8"));
			Rows.Add(new stage_infoRow("5700" ,"9"));
			Rows.Add(new stage_infoRow("6600" ,"9"));
			#endregion
		}
		public static stage_info Instance
		{
			get
			{
				return Nestedstage_info.instance;
			}
		}

		/// <summary>
		/// Keeping the instance in a nested class with an explicit static constructor defers
		/// creating stage_info until Instance is first read. The runtime's type initialization runs
		/// that creation once.
		/// </summary>
		private class Nestedstage_info
		{
			static Nestedstage_info() { }
			internal static readonly stage_info instance = new stage_info();
		}
		#endregion
		#region Row Data
		public List<stage_infoRow> Rows = new List<stage_infoRow> ();
		/// <summary>
		/// Casts the enum to its ordinal and indexes Rows, returning null if the catch block runs.
		/// </summary>
		public stage_infoRow GetRow (rowIds rowID) {
			stage_infoRow row = null;
			try {
				row = Rows [(int)rowID];
			}
			catch (KeyNotFoundException e) {
				Debug.LogError (rowID + " not found: " + e.Message);
			}
			return row;
		}
		/// <summary>
		/// Enum.Parse is case-sensitive here, so "stage_01_01" matches but "STAGE_01_01" raises
		/// ArgumentException, which is logged before null is returned. A null string raises
		/// ArgumentNullException, a subclass of ArgumentException, and is handled the same way.
		/// </summary>
		public stage_infoRow GetRow (string rowString) {
			stage_infoRow row = null;
			try {
				row = Rows [(int)Enum.Parse(typeof(rowIds), rowString)];
			}
			catch (ArgumentException) {
				Debug.LogError (rowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
		#endregion
	}
	#endregion
}
