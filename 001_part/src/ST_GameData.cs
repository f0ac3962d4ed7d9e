using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// <para>工具列表:GameData</para>
/// </summary>
/// <remarks>
/// <para>本機資料存取</para>
/// <para>提供本機資料存取功能，例如:設定檔存取、存檔與讀檔。</para>
/// </remarks>
public class ST_GameData : ST_Singleton<ST_GameData>
{
	#region 素材列
	
	/// <summary>
	/// <para>素材列</para>
	/// </summary>
	/// <remarks>
	/// <para>存放多個ST_ISaveLoad素材</para>
	/// </remarks>
	[Serializable]
	private class SaveLoadList : List<RegistData>
	{
	}
	
	#endregion
	
	#region 註冊資料
	
	/// <summary>
	/// <para>註冊資料</para>
	/// </summary>
	/// <remarks>
	/// <para>記錄註冊時的鍵值與素材</para>
	/// </remarks>
	[Serializable]
	private class RegistData
	{
		public string Key;
		public ST_ISaveLoad SaveLoad;
	}
	
	#endregion
	
	#region 自定義參數
	
	/// <summary>
	/// <para>自定義參數</para>
	/// </summary>
	/// <remarks>
	/// <para>存檔設定檔的主要與次要版本號碼</para>
	/// </remarks>
	[Serializable]
 	public class Parameters
	{
		public int MajorVersion;
		public int MinorVersion;
	}
	
	#endregion
	
	/// <summary>
	/// <para>成員</para>
	/// </summary>
	/// <remarks>
	/// <para>素材列</para>
	/// </remarks>
	private SaveLoadList mSaveLoads;
	/// <summary>
	/// Holds the registered key only while one module's callback runs, and is empty otherwise.
	/// Every key read or written below starts with it, so callbacks never need to know their own
	/// key.
	/// </summary>
	private string mCurrentPrefix; 
	
	private int mMajorVersion;
	private int mMinorVersion;
	
	/// <summary>
	/// <para>回傳存檔設定檔的主要版本號碼</para>
	/// </summary>
	/// <returns>主要版本號碼</returns>
	public int GetMajorVersion()
	{
		return mMajorVersion;
	}
	
	/// <summary>
	/// <para>回傳存檔設定檔的次要版本號碼</para>
	/// </summary>
	/// <returns>次要版本號碼</returns>
	public int GetMinorVersion()
	{
		return mMinorVersion;
	}
	
	#region 註冊管理
	
	/// <summary>
	/// <para>註冊存檔設定素材</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iSaveLoad">存檔設定素材</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>存檔設定作為一個模組化的機制，使用者能自行自義每個模處的存檔流程，不必撰寫在中央控管的程式碼中。</para>
	/// </remarks>
	public void Register(string iKey, ST_ISaveLoad iSaveLoad)
	{
		// Registering a key twice is logged and ignored, and the first module keeps the key.
		RegistData registData = Find(iKey);
		if (registData != null)
		{
			ST_Debug.LogError("Register():Key[{0}] is already exists.", iKey);
			return;
		}
		
		registData = new RegistData();
		registData.Key = iKey;
		registData.SaveLoad = iSaveLoad;
		mSaveLoads.Add(registData);
	}
	/// <summary>
	/// <para>取消註冊存檔設定素材</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>存檔設定作為一個模組化的機制，每個模組使用者能控制存檔設定素材的生命週期，在生命的最後將素材取消註冊以減少無法預期的問題。</para>
	/// </remarks>
	public void Unregister(string iKey)
	{
		RegistData registData = Find(iKey);
		if (registData == null)
		{
			// Unregistering an unknown key only logs, so a double Unregister is harmless.
			ST_Debug.LogError("Unregister():Key[{0}] is not found.", iKey);
			return;
		}
		mSaveLoads.Remove(registData);
	}
	
	/// <summary>
	/// <para>讀檔(所有)</para>
	/// </summary>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>讀取所有已經被註冊的存檔設定素材。</para>
	/// </remarks>
	public void Load()
	{
		Load (null);
	}
	/// <summary>
	/// <para>讀檔(部分)</para>
	/// </summary>
	/// <param name="iKeys">鍵值陣列</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>讀取值得特定已經被註冊的存檔設定素材。</para>
	/// </remarks>
	public void Load(params string[] iKeys)
	{
		// A null array means every registered module, and an empty array matches none of them.
		// Load() passes null and so loads everything.
		HashSet<string> keys = iKeys != null ? new HashSet<string>(iKeys) : null;
		
		// Entries holding a null reference are dropped before the loop, so the loop never calls
		// through null. This also permanently unregisters them.
		mSaveLoads.RemoveAll(delegate(RegistData iData){ return iData.SaveLoad == null; });
		
		foreach (RegistData data in mSaveLoads)
		{
			if (keys != null && !keys.Contains(data.Key))
			{
				continue;
			}
			
			// The prefix is set for exactly one callback. Callbacks must not Register or
			// Unregister, because that changes mSaveLoads during the foreach and List enumeration
			// then throws.
			mCurrentPrefix = data.Key;
			data.SaveLoad.Load(this);
			mCurrentPrefix = string.Empty;
		}
	}
	
