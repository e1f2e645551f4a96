/*
 * Finds trap definitions by TrapIndex in GameDataManager's shared list, which Load fills from the
 * TrapDatatable CSV asset when the list is empty. MSTrapData is one definition: a
 * Unity-serializable row whose private serialized fields sit behind properties, plus a Clone that
 * copies a row.
 */
using System;
using System.Linq;
using Csv.Serialization;
using UnityEngine;

public static class MSTrapInfoTable
{
	public static MSTrapData Get(int id)
	{
		if (GameDataManager.GetInstance.TrapDataList.Count <= 0)
		{
			// If the asset is missing, the list stays empty and every Get tries the load again.
			Load();
		}
		return GameDataManager.GetInstance.TrapDataList.Find(rhs => rhs.TrapIndex == id);
	}

	private static void Load()
	{
		TextAsset asset = Resources.Load<TextAsset>("Table/Text/TrapDatatable");
		if (asset != null)
		{
			CsvSerializer<MSTrapData> ser = new CsvSerializer<MSTrapData>(false)
			{
				UseTextQualifier = true,
				UseLineNumbers = false,
				IgnoreReferenceTypesExceptString = false
			};
			// ToList copies whatever sequence the deserializer returns into a new List, so no cast
			// is needed here.
			GameDataManager.GetInstance.TrapDataList = ser.Deserialize(asset.text).ToList();
		}
	}
}

/// <summary>
/// [Serializable] together with [SerializeField] lets Unity serialize these private fields, for
/// example in the inspector and in saved assets.
/// </summary>
[Serializable]
public class MSTrapData : ICloneable
{
	[SerializeField]
	private int m_trapIndex;

	[SerializeField]
	private int m_grade;
	[SerializeField]
	private string m_name;
	/// <summary>
	/// The only field that is public and has no wrapping property, so code reads and writes it
	/// directly.
	/// </summary>
	[SerializeField]
	public  int m_attackType;
	[SerializeField]
	private string m_fireEffectName;
	[SerializeField]
	private string m_hitEffectName;
	[SerializeField]
	private string m_prefabName;
	[SerializeField]
	private int m_damage;
	[SerializeField]
	private int m_damageRadius;
	[SerializeField]
	private float m_attackDuration;
	[SerializeField]
	private float m_intervalTime;
	[SerializeField]
	private int m_animType;
	[SerializeField]
	private string m_weaponDieSkeleton;
	[SerializeField]
	private string m_weaponDieAni;
	[SerializeField]
	private string m_weaponDieEffect;
	[SerializeField]
	private string m_soundName;
	[SerializeField]
	private string m_weaponComment;

	/// <summary>
	/// Serialized like the other fields and exposed through HP.
	/// </summary>
	[SerializeField]
	private int m_hP;


	public int TrapIndex
	{
		get { return m_trapIndex; }
		set { m_trapIndex = value; }
	}

	public int Grade
	{
		get { return m_grade; }
		set { m_grade = value; }
	}

	public string Name
	{
		get { return m_name; }
		set { m_name = value; }
	}

	public string FireEffectName
	{
		get { return m_fireEffectName; }
		set { m_fireEffectName = value; }
	}

	public string HitEffectName
	{
        get { return m_hitEffectName; }
        set { m_hitEffectName = value; }
	}

	public string PrefabName
	{
		get { return m_prefabName; }
		set { m_prefabName = value; }
	}

	public int Damage
	{
		get { return m_damage; }
		set { m_damage = value; }
	}

	public int DamageRadius
	{
		get { return m_damageRadius; }
		set { m_damageRadius = value; }
	}

	public float AttackDuration
	{
		get { return m_attackDuration; }
		set { m_attackDuration = value; }
	}

	public float IntervalTime
	{
		get { return m_intervalTime; }
		set { m_intervalTime = value; }
	}

	public int AnimType
	{
		get { return m_animType; }
		set { m_animType = value; }
	}

	public string WeaponDieSkeleton
	{
		get { return m_weaponDieSkeleton; }
		set { m_weaponDieSkeleton = value; }
	}

	public string WeaponDieAni
	{
		get { return m_weaponDieAni; }
		set { m_weaponDieAni = value; }
	}

	public string WeaponDieEffect
	{
		get { return m_weaponDieEffect; }
		set { m_weaponDieEffect = value; }
	}

	public string SoundName
	{
		get { return m_soundName; }
		set { m_soundName = value; }
	}

	public string WeaponComment
	{
		get { return m_weaponComment; }
		set { m_weaponComment = value; }
	}

	public int HP
	{
		get { return m_hP; }
		set { m_hP = value; }
	}

	/// <summary>
	/// MemberwiseClone makes a shallow copy, but every field is an int, float or string, so the
	/// copy shares nothing mutable; changing a clone's fields leaves the cached row unchanged.
	/// </summary>
	public object Clone()
	{
		return this.MemberwiseClone();
	}
}
