/*
 * Holds one row of a grouping table: a formation name, a float formation speed, a formation AI
 * name, and five pairs, each an enemy index string with an int count. The constructor copies the
 * string arguments as they are and parses the speed and counts. The ENEMYINDEX strings are not
 * checked against enemy_index. The indexer, GetStringDataByIndex and GetStringData read the
 * thirteen columns back as text, by position or by name, in parameter order.
 */
namespace GoogleFu
{
	using UnityEngine;
	using System.Collections.Generic;
	using System;
	[System.Serializable]
	public class group_seetRow
	{
		
		/// <summary>
		/// String columns are stored without parsing. They must be non-null, because the getters
		/// and ToString call ToString on each one.
		/// </summary>
		public string _FORMATION; 
		public float _FORMATIONSPEED; 
		public string _FORMATIONAI; 
		public string _ENEMYINDEX1; 
		public int _COUNT1; 
		public string _ENEMYINDEX2; 
		public int _COUNT2; 
		public string _ENEMYINDEX3; 
		public int _COUNT3; 
		public string _ENEMYINDEX4; 
		public int _COUNT4; 
		public string _ENEMYINDEX5; 
		public int _COUNT5; 
		/// <summary>
		/// Parses in argument order. A speed or count that fails to parse logs an error and stays
		/// 0, and later columns are still read; for example, a COUNT2 of "x" leaves _COUNT2 at 0
		/// while COUNT3 is still parsed.
		/// </summary>
		public group_seetRow (
			string __FORMATION,
			string __FORMATIONSPEED,
			string __FORMATIONAI,
			string __ENEMYINDEX1,
			string __COUNT1,
			string __ENEMYINDEX2,
			string __COUNT2,
			string __ENEMYINDEX3,
			string __COUNT3,
			string __ENEMYINDEX4,
			string __COUNT4,
			string __ENEMYINDEX5,
			string __COUNT5
		){
			_FORMATION = __FORMATION;
			float outfloat;
			if(float.TryParse(__FORMATIONSPEED, out outfloat)){
				_FORMATIONSPEED = outfloat;
			}else{
				Debug.LogError("Failed To Convert FORMATIONSPEED string: " + __FORMATIONSPEED + " to float");
			}
 
			_FORMATIONAI = __FORMATIONAI;
			_ENEMYINDEX1 = __ENEMYINDEX1;
			// Declared after the first string copies and reused for all five counts.
			int outint;
			if(int.TryParse(__COUNT1, out outint)){
				_COUNT1 = outint;
			}else{
				Debug.LogError("Failed To Convert COUNT1 string: " + __COUNT1 + " to int");
			}
 
			_ENEMYINDEX2 = __ENEMYINDEX2;
			if(int.TryParse(__COUNT2, out outint)){
				_COUNT2 = outint;
			}else{
				Debug.LogError("Failed To Convert COUNT2 string: " + __COUNT2 + " to int");
			}
 
			_ENEMYINDEX3 = __ENEMYINDEX3;
			if(int.TryParse(__COUNT3, out outint)){
				_COUNT3 = outint;
			}else{
				Debug.LogError("Failed To Convert COUNT3 string: " + __COUNT3 + " to int");
			}
 
			_ENEMYINDEX4 = __ENEMYINDEX4;
			if(int.TryParse(__COUNT4, out outint)){
				_COUNT4 = outint;
			}else{
				Debug.LogError("Failed To Convert COUNT4 string: " + __COUNT4 + " to int");
			}
 
			_ENEMYINDEX5 = __ENEMYINDEX5;
			if(int.TryParse(__COUNT5, out outint)){
				_COUNT5 = outint;
			}else{
				Debug.LogError("Failed To Convert COUNT5 string: " + __COUNT5 + " to int");
			}
 
		}
 
 
		private static Dictionary<string,int> _cntLen;
 
		/// <summary>
		/// Thirteen columns: three formation values plus five enemy/count pairs.
		/// </summary>
		public int Length {
			get{ return 13; }
		}
 
 
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
 
