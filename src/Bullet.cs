/*
 * Records whether a bullet came from a skill or a weapon, and its slug type, set by whichever
 * OnSetInfo overload matches the info passed in.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public enum EOwnerType
	{
		Skill,
		Weapon
	}
	private EOwnerType _ownerType;
	
	private int _slugType = 0;

    public bool IsShake;

	public EOwnerType OwnerType
	{
		get
		{
			return _ownerType;
		}
	}

	public int SlugType
	{
		get
		{
			return _slugType;
		}
	}
	void OnSetInfo(MSSkill skill)
	{
		_ownerType = EOwnerType.Skill;
		_slugType = skill.MSObjectType;
	}

    /// <summary>
    /// Only the owner type changes here; the slug type keeps its earlier value.
    /// </summary>
    void OnSetInfo(SkillInterface skillInterface)
    {
        _ownerType = EOwnerType.Skill;
    }
	
	void OnSetInfo(MSWeapon weapon)
	{
		_ownerType = EOwnerType.Weapon;
		_slugType = weapon.MSObjectType;
	}
	
	void OnSetInfo(TriggerAffterAttack affterAttack)
	{
		_ownerType = affterAttack.BulletType;
	}
}
