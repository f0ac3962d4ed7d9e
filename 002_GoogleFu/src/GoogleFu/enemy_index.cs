/*
 * Holds a fixed table of enemy stat rows as one shared instance, built on first use and reached
 * through Instance. The private constructor fills Rows in a set order. Both GetRow overloads turn
 * a row id into a list position by its enum value, so the Nth Add call, the Nth rowIds member and
 * the Nth rowNames entry all describe the same row. Each row's text arguments are parsed into
 * typed fields by enemy_indexRow.
 */
namespace GoogleFu
{
	using UnityEngine;
	using System.Collections.Generic;
	using System;
	public sealed class enemy_index
	{
		/// <summary>
		/// Runs once, from the nested holder's field initializer. The order of these Add calls is
		/// the lookup key: moving or inserting a line without changing rowIds and rowNames in step
		/// makes GetRow return another enemy's stats. For example, the fourth call (position 3) is
		/// the row archer_level1 reaches.
		/// </summary>
		enemy_index ()
		{
			Rows.Add(new enemy_indexRow("5", "1", "1", "0", "1", "25", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("10", "2", "2", "0", "2", "27", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("17", "3", "3", "0", "3", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("5", "1", "1", "0", "1", "0", "25", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("10", "2", "2", "0", "2", "0", "27", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("15", "3", "3", "0", "3", "0", "30", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("10", "1", "1", "0", "1", "0", "20", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("25", "2", "2", "0", "2", "0", "23", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("45", "3", "5", "0", "3", "0", "25", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("10", "1", "1", "0", "1", "0", "15", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("25", "2", "3", "0", "2", "0", "18", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("45", "3", "3", "0", "3", "0", "20", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("10", "1", "1", "0", "1", "25", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("20", "2", "3", "0", "2", "25", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("40", "3", "5", "0", "3", "25", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("40", "1", "6", "0", "1", "20", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("35", "2", "2", "0", "2", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("70", "3", "4", "0", "3", "32", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("60", "1", "5", "0", "1", "35", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("30", "2", "2", "0", "2", "0", "25", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("60", "3", "2", "0", "3", "0", "27", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("50", "1", "7", "0", "1", "0", "30", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("35", "2", "2", "0", "2", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("55", "3", "4", "0", "3", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("60", "1", "5", "0", "1", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("65", "2", "2", "0", "2", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("80", "3", "4", "0", "2", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("90", "1", "5", "0", "1", "30", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("55", "2", "9", "0", "2", "35", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("60", "3", "4", "0", "2", "35", "5", "5", "1", "5"));
			Rows.Add(new enemy_indexRow("85", "2", "5", "0", "2", "35", "5", "5", "1", "5"));
		}

		/// <summary>
		/// The first read runs Nestedenemy_index's type initializer, which builds the table; every
		/// later read returns that same object.
		/// </summary>
		public static enemy_index Instance {
			get { return Nestedenemy_index.instance; }
		}


		/// <summary>
		/// With an explicit static constructor, the nested holder creates the instance when
		/// Instance is first read, not whenever enemy_index itself is first touched.
		/// </summary>
		private class Nestedenemy_index
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static Nestedenemy_index()
			{
			}

			internal static readonly enemy_index instance = new enemy_index();
		}

		// Available rows
		public enum rowIds
		{
			knight_level1,
			knight_level2,
			knight_level3,
			archer_level1,
			archer_level2,
			archer_level3,
			wizard_level1,
			wizard_level2,
			wizard_level3,
			healer_level1,
			healer_level2,
			healer_level3,
			ghost_level1,
			ghost_level2,
			ghost_level3,
			toge_level1,
			sk_warrior_lv1,
			sk_warrior_lv2,
			sk_warrior_lv3,
			sk_archer_lv1,
			sk_archer_lv2,
			sk_archer_lv3,
			sk_king_lv1,
			sk_king_lv2,
			sk_king_lv3,
			damon_lv1,
			damon_lv2,
			damon_lv3,
			darkknight_lv1,
			darkknight_lv2,
			darkknight_lv3,
		}
		public string[] rowNames = {
			"knight_level1",
			"knight_level2",
			"knight_level3",
			"archer_level1",
			"archer_level2",
			"archer_level3",
			"wizard_level1",
			"wizard_level2",
			"wizard_level3",
			"healer_level1",
			"healer_level2",
			"healer_level3",
			"ghost_level1",
			"ghost_level2",
			"ghost_level3",
			"toge_level1",
			"sk_warrior_lv1",
			"sk_warrior_lv2",
			"sk_warrior_lv3",
			"sk_archer_lv1",
			"sk_archer_lv2",
			"sk_archer_lv3",
			"sk_king_lv1",
			"sk_king_lv2",
			"sk_king_lv3",
			"damon_lv1",
			"damon_lv2",
			"damon_lv3",
			"darkknight_lv1",
			"darkknight_lv2",
			"darkknight_lv3",
		};
		/// <summary>
		/// Filled only by the constructor but public and mutable, so adding or removing entries
		/// shifts the positions GetRow relies on.
		/// </summary>
		public List<enemy_indexRow> Rows = new List<enemy_indexRow>();

		/// <summary>
		/// Casts the id to its zero-based ordinal and indexes Rows directly; rowIds.archer_level1
		/// is 3, giving the row with HP 5 and ACTIONRANGE 25.
		/// </summary>
		public enemy_indexRow GetRow(enemy_index.rowIds rowID)
		{
			enemy_indexRow row = null;
			try
			{
				row = Rows[(int)rowID];
			}
			catch(KeyNotFoundException e)
			{
				Debug.LogError(rowID + " not found: " + e.Message );
			}
			return row;
		}
		/// <summary>
		/// Converts an exact, case-sensitive member name to a rowIds value and indexes Rows with
		/// it, so "knight_level2" gives Rows[1]. A name that is not a member raises
		/// ArgumentException, which is logged, and the method returns null.
		/// </summary>
		public enemy_indexRow GetRow(string rowString)
		{
			enemy_indexRow row = null;
			try
			{
				row = Rows[(int)System.Enum.Parse(typeof(enemy_index.rowIds), rowString)];
			}
			catch(System.ArgumentException)
			{
				Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
	}
}
