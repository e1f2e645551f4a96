/// <summary>
/// Holds string constants for scene changes, game start and end events and in-game notifications.
/// Each value is the same text as its field name, so a message can be matched either through the
/// constant or by its literal text.
/// </summary>
public class SceneMessage
{
    public const string GoToIntro = "GoToIntro";
    public const string GoToIntro_PreProcess = "GoToIntro_PreProcess";
    public const string GoToGamePlay = "GoToGamePlay";
    public const string GoToGameTutorial = "GoToGameTutorial";
    public const string GoToGameLobby = "GoToGameLobby";
    public const string GoToGameBossMode = "GoToGameBossMode";
	public const string GoToGamePVP = "GoToGamePVP";
	public const string GoToSurvival = "GoToSurvival";
	public const string GoToDaily = "GoToDaily";
	public const string GoToBraveTower = "GoToBraveTower";
    public const string LobbyStyle = "LobbyStyle";

    public const string OnGameLobbyEnabled = "OnGameLobbyEnabled";
    public const string StartGame = "StartGame";
    public const string EndGame = "EndGame";
    public const string ContinueGame = "ContinueGame";

	/// <summary>
	/// The PVP start and end messages are separate strings from StartGame and EndGame, so matching
	/// one pair never matches the other.
	/// </summary>
	public const string StartPVPGame = "StartPVPGame";
	public const string EndPVPGame = "EndPVPGame";

    public const string SkillIndex = "SkillIndex";
    public const string WeaponBulletNumChange = "WeaponBulletNumChange";
    public const string DemageHitOnEnemy = "DemageHitOnEnemy";
}
