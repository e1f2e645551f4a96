/*
 * Holds one set of attribute numbers for Unity serialization. It pairs each base stat with an Add
 * value and also carries an id, quality, move speed and jump height. Each property maps straight
 * to one [SerializeField] field with no checks or derived values, so any combining of base and Add
 * values happens in callers.
 */
using System;
using UnityEngine;

/// <summary>
/// Required for Unity to save this record inside a serialized object.
/// </summary>
[System.Serializable]
public class ResAttrData
{
    /// <summary>
    /// An unfilled record has ID 0 and every stat at 0.
    /// </summary>
    public ResAttrData(){}
    
	[SerializeField]
	private int id;
    /// <summary>
    /// No uniqueness check; records with the same ID are stored without complaint.
    /// </summary>
    public int ID
    {
        get { return id; }
        set { id = value; }
    }
    
	[SerializeField]
	private int quality;
    public int Quality
    {
        get { return quality; }
        set { quality = value; }
    }

	[SerializeField]
	private float hp;
    public float HP
    {
        get { return hp; }
        set { hp = value; }
    }

	[SerializeField]
	private float addHP;
    /// <summary>
    /// Stored separately from HP; this class never adds the two.
    /// </summary>
    public float AddHP
    {
        get { return addHP; }
        set { addHP = value; }
    }
    
	[SerializeField]
	private float attackPower;
    public float AttackPower
    {
        get { return attackPower; }
        set { attackPower = value; }
    }
    
	[SerializeField]
	private float addAttackPower;
    public float AddAttackPower
    {
        get { return addAttackPower; }
        set { addAttackPower = value; }
    }
    
	[SerializeField]
	private float armor;
    public float Armor
    {
        get { return armor; }
        set { armor = value; }
    }
    
	[SerializeField]
	private float addArmor;
    public float AddArmor
    {
        get { return addArmor; }
        set { addArmor = value; }
    }

	[SerializeField]
	private float damageResist;
    public float DamageResist
    {
        get { return damageResist; }
        set { damageResist = value; }
    }

	[SerializeField]
	private float adddamageResist;
    public float AdddamageResist
    {
        get { return adddamageResist; }
        set { adddamageResist = value; }
    }

	[SerializeField]
	private float critical;
    public float Critical
    {
        get { return critical; }
        set { critical = value; }
    }

	[SerializeField]
	private float addCritical;
    public float AddCritical
    {
        get { return addCritical; }
        set { addCritical = value; }
    }

	/// <summary>
	/// Kept apart from Critical, with its own Add value, and not limited to any range such as 0 to
	/// 1.
	/// </summary>
	[SerializeField]
	private float criticalProb;
    public float CriticalProb
    {
        get { return criticalProb; }
        set { criticalProb = value; }
    }

	[SerializeField]
	private float addCriticalProb;
    public float AddCriticalProb
    {
        get { return addCriticalProb; }
        set { addCriticalProb = value; }
    }
    
	[SerializeField]
	private float moveSpeed;
    public float MoveSpeed
    {
        get { return moveSpeed; }
        set { moveSpeed = value; }
    }

	[SerializeField]
	private int jumpHeight;
    /// <summary>
    /// An int, unlike the float stats around it, so it holds whole numbers only.
    /// </summary>
    public int JumpHeight
    {
        get { return jumpHeight; }
        set { jumpHeight = value; }
    }
}
