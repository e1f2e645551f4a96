using System;

/// <summary>
/// How the player enters a test map stage: standing at the start point, or dropping in on a
/// parachute. Saved by name in the stage XML.
/// </summary>
[Serializable]
public enum PlayerAppearanceType
{
    Normal = 0,
    Parachute = 1,
}
