/// <summary>
/// Created is 0. Values follow declaration order, so an insertion renumbers every later state.
/// </summary>
public enum BattleState
{
	Created,
	Fighting,
	KilledBoss,
	BeKilled,
	TimeUp,
	Quit,
	ServerStop,
	PVPWin,
	Error,
	Failed
}
