/// <summary>
/// Four boss-run states, START through FAIL, valued 0 to 3.
/// </summary>
public enum BossState
{
	START,
	RESTART,
	CLEAR,
	FAIL
}
