using UnityEngine;

/// <summary>
/// Vehicle type with no behaviour beyond MSSlug.
/// </summary>
public class SlugWarpGunner : MSSlug
{
}
