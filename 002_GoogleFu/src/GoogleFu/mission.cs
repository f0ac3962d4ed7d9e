/*
 * Holds a fixed table of 120 rows built in code, each a missionRow made from five strings, and
 * hands it out through one shared instance. The numeric value of a rowIds member is that row's
 * position in Rows, so a lookup by enum or by name ends in a list index. The shared instance is
 * created the first time Instance is read. Its constructor fills Rows in order, and nothing in
 * this class reloads or edits the rows afterwards. rowNames repeats the enum names as strings, in
 * the same order.
 */
using System;
using GoogleFu;
using System.Collections.Generic;

namespace GoogleFu {
/// <summary>
/// Sealed and given a private constructor, so the only instance is the one reached through
/// Instance, and all callers share its Rows list.
/// </summary>
public sealed  class mission
{	
	/// <summary>
	/// Enumeration of the keys in rows, useful for const-like references, especially
	/// in code that is either stateful or used in expensive loops.
	/// </summary>
	public enum rowIds
	{
		/// <summary>
		/// Members take the default values 0 to 119 in declaration order, so mission_1 is 0 and
		/// maps to Rows[0]. Adding, removing or reordering a member without changing the matching
		/// Add in the constructor shifts every lookup after it.
		/// </summary>
		mission_1,
		mission_2,
		mission_3,
		mission_4,
		mission_5,
		mission_6,
		mission_7,
		mission_8,
		mission_9,
		mission_10,
		mission_11,
		mission_12,
		mission_13,
		mission_14,
		mission_15,
		mission_16,
		mission_17,
		mission_18,
		mission_19,
		mission_20,
		mission_21,
		mission_22,
		mission_23,
		mission_24,
		mission_25,
		mission_26,
		mission_27,
		mission_28,
		mission_29,
		mission_30,
		mission_31,
		mission_32,
		mission_33,
		mission_34,
		mission_35,
		mission_36,
		mission_37,
		mission_38,
		mission_39,
		mission_40,
		mission_41,
		mission_42,
		mission_43,
		mission_44,
		mission_45,
		mission_46,
		mission_47,
		mission_48,
		mission_49,
		mission_50,
		mission_51,
		mission_52,
		mission_53,
		mission_54,
		mission_55,
		mission_56,
		mission_57,
		mission_58,
		mission_59,
		mission_60,
		mission_61,
		mission_62,
		mission_63,
		mission_64,
		mission_65,
		mission_66,
		mission_67,
		mission_68,
		mission_69,
		mission_70,
		mission_71,
		mission_72,
		mission_73,
		mission_74,
		mission_75,
		mission_76,
		mission_77,
		mission_78,
		mission_79,
		mission_80,
		mission_81,
		mission_82,
		mission_83,
		mission_84,
		mission_85,
		mission_86,
		mission_87,
		mission_88,
		mission_89,
		mission_90,
		mission_91,
		mission_92,
		mission_93,
		mission_94,
		mission_95,
		mission_96,
		mission_97,
		mission_98,
		mission_99,
		mission_100,
		mission_101,
		mission_102,
		mission_103,
		mission_104,
		mission_105,
		mission_106,
		mission_107,
		mission_108,
		mission_109,
		mission_110,
		mission_111,
		mission_112,
		mission_113,
		mission_114,
		mission_115,
		mission_116,
		mission_117,
		mission_118,
		mission_119,
		mission_120,
	}
	/// <summary>
	/// Parallel to rowIds: entry i is the name of enum value i, so rowNames[0] is "mission_1". It
	/// is a public, mutable array held by the shared instance, so a write by one caller is seen by
	/// every other caller.
	/// </summary>
	public string[] rowNames = new string[]{"mission_1","mission_2","mission_3","mission_4","mission_5","mission_6","mission_7","mission_8","mission_9","mission_10","mission_11","mission_12","mission_13","mission_14","mission_15","mission_16","mission_17","mission_18","mission_19","mission_20","mission_21","mission_22","mission_23","mission_24","mission_25","mission_26","mission_27","mission_28","mission_29","mission_30","mission_31","mission_32","mission_33","mission_34","mission_35","mission_36","mission_37","mission_38","mission_39","mission_40","mission_41","mission_42","mission_43","mission_44","mission_45","mission_46","mission_47","mission_48","mission_49","mission_50","mission_51","mission_52","mission_53","mission_54","mission_55","mission_56","mission_57","mission_58","mission_59","mission_60","mission_61","mission_62","mission_63","mission_64","mission_65","mission_66","mission_67","mission_68","mission_69","mission_70","mission_71","mission_72","mission_73","mission_74","mission_75","mission_76","mission_77","mission_78","mission_79","mission_80","mission_81","mission_82","mission_83","mission_84","mission_85","mission_86","mission_87","mission_88","mission_89","mission_90","mission_91","mission_92","mission_93","mission_94","mission_95","mission_96","mission_97","mission_98","mission_99","mission_100","mission_101","mission_102","mission_103","mission_104","mission_105","mission_106","mission_107","mission_108","mission_109","mission_110","mission_111","mission_112","mission_113","mission_114","mission_115","mission_116","mission_117","mission_118","mission_119","mission_120",};
	/// <summary>
	/// Rows are stored by position, not keyed by name. GetRow depends on the count and order of
	/// this list matching rowIds exactly, which is 120 entries. The list is public, so adding or
	/// removing entries at runtime changes which row each enum value reaches.
	/// </summary>
	public List<missionRow> Rows = new List<missionRow>();
	/// <summary>
	/// Runs once, through the nested holder's static field. Each Add appends the next row, so the
	/// first Add becomes mission_1 and the last becomes mission_120. Every value is passed as a
	/// string, and converting it is left to missionRow.
	/// </summary>
	private mission ()
	{
		// Rows mostly cycle in fours (kill_count, critical_count, coin_count, fever_count), but
		// not everywhere. mission_108 and mission_109 are both fever_count, and mission_116 is
		// coin_count followed by kill_count. The kind of a row therefore cannot be worked out from
		// its index modulo 4.
		Rows.Add(new missionRow("kill_count","50","-1","-1","150" ));
		Rows.Add(new missionRow("critical_count","50","-1","-1","300" ));
		Rows.Add(new missionRow("coin_count","50","-1","-1","200" ));
		Rows.Add(new missionRow("fever_count","3","-1","-1","500" ));
		Rows.Add(new missionRow("kill_count","60","-1","-1","150" ));
		Rows.Add(new missionRow("critical_count","60","-1","-1","300" ));
		Rows.Add(new missionRow("coin_count","60","-1","-1","200" ));
		Rows.Add(new missionRow("fever_count","6","-1","-1","500" ));
		Rows.Add(new missionRow("kill_count","100","-1","-1","300" ));
		Rows.Add(new missionRow("critical_count","100","-1","-1","600" ));
		Rows.Add(new missionRow("coin_count","100","-1","-1","400" ));
		Rows.Add(new missionRow("fever_count","9","-1","-1","1000" ));
		Rows.Add(new missionRow("kill_count","70","-1","-1","150" ));
		Rows.Add(new missionRow("critical_count","70","-1","-1","300" ));
		Rows.Add(new missionRow("coin_count","70","-1","-1","200" ));
		Rows.Add(new missionRow("fever_count","12","-1","-1","500" ));
		Rows.Add(new missionRow("kill_count","120","-1","-1","300" ));
		Rows.Add(new missionRow("critical_count","120","-1","-1","600" ));
		Rows.Add(new missionRow("coin_count","120","-1","-1","400" ));
		Rows.Add(new missionRow("fever_count","15","-1","-1","1000" ));
		Rows.Add(new missionRow("kill_count","180","-1","-1","450" ));
		Rows.Add(new missionRow("critical_count","180","-1","-1","900" ));
		Rows.Add(new missionRow("coin_count","180","-1","-1","600" ));
		Rows.Add(new missionRow("fever_count","18","-1","-1","1500" ));
		Rows.Add(new missionRow("kill_count","180","-1","-1","450" ));
		Rows.Add(new missionRow("critical_count","180","-1","-1","900" ));
		Rows.Add(new missionRow("coin_count","180","-1","-1","600" ));
		Rows.Add(new missionRow("fever_count","21","-1","-1","1500" ));
		Rows.Add(new missionRow("kill_count","240","-1","-1","600" ));
		Rows.Add(new missionRow("critical_count","240","-1","-1","1200" ));
		Rows.Add(new missionRow("coin_count","240","-1","-1","800" ));
		Rows.Add(new missionRow("fever_count","24","-1","-1","2000" ));
		Rows.Add(new missionRow("kill_count","240","-1","-1","600" ));
		Rows.Add(new missionRow("critical_count","240","-1","-1","1200" ));
		Rows.Add(new missionRow("coin_count","240","-1","-1","800" ));
		Rows.Add(new missionRow("fever_count","27","-1","-1","2000" ));
		Rows.Add(new missionRow("kill_count","180","-1","-1","450" ));
		Rows.Add(new missionRow("critical_count","180","-1","-1","900" ));
		Rows.Add(new missionRow("coin_count","180","-1","-1","600" ));
		Rows.Add(new missionRow("fever_count","30","-1","-1","1500" ));
		Rows.Add(new missionRow("kill_count","240","-1","-1","600" ));
		Rows.Add(new missionRow("critical_count","240","-1","-1","1200" ));
		Rows.Add(new missionRow("coin_count","240","-1","-1","800" ));
		Rows.Add(new missionRow("fever_count","33","-1","-1","2000" ));
		Rows.Add(new missionRow("kill_count","350","-1","-1","750" ));
		Rows.Add(new missionRow("critical_count","350","-1","-1","1500" ));
		Rows.Add(new missionRow("coin_count","350","-1","-1","1000" ));
		Rows.Add(new missionRow("fever_count","36","-1","-1","2500" ));
		Rows.Add(new missionRow("kill_count","280","-1","-1","600" ));
		Rows.Add(new missionRow("critical_count","280","-1","-1","1200" ));
		Rows.Add(new missionRow("coin_count","280","-1","-1","800" ));
		Rows.Add(new missionRow("fever_count","39","-1","-1","2000" ));
		Rows.Add(new missionRow("kill_count","350","-1","-1","750" ));
		Rows.Add(new missionRow("critical_count","350","-1","-1","1500" ));
		Rows.Add(new missionRow("coin_count","350","-1","-1","1000" ));
		Rows.Add(new missionRow("fever_count","42","-1","-1","2500" ));
		Rows.Add(new missionRow("kill_count","420","-1","-1","900" ));
		Rows.Add(new missionRow("critical_count","420","-1","-1","1800" ));
		Rows.Add(new missionRow("coin_count","420","-1","-1","1200" ));
		Rows.Add(new missionRow("fever_count","45","-1","-1","3000" ));
		Rows.Add(new missionRow("kill_count","420","-1","-1","900" ));
		Rows.Add(new missionRow("critical_count","420","-1","-1","1800" ));
		Rows.Add(new missionRow("coin_count","420","-1","-1","1200" ));
		Rows.Add(new missionRow("fever_count","48","-1","-1","3000" ));
		Rows.Add(new missionRow("kill_count","490","-1","-1","1050" ));
		Rows.Add(new missionRow("critical_count","490","-1","-1","2100" ));
		Rows.Add(new missionRow("coin_count","490","-1","-1","1400" ));
		Rows.Add(new missionRow("fever_count","51","-1","-1","3500" ));
		Rows.Add(new missionRow("kill_count","560","-1","-1","1050" ));
		Rows.Add(new missionRow("critical_count","560","-1","-1","2100" ));
		Rows.Add(new missionRow("coin_count","560","-1","-1","1400" ));
		Rows.Add(new missionRow("fever_count","54","-1","-1","3500" ));
		Rows.Add(new missionRow("kill_count","480","-1","-1","900" ));
		Rows.Add(new missionRow("critical_count","480","-1","-1","1800" ));
		Rows.Add(new missionRow("coin_count","480","-1","-1","1200" ));
		Rows.Add(new missionRow("fever_count","57","-1","-1","3000" ));
		Rows.Add(new missionRow("kill_count","480","-1","-1","900" ));
		Rows.Add(new missionRow("critical_count","480","-1","-1","1800" ));
		Rows.Add(new missionRow("coin_count","480","-1","-1","1200" ));
		Rows.Add(new missionRow("fever_count","60","-1","-1","3000" ));
		Rows.Add(new missionRow("kill_count","560","-1","-1","1050" ));
		Rows.Add(new missionRow("critical_count","560","-1","-1","2100" ));
		Rows.Add(new missionRow("coin_count","560","-1","-1","1400" ));
		Rows.Add(new missionRow("fever_count","63","-1","-1","3500" ));
		Rows.Add(new missionRow("kill_count","480","-1","-1","900" ));
		Rows.Add(new missionRow("critical_count","480","-1","-1","1800" ));
		Rows.Add(new missionRow("coin_count","480","-1","-1","1200" ));
		Rows.Add(new missionRow("fever_count","66","-1","-1","3000" ));
		Rows.Add(new missionRow("kill_count","560","-1","-1","1050" ));
		Rows.Add(new missionRow("critical_count","560","-1","-1","2100" ));
		Rows.Add(new missionRow("coin_count","560","-1","-1","1400" ));
		Rows.Add(new missionRow("fever_count","69","-1","-1","3500" ));
		Rows.Add(new missionRow("kill_count","630","-1","-1","1050" ));
		Rows.Add(new missionRow("critical_count","630","-1","-1","2100" ));
		Rows.Add(new missionRow("coin_count","630","-1","-1","1400" ));
		Rows.Add(new missionRow("fever_count","72","-1","-1","3500" ));
		Rows.Add(new missionRow("kill_count","720","-1","-1","1200" ));
		Rows.Add(new missionRow("critical_count","720","-1","-1","2400" ));
		Rows.Add(new missionRow("coin_count","720","-1","-1","1600" ));
		Rows.Add(new missionRow("fever_count","75","-1","-1","4000" ));
		Rows.Add(new missionRow("kill_count","810","-1","-1","1350" ));
		Rows.Add(new missionRow("critical_count","810","-1","-1","2700" ));
		Rows.Add(new missionRow("coin_count","810","-1","-1","1800" ));
		Rows.Add(new missionRow("fever_count","78","-1","-1","4500" ));
		Rows.Add(new missionRow("kill_count","450","-1","-1","1350" ));
		Rows.Add(new missionRow("critical_count","450","-1","-1","2700" ));
		Rows.Add(new missionRow("coin_count","540","-1","-1","1800" ));
		Rows.Add(new missionRow("fever_count","81","-1","-1","4500" ));
		Rows.Add(new missionRow("fever_count","84","-1","-1","4000" ));
		Rows.Add(new missionRow("kill_count","400","-1","-1","1200" ));
		Rows.Add(new missionRow("critical_count","400","-1","-1","2400" ));
		Rows.Add(new missionRow("coin_count","720","-1","-1","1600" ));
		Rows.Add(new missionRow("fever_count","87","-1","-1","4500" ));
		Rows.Add(new missionRow("kill_count","450","-1","-1","1350" ));
		Rows.Add(new missionRow("critical_count","450","-1","-1","2700" ));
		Rows.Add(new missionRow("coin_count","810","-1","-1","1800" ));
		Rows.Add(new missionRow("kill_count","999","-1","-1","1500" ));
		Rows.Add(new missionRow("critical_count","999","-1","-1","3000" ));
		Rows.Add(new missionRow("coin_count","999","-1","-1","2000" ));
		Rows.Add(new missionRow("fever_count","90","-1","-1","5000" ));
		
	}
	/// <summary>
	/// The first read of this property runs the nested class's type initializer, which calls the
	/// private constructor. Every later read returns that same object.
	/// </summary>
	public static mission Instance
	{
		get
		{
			return Nestedmission.instance;
		}
	}
	
