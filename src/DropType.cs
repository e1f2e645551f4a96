/*
 * Serializable drop kinds numbered from 1, so 0 names no member.
 */
using System;

[Serializable]
public enum DropType
{
	StrikeNumDrop = 1,
	StrikeRatioDrop,
	DieDrop
}
