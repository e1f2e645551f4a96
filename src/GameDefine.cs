using UnityEngine;

/// <summary>
/// Holder of the game's shared definitions; locomotion code names it through the alias
/// `Define = GameDefine` (the enums themselves are in Define.cs and TargetType.cs).
/// </summary>
public static class GameDefine
{
}