		/// <summary>
		/// Position order is 0 FORMATION, 1 FORMATIONSPEED, 2 FORMATIONAI; pair n then takes 2n+1
		/// for ENEMYINDEXn and 2n+2 for COUNTn, so index 8 is COUNT3. Any index outside 0 to 12
		/// returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string outstr = string.Empty;
			switch(index)
			{
				case 0:
					outstr = _FORMATION.ToString();
					break;
				case 1:
					outstr = _FORMATIONSPEED.ToString();
					break;
				case 2:
					outstr = _FORMATIONAI.ToString();
					break;
				case 3:
					outstr = _ENEMYINDEX1.ToString();
					break;
				case 4:
					outstr = _COUNT1.ToString();
					break;
				case 5:
					outstr = _ENEMYINDEX2.ToString();
					break;
				case 6:
					outstr = _COUNT2.ToString();
					break;
				case 7:
					outstr = _ENEMYINDEX3.ToString();
					break;
				case 8:
					outstr = _COUNT3.ToString();
					break;
				case 9:
					outstr = _ENEMYINDEX4.ToString();
					break;
				case 10:
					outstr = _COUNT4.ToString();
					break;
				case 11:
					outstr = _ENEMYINDEX5.ToString();
					break;
				case 12:
					outstr = _COUNT5.ToString();
					break;
			}
			return outstr;
		}
 
		/// <summary>
		/// Names match case-insensitively through ToUpper. An unknown name returns an empty string,
		/// and a null colID throws.
		/// </summary>
		public string GetStringData(string colID)
		{
			string outstr = string.Empty;
			switch(colID.ToUpper())
			{
				case "FORMATION":
					outstr = _FORMATION.ToString();
					break;
				case "FORMATIONSPEED":
					outstr = _FORMATIONSPEED.ToString();
					break;
				case "FORMATIONAI":
					outstr = _FORMATIONAI.ToString();
					break;
				case "ENEMYINDEX1":
					outstr = _ENEMYINDEX1.ToString();
					break;
				case "COUNT1":
					outstr = _COUNT1.ToString();
					break;
				case "ENEMYINDEX2":
					outstr = _ENEMYINDEX2.ToString();
					break;
				case "COUNT2":
					outstr = _COUNT2.ToString();
					break;
				case "ENEMYINDEX3":
					outstr = _ENEMYINDEX3.ToString();
					break;
				case "COUNT3":
					outstr = _COUNT3.ToString();
					break;
				case "ENEMYINDEX4":
					outstr = _ENEMYINDEX4.ToString();
					break;
				case "COUNT4":
					outstr = _COUNT4.ToString();
					break;
				case "ENEMYINDEX5":
					outstr = _ENEMYINDEX5.ToString();
					break;
				case "COUNT5":
					outstr = _COUNT5.ToString();
					break;
			}
			return outstr;
		}
		
		/// <summary>
		/// Writes all thirteen columns as "{NAME : value} " pairs in index order.
		/// </summary>
		public override string ToString()
		{
			string strOut = string.Empty;
			strOut += "{" + "FORMATION : " + _FORMATION.ToString() + "} ";
			strOut += "{" + "FORMATIONSPEED : " + _FORMATIONSPEED.ToString() + "} ";
			strOut += "{" + "FORMATIONAI : " + _FORMATIONAI.ToString() + "} ";
			strOut += "{" + "ENEMYINDEX1 : " + _ENEMYINDEX1.ToString() + "} ";
			strOut += "{" + "COUNT1 : " + _COUNT1.ToString() + "} ";
			strOut += "{" + "ENEMYINDEX2 : " + _ENEMYINDEX2.ToString() + "} ";
			strOut += "{" + "COUNT2 : " + _COUNT2.ToString() + "} ";
			strOut += "{" + "ENEMYINDEX3 : " + _ENEMYINDEX3.ToString() + "} ";
			strOut += "{" + "COUNT3 : " + _COUNT3.ToString() + "} ";
			strOut += "{" + "ENEMYINDEX4 : " + _ENEMYINDEX4.ToString() + "} ";
			strOut += "{" + "COUNT4 : " + _COUNT4.ToString() + "} ";
			strOut += "{" + "ENEMYINDEX5 : " + _ENEMYINDEX5.ToString() + "} ";
			strOut += "{" + "COUNT5 : " + _COUNT5.ToString() + "} ";
			return strOut;
		}
	}
}
