/// <summary>
/// ST_GameData に登録してセーブ／ロードされるモジュール
/// </summary>
public interface ST_ISaveLoad
{
	void Load( ST_GameData iGameData );
	void Save( ST_GameData iGameData );
	void ResetBegin( ST_GameData iGameData );
	void ResetEnd( ST_GameData iGameData );
}
