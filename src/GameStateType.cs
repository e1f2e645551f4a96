/// <summary>
/// None is 0, the default.
/// </summary>
public enum GameStateType
{
	None,
	GameIntro,
	GameLobby,
	GameTutorial,
	GamePlay,
	GameBossMode,
	GamePVP,
	GameSurvival,
	GameDaily,
	GameBraveTower,
	GameCrusadeRebel
}
