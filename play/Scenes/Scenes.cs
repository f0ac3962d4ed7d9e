// The scenes as Unity would load them from scene files: each builder makes the objects the code reaches.
using UnityEngine;

public static partial class Scenes
{
	public const string First = "Boot";

	// Registers every scene under the name the code loads, then loads the first one.
	public static void Start()
	{
		LayerMask.SetLayerNames("Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ground", "UI_NGUI", "enemy", "Player", "area", "gimmick", "formation", "obstacle");
		Application.RegisterScene(First, Boot);
		Application.RegisterScene("Title", Title);
		Application.RegisterScene("Lobby", Lobby);
		Application.RegisterScene("StageSelectScene", StageSelect);
		Application.RegisterScene("LoadInterstitial", Interstitial);
		Application.RegisterScene("SkillScene", SkillScene);
		Application.RegisterScene("EquipItemScene", EquipItemScene);
		Application.RegisterScene("GameScene", GameScene);
		Application.LoadLevel(First);
	}
}
