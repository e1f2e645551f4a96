using UnityEngine;
using LuaInterface;

/// <summary>
/// Max equals the count of kinds above it, so add new kinds before it.
/// </summary>
public enum UnitType : int
{
	Hero = 0,
	Slug = 1,
	Monster = 2,
	NPC = 3,
	Item = 4,
	Lift = 5,
	FixedObject = 6,
	Max = 7,

	// The hero on foot, also the main unit the player controls.
	Character = Hero,
	MAIN = Hero,
}
