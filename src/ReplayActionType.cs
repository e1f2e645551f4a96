/// <summary>
/// Kinds of recorded replay action, numbered 0 to 3.
/// </summary>
public enum ReplayActionType
{
    Start = 0,
    Finish = 1,
    Move = 2,
    CastSkill = 3,
}
