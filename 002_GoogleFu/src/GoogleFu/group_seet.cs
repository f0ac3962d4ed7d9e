/*
 * Builds a fixed table of 123 entries once, each made from thirteen strings, and hands out rows
 * from a single shared object. The private constructor appends every entry to Rows in a set order,
 * and that order is the only link between an entry and its name. An entry's list index equals the
 * ordinal of the rowIds member with the same name, and rowNames lists those names in the same
 * order. Callers read Instance, then call GetRow with either a rowIds value, which is cast
 * straight to a list index, or a name, which Enum.Parse turns into that value first. A name that
 * cannot be resolved is logged through Unity's Debug.LogError and yields null.
 */
namespace GoogleFu {
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sealed and with only a private constructor, so the object created inside Nestedgroup_seet is the
/// only one that can exist. All of its data lives in instance fields that are filled once, while
/// that object is built.
/// </summary>
public sealed class group_seet {
    /// <summary>
    /// Names in rowIds order, so rowNames[i] names Rows[i]: rowNames[10] is "lv1_col" and Rows[10]
    /// is the entry whose first string is "col". A new row needs a name here, a rowIds member and a
    /// constructor call, all at the same position; otherwise names and entries drift apart by one
    /// for every row after the change.
    /// </summary>
    public string[] rowNames = new string[] {
        "group1",           "group2",           "group3",           "group4",           "group5",           "group6",
        "toke1",            "ghost1",           "balance1",         "row1",             "lv1_col",          "lv1_kakuyoku",
        "lv1_row",          "lv1_triangle",     "lv1_circle",       "lv1_circle2",      "lv1_row_fast",     "lv1_col_fast",
        "lv2_col",          "lv2_row",          "lv2_triangle",     "lv2_circle",       "lv2_circle2",      "lv2_row_fast",
        "lv2_col_fast",     "lv3_col",          "lv3_row",          "lv3_triangle",     "lv3_circle",       "lv3_circle2",
        "lv3_row_fast",     "lv3_col_fast",     "lv4_col",          "lv4_row",          "lv4_triangle",     "lv4_circle",
        "lv4_circle2",      "lv4_row_fast",     "lv4_col_fast",     "lv5_col",          "lv5_row",          "lv5_triangle",
        "lv5_circle",       "lv5_circle2",      "lv5_row_fast",     "lv5_col_fast",     "lv6_col",          "lv6_row",
        "lv6_triangle",     "lv6_circle",       "lv6_circle2",      "lv6_row_fast",     "lv6_col_fast",     "lv7_col",
        "lv7_row",          "lv7_triangle",     "lv7_circle",       "lv7_circle2",      "lv7_row_fast",     "lv7_col_fast",
        "lv8_col",          "lv8_row",          "lv8_triangle",     "lv8_circle",       "lv8_circle2",      "lv8_row_fast",
        "lv8_col_fast",     "lv9_col",          "lv9_row",          "lv9_triangle",     "lv9_circle",       "lv9_circle2",
        "lv9_row_fast",     "lv9_col_fast",     "lv10_col",         "lv10_row",         "lv10_triangle",    "lv10_circle",
        "lv10_circle2",     "lv10_row_fast",    "lv10_col_fast",    "lv11_col",         "lv11_row",         "lv11_triangle",
        "lv11_circle",      "lv11_circle2",     "lv11_row_fast",    "lv11_col_fast",    "lv12_col",         "lv12_row",
        "lv12_triangle",    "lv12_circle",      "lv12_circle2",     "lv12_row_fast",    "lv12_col_fast",    "lv13_col",
        "lv13_row",         "lv13_triangle",    "lv13_circle",      "lv13_circle2",     "lv13_row_fast",    "lv13_col_fast",
        "lv14_col",         "lv14_row",         "lv14_triangle",    "lv14_circle",      "lv14_circle2",     "lv14_row_fast",
        "lv14_col_fast",    "lv15_col",         "lv15_row",         "lv15_triangle",    "lv15_circle",      "lv15_circle2",
        "lv15_row_fast",    "lv15_col_fast",    "lv16_col",         "lv16_row",         "lv16_triangle",    "lv16_circle",
        "lv16_circle2",     "lv16_row_fast",    "lv16_col_fast",
    };

