/*
 * Holds shared skill constants and the Directing enum of presentation kinds. IsStartDirecting
 * marks five Directing values as start effects, and IsDelaySkill marks two of those as delay
 * skills.
 */
using UnityEngine;

/// <summary>
/// 스킬 관련 상수와 연출 종류
/// </summary>
public class SkillConstant
{
	public const int SuicideIndex = 10000;
	public const string AddSkillMessage = "AddSkill";
	public const string FireSkillMessage = "FireSkill";
	public const int DefenceTimeZero = 1;
	public const int DefenceMicro = 2;
	public const int DefenceShild = 3;
	public const string BlackScreenObjectName = "BlackScreen";
	public const string DelayAreaAttackPrefabName = "Bullet_DelayAreaAttack";

	public enum Directing
	{
		None = 0,
		HitCameraShake1 = 1,
		HitCameraShake2 = 2,
		HitCameraShake3 = 3,
		StartGodray = 4,
		StartBlur = 5,
		StartBlackScreen = 6,
		StartImageScreen = 7,
		HitGodray1 = 8,
		HitGodray2 = 9,
		HitBlur = 10,
		StartCameraZoom = 11,
		HitBlur1 = 12,
		TargetCameraZoom = 13,
		DirectingActiveObject = 14,
		TargetCameraZoom1 = 15,
		StartBlackScreen1 = 16,
		HitCameraShake4 = 17,
	}

	/// <summary>
	/// Casts the raw index to Directing, so any unlisted value, including numbers outside the enum,
	/// returns false. For example, 4 (StartGodray) gives false and 16 gives true.
	/// </summary>
	public static bool IsStartDirecting(int directingIndex)
	{
		switch ((Directing)directingIndex)
		{
		case Directing.StartBlackScreen:
		case Directing.StartImageScreen:
		case Directing.StartBlur:
		case Directing.StartCameraZoom:
		case Directing.StartBlackScreen1:
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only for StartBlackScreen (6) and StartImageScreen (7), a subset of IsStartDirecting.
	/// </summary>
	public static bool IsDelaySkill(int directingIndex)
	{
		switch ((Directing)directingIndex)
		{
		case Directing.StartBlackScreen:
		case Directing.StartImageScreen:
			return true;
		}
		return false;
	}
}