	/// <summary>
	/// Casts the enum to its numeric value and reads that position in Rows. For example,
	/// rowIds.mission_4 is 3 and returns the row built from ("fever_count","3","-1","-1","500").
	/// </summary>
	public missionRow GetRow(rowIds rowID)
	{
		missionRow row = null;
		try {
			row = Rows[(int)rowID];
		} catch(System.Collections.Generic.KeyNotFoundException knfe)
		{
			UnityEngine.Debug.LogError("" + rowID + " not found: " + knfe.Message);
			row = null;
		}
		return row;
	}
	
	
	
	/// <summary>
	/// Turns the name into a rowIds value with Enum.Parse, which is case-sensitive and also accepts
	/// numeric strings, so both "mission_4" and "3" reach Rows[3]. An unknown name, a null name
	/// (ArgumentNullException) or a number past the end such as "500" (ArgumentOutOfRangeException
	/// from the list) all throw exceptions derived from ArgumentException. Each is caught and
	/// logged, and the method returns null, so callers must check for null.
	/// </summary>
	public missionRow GetRow(string rowString)
	{
		missionRow row = null;
		try {
			row = Rows[(int)System.Enum.Parse(typeof(rowIds),rowString)];
			
		} 
		catch(System.ArgumentException)
		{
			UnityEngine.Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}
	
	/// <summary>
	/// Holds the single instance. The table is built only when Instance is first read, and the
	/// runtime runs this type's initializer once, even when several threads make that first access
	/// at the same time.
	/// </summary>
	private class Nestedmission
	{
		/// <summary>
		/// An explicit static constructor, even an empty one, stops the type from being marked
		/// beforefieldinit. This makes the runtime wait for first access before initializing the
		/// instance field.
		/// </summary>
		static Nestedmission()
		{
		}
		/// <summary>
		/// If the constructor threw here, the type initializer would fail, and every later read of
		/// Instance would throw TypeInitializationException.
		/// </summary>
		internal static readonly mission instance = new mission();
	}
	
}
}
