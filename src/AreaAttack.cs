using UnityEngine;

/// <summary>
/// Base area attack with no behaviour yet.
/// </summary>
public class AreaAttack : MSObject
{
}
