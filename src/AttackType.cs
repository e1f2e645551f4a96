using UnityEngine;

/// <summary>
/// None is 0, the default.
/// </summary>
[SerializeField]
public enum AttackType
{
	None,
	Melee,
	Shot,
	Omni
}
