/// <summary>
/// ゲームセンター(サインインと実績)の実装
/// </summary>
public interface ST_IGameCenter
{
	bool IsLogin();
	bool Login();
	bool Logout();
	bool ShowAchievements();
	bool ReportAchievement( string iAchievementID, double iProgress );
}
