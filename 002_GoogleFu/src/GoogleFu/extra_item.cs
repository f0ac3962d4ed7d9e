/*
 * Holds a three-row table of item prices as one shared instance built on first use, laid out like
 * enemy_index. The Nth Add call in the constructor is the row reached by the Nth rowIds member, so
 * GetRow(rowIds.armor_up) returns the row parsed from "200".
 */
namespace GoogleFu
{
	using UnityEngine;
	using System.Collections.Generic;
	using System;
	public sealed class extra_item
	{
		/// <summary>
		/// To add a row, append it here and append a matching member to rowIds and rowNames at the
		/// same position.
		/// </summary>
		extra_item ()
		{
			Rows.Add(new extra_itemRow("500"));
			Rows.Add(new extra_itemRow("200"));
			Rows.Add(new extra_itemRow("300"));
		}

		public static extra_item Instance {
			get { return Nestedextra_item.instance; }
		}


		private class Nestedextra_item
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static Nestedextra_item()
			{
			}

			internal static readonly extra_item instance = new extra_item();
		}

		// Available rows
		public enum rowIds
		{
			power_up,
			armor_up,
			jump_up,
		}
		public string[] rowNames = {
			"power_up",
			"armor_up",
			"jump_up",
		};
		public List<extra_itemRow> Rows = new List<extra_itemRow>();

		public extra_itemRow GetRow(extra_item.rowIds rowID)
		{
			extra_itemRow row = null;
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
		public extra_itemRow GetRow(string rowString)
		{
			extra_itemRow row = null;
			try
			{
				// An unknown or misspelled name is logged and gives null.
				row = Rows[(int)System.Enum.Parse(typeof(extra_item.rowIds), rowString)];
			}
			catch(System.ArgumentException)
			{
				Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
	}
}
