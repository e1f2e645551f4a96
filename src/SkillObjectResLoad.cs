/*
 * Holds three names, for bullets, weapons and effects, as serialized fields with matching
 * read-write properties and no behaviour of their own.
 */
using UnityEngine;

public class SkillObjectResLoad : MonoBehaviour 
{
	public string m_allBulletName;
	public string m_allWeaponName;
	public string m_allEffectsName;
	public string  BulletName
	{
    	get{ return m_allBulletName; } 
		set{ m_allBulletName  = value; }
	}

	public string  WeaponName
	{
    	get{ return m_allWeaponName; } 
		set{ m_allWeaponName  = value; }
	}

	public string  AllEffectsName
	{
    	get{ return m_allEffectsName; } 
		set{ m_allEffectsName  = value; }
	}
}