	/// <summary>
	/// <para>寫檔(所有)</para>
	/// </summary>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>將所有已經被註冊的存檔設定素材進行寫檔。</para>
	/// </remarks>
	public void Save()
	{
		Save (null);
	}
	/// <summary>
	/// <para>寫檔(部分)</para>
	/// </summary>
	/// <param name="iKeys">鍵值陣列</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>將部分已經被註冊的存檔設定素材進行寫檔。</para>
	/// </remarks>
	public void Save(params string[] iKeys)
	{
		HashSet<string> keys = iKeys != null ? new HashSet<string>(iKeys) : null;
		
		mSaveLoads.RemoveAll(delegate(RegistData iData){ return iData.SaveLoad == null; });
		
		foreach (RegistData data in mSaveLoads)
		{
			if (keys != null && !keys.Contains(data.Key))
			{
				continue;
			}
			
			mCurrentPrefix = data.Key;
			data.SaveLoad.Save(this);
			mCurrentPrefix = string.Empty;
		}
		
		// The Set calls only stage values. This flush writes them to storage in one step after
		// every selected module has run.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// <para>寫檔(所有)</para>
	/// </summary>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>將所有已經被註冊的存檔設定素材進行寫檔，並先在此之前呼叫存檔設定素材的ResetBegin()與在此之後呼叫存檔設定素材的ResetEnd()。</para>
	/// </remarks>
	public void Reset()
	{
		// Reset visits every registered module, and there is no key filter.
		mSaveLoads.RemoveAll(delegate(RegistData iData){ return iData.SaveLoad == null; });
			
		foreach (RegistData data in mSaveLoads)
		{
			mCurrentPrefix = data.Key;
			// ResetBegin runs before anything is deleted, so modules can still read the old values
			// here.
			data.SaveLoad.ResetBegin(this);
			mCurrentPrefix = string.Empty;
		}
		
		// This clears every PlayerPrefs entry, including keys written without a registered prefix,
		// not only the modules' keys.
		PlayerPrefs.DeleteAll();
		// With storage now empty, each module's Load sees only the defaults it passes to the
		// getters.
		Load ();
		
		foreach (RegistData data in mSaveLoads)
		{
			mCurrentPrefix = data.Key;
			// ResetEnd runs after the modules hold their default state and before that state is
			// written back.
			data.SaveLoad.ResetEnd(this);
			mCurrentPrefix = string.Empty;
		}
		
		// Writes the defaults and flushes them, so a restart does not see an empty store.
		Save ();
	}
	
	#endregion

	#region 寫檔功能
	
	/// <summary>
	/// <para>寫檔(整數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出整數型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iKey, int iValue)
	{
		// The stored key always starts with the current prefix. Inside the callback for "Audio",
		// Set("Volume", 1) writes "Audio_Volume".
		PlayerPrefs.SetInt (Combine (mCurrentPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(浮點數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出浮點數型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iKey, float iValue)
	{
		PlayerPrefs.SetFloat (Combine (mCurrentPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(字串)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出字串型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iKey, string iValue)
	{
		PlayerPrefs.SetString (Combine (mCurrentPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(布林)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出布林型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iKey, bool iValue)
	{
		// Bools are stored as int 1 or 0, so an int and a bool with the same key share one stored
		// entry.
		Set(iKey, iValue ? 1 : 0);
	}
	
	/// <summary>
	/// <para>寫檔(整數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出整數型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iPrefix, string iKey, int iValue)
	{
		// This overload joins the two parts and then goes through the one-key overload, which adds
		// the current prefix again. Inside "Audio", Set("Sfx", "Volume", 1) writes
		// "Audio_Sfx_Volume", and outside any callback it writes "_Sfx_Volume".
		Set(Combine (iPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(浮點數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出浮點數型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iPrefix, string iKey, float iValue)
	{
		Set(Combine (iPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(字串)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出字串型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iPrefix, string iKey, string iValue)
	{
		Set(Combine (iPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(布林)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出布林型態的資料至檔案中。</para>
	/// </remarks>
	public void Set(string iPrefix, string iKey, bool iValue)
	{
		Set(Combine (iPrefix, iKey), iValue);
	}
	
	/// <summary>
	/// <para>寫檔(整數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出整數型態的資料至檔案中。</para>
	/// </remarks>
	public void SetInt(string iKey, int iValue)
	{
		PlayerPrefs.SetInt (Combine (mCurrentPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(浮點數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出浮點數型態的資料至檔案中。</para>
	/// </remarks>
	public void SetFloat(string iKey, float iValue)
	{
		PlayerPrefs.SetFloat (Combine (mCurrentPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(字串)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出字串型態的資料至檔案中。</para>
	/// </remarks>
	public void SetString(string iKey, string iValue)
	{
		PlayerPrefs.SetString (Combine (mCurrentPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(布林)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出布林型態的資料至檔案中。</para>
	/// </remarks>
	public void SetBool(string iKey, bool iValue)
	{
		SetInt (iKey, iValue ? 1 : 0);
	}
	
	/// <summary>
	/// <para>寫檔(整數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出整數型態的資料至檔案中。</para>
	/// </remarks>
	public void SetInt(string iPrefix, string iKey, int iValue)
	{
		SetInt(Combine(iPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(浮點數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出浮點數型態的資料至檔案中。</para>
	/// </remarks>
	public void SetFloat(string iPrefix, string iKey, float iValue)
	{
		SetFloat(Combine(iPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(字串)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出字串型態的資料至檔案中。</para>
	/// </remarks>
	public void SetString(string iPrefix, string iKey, string iValue)
	{
		SetString(Combine(iPrefix, iKey), iValue);
	}
	/// <summary>
	/// <para>寫檔(布林)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iValue">資料</param>
	/// <returns>無</returns>
	/// <remarks>
	/// <para>寫出布林型態的資料至檔案中。</para>
	/// </remarks>
	public void SetBool(string iPrefix, string iKey, bool iValue)
	{
		SetBool(Combine(iPrefix, iKey), iValue);
	}
	
	#endregion
	
	#region 讀檔功能
	
	/// <summary>
	/// <para>讀檔(整數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <returns>整數型態的資料</returns>
	/// <remarks>
	/// <para>讀取整數型態的資料。</para>
	/// </remarks>
	public int GetInt(string iKey)
	{
		return GetInt(iKey, 0);
	}
	/// <summary>
	/// <para>讀檔(浮點數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <returns>浮點數型態的資料</returns>
	/// <remarks>
	/// <para>讀取浮點數型態的資料。</para>
	/// </remarks>
	public float GetFloat(string iKey)
	{
		return GetFloat(iKey, 0.0f);
	}
	/// <summary>
	/// <para>讀檔(字串)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <returns>字串型態的資料</returns>
	/// <remarks>
	/// <para>讀取字串型態的資料。</para>
	/// </remarks>
	public string GetString(string iKey)
	{
		// Unlike the other getters, a missing string comes back as null, not as an empty value.
		return GetString(iKey, null);
	}
	/// <summary>
	/// <para>讀檔(布林)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <returns>布林型態的資料</returns>
	/// <remarks>
	/// <para>讀取布林型態的資料。</para>
	/// </remarks>
	public bool GetBool(string iKey)
	{
		return GetBool(iKey, false);
	}
	
	/// <summary>
	/// <para>讀檔(整數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>整數型態的資料</returns>
	/// <remarks>
	/// <para>讀取整數型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public int GetInt(string iKey, int iDefault)
	{
		return PlayerPrefs.GetInt (Combine (mCurrentPrefix, iKey), iDefault);
	}
	/// <summary>
	/// <para>讀檔(浮點數)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>浮點數型態的資料</returns>
	/// <remarks>
	/// <para>讀取浮點數型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public float GetFloat(string iKey, float iDefault)
	{
		return PlayerPrefs.GetFloat(Combine(mCurrentPrefix, iKey), iDefault);
	}
	/// <summary>
	/// <para>讀檔(字串)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>字串型態的資料</returns>
	/// <remarks>
	/// <para>讀取字串型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public string GetString(string iKey, string iDefault)
	{
		return PlayerPrefs.GetString(Combine(mCurrentPrefix, iKey), iDefault);
	}
	/// <summary>
	/// <para>讀檔(布林)</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>布林型態的資料</returns>
	/// <remarks>
	/// <para>讀取布林型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public bool GetBool(string iKey, bool iDefault)
	{
		// Any non-zero stored int reads as true. The default goes through the same conversion, so
		// GetBool with a missing key returns iDefault.
		return GetInt(iKey, iDefault ? 1 : 0) != 0;
	}
	
	/// <summary>
	/// <para>讀檔(整數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <returns>整數型態的資料</returns>
	/// <remarks>
	/// <para>讀取整數型態的資料。</para>
	/// </remarks>
	public int GetInt(string iPrefix, string iKey)
	{
		return GetInt(Combine(iPrefix, iKey));
	}
	/// <summary>
	/// <para>讀檔(浮點數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <returns>浮點數型態的資料</returns>
	/// <remarks>
	/// <para>讀取浮點數型態的資料。</para>
	/// </remarks>
	public float GetFloat(string iPrefix, string iKey)
	{
		return GetFloat(Combine(iPrefix, iKey));
	}
	/// <summary>
	/// <para>讀檔(布林)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <returns>布林型態的資料</returns>
	/// <remarks>
	/// <para>讀取布林型態的資料。</para>
	/// </remarks>
	public bool GetBool(string iPrefix, string iKey)
	{
		return GetBool(Combine(iPrefix, iKey));
	}

	/// <summary>
	/// <para>讀檔(整數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>整數型態的資料</returns>
	/// <remarks>
	/// <para>讀取整數型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public int GetInt(string iPrefix, string iKey, int iDefault)
	{
		return GetInt(Combine(iPrefix, iKey), iDefault);
	}
	/// <summary>
	/// <para>讀檔(浮點數)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>浮點數型態的資料</returns>
	/// <remarks>
	/// <para>讀取浮點數型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public float GetFloat(string iPrefix, string iKey, float iDefault)
	{
		return GetFloat(Combine(iPrefix, iKey), iDefault);
	}
	/// <summary>
	/// <para>讀檔(字串)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>字串型態的資料</returns>
	/// <remarks>
	/// <para>讀取字串型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public string GetString(string iPrefix, string iKey, string iDefault)
	{
		return GetString(Combine(iPrefix, iKey), iDefault);
	}
	/// <summary>
	/// <para>讀檔(布林)</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <param name="iDefault">預設值</param>
	/// <returns>布林型態的資料</returns>
	/// <remarks>
	/// <para>讀取布林型態的資料，找不到特定資料時回傳預設值。</para>
	/// </remarks>
	public bool GetBool(string iPrefix, string iKey, bool iDefault)
	{
		return GetBool(Combine(iPrefix, iKey), iDefault);
	}
	
	#endregion
	
	#region 遊戲週期管理
	
	/// <summary>
	/// <para>初始化Singleton型態</para>
	/// </summary>
	/// <remarks>
	/// <para>僅有在第一次呼叫時會執行此函式</para>
	/// </remarks>
	protected override void Initialize()
	{
		// This requires the ST_Core singleton to be available at first access. The version numbers
		// are copied once here, so later edits to the parameters are not seen.
		Parameters parameters = ST_Singleton<ST_Core>.GetInstance ().GameDataParameters;
		
		mSaveLoads = new SaveLoadList ();
		mCurrentPrefix = string.Empty;
		mMajorVersion = parameters.MajorVersion;
		mMinorVersion = parameters.MinorVersion;
	}
	
	#endregion
	
	#region 私有函式
	
	/// <summary>
	/// <para>尋找資料</para>
	/// </summary>
	/// <param name="iKey">鍵值</param>
	/// <returns>資料</returns>
	/// <remarks>
	/// <para>在已註冊的資料中來尋找特定的資料。</para>
	/// </remarks>
	private RegistData Find(string iKey)
	{
		foreach (RegistData registData in mSaveLoads)
		{
			// This is a linear search using ordinal string equality, so the first match wins and
			// keys differing only by case are separate.
			if (registData.Key == iKey)
			{
				return registData;
			}
		}
		return null;
	}
	
	/// <summary>
	/// <para>結合鍵值</para>
	/// </summary>
	/// <param name="iPrefix">字首</param>
	/// <param name="iKey">鍵值</param>
	/// <returns>結合後的鍵值</returns>
	/// <remarks>
	/// <para>將字首與原本的鍵值進行結合，產生新的鍵值。</para>
	/// </remarks>
	private string Combine(string iPrefix, string iKey)
	{
		// With prefix "Audio" and key "Volume" this gives "Audio_Volume". Outside a callback the
		// prefix is empty, so the key becomes "_Volume", not "Volume". Renaming a registered key
		// orphans all values already stored under the old name.
		return iPrefix + "_" + iKey;
	}
	
	#endregion
}
