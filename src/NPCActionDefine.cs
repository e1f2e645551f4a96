/*
 * Two serializable NPC enums: AI kinds valued 0–2, free-behavior kinds valued 0–3.
 */
using System;

[Serializable]
public enum NPCAIType
{
	Prisoner,
	Extra,
	Friendly
}
[Serializable]
public enum NPCFreeType
{
	None,
	Fixed,
	Patrol,
	Escape
}