    /// <summary>
    /// Filled by the constructor and read by rowIds ordinal. The list is public and callers can
    /// change it. Inserting or removing an entry shifts every later index, and each GetRow after
    /// that returns a row one place away from the name asked for.
    /// </summary>
    public List<group_seetRow> Rows = new List<group_seetRow>();

    /// <summary>
    /// The first read touches Nestedgroup_seet, whose type initializer runs the private constructor
    /// and builds all 123 rows. Every later read returns that same object, so all callers share one
    /// Rows list.
    /// </summary>
    public static group_seet Instance { 
        get { return Nestedgroup_seet.instance; } 
    }

    /// <summary>
    /// Appends the rows in exactly the order of rowIds; an entry's place in the sequence of Add
    /// calls is what ties it to its name, not any value it holds. Each call passes thirteen
    /// verbatim string literals: a word such as col, row, triangle, circle, circle_full, transport
    /// or kakuyoku; a digit from 1 to 3; one of balance, onlybasecamp or onlyorc; then five pairs
    /// of a name followed by a digit string. No digit is parsed to a number here.
    /// </summary>
    private group_seet() {
        // Index 0, rowIds.group1. In the first ten entries the third pair has a nonzero count and
        // the last two pairs have "0"; here the pairs are 5, 5, 6, 0, 0.
        Rows.Add( new group_seetRow(@"triangle",@"2",@"balance",@"knight_level1",@"5",@"archer_level1",@"5",@"knight_level1",@"6",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"balance",@"knight_level1",@"4",@"archer_level1",@"5",@"wizard_level1",@"4",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"2",@"balance",@"knight_level1",@"3",@"archer_level1",@"3",@"wizard_level1",@"4",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"balance",@"knight_level1",@"4",@"archer_level1",@"2",@"wizard_level1",@"2",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"3",@"balance",@"archer_level1",@"3",@"archer_level1",@"3",@"archer_level1",@"3",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"balance",@"knight_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        // Index 6, rowIds.toke1. It is followed by ghost1 at 7, balance1 at 8 and row1 at 9, which
        // end the entries that come before the level blocks.
        Rows.Add( new group_seetRow(@"circle",@"2",@"onlybasecamp",@"toge_level1",@"3",@"toge_level1",@"3",@"toge_level1",@"3",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"3",@"onlybasecamp",@"ghost_level1",@"4",@"ghost_level1",@"4",@"ghost_level1",@"4",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"balance",@"knight_level1",@"5",@"archer_level1",@"3",@"healer_level1",@"2",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"knight_level1",@"5",@"wizard_level1",@"2",@"ghost_level1",@"3",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        // Index 10, rowIds.lv1_col, starts the level blocks. From here on the first two pairs
        // carry "5" and the last three carry "0". lv1 has eight entries because of lv1_kakuyoku at
        // index 11, and every later level has seven. So lvN_col sits at 18 + 7 × (N − 2) for N ≥
        // 2; for example, lv5_col sits at 18 + 21 = 39.
        Rows.Add( new group_seetRow(@"col",@"1",@"balance",@"knight_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        // Index 11, rowIds.lv1_kakuyoku. This is the one extra entry that makes lv1 a block of
        // eight instead of seven.
        Rows.Add( new group_seetRow(@"kakuyoku",@"2",@"onlyorc",@"knight_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"knight_level1",@"5",@"archer_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"1",@"balance",@"knight_level1",@"5",@"archer_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"onlybasecamp",@"archer_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"3",@"balance",@"archer_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"onlybasecamp",@"knight_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"2",@"onlyorc",@"archer_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        // Index 18, rowIds.lv2_col. Within a level the seven members run col, row, triangle,
        // circle, circle2, row_fast, col_fast. In most levels the first strings fill those slots
        // as col, row, triangle, circle, circle_full, row, transport.
        Rows.Add( new group_seetRow(@"col",@"3",@"balance",@"knight_level2",@"5",@"archer_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"onlyorc",@"knight_level1",@"5",@"archer_level1",@"5",@"wizard_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"onlybasecamp",@"knight_level1",@"5",@"archer_level1",@"5",@"healer_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"3",@"balance",@"knight_level2",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"1",@"balance",@"wizard_level1",@"5",@"knight_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"onlybasecamp",@"knight_level2",@"5",@"archer_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"3",@"onlyorc",@"knight_level1",@"5",@"archer_level1",@"5",@"knight_level1",@"0",@"knight_level1",@"0",@"knight_level1",@"0" ) );
        // Index 25, rowIds.lv3_col. This block ends at index 31 with an entry whose first string
        // is col, not transport.
        Rows.Add( new group_seetRow(@"col",@"1",@"balance",@"knight_level2",@"5",@"archer_level2",@"5",@"knight_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"balance",@"knight_level2",@"5",@"archer_level2",@"5",@"wizard_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"3",@"balance",@"knight_level2",@"5",@"archer_level2",@"5",@"healer_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"1",@"onlybasecamp",@"archer_level2",@"5",@"knight_level2",@"5",@"knight_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"2",@"balance",@"wizard_level2",@"5",@"knight_level2",@"5",@"knight_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"knight_level2",@"5",@"archer_level2",@"5",@"knight_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"1",@"onlyorc",@"knight_level2",@"5",@"archer_level2",@"5",@"knight_level2",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"2",@"balance",@"knight_level3",@"5",@"archer_level3",@"5",@"knight_level3",@"0",@"knight_level2",@"0",@"knight_level2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"knight_level3",@"5",@"archer_level3",@"5",@"wizard_level3",@"0",@"knight_level3",@"0",@"knight_level3",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"1",@"balance",@"knight_level3",@"5",@"archer_level3",@"5",@"healer_level3",@"0",@"knight_level3",@"0",@"knight_level3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"onlybasecamp",@"archer_level3",@"5",@"knight_level3",@"5",@"knight_level3",@"0",@"knight_level3",@"0",@"knight_level3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"3",@"onlyorc",@"wizard_level3",@"5",@"knight_level3",@"5",@"knight_level3",@"0",@"knight_level3",@"0",@"knight_level3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"onlybasecamp",@"knight_level3",@"5",@"archer_level3",@"5",@"knight_level3",@"0",@"knight_level3",@"0",@"knight_level3",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"2",@"onlyorc",@"knight_level3",@"5",@"archer_level3",@"5",@"knight_level3",@"0",@"knight_level3",@"0",@"knight_level3",@"0" ) );
        // Index 39, rowIds.lv5_col. From this block on, the name strings use sk_ prefixes. Some
        // entries still mix in wizard_level3, healer_level3 or a knight name in a single slot.
        Rows.Add( new group_seetRow(@"col",@"3",@"balance",@"sk_warrior_lv1",@"5",@"sk_archer_lv1",@"5",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"balance",@"sk_warrior_lv1",@"5",@"sk_archer_lv1",@"5",@"wizard_level3",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"onlyorc",@"sk_warrior_lv1",@"5",@"sk_archer_lv1",@"5",@"healer_level3",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"3",@"onlyorc",@"sk_archer_lv1",@"5",@"sk_warrior_lv1",@"5",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"1",@"onlyorc",@"wizard_level3",@"5",@"sk_warrior_lv1",@"5",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"onlybasecamp",@"sk_warrior_lv1",@"5",@"sk_archer_lv1",@"5",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"3",@"onlybasecamp",@"sk_warrior_lv1",@"5",@"sk_archer_lv1",@"5",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0",@"sk_warrior_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"1",@"balance",@"archer_level2",@"5",@"sk_archer_lv2",@"5",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"balance",@"sk_warrior_lv2",@"5",@"sk_archer_lv2",@"5",@"wizard_level3",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"3",@"onlyorc",@"sk_warrior_lv2",@"5",@"sk_archer_lv2",@"5",@"healer_level3",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"1",@"balance",@"sk_archer_lv2",@"5",@"knight_level3",@"5",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"2",@"balance",@"wizard_level3",@"5",@"knight_level3",@"5",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"sk_warrior_lv2",@"5",@"sk_archer_lv2",@"5",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"1",@"onlyorc",@"sk_warrior_lv2",@"5",@"sk_archer_lv2",@"5",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0",@"sk_warrior_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"2",@"balance",@"sk_warrior_lv3",@"5",@"sk_archer_lv3",@"5",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"balance",@"sk_warrior_lv3",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"1",@"balance",@"sk_warrior_lv3",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"balance",@"sk_archer_lv3",@"5",@"knight_level3",@"5",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"3",@"balance",@"wizard_level3",@"5",@"knight_level3",@"5",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"onlybasecamp",@"sk_warrior_lv3",@"5",@"sk_archer_lv3",@"5",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"2",@"onlyorc",@"sk_warrior_lv3",@"5",@"sk_archer_lv3",@"5",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0",@"sk_warrior_lv3",@"0" ) );
        // Index 60, rowIds.lv8_col, where the sk_king_lv1 names begin; each following level steps
        // the suffix up, through lv3.
        Rows.Add( new group_seetRow(@"col",@"3",@"balance",@"sk_king_lv1",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"balance",@"sk_king_lv1",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"balance",@"sk_king_lv1",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"3",@"balance",@"sk_archer_lv3",@"5",@"sk_king_lv1",@"5",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"1",@"onlyorc",@"wizard_level3",@"5",@"sk_king_lv1",@"5",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"onlybasecamp",@"sk_king_lv1",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"3",@"balance",@"sk_king_lv1",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0",@"sk_king_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"1",@"onlyorc",@"sk_king_lv2",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"balance",@"sk_king_lv2",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"3",@"balance",@"sk_king_lv2",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"1",@"balance",@"sk_archer_lv3",@"5",@"sk_king_lv2",@"5",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"2",@"balance",@"wizard_level3",@"5",@"sk_king_lv2",@"5",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"sk_king_lv2",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"1",@"balance",@"sk_king_lv2",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0",@"sk_king_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"2",@"balance",@"knight_level3",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"balance",@"sk_king_lv3",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"1",@"balance",@"knight_level2",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"balance",@"sk_archer_lv3",@"5",@"sk_king_lv3",@"5",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"3",@"onlyorc",@"wizard_level3",@"5",@"sk_king_lv3",@"5",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"onlybasecamp",@"sk_king_lv3",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"2",@"balance",@"knight_level3",@"5",@"sk_archer_lv3",@"5",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0",@"sk_king_lv3",@"0" ) );
        // Index 81, rowIds.lv11_col, where the damon_lv1 names begin.
        Rows.Add( new group_seetRow(@"col",@"3",@"balance",@"damon_lv1",@"5",@"sk_archer_lv3",@"5",@"damon_lv1",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"balance",@"damon_lv1",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"balance",@"damon_lv1",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"3",@"onlyorc",@"sk_archer_lv3",@"5",@"damon_lv1",@"5",@"damon_lv1",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"1",@"onlyorc",@"wizard_level3",@"5",@"damon_lv1",@"5",@"damon_lv1",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"onlyorc",@"damon_lv1",@"5",@"sk_archer_lv3",@"5",@"damon_lv1",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"3",@"onlyorc",@"damon_lv1",@"5",@"sk_archer_lv3",@"5",@"damon_lv1",@"0",@"damon_lv1",@"0",@"damon_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"1",@"balance",@"damon_lv2",@"5",@"sk_archer_lv3",@"5",@"damon_lv2",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"balance",@"damon_lv2",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"3",@"balance",@"damon_lv2",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"1",@"onlyorc",@"sk_archer_lv3",@"5",@"damon_lv2",@"5",@"damon_lv2",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"2",@"onlyorc",@"wizard_level3",@"5",@"damon_lv2",@"5",@"damon_lv2",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"damon_lv2",@"5",@"sk_archer_lv3",@"5",@"damon_lv2",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"1",@"onlybasecamp",@"damon_lv2",@"5",@"sk_archer_lv3",@"5",@"damon_lv2",@"0",@"damon_lv2",@"0",@"damon_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"2",@"balance",@"damon_lv3",@"5",@"sk_archer_lv3",@"5",@"damon_lv3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"balance",@"damon_lv3",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"1",@"onlyorc",@"damon_lv3",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"balance",@"sk_archer_lv3",@"5",@"damon_lv3",@"5",@"damon_lv3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"3",@"balance",@"wizard_level3",@"5",@"damon_lv3",@"5",@"damon_lv3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"onlybasecamp",@"damon_lv3",@"5",@"sk_archer_lv3",@"5",@"damon_lv3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"2",@"onlybasecamp",@"damon_lv3",@"5",@"sk_archer_lv3",@"5",@"damon_lv3",@"0",@"damon_lv3",@"0",@"damon_lv3",@"0" ) );
        // Index 102, rowIds.lv14_col, where the darkknight_lv1 names begin and run through to the
        // end of the table.
        Rows.Add( new group_seetRow(@"col",@"3",@"balance",@"darkknight_lv1",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"1",@"balance",@"darkknight_lv1",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"2",@"balance",@"darkknight_lv1",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"3",@"onlyorc",@"sk_archer_lv3",@"5",@"darkknight_lv1",@"5",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"1",@"onlyorc",@"wizard_level3",@"5",@"darkknight_lv1",@"5",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"onlybasecamp",@"darkknight_lv1",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"3",@"onlybasecamp",@"darkknight_lv1",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0",@"darkknight_lv1",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"1",@"balance",@"darkknight_lv2",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"balance",@"darkknight_lv2",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"3",@"balance",@"darkknight_lv2",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"1",@"onlyorc",@"sk_archer_lv3",@"5",@"darkknight_lv2",@"5",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"2",@"onlyorc",@"wizard_level3",@"5",@"darkknight_lv2",@"5",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"onlybasecamp",@"darkknight_lv2",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"transport",@"1",@"onlybasecamp",@"darkknight_lv2",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0",@"darkknight_lv2",@"0" ) );
        Rows.Add( new group_seetRow(@"col",@"2",@"onlyorc",@"darkknight_lv3",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"3",@"balance",@"darkknight_lv3",@"5",@"sk_archer_lv3",@"5",@"wizard_level3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"triangle",@"1",@"balance",@"darkknight_lv3",@"5",@"sk_archer_lv3",@"5",@"healer_level3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle",@"2",@"onlyorc",@"sk_archer_lv3",@"5",@"darkknight_lv3",@"5",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"circle_full",@"3",@"balance",@"wizard_level3",@"5",@"darkknight_lv3",@"5",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
        Rows.Add( new group_seetRow(@"row",@"2",@"onlybasecamp",@"darkknight_lv3",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
        // Index 122, rowIds.lv16_col_fast, the last entry. The list ends with 123 entries,
        // matching the 123 names in rowNames and the 123 rowIds members, so 122 is the highest
        // index a rowIds cast reaches.
        Rows.Add( new group_seetRow(@"transport",@"3",@"onlyorc",@"darkknight_lv3",@"5",@"sk_archer_lv3",@"5",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0",@"darkknight_lv3",@"0" ) );
    }

    /// <summary>
    /// Holds the single instance. Its explicit static constructor keeps the runtime from marking
    /// the type beforefieldinit, so the instance field is set on the first access to this nested
    /// type. Only Instance makes that access.
    /// </summary>
    class Nestedgroup_seet {
        /// <summary>
        /// Has no body; its presence alone fixes when initialization runs. Without it, the runtime
        /// may build the table at any point before the field is first read.
        /// </summary>
        static Nestedgroup_seet() { }
        /// <summary>
        /// The CLR runs a type initializer once per application domain, so the private constructor
        /// runs a single time and every Instance read returns this object.
        /// </summary>
        internal static readonly group_seet instance = new group_seet();
    }

    /// <summary>
    /// Looks up by enum value. The cast gives the member's declaration ordinal (group1 is 0,
    /// lv1_col is 10), and that ordinal is used directly as the list index. The result is right
    /// only while Rows and rowIds keep the same order.
    /// </summary>
    public group_seetRow GetRow(rowIds rowID) {
        group_seetRow row = null;
        try {

            // Example: rowIds.lv16_row has value 116 + 1 = 117, so this returns Rows[117], the
            // entry whose first string is "row".
            row = Rows[(int)rowID];
        } catch (KeyNotFoundException e) {
            // When the handler runs, the message is logged and row keeps its initial null, so the
            // caller receives null and must check for it.
            Debug.LogError(rowID + " not found: " + e.Message);
        }

        return row ;
    }

    /// <summary>
    /// Looks up by member name. Enum.Parse is case-sensitive here, so "LV1_COL" is rejected while
    /// "lv1_col" maps to 10 and returns Rows[10]. It also accepts a numeric string: "7" parses to 7
    /// and returns Rows[7], the ghost1 entry.
    /// </summary>
    public group_seetRow GetRow(string rowString) {
        group_seetRow row = null;
        try {
            // Each failure on this line is an ArgumentException or a subclass of it. A null input
            // raises ArgumentNullException, and an empty or unknown name raises ArgumentException.
            // A numeric string outside 0 to 122 parses, but the list index then throws
            // ArgumentOutOfRangeException. The handler below catches all three.
            row = Rows[(int)Enum.Parse(typeof(rowIds), rowString)];
        } catch (ArgumentException) {
            // This one message is logged for every case above. For a null input the message begins
            // with the bare phrase, because concatenating null adds an empty string. row stays
            // null.
            Debug.LogError(rowString + " is not a member of the rowIds enumeration.");
        }

        // A returned row is the object stored in Rows, not a copy, so a change made through it
        // shows up in every later lookup by any caller.
        return row ;
    }

    /// <summary>
    /// Member order is the contract. Each member's implicit value, counting from 0, is the index
    /// GetRow reads, from group1 = 0 through lv16_col_fast = 122. A new member must go at the same
    /// position as its constructor call and its rowNames entry.
    /// </summary>
    public enum rowIds { group1, group2, group3, group4, group5, group6, toke1, ghost1, balance1, row1, lv1_col, lv1_kakuyoku , lv1_row, lv1_triangle, lv1_circle, lv1_circle2, lv1_row_fast, lv1_col_fast, lv2_col, lv2_row, lv2_triangle, lv2_circle, lv2_circle2, lv2_row_fast ,lv2_col_fast, lv3_col, lv3_row, lv3_triangle, lv3_circle, lv3_circle2, lv3_row_fast, lv3_col_fast, lv4_col, lv4_row, lv4_triangle, lv4_circle, lv4_circle2, lv4_row_fast, lv4_col_fast, lv5_col, lv5_row, lv5_triangle, lv5_circle, lv5_circle2, lv5_row_fast, lv5_col_fast, lv6_col, lv6_row, lv6_triangle, lv6_circle, lv6_circle2, lv6_row_fast, lv6_col_fast, lv7_col, lv7_row, lv7_triangle, lv7_circle, lv7_circle2, lv7_row_fast, lv7_col_fast, lv8_col, lv8_row, lv8_triangle, lv8_circle, lv8_circle2, lv8_row_fast, lv8_col_fast, lv9_col, lv9_row, lv9_triangle, lv9_circle, lv9_circle2, lv9_row_fast, lv9_col_fast, lv10_col, lv10_row, lv10_triangle, lv10_circle, lv10_circle2, lv10_row_fast ,lv10_col_fast, lv11_col, lv11_row, lv11_triangle, lv11_circle, lv11_circle2, lv11_row_fast, lv11_col_fast, lv12_col, lv12_row, lv12_triangle, lv12_circle, lv12_circle2, lv12_row_fast, lv12_col_fast, lv13_col, lv13_row, lv13_triangle, lv13_circle, lv13_circle2, lv13_row_fast, lv13_col_fast, lv14_col, lv14_row, lv14_triangle, lv14_circle, lv14_circle2, lv14_row_fast, lv14_col_fast, lv15_col, lv15_row, lv15_triangle, lv15_circle, lv15_circle2, lv15_row_fast, lv15_col_fast, lv16_col, lv16_row, lv16_triangle, lv16_circle, lv16_circle2, lv16_row_fast, lv16_col_fast }
     ;
}
}
