/// <summary>
/// Internal state enum numbered from 1, so default(SpiderObjectState) matches no member.
/// </summary>
internal enum SpiderObjectState
{
    Appear = 1,
    Stand = 2,
    Move = 3,
    Horn = 4,
    MoveShot = 5,
}
