/*
 * Turns the ten text cells of one enemy row into typed fields and reads them back as text, by
 * column position or by column name. The constructor parses each argument, in parameter order,
 * into its field. GetStringDataByIndex, the indexer and GetStringData map positions 0 to 9 and the
 * upper-cased names back to the same ten fields in that order, and Length reports that count.
 */
namespace GoogleFu
{
	using UnityEngine;
	using System.Collections.Generic;
	using System;
	[System.Serializable]
	public class enemy_indexRow
	{
		
		/// <summary>
		/// Public fields, set only by the constructor; a field whose text fails to parse keeps its
		/// default of 0.
		/// </summary>
		public int _HP; 
		public float _MOVESPEED; 
		public int _ATK; 
		public int _DEF; 
		public float _ACTIONSPEED; 
		public float _RUNRANGE; 
		public float _ACTIONRANGE; 
		public int _SCORE; 
		public int _COIN; 
		public int _EXP; 
		public enemy_indexRow (
			string __HP,
			string __MOVESPEED,
			string __ATK,
			string __DEF,
			string __ACTIONSPEED,
			string __RUNRANGE,
			string __ACTIONRANGE,
			string __SCORE,
			string __COIN,
			string __EXP
		){
			// outint and outfloat are reused across the parses. Each field is written only when
			// its own TryParse succeeds, so a bad cell logs an error and the remaining cells are
			// still parsed. int.TryParse rejects text like "1.5", and float.TryParse follows the
			// current culture's number format.
			int outint;
			if(int.TryParse(__HP, out outint)){
				_HP = outint;
			}else{
				Debug.LogError("Failed To Convert HP string: " + __HP + " to int");
			}
 
			float outfloat;
			if(float.TryParse(__MOVESPEED, out outfloat)){
				_MOVESPEED = outfloat;
			}else{
				Debug.LogError("Failed To Convert MOVESPEED string: " + __MOVESPEED + " to float");
			}
 
			if(int.TryParse(__ATK, out outint)){
				_ATK = outint;
			}else{
				Debug.LogError("Failed To Convert ATK string: " + __ATK + " to int");
			}
 
			if(int.TryParse(__DEF, out outint)){
				_DEF = outint;
			}else{
				Debug.LogError("Failed To Convert DEF string: " + __DEF + " to int");
			}
 
			if(float.TryParse(__ACTIONSPEED, out outfloat)){
				_ACTIONSPEED = outfloat;
			}else{
				Debug.LogError("Failed To Convert ACTIONSPEED string: " + __ACTIONSPEED + " to float");
			}
 
			if(float.TryParse(__RUNRANGE, out outfloat)){
				_RUNRANGE = outfloat;
			}else{
				Debug.LogError("Failed To Convert RUNRANGE string: " + __RUNRANGE + " to float");
			}
 
			if(float.TryParse(__ACTIONRANGE, out outfloat)){
				_ACTIONRANGE = outfloat;
			}else{
				Debug.LogError("Failed To Convert ACTIONRANGE string: " + __ACTIONRANGE + " to float");
			}
 
			if(int.TryParse(__SCORE, out outint)){
				_SCORE = outint;
			}else{
				Debug.LogError("Failed To Convert SCORE string: " + __SCORE + " to int");
			}
 
			if(int.TryParse(__COIN, out outint)){
				_COIN = outint;
			}else{
				Debug.LogError("Failed To Convert COIN string: " + __COIN + " to int");
			}
 
			if(int.TryParse(__EXP, out outint)){
				_EXP = outint;
			}else{
				Debug.LogError("Failed To Convert EXP string: " + __EXP + " to int");
			}
 
		}
 
 
		private static Dictionary<string,int> _cntLen;
 
		/// <summary>
		/// Fixed at ten, the number of cases GetStringDataByIndex handles; valid indexes are 0 to
		/// 9.
		/// </summary>
		public int Length {
			get{ return 10; }
		}
 
 
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
 
		/// <summary>
		/// Position order matches the constructor parameters: index 6 returns ACTIONRANGE, which is
		/// "25" for the row at position 3 of enemy_index. Any index outside 0 to 9 falls through
		/// and returns an empty string instead of throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string outstr = string.Empty;
			switch(index)
			{
				case 0:
					outstr = _HP.ToString();
					break;
				case 1:
					outstr = _MOVESPEED.ToString();
					break;
				case 2:
					outstr = _ATK.ToString();
					break;
				case 3:
					outstr = _DEF.ToString();
					break;
				case 4:
					outstr = _ACTIONSPEED.ToString();
					break;
				case 5:
					outstr = _RUNRANGE.ToString();
					break;
				case 6:
					outstr = _ACTIONRANGE.ToString();
					break;
				case 7:
					outstr = _SCORE.ToString();
					break;
				case 8:
					outstr = _COIN.ToString();
					break;
				case 9:
					outstr = _EXP.ToString();
					break;
			}
			return outstr;
		}
 
		/// <summary>
		/// Names match case-insensitively through ToUpper, so "hp" and "HP" both return _HP. An
		/// unknown name returns an empty string, and a null colID throws at the ToUpper call.
		/// </summary>
		public string GetStringData(string colID)
		{
			string outstr = string.Empty;
			switch(colID.ToUpper())
			{
				case "HP":
					outstr = _HP.ToString();
					break;
				case "MOVESPEED":
					outstr = _MOVESPEED.ToString();
					break;
				case "ATK":
					outstr = _ATK.ToString();
					break;
				case "DEF":
					outstr = _DEF.ToString();
					break;
				case "ACTIONSPEED":
					outstr = _ACTIONSPEED.ToString();
					break;
				case "RUNRANGE":
					outstr = _RUNRANGE.ToString();
					break;
				case "ACTIONRANGE":
					outstr = _ACTIONRANGE.ToString();
					break;
				case "SCORE":
					outstr = _SCORE.ToString();
					break;
				case "COIN":
					outstr = _COIN.ToString();
					break;
				case "EXP":
					outstr = _EXP.ToString();
					break;
			}
			return outstr;
		}
		
		/// <summary>
		/// Writes every field as "{NAME : value} " in column order, leaving a trailing space after
		/// the last pair.
		/// </summary>
		public override string ToString()
		{
			string strOut = string.Empty;
			strOut += "{" + "HP : " + _HP.ToString() + "} ";
			strOut += "{" + "MOVESPEED : " + _MOVESPEED.ToString() + "} ";
			strOut += "{" + "ATK : " + _ATK.ToString() + "} ";
			strOut += "{" + "DEF : " + _DEF.ToString() + "} ";
			strOut += "{" + "ACTIONSPEED : " + _ACTIONSPEED.ToString() + "} ";
			strOut += "{" + "RUNRANGE : " + _RUNRANGE.ToString() + "} ";
			strOut += "{" + "ACTIONRANGE : " + _ACTIONRANGE.ToString() + "} ";
			strOut += "{" + "SCORE : " + _SCORE.ToString() + "} ";
			strOut += "{" + "COIN : " + _COIN.ToString() + "} ";
			strOut += "{" + "EXP : " + _EXP.ToString() + "} ";
			return strOut;
		}
	}
}
