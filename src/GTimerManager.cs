/// <summary>
/// The "TimeManager" manager that GGameManager adds through GFacade; it is the game's
/// TimeManager, kept under this name.
/// </summary>
public class GTimerManager : TimeManager
{
}
