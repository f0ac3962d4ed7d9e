/*
 * Holds a fixed table of thirty spawn rows, one per stage name, and hands them out by enum value
 * or by name. The private constructor fills Rows by passing three comma-separated strings to
 * spawn_seet_for_programRow for each row: a list of entries such as lv1_triangle, a list of time
 * values and a list of direction words. Instance exposes one shared table, which the nested holder
 * class builds the first time it is read. GetRow turns a rowIds value, or a string parsed into
 * one, into an int and uses it as a position in Rows. The order of the Add calls, the order of
 * rowIds members and the order of rowNames must therefore stay in step.
 */
using System.Collections.Generic;
using UnityEngine;
using GoogleFu;

namespace GoogleFu {
public sealed class spawn_seet_for_program {
	/// <summary>
	/// Lists the thirty stage names in the same order as rowIds and the Add calls, so rowNames[i]
	/// names Rows[i]; for example rowNames[3] is "stage2_1", and rowIds.stage2_1 has the value 3.
	/// The literals are split across source lines, and some breaks fall inside a name
	/// ("s"+"tage4_1"), but concatenation adds no separator, so each joined piece reads exactly as
	/// the matching enum member.
	/// </summary>
	public string[] rowNames = new string[]{"stage1_1", "stage1_2", "stage1_3", ""+
			"stage2_1", "stage2_2", "stage2_3", "stage3_1", "stage3_2", "stage3_3", "s"+
			"tage4_1", "stage4_2", "stage4_3", "stage5_1", "stage5_2", "stage5_3", "sta"+
			"ge6_1", "stage6_2", "stage6_3", "stage7_1", "stage7_2", "stage7_3", "stage"+
			"8_1", "stage8_2", "stage8_3", "stage9_1", "stage9_2", "stage9_3", "stage10"+
			"_1", "stage10_2", "stage10_3"};
	/// <summary>
	/// Filled once, by the constructor, and read by position only. The list is public and mutable,
	/// so inserting or removing an element before position i changes which stage rowIds value i
	/// reaches.
	/// </summary>
	public List<spawn_seet_for_programRow> Rows = new List<spawn_seet_for_programRow>();
	/// <summary>
	/// Private, so the only instance is the one built by the nested holder. Each Add passes three
	/// strings whose entries line up by position. In stage1_1, the first Add, there are 20 entries,
	/// 20 times and 20 directions, so the fifth of each gives lv1_col_fast, 40 and up. Several
	/// entries can share one time: there lv1_col and lv1_col_fast are both at 40.
	/// </summary>
	private spawn_seet_for_program()  {
		// stage1_1, index 0. Times run 0, 10, 30 and then mostly two entries per value
		// (40,40,50,50 and so on) up to a single 120. Its directions use only left, right and up.
		Rows.Add( new spawn_seet_for_programRow("lv1_triangle,lv1_triangle,lv1_circle,lv1_col,lv1_col_fast,lv1_circle2,lv1_row,lv1_row,lv1_row_fast,lv1_triangle,lv1_triangle,lv1_triangle,lv1_circle,lv1_col,lv1_col_fast,lv1_circle2,lv1_row,lv1_row,lv1_row_fast,lv1_triangle", "0,10,30,40,40,50,50,60,60,70,70,80,80,90,90,100,100,110,110,120", "left,right,left,right,up,left,right,up,right,up,left,right,left,right,up,left,"+
				"right,up,right,up"));
		// stage1_2, index 1. Its entry list and time list match stage1_1 character for character;
		// only the directions differ. The direction literal is broken inside a word
		// ("u"+"p,left"), and the joined text reads "up,left".
		Rows.Add( new spawn_seet_for_programRow("lv1_triangle,lv1_triangle,lv1_circle,lv1_col,lv1_col_fast,lv1_circle2,lv1_row,lv1_row,lv1_row_fast,lv1_triangle,lv1_triangle,lv1_triangle,lv1_circle,lv1_col,lv1_col_fast,lv1_circle2,lv1_row,lv1_row,lv1_row_fast,lv1_triangle", "0,10,30,40,40,50,50,60,60,70,70,80,80,90,90,100,100,110,110,120", "down,up,down,up,left,up,down,left,up,left,left,up,down,up,left,down,up,down,u"+
				"p,left"));
		// stage1_3, index 2. Its directions cycle right, down, left, up five times, which gives 20
		// directions for the same 20 times as the first two rows.
		Rows.Add( new spawn_seet_for_programRow("lv1_circle2,lv1_triangle,lv1_circle,lv1_col,lv1_circle,lv1_row,lv1_col_fast,lv1_row,lv1_row_fast,lv1_triangle,lv1_circle,lv1_circle2,lv1_col,lv1_row,lv1_row_fast,lv1_triangle,lv1_circle,lv1_col_fast,lv1_circle,lv1_row", "0,10,30,40,40,50,50,60,60,70,70,80,80,90,90,100,100,110,110,120", "right,down,left,up,right,down,left,up,right,down,left,up,right,down,left,up,r"+
				"ight,down,left,up"));
		// stage2_1, index 3. Each string holds 20 real values followed by ten trailing commas, so
		// each list has 30 comma-separated fields and the last ten are empty. The empty fields sit
		// at the same positions in all three strings. Diagonal directions such as rightup and
		// leftdown appear here for the first time.
		Rows.Add( new spawn_seet_for_programRow("lv2_col,lv2_row,lv2_col,lv2_row,lv2_triangle,lv2_circle,lv2_triangle,lv2_circle2,lv2_col,lv2_row,lv2_col,lv2_row,lv2_col_fast,lv2_row,lv2_triangle,lv2_circle,lv2_triangle,lv2_circle2,lv2_col,lv2_row,,,,,,,,,,", "0,10,30,40,40,50,50,60,60,70,70,80,80,90,90,100,100,110,110,120,,,,,,,,,,", "rightup,down,leftdown,rightup,rightup,leftdown,rightup,down,leftdown,rightup,"+
				"down,leftdown,rightup,down,leftdown,rightup,down,leftdown,down,leftdown,,"+
				",,,,,,,,"));
		// stage2_2, index 4. The ninth entry is lv3_col inside an otherwise lv2 list. By position
		// it pairs with the ninth time, 60, and the ninth direction, leftup. As in stage2_1, each
		// list ends with ten empty fields.
		Rows.Add( new spawn_seet_for_programRow("lv2_col,lv2_col,lv2_triangle,lv2_row,lv2_triangle,lv2_circle,lv2_triangle,lv2_circle2,lv3_col,lv2_col,lv2_col_fast,lv2_triangle,lv2_row,lv2_triangle,lv2_circle,lv2_triangle,lv2_col_fast,lv2_triangle,lv2_row,lv2_triangle,,,,,,,,,,", "0,10,30,40,40,50,50,60,60,70,70,80,80,90,90,100,100,110,110,120,,,,,,,,,,", "rightdown,up,leftup,up,up,leftup,rightdown,up,leftup,up,up,leftup,leftup,up,"+
				"leftup,rightdown,up,leftup,up,rightdown,,,,,,,,,,"));
		// stage2_3, index 5. This is the first row with 30 entries and the time pattern
		// 0,10,20,40,40,55,55,60,60,75. After the third time the values come in pairs, and the
		// steps between pairs alternate between 15 and 5 (40→55→60→75→80). The 30th and last time
		// is 175. Later rows repeat this same prefix and extend it.
		Rows.Add( new spawn_seet_for_programRow("lv3_circle,lv3_circle,lv3_circle,lv3_row,lv3_triangle,lv3_circle,lv3_triangle,lv3_circle2,lv3_col,lv3_circle,lv3_row_fast,lv3_circle,lv3_triangle,lv3_row,lv3_row,lv3_col_fast,lv3_circle,lv3_col,lv3_circle,lv3_row_fast,lv3_circle,lv3_triangle,lv3_row,lv3_row,lv3_col_fast,lv3_circle,lv3_col_fast,lv3_circle,lv3_col_fast,lv3_circle", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175", "right,rightdown,left,leftdown,rightdown,rightdown,left,leftdown,right,r"+
				"ightdown,right,leftdown,right,rightdown,left,leftdown,right,rightdown,rig"+
				"ht,leftdown,right,rightdown,left,leftdown,right,rightdown,leftdown,leftdo"+
				"wn,left,left"));
		// stage3_1, index 6. It has 30 values with times up to 175, followed by ten empty fields
		// in each string. The entries mix lv3 and lv4 names.
		Rows.Add( new spawn_seet_for_programRow("lv3_circle,lv3_circle,lv3_circle,lv3_row,lv3_triangle,lv3_circle,lv3_triangle,lv3_circle2,lv4_col,lv3_circle,lv3_triangle,lv3_col_fast,lv4_col,lv3_circle,lv3_row,lv3_triangle,lv3_circle,lv3_triangle,lv3_circle2,lv4_col,lv3_circle,lv3_triangle,lv3_circle2,lv4_col,lv4_circle,lv4_row_fast,lv4_circle,lv4_triangle,lv4_row,lv4_row,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,,,,,,,,,,", "up,right,down,leftup,up,right,down,leftup,up,up,down,leftup,up,dow"+
				"n,down,leftup,up,right,down,leftup,up,right,down,down,up,right,down,leftu"+
				"p,down,down,,,,,,,,,,"));
		// stage3_2, index 7. It has 40 entries and no empty fields. The shared time pattern
		// continues past 175 with 180,180,195,195,200,200,215,215 and ends at 220.
		Rows.Add( new spawn_seet_for_programRow("lv4_circle,lv4_circle,lv4_circle,lv4_row,lv4_triangle,lv4_circle,lv4_triangle,lv4_circle2,lv4_col,lv4_circle,lv4_row_fast,lv4_circle,lv4_triangle,lv5_row,lv4_circle2,lv4_col_fast,lv4_circle,lv4_row_fast,lv4_circle,lv4_triangle,lv5_row,lv4_circle2,lv4_col,lv4_circle,lv4_row_fast,lv5_col_fast,lv4_triangle,lv5_row,lv5_row,lv5_col_fast,lv4_circle2,lv4_col,lv4_circle,lv4_row_fast,lv4_circle,lv4_triangle,lv5_row,lv5_row,lv5_col_fast,lv5_circle", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220", "rightup,up,leftdown,rightdown,leftdown,up,leftdown,rightdown,rightup,u"+
				"p,leftdown,rightdown,leftdown,rightup,up,leftdown,rightdown,up,rightup,le"+
				"ftdown,rightdown,rightup,up,leftdown,rightdown,rightup,up,leftdown,rightd"+
				"own,rightup,up,leftdown,rightdown,rightup,up,leftdown,rightdown,leftdown,"+
				"up,leftdown"));
		// stage3_3, index 8. It uses the same 40 times as stage3_2. The direction literal breaks
		// inside words such as "rightdow"+"n" and "lef"+"t", which concatenation rejoins into
		// whole words.
		Rows.Add( new spawn_seet_for_programRow("lv4_circle,lv4_circle,lv4_circle,lv4_col_fast,lv4_triangle,lv4_circle,lv4_triangle,lv4_circle2,lv5_col,lv4_col_fast,lv4_circle,lv4_circle,lv4_circle,lv5_col,lv5_circle,lv5_row_fast,lv5_circle,lv5_triangle,lv5_row,lv5_row,lv5_col,lv5_circle,lv5_row_fast,lv5_circle,lv5_triangle,lv5_row,lv5_row,lv4_circle2,lv5_col,lv5_circle,lv5_row_fast,lv5_circle,lv5_triangle,lv5_row,lv5_row,lv5_col_fast,lv5_circle,lv5_col,lv5_circle,lv5_row_fast", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220", "rightdown,up,down,right,left,rightdown,up,rightdown,right,left,rightdow"+
				"n,up,down,rightdown,left,rightdown,up,down,right,left,rightdown,up,right,"+
				"right,left,rightdown,up,down,right,left,rightdown,up,rightdown,right,lef"+
				"t,rightdown,up,down,right,left"));
		// stage4_1, index 9. The values stop at the 30th time, 175, and the rest of each string is
		// empty fields. Near the end the entries move from lv5 to lv6 names.
		Rows.Add( new spawn_seet_for_programRow("lv5_circle,lv5_circle,lv5_circle,lv5_row,lv5_triangle,lv5_circle,lv5_triangle,lv5_circle2,lv5_col,lv5_circle,lv5_row_fast,lv5_col,lv5_circle,lv5_row,lv5_triangle,lv5_circle,lv5_triangle,lv5_circle2,lv5_col,lv5_circle,lv5_row_fast,lv5_col,lv6_triangle,lv6_row,lv6_row,lv6_col_fast,lv6_circle,lv6_triangle,lv6_row,lv6_row,,,,,,,,,,,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,,,,,,,,,,,,,,,,,,,,", "up,left,rightup,rightdown,left,left,rightup,rightdown,up,left,rightup,ri"+
				"ghtdown,rightdown,left,rightup,rightdown,up,left,rightup,rightdown,up,lef"+
				"t,rightup,rightdown,up,left,rightup,rightdown,left,rightup,,,,,,,,,,,,,,,"+
				",,,,,"));
		// stage4_2, index 10. The first eight entries are lv5 names and every entry from the
		// ninth, lv6_triangle, onward is an lv6 name. It has 40 times up to 220, then empty
		// fields.
		Rows.Add( new spawn_seet_for_programRow("lv5_circle,lv5_circle,lv5_circle,lv5_row,lv5_circle,lv5_circle,lv5_circle,lv5_row,lv6_triangle,lv6_circle,lv6_triangle,lv6_circle2,lv6_col,lv6_circle,lv6_row_fast,lv6_col,lv6_triangle,lv6_row,lv6_row,lv6_col,lv6_triangle,lv6_triangle,lv6_circle,lv6_triangle,lv6_circle2,lv6_col,lv6_circle,lv6_row_fast,lv6_col,lv6_triangle,lv6_row,lv6_row,lv6_col,lv6_triangle,lv6_row,lv6_row,lv6_row_fast,lv6_col,lv6_col,lv6_triangle,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,,,,,,,,,,", "leftup,leftdown,left,right,leftup,leftdown,leftup,right,leftup,leftdo"+
				"wn,left,right,leftup,leftdown,left,right,leftup,leftdown,left,right,leftup"+
				",leftdown,left,right,leftup,leftdown,left,leftdown,leftup,leftdown,left,"+
				"right,leftup,leftdown,left,right,leftup,leftdown,left,right,,,,,,,,,,"));
		// stage4_3, index 11. It has 50 entries with times continuing
		// 220,220,235,235,240,240,255,255,260,260 to a last value of 275. The last ten entries are
		// all lv7 names.
		Rows.Add( new spawn_seet_for_programRow("lv6_row,lv6_col_fast,lv6_circle,lv6_row,lv6_triangle,lv6_circle,lv6_triangle,lv6_circle2,lv6_col,lv6_circle,lv6_row_fast,lv6_col,lv6_triangle,lv6_row,lv6_col_fast,lv6_circle,lv6_row,lv6_triangle,lv6_circle,lv6_triangle,lv6_circle2,lv6_col,lv6_circle,lv6_row_fast,lv6_col,lv6_triangle,lv7_col_fast,lv6_row,lv6_col_fast,lv6_circle,lv6_row,lv6_triangle,lv6_circle,lv6_triangle,lv6_circle2,lv6_col,lv6_circle,lv6_row_fast,lv6_col,lv6_triangle,lv7_col_fast,lv7_triangle,lv7_col_fast,lv7_col_fast,lv7_triangle,lv7_col_fast,lv7_triangle,lv7_col_fast,lv7_triangle,lv7_col_fast", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275", "down,rightdown,leftdown,leftup,rightup,down,rightup,leftdown,"+
				"leftup,rightup,down,rightdown,down,leftup,rightup,down,rightdown,leftdown"+
				",leftup,rightup,down,leftup,leftdown,leftup,rightup,down,rightdown,leftdo"+
				"wn,leftup,rightup,down,rightdown,rightup,leftup,rightup,down,rightdown,le"+
				"ftdown,down,rightup,down,rightdown,leftdown,leftup,rightup,leftdown,right"+
				"down,leftdown,leftup,rightup"));
		// stage5_1, index 12. Its directions repeat up, left, down, leftup ten times, giving 40
		// directions for 40 times up to 220. Empty fields follow in all three strings.
		Rows.Add( new spawn_seet_for_programRow("lv7_circle,lv7_circle,lv7_circle,lv7_row,lv7_triangle,lv7_circle,lv7_triangle,lv7_circle2,lv7_col,lv7_circle,lv7_row_fast,lv7_circle,lv7_triangle,lv7_col_fast,lv7_row,lv7_col_fast,lv7_circle,lv7_circle,lv7_col_fast,lv7_triangle,lv7_circle,lv7_triangle,lv7_circle2,lv7_col,lv7_circle,lv7_row_fast,lv8_row_fast,lv7_circle,lv7_circle,lv7_circle,lv7_row,lv7_triangle,lv7_circle,lv7_triangle,lv7_circle2,lv7_col,lv7_circle,lv7_row_fast,lv7_circle,lv7_triangle,,,,,,,,,,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,,,,,,"+
				",,,,,,,,,", "up,left,down,leftup,up,left,down,leftup,up,left,down,leftup,"+
				"up,left,down,leftup,up,left,down,leftup,up,left,down,leftup,up,left,down"+
				",leftup,up,left,down,leftup,up,left,down,leftup,up,left,down,leftup,,,,,"+
				",,,,,,,,,,,,,"));
		// stage5_2, index 13. It has the 50-value time list ending at 275, followed by empty
		// fields. Its entries move from lv7 to lv8 names in the second half.
		Rows.Add( new spawn_seet_for_programRow("lv7_circle,lv7_circle,lv7_triangle,lv7_circle2,lv7_col,lv7_circle,lv7_row_fast,lv7_circle2,lv7_circle,lv7_row,lv8_row_fast,lv7_col_fast,lv7_row,lv7_circle,lv7_circle,lv7_triangle,lv7_col_fast,lv7_col,lv7_circle,lv7_row_fast,lv7_circle2,lv7_circle,lv7_row,lv7_col_fast,lv7_col,lv7_row,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row_fast,lv8_circle2,lv8_triangle,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row_fast,lv8_circle2,lv8_triangle,lv8_row,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row_fast,lv8_col_fast,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,,,,,,,,,", "down,rightdown,right,rightdown,leftup,down,rightdown,right,"+
				"left,leftup,left,rightdown,right,left,leftup,down,rightdown,right,left,le"+
				"ftup,leftup,rightdown,right,left,leftup,down,rightdown,rightdown,left,lef"+
				"tup,down,rightdown,right,left,leftup,down,rightdown,right,leftup,leftup,d"+
				"own,rightdown,right,left,leftup,down,rightdown,right,left,leftup,,,,,,,,"+
				","));
		// stage5_3, index 14. Every one of its 59 entries is an lv8 name, and there are no empty
		// fields. The times end 275,280,280,295,295,300,300,315,315, so the 59th time is the
		// second 315.
		Rows.Add( new spawn_seet_for_programRow("lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_circle2,lv8_col,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_col,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_circle2,lv8_col,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_col,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_circle2,lv8_col,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_col_fast,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_circle2,lv8_col,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_col_fast,lv8_circle2,lv8_circle,lv8_row,lv8_triangle,lv8_triangle,lv8_circle2,lv8_row,lv8_triangle,lv8_circle2,lv8_triangle,lv8_circle2", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315", "rightup,up,leftup,rightdown,leftdown,rightdown,rightup,up,le"+
				"ftdown,down,leftdown,rightdown,down,up,leftup,down,leftdown,rightdown,rig"+
				"htup,up,rightdown,down,leftdown,rightdown,rightup,up,leftup,down,leftup,r"+
				"ightdown,rightup,up,leftup,down,leftdown,leftup,rightup,up,leftup,rightdo"+
				"wn,leftdown,rightdown,rightup,down,leftup,down,leftdown,rightdown,rightup"+
				",leftdown,leftup,down,leftdown,rightdown,rightup,up,leftup,down,leftdown"));
		// stage6_1, index 15. It has 60 times ending at 320, then ten empty fields. lv8 and lv9
		// names are mixed throughout.
		Rows.Add( new spawn_seet_for_programRow("lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv9_col,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv9_col,lv9_circle2,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv9_col,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv9_col,lv9_circle2,lv9_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv9_col,lv8_row,lv8_row,lv9_col_fast,lv8_triangle,lv8_row,lv8_row,lv8_row,lv8_triangle,lv8_triangle,lv8_row,lv9_col,lv9_circle2,lv9_row,lv9_row,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,,,,,,,,,,", "up,left,leftup,rightdown,right,up,left,leftup,rightdown,right,u"+
				"p,left,leftup,rightdown,right,leftup,left,leftup,rightdown,right,up,left,l"+
				"eftup,rightdown,right,up,left,leftup,rightdown,right,rightdown,left,leftup"+
				",rightdown,right,up,left,leftup,rightdown,right,leftup,left,leftup,rightd"+
				"own,right,up,left,leftup,rightdown,leftup,up,left,leftup,rightdown,right,"+
				"up,left,leftup,rightdown,right,,,,,,,,,,"));
		// stage6_2, index 16. It uses the same 60-time list ending at 320 with ten empty fields.
		// Most entries are lv9 names, with lv10_triangle near the middle and again at the end.
		Rows.Add( new spawn_seet_for_programRow("lv9_col,lv9_circle2,lv9_row,lv9_col_fast,lv9_triangle,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_row,lv9_triangle,lv9_row,lv9_col_fast,lv9_circle2,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_row,lv9_triangle,lv9_row,lv9_col,lv9_circle2,lv9_col_fast,lv10_triangle,lv10_triangle,lv9_row,lv9_col,lv9_circle2,lv9_col_fast,lv9_col,lv9_circle2,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_row,lv9_triangle,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_col,lv9_circle2,lv9_row,lv9_row,lv9_triangle,lv9_row,lv9_col,lv9_circle2,lv9_row,lv10_triangle,lv10_triangle,lv10_triangle,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,,,,,,,,,,", "left,leftdown,down,right,rightup,down,leftdown,down,right,"+
				"leftdown,left,leftdown,down,right,rightup,left,leftdown,down,right,down,l"+
				"eft,leftdown,down,right,rightup,left,leftdown,down,right,rightup,right,le"+
				"ftdown,down,right,rightup,left,leftdown,down,right,rightup,left,leftdown,"+
				"down,right,rightup,left,leftdown,right,right,rightup,left,leftdown,down,r"+
				"ight,rightup,left,leftdown,down,leftdown,rightup,,,,,,,,,,"));
		// stage6_3, index 17. It has 70 entries and no empty fields. The time list extends
		// 320,320,335,335,340,340,355,355,360,360 and ends at 375.
		Rows.Add( new spawn_seet_for_programRow("lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_triangle,lv10_row,lv10_col_fast,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_triangle,lv10_circle2,lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_triangle,lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_triangle,lv10_row,lv10_triangle,lv10_col_fast,lv10_col,lv10_row_fast,lv10_circle2,lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_triangle,lv10_row,lv10_triangle,lv10_triangle,lv10_col,lv10_row_fast,lv10_circle2,lv10_col,lv10_triangle,lv10_circle2,lv10_circle2,lv10_col,lv10_triangle", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375", "up,leftup,left,leftdown,rightup,leftdown,up,leftup,leftdow"+
				"n,leftdown,rightup,rightup,up,leftup,left,leftdown,rightup,right,up,leftu"+
				"p,left,leftdown,rightup,right,rightup,leftup,left,leftup,rightup,right,up"+
				",leftup,leftup,leftdown,rightup,right,up,leftup,left,leftdown,rightup,rig"+
				"ht,up,leftup,left,leftdown,rightup,right,rightup,leftup,left,leftdown,rig"+
				"htup,right,up,leftup,left,leftdown,rightup,right,up,leftup,left,leftdown,"+
				"rightup,right,leftup,left,leftdown,right"));
		// stage7_1, index 18. The tenth entry, lv10_col_fast, is one level below the surrounding
		// lv11 names. By position it pairs with time 75 and direction rightup. The times end
		// 320,320 and are followed by empty fields.
		Rows.Add( new spawn_seet_for_programRow("lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv10_col_fast,lv11_triangle,lv11_col,lv11_row,lv11_triangle,lv11_circle2,lv11_col_fast,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_circle2,lv11_triangle,lv11_col,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_circle2,lv11_triangle,lv11_row,lv11_triangle,lv11_col_fast,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_circle2,lv11_triangle,lv11_col,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_col_fast,lv11_col,lv11_triangle,lv11_row,lv11_circle2,lv11_triangle,lv11_col,lv11_row,lv11_triangle,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,,,,,,,,,", "down,rightdown,right,left,rightdown,down,rightdown,right"+
				",left,rightup,down,rightdown,right,left,rightup,down,rightdown,right,left"+
				",rightup,down,rightdown,right,left,right,down,rightdown,right,left,rightu"+
				"p,down,rightdown,right,left,rightup,down,rightdown,right,left,rightup,dow"+
				"n,rightdown,right,left,rightup,right,rightdown,right,left,rightup,down,ri"+
				"ghtdown,right,left,down,down,rightdown,right,left,rightup,down,,,,,,,,,"));
		// stage7_2, index 19. It is all lv11 names, with 70 entries and times up to 375, and has
		// no empty fields.
		Rows.Add( new spawn_seet_for_programRow("lv11_row,lv11_triangle,lv11_circle2,lv11_col_fast,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_col_fast,lv11_row,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_triangle,lv11_row,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_col_fast,lv11_col,lv11_triangle,lv11_row,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_row,lv11_triangle,lv11_circle2,lv11_col,lv11_row_fast,lv11_circle2,lv11_col,lv11_triangle,lv11_row,lv11_triangle,lv11_row,lv11_row,lv11_triangle,lv11_circle2", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375", "down,rightdown,leftdown,up,right,leftdown,rightdown,leftdow"+
				"n,up,right,down,rightdown,leftdown,up,right,down,rightdown,leftdown,up,le"+
				"ftdown,down,rightdown,leftdown,up,right,down,rightdown,leftdown,leftdown,"+
				"right,down,rightdown,leftdown,up,right,down,rightdown,leftdown,up,right,"+
				"up,rightdown,leftdown,up,right,down,rightdown,leftdown,up,leftdown,down,r"+
				"ightdown,leftdown,up,right,down,rightdown,leftdown,up,right,up,rightdown,"+
				"leftdown,up,right,down,rightdown,leftdown,right,right"));
		// stage7_3, index 20. Its 70 entries are lv12 names except a single lv13_circle2 in the
		// 37th position. By position that entry pairs with the second time 200.
		Rows.Add( new spawn_seet_for_programRow("lv12_col,lv12_triangle,lv12_col,lv12_col,lv12_col_fast,lv12_col,lv12_triangle,lv12_circle2,lv12_col,lv12_col,lv12_triangle,lv12_col,lv12_col,lv12_circle2,lv12_col,lv12_triangle,lv12_circle2,lv12_col,lv12_triangle,lv12_col_fast,lv12_row_fast,lv12_col,lv12_triangle,lv12_col,lv12_col,lv12_circle2,lv12_col,lv12_triangle,lv12_circle2,lv12_col,lv12_triangle,lv12_col,lv12_row_fast,lv12_circle2,lv12_col,lv12_triangle,lv13_circle2,lv12_col,lv12_triangle,lv12_col,lv12_col,lv12_circle2,lv12_col,lv12_col,lv12_triangle,lv12_col,lv12_col,lv12_circle2,lv12_col,lv12_triangle,lv12_circle2,lv12_col,lv12_col,lv12_triangle,lv12_col,lv12_col_fast,lv12_col_fast,lv12_col,lv12_triangle,lv12_circle2,lv12_col,lv12_triangle,lv12_col,lv12_row_fast,lv12_col,lv12_triangle,lv12_col,lv12_col,lv12_circle2,lv12_col", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375", "down,rightdown,up,leftup,rightdown,down,rightdown,leftup,"+
				"up,rightdown,down,rightdown,up,leftup,rightdown,down,rightdown,up,leftup,"+
				"rightdown,down,rightdown,rightdown,leftup,rightdown,down,rightdown,up,lef"+
				"tup,rightdown,down,rightdown,up,leftup,rightdown,down,rightdown,up,up,rig"+
				"htdown,down,rightdown,up,leftup,rightdown,down,rightdown,up,leftup,rightd"+
				"own,down,rightdown,up,leftup,rightdown,down,rightdown,up,leftup,rightdown"+
				",down,rightdown,up,leftup,rightdown,down,rightdown,up,leftup,rightdown"));
		// stage8_1, index 21. Its times stop after the second 315 and are followed by empty
		// fields. The lv13 list contains a few lv14 entries.
		Rows.Add( new spawn_seet_for_programRow("lv13_col,lv13_triangle,lv13_row,lv13_row_fast,lv13_row,lv13_col_fast,lv13_triangle,lv13_circle2,lv13_col,lv13_col,lv13_triangle,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_col,lv13_triangle,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col_fast,lv14_row,lv13_col,lv13_triangle,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_col,lv13_triangle,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv14_row,lv14_col,lv13_col,lv13_triangle,lv13_row,lv13_col_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_col,lv13_triangle,,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,,,"+
				",,,,,,,,,,", "up,left,leftup,leftdown,left,right,up,left,leftup,leftdown,"+
				"rightup,right,up,leftdown,leftup,leftdown,rightup,right,up,left,leftup,le"+
				"ftdown,rightup,right,up,left,leftup,leftdown,up,right,up,left,leftup,left"+
				"up,rightup,right,up,left,leftup,leftdown,rightup,leftup,up,left,leftup,le"+
				"ftdown,rightup,right,up,left,leftup,leftdown,rightup,right,up,left,leftup"+
				",leftdown,rightup,,,,,,,,,,,"));
		// stage8_2, index 22. It has 70 entries with times up to 375. lv13 names give way to lv14
		// names over the last twenty or so entries.
		Rows.Add( new spawn_seet_for_programRow("lv13_row_fast,lv13_row,lv13_triangle,lv13_row_fast,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_circle2,lv14_triangle,lv13_row_fast,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_row_fast,lv13_row,lv13_triangle,lv13_row_fast,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_circle2,lv14_triangle,lv13_row_fast,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_circle2,lv14_col_fast,lv14_col,lv13_row_fast,lv13_row,lv13_row_fast,lv13_row,lv13_triangle,lv13_triangle,lv13_circle2,lv13_col,lv13_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_row_fast,lv14_row,lv14_row_fast,lv14_triangle,lv14_triangle,lv14_circle2,lv14_row,lv14_circle2,lv14_col,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_row_fast,lv14_row,lv14_row_fast", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375", "leftup,up,left,leftdown,down,right,rightdown,leftup,up,"+
				"rightdown,leftdown,down,right,rightdown,leftup,up,left,leftdown,down,left"+
				",rightdown,leftup,up,left,leftdown,down,right,rightdown,leftup,up,leftup,"+
				"leftdown,down,right,rightdown,leftup,up,left,leftdown,down,leftdown,right"+
				"down,leftup,up,left,leftdown,left,leftdown,rightdown,leftup,up,left,leftd"+
				"own,down,right,rightdown,leftup,up,left,leftdown,down,right,left,leftup,u"+
				"p,left,leftdown,down,right,rightdown"));
		// stage8_3, index 23. Its directions mostly repeat the eight-step cycle rightup, right,
		// rightdown, down, leftup, left, leftdown, up. Near the end the cycle skips leftdown and
		// up once, so later directions do not fall on multiples of eight. It has 70 times up to
		// 375.
		Rows.Add( new spawn_seet_for_programRow("lv14_row_fast,lv14_col_fast,lv14_row_fast,lv14_triangle,lv14_triangle,lv14_circle2,lv14_row,lv14_circle2,lv14_col,lv14_col_fast,lv14_circle2,lv14_col,lv14_circle2,lv14_col,lv14_row_fast,lv14_circle2,lv14_triangle,lv14_row_fast,lv14_col,lv14_row_fast,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_row_fast,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_row_fast,lv14_row,lv14_row_fast,lv14_triangle,lv14_triangle,lv14_circle2,lv14_row,lv14_circle2,lv14_col,lv14_circle2,lv14_circle2,lv14_col,lv14_row,lv14_row_fast,lv14_col,lv14_circle2,lv14_row,lv14_row_fast,lv14_col,lv14_circle2,lv14_circle2,lv14_col,lv14_row,lv14_row_fast,lv14_col,lv14_circle2,lv14_row,lv14_row_fast,lv14_col,lv14_circle2,lv14_row_fast,lv14_col,lv14_circle2,lv14_row_fast,lv14_col,lv14_circle2", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375", "rightup,right,rightdown,down,leftup,left,leftdown,up,rightu"+
				"p,right,rightdown,down,leftup,left,leftdown,up,rightup,right,rightdown,dow"+
				"n,leftup,left,leftdown,"+
				"up,rightup,right,rightdown,down,leftup,left,leftdown,up,rightup,right,rig"+
				"htdown,down,leftup,left,leftdown,up,rightup,right,rightdown,down,leftup,l"+
				"eft,leftdown,up,rightup,right,rightdown,down,leftup,left,leftdown,up,righ"+
				"tup,right,rightdown,down,leftup,left,rightup,right,rightdown,down,leftup,"+
				"left,leftdown,up"));
		// stage9_1, index 24. The time list extends past 375 with
		// 375,380,380,395,395,400,410,425,425,430. Here 400 and 410 each stand alone, which breaks
		// the pairing of equal times. Empty fields follow the 80th value.
		Rows.Add( new spawn_seet_for_programRow("lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_col_fast,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col_fast,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv15_row_fast,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_col_fast,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv14_triangle,lv14_circle2,lv14_triangle,lv14_col,lv14_triangle,lv15_row_fast,lv15_row,lv15_row_fast,lv15_triangle,lv15_row_fast,lv14_col_fast,lv15_row,lv15_circle2,lv15_col,lv15_circle2,lv15_row_fast,lv15_row,lv15_row_fast,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_row,lv15_circle2,lv15_col,lv15_circle2,lv15_circle2,lv15_col,lv15_row_fast,lv15_row,lv15_row_fast,lv15_col_fast,lv15_row_fast,lv15_circle2,lv15_row,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375,375,380,380,395,395,400,410,425"+
				",425,430,,,,,,,,,,", "down,rightdown,up,leftup,left,right,rightup,down,righ"+
				"tdown,leftup,right,left,right,rightup,down,rightdown,up,leftup,rightdown"+
				",right,rightup,down,rightdown,up,leftup,left,right,rightdown,down,rightdo"+
				"wn,up,leftup,left,right,rightup,down,rightdown,up,leftup,left,right,rightu"+
				"p,down,rightdown,up,leftup,left,right,up,down,rightdown,up,leftup,left,ri"+
				"ght,up,leftup,rightdown,up,leftup,rightdown,right,rightup,down,rightdown,"+
				"up,leftup,left,leftup,rightup,down,rightdown,up,leftup,down,rightdown,up,"+
				"leftup,left,right,,,,,,,,,,"));
		// stage9_2, index 25. It has 90 times, adding 430,445,445,450,450,465,465,470,470 and
		// ending at 485. Its entries are lv15 names with lv16_triangle in some of the last few
		// positions.
		Rows.Add( new spawn_seet_for_programRow("lv15_col,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row,lv15_col,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col,lv15_circle2,lv15_row,lv15_triangle,lv15_circle2,lv15_col_fast,lv15_col_fast,lv15_row,lv15_col,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col,lv15_circle2,lv15_row,lv15_triangle,lv15_circle2,lv15_col_fast,lv15_col_fast,lv15_row,lv15_triangle,lv15_circle2,lv15_row,lv15_triangle,lv15_col,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col,lv15_circle2,lv15_row,lv15_triangle,lv15_circle2,lv15_col_fast,lv15_col_fast,lv15_row,lv15_triangle,lv15_circle2,lv15_row,lv15_triangle,lv15_row,lv16_triangle,lv15_row,lv16_triangle,lv15_row,lv16_triangle", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375,375,380,380,395,395,400,410,425"+
				",425,430,430,445,445,450,450,465,465,470,470,485", "down,rightdown,leftdown,left,down,leftdown,leftup,"+
				"down,rightdown,leftdown,left,down,up,leftup,leftup,rightdown,leftdown,lef"+
				"t,down,up,leftup,down,rightdown,leftdown,left,down,leftdown,leftup,down,r"+
				"ightdown,leftdown,left,down,up,leftup,down,rightdown,leftdown,leftdown,do"+
				"wn,up,leftup,down,rightdown,leftdown,left,down,up,leftup,down,rightdown,d"+
				"own,left,down,up,leftup,down,rightdown,leftdown,rightdown,down,up,leftup,"+
				"down,rightdown,leftdown,left,rightdown,up,leftup,down,rightdown,leftdown,"+
				"left,down,up,leftdown,down,rightdown,leftdown,left,down,up,down,rightdown"+
				",leftdown,left,down,up,leftup"));
		// stage9_3, index 26. It uses the same 90 times as stage9_2. Its entries repeat a block of
		// lv15 names with occasional lv16_col and lv16_circle2 pairs.
		Rows.Add( new spawn_seet_for_programRow("lv15_circle2,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col_fast,lv15_circle2,lv15_circle2,lv15_circle2,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col_fast,lv15_circle2,lv15_circle2,lv16_col,lv16_circle2,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col_fast,lv15_circle2,lv15_circle2,lv16_col,lv16_circle2,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col_fast,lv15_circle2,lv15_circle2,lv16_col,lv16_circle2,lv15_circle2,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col_fast,lv15_circle2,lv15_circle2,lv15_circle2,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle,lv15_row_fast,lv15_circle2,lv15_triangle,lv15_row_fast,lv15_col_fast,lv15_circle2,lv15_circle2,lv16_col,lv16_circle2,lv15_row_fast,lv15_triangle,lv15_col,lv15_triangle", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375,375,380,380,395,395,400,410,425"+
				",425,430,430,445,445,450,450,465,465,470,470,485", "rightdown,rightup,up,leftup,left,leftdown,rightup,"+
				"leftup,right,rightdown,rightup,up,leftup,left,leftdown,rightup,leftup,rig"+
				"ht,rightdown,rightup,up,leftup,left,leftdown,rightup,leftup,right,rightdo"+
				"wn,rightup,up,leftup,left,leftdown,rightup,leftup,right,rightdown,rightup,up,leftup,left,leftdown,rightup,leftup,right,rightdown,rightup"+
				",up,leftup,left,leftdown,rightup,leftup,right,rightdown,rightup,up,leftup"+
				",left,leftdown,rightup,leftup,right,rightdown,rightup,up,leftup,left,left"+
				"down,rightup,leftup,right,rightdown,rightup,up,leftup,left,leftdown,right"+
				"up,leftup,right,right,left,rightdown,rightup,up,leftup,left,leftdown,righ"+
				"tup"));
		// stage10_1, index 27. It has 80 times ending at 430, followed by empty fields in all
		// three strings. Every entry is an lv16 name.
		Rows.Add( new spawn_seet_for_programRow("lv16_circle2,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_triangle,lv16_col,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_triangle,lv16_col,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_circle2,lv16_col,lv16_circle2,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_triangle,lv16_col,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_circle2,lv16_col,lv16_circle2,lv16_row_fast,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_circle2,lv16_col,lv16_circle2,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_triangle,lv16_col,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_circle2,lv16_col,lv16_circle2,lv16_row_fast,lv16_row_fast,lv16_row_fast,lv16_row_fast,lv16_col,lv16_triangle,lv16_circle2,lv16_triangle,lv16_row,lv16_col,lv16_triangle,lv16_triangle,lv16_row,lv16_col,lv16_triangle,,,,,,,,,,,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375,375,380,380,395,395,400,410,425"+
				",425,430,,,,,,,,,,,,,,,,,,,,", "leftup,up,rightup,right,left,leftdown,rightdown,"+
				"rightup,leftup,up,rightup,right,left,leftdown,rightdown,down,leftup,up,ri"+
				"ghtup,right,left,leftdown,rightdown,down,rightdown,up,rightup,right,left,"+
				"leftdown,rightdown,down,leftup,up,rightup,right,left,leftdown,up,down,left"+
				"up,up,rightup,right,left,leftdown,rightdown,down,leftup,up,rightup,right,"+
				"left,down,rightdown,down,leftup,up,rightup,right,left,leftdown,rightdown,"+
				"down,leftup,up,rightup,right,left,leftdown,right,down,leftup,up,rightup,r"+
				"ight,left,leftdown,rightdown,down,,,,,,,,,,,,,,,,,,,,"));
		// stage10_2, index 28. It mixes lv15_circle2 into an lv16 list and has 90 times ending at
		// 485, followed by empty fields.
		Rows.Add( new spawn_seet_for_programRow("lv16_row_fast,lv15_circle2,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_col,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_row_fast,lv15_circle2,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_col,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_circle2,lv16_row,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_row_fast,lv15_circle2,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_col,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_circle2,lv16_row,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_circle2,lv16_row,lv16_triangle,lv16_row,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_row_fast,lv15_circle2,lv16_triangle,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_col,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_circle2,lv16_row,lv16_circle2,lv16_triangle,lv16_row_fast,lv16_col_fast,lv16_circle2,lv16_row_fast,lv16_circle2,lv16_triangle,lv16_circle2,lv16_row,lv16_triangle,,,,,,,,,,", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375,375,380,380,395,395,400,410,425"+
				",425,430,430,445,445,450,450,465,465,470,470,485,,,,,,,,,,", "leftup,left,leftdown,down,rightdown,right,rightup,up,d"+
				"own,left,leftdown,down,rightdown,right,rightup,up,leftup,left,leftdown,do"+
				"wn,rightdown,right,rightup,up,leftup,left,leftdown,down,leftup,right,righ"+
				"tup,up,leftup,leftup,leftdown,down,rightdown,right,rightup,up,leftup,up,l"+
				"eftdown,down,rightdown,right,rightup,up,leftup,left,leftdown,down,rightdo"+
				"wn,right,rightup,up,leftup,left,leftdown,down,rightdown,right,rightup,up,"+
				"up,left,leftdown,down,rightdown,right,rightup,up,left,left,leftdown,down,"+
				"rightdown,right,rightup,up,leftup,left,leftdown,down,rightdown,right,righ"+
				"tup,right,rightup,rightup,,,,,,,,,,"));
		// stage10_3, index 29, is the longest row, with 100 times ending at
		// 485,490,490,505,505,510,510,525,525,530 and no empty fields.
		Rows.Add( new spawn_seet_for_programRow("lv16_triangle,lv16_circle2,lv16_col_fast,lv16_row_fast,lv16_triangle,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_triangle,lv16_circle2,lv16_col_fast,lv16_row_fast,lv16_triangle,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_triangle,lv16_col_fast,lv16_triangle,lv15_circle2,lv16_triangle,lv16_col,lv16_triangle,lv16_triangle,lv16_circle2,lv16_col_fast,lv16_row_fast,lv16_triangle,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_triangle,lv16_col_fast,lv16_triangle,lv15_circle2,lv16_triangle,lv16_col,lv16_triangle,lv16_circle2,lv16_col,lv16_triangle,lv16_circle2,lv16_col_fast,lv16_row_fast,lv16_triangle,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_triangle,lv16_col_fast,lv16_triangle,lv15_circle2,lv16_triangle,lv16_col,lv16_triangle,lv16_circle2,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_col_fast,lv16_triangle,lv15_circle2,lv16_triangle,lv16_col,lv16_triangle,lv16_circle2,lv16_col,lv16_circle2,lv16_col_fast,lv16_triangle,lv15_circle2,lv16_triangle,lv16_col,lv16_triangle,lv16_circle2,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_triangle,lv16_col_fast,lv16_triangle,lv16_triangle,lv16_col,lv16_circle2,lv16_triangle,lv16_circle2,lv16_triangle,lv16_col_fast,lv16_col_fast,lv16_triangle,lv16_triangle,lv16_col,lv16_circle2,lv16_triangle", "0,10,20,40,40,55,55,60,60,75,75,80,80,95,95,100,100,115,115,120,120,130,130,"+
				"140,140,155,155,160,160,175,175,180,180,195,195,200,200,215,215,220,220,2"+
				"35,235,240,240,255,255,260,260,275,275,280,280,295,295,300,300,315,315,32"+
				"0,320,335,335,340,340,355,355,360,360,375,375,380,380,395,395,400,410,425"+
				",425,430,430,445,445,450,450,465,465,470,470,485,485,490,490,505,505,510,"+
				"510,525,525,530", "leftup,left,leftdown,down,rightdown,right,rightup,leftup,l"+
				"eft,leftdown,down,rightdown,right,leftup,rightdown,down,left,leftdown,dow"+
				"n,rightdown,right,rightup,up,leftup,left,leftdown,down,rightdown,right,ri"+
				"ghtup,leftdown,leftup,left,up,down,leftup,right,rightup,up,leftup,leftup,"+
				"leftdown,down,rightdown,left,rightup,down,leftup,up,leftdown,down,rightdo"+
				"wn,right,rightup,up,leftup,left,leftdown,down,up,right,right,up,leftup,le"+
				"ft,leftdown,down,rightdown,right,rightup,up,up,left,rightup,down,rightdow"+
				"n,right,rightup,up,left,left,leftdown,down,rightdown,right,rightup,up,lef"+
				"tup,left,leftdown,down,rightdown,right,rightup,right,rightup,down,rightup"+
				",right,leftdown"));
	}
	/// <summary>
	/// Holds the single table. Its explicit static constructor means the runtime initialises the
	/// type once, the first time instance is read. That read happens through Instance, so the
	/// thirty rows are built on first use. Type initialisation also runs only once when several
	/// threads reach it together.
	/// </summary>
	private sealed class Nestedspawn_seet_for_program {
		/// <summary>
		/// Assigned only inside the static constructor. Being static readonly, it cannot be
		/// replaced afterwards.
		/// </summary>
		internal static readonly spawn_seet_for_program instance;
		static Nestedspawn_seet_for_program()  {
			// Runs the private constructor and every Add in it. If that constructor throws, type
			// initialisation fails, and each later read of Instance throws
			// TypeInitializationException instead of building the table again.
			instance = new spawn_seet_for_program();
		}
	}
	/// <summary>
	/// Every read returns the same object. The first read anywhere builds all thirty rows.
	/// </summary>
	public static spawn_seet_for_program Instance {
		get { return Nestedspawn_seet_for_program.instance; }
	}
	
