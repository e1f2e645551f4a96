/// <summary>
/// Created is 0. Values follow declaration order, so an insertion renumbers every later state.
/// </summary>
public enum BattleState
{
	Created,
	Fighting,
	// Not a state of its own: the last state of a battle still going on.
	Recovering = Fighting,
	KilledBoss,
	BeKilled,
	TimeUp,
	Quit,
	ServerStop,
	PVPWin,
	Error,
	Failed
}
