/*
 * Holds one mission row. The mission type text is kept as given, and the four numeric columns are
 * parsed with Int32.TryParse; a column that fails is reported through Unity's error log.
 */
using System;
using GoogleFu;
using System.Collections.Generic;

namespace GoogleFu {
[System.Serializable]
public class missionRow {
	// -------
	// Columns
	// -------
	public String _MISSIONTYPE;
	public Int32 _TARGETVALUE;
	public Int32 _TARGETSTAGE;
	public Int32 _TARGETSUBSTAGE;
	public Int32 _REWARDCOIN;
	
	// ------------
	// Constructors
	// ------------
	public missionRow (string __MISSIONTYPE,string __TARGETVALUE,string __TARGETSTAGE,string __TARGETSUBSTAGE,string __REWARDCOIN )
	{
		// The type is copied without any check, so an empty or null cell passes through unchanged.
		_MISSIONTYPE = __MISSIONTYPE;
		// A value that fails to parse is logged and left at 0; -1 stage columns mean any stage.
		Int32 ___TARGETVALUE;
		// An empty cell or text such as "abc" fails TryParse and is logged.
		if(Int32.TryParse(__TARGETVALUE, out ___TARGETVALUE)) {
			_TARGETVALUE = ___TARGETVALUE;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert TARGETVALUE string: " +__TARGETVALUE+ " to int");
		}
		Int32 ___TARGETSTAGE;
		if(Int32.TryParse(__TARGETSTAGE, out ___TARGETSTAGE)) {
			_TARGETSTAGE = ___TARGETSTAGE;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert TARGETSTAGE string: " +__TARGETSTAGE+ " to int");
		}
		Int32 ___TARGETSUBSTAGE;
		if(Int32.TryParse(__TARGETSUBSTAGE, out ___TARGETSUBSTAGE)) {
			_TARGETSUBSTAGE = ___TARGETSUBSTAGE;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert TARGETSUBSTAGE string: " +__TARGETSUBSTAGE+ " to int");
		}
		Int32 ___REWARDCOIN;
		// "300" becomes a reward of 300 coins. A value past Int32's range fails to parse and is
		// logged, leaving 0.
		if(Int32.TryParse(__REWARDCOIN, out ___REWARDCOIN)) {
			_REWARDCOIN = ___REWARDCOIN;
		}
		else {
			UnityEngine.Debug.LogError("Failed To Convert REWARDCOIN string: " +__REWARDCOIN+ " to int");
		}
	}
}
}
