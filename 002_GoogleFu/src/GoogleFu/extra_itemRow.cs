/*
 * Parses one price cell into an int and reads it back as text, by position 0 or by the name
 * "PRICE", in the same shape as enemy_indexRow but with a single column.
 */
namespace GoogleFu
{
	using UnityEngine;
	using System.Collections.Generic;
	using System;
	[System.Serializable]
	public class extra_itemRow
	{
		
		public int _PRICE; 
		public extra_itemRow (
			string __PRICE
		){
			int outint;
			// Non-numeric text such as "abc" logs an error and leaves _PRICE at 0.
			if(int.TryParse(__PRICE, out outint)){
				_PRICE = outint;
			}else{
				Debug.LogError("Failed To Convert PRICE string: " + __PRICE + " to int");
			}
 
		}
 
 
		private static Dictionary<string,int> _cntLen;
 
		public int Length {
			get{ return 1; }
		}
 
 
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
 
		/// <summary>
		/// Only index 0 yields a value; every other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string outstr = string.Empty;
			switch(index)
			{
				case 0:
					outstr = _PRICE.ToString();
					break;
			}
			return outstr;
		}
 
		public string GetStringData(string colID)
		{
			string outstr = string.Empty;
			switch(colID.ToUpper())
			{
				case "PRICE":
					outstr = _PRICE.ToString();
					break;
			}
			return outstr;
		}
		
		public override string ToString()
		{
			string strOut = string.Empty;
			strOut += "{" + "PRICE : " + _PRICE.ToString() + "} ";
			return strOut;
		}
	}
}