	/// <summary>
	/// Casts the enum to its int value and uses it as a list position. For example, rowIds.stage3_1
	/// is 6, which selects the seventh Add in the constructor. There are thirty members and thirty
	/// rows, so each declared member lands on a row. row starts as null so the catch path can still
	/// return a value.
	/// </summary>
	public spawn_seet_for_programRow GetRow(rowIds  rowID)	{
		spawn_seet_for_programRow row = null;
		try {
			// The int cast is the enum's declaration index, not a lookup by name. Reordering the
			// enum or the Add calls silently changes which row comes back.
			row =  Rows[(int)rowID];
		} catch (KeyNotFoundException e) {
			// Logs through Unity's console, where the rowID in the text prints as the member name,
			// then falls through to return null.
			Debug.LogError(rowID + " not found: " + e.Message);
		}
		return row;
	}
	/// <summary>
	/// This Enum.Parse overload is case-sensitive and also accepts numeric strings. "stage10_3" and
	/// "29" both reach Rows[29], while "Stage10_3" fails. Unknown names throw ArgumentException,
	/// null throws ArgumentNullException, and a parsed number past the end, such as "40", makes the
	/// list indexer throw ArgumentOutOfRangeException. The last two derive from ArgumentException,
	/// so all three end in the same log line and a null return.
	/// </summary>
	public spawn_seet_for_programRow GetRow(string rowString)	{
		spawn_seet_for_programRow row = null;
		try {
			// Enum.Parse returns a boxed rowIds, and the (int) cast turns it into the same index
			// that the enum overload computes.
			row =  Rows[(int)System.Enum.Parse(typeof(rowIds), rowString)];
		} catch (System.ArgumentException) {
		    Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}
		/// <summary>
		/// Members take the implicit values 0 to 29 in declaration order, and those values are
		/// positions in Rows. Each member is named stageN_M with N from 1 to 10 and M from 1 to 3,
		/// so stageN_M has the value 3*(N-1)+(M-1); for stage4_2 that is 3*3+1 = 10, the eleventh
		/// Add. Inserting, removing or reordering a member without the matching change to the Add
		/// calls and rowNames makes GetRow return another stage's row.
		/// </summary>
		public enum rowIds {
		/// <summary>
		/// Value 0, the first Add and the first rowNames entry, whose three strings each hold 20
		/// entries.
		/// </summary>
		stage1_1,
		stage1_2,
		stage1_3,
		stage2_1,
		stage2_2,
		stage2_3,
		stage3_1,
		stage3_2,
		stage3_3,
		stage4_1,
		stage4_2,
		stage4_3,
		stage5_1,
		stage5_2,
		stage5_3,
		stage6_1,
		stage6_2,
		stage6_3,
		stage7_1,
		stage7_2,
		stage7_3,
		stage8_1,
		stage8_2,
		stage8_3,
		stage9_1,
		stage9_2,
		stage9_3,
		stage10_1,
		stage10_2,
		/// <summary>
		/// Value 29, the last Add, which is the 100-entry row with times up to 530.
		/// </summary>
		stage10_3}
}
}
