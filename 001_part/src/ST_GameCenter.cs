using System;

/// <summary>
/// <para>工具列表:GameCenter</para>
/// </summary>
/// <remarks>
/// <para>登入管理</para>
/// <para>提供登入、登出、取得個人資訊等功能。</para>
/// </remarks>
public class ST_GameCenter : ST_Singleton<ST_GameCenter>
{
	#region 自定義參數
	
	/// <summary>
	/// <para>自定義參數</para>
	/// </summary>
	/// <remarks>
	/// <para>安卓平台名稱</para>
	/// </remarks>
	[Serializable]
 	public class Parameters
	{
		public string AndroidPackage = "com/summer/time/studio/";
	}
	
	#endregion
	
	/// <summary>
	/// <para>成員</para>
	/// </summary>
	/// <remarks>
	/// <para>Game Center</para>
	/// </remarks>
	private ST_IGameCenter mGameCenter;
	
	/// <summary>
	/// <para>靜態成員</para>
	/// </summary>
	/// <remarks>
	/// <para>Game Center SignIn Succeeded Event</para>
	/// </remarks>
	public static ST_Event SignInSucceededEvent = new ST_Event(()=>{});
	/// <summary>
	/// <para>靜態成員</para>
	/// </summary>
	/// <remarks>
	/// <para>Game Center SignIn Failed Event</para>
	/// </remarks>
	public static ST_Event SignInFailedEvent = new ST_Event(()=>{});
	/// <summary>
	/// <para>靜態成員</para>
	/// </summary>
	/// <remarks>
	/// <para>Game Center SignOut Event</para>
	/// </remarks>
	public static ST_Event SignOutEvent = new ST_Event(()=>{});
	
	/// <summary>
	/// <para>回傳登入情形</para>
	/// </summary>
	/// <returns>登入情形</returns>
	public bool IsLogin()
	{
		// Every wrapper here returns false while no implementation is attached, so a false result
		// can mean either that the object is not initialized or that the call itself returned
		// false.
		return mGameCenter != null && mGameCenter.IsLogin();
	}
	/// <summary>
	/// <para>登入</para>
	/// </summary>
	/// <returns>是否已經呼叫登入API</returns>
	public bool Login()
	{
		return mGameCenter != null && mGameCenter.Login();
	}
	/// <summary>
	/// <para>登出</para>
	/// </summary>
	/// <returns>是否已經呼叫登出API</returns>
	public bool Logout()
	{
		return mGameCenter != null && mGameCenter.Logout();
	}
	
	/// <summary>
	/// <para>顯示成就</para>
	/// </summary>
	/// <returns>是否已經呼叫顯示成就API</returns>
	public bool ShowAchievements()
	{
		return mGameCenter != null && mGameCenter.ShowAchievements();
	}
	/// <summary>
	/// <para>更新成就</para>
	/// </summary>
	/// <param name="iAchievementID">成就ID</param>
	/// <param name="iProgress">進度</param>
	/// <returns>是否已經呼叫更新成就API</returns>
	public bool ReportAchievement(string iAchievementID, double iProgress)
	{
		// Progress goes to the implementation unchanged, with no range check here.
		return mGameCenter != null && mGameCenter.ReportAchievement(iAchievementID, iProgress);
	}

	#region 遊戲週期管理
	
	/// <summary>
	/// <para>初始化Singleton型態</para>
	/// </summary>
	/// <remarks>
	/// <para>僅有在第一次呼叫時會執行此函式</para>
	/// </remarks>
	protected override void Initialize()
	{
		mGameCenter = null;
		// The Android implementation is attached on every platform. The wrappers forward to it
		// without checking which platform is running.
		mGameCenter = gameObject.AddComponent<ST_GameCenter_Android> ();
	}
	
	#endregion
}
