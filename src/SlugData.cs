/*
 * One slug's stats as public fields of a ScriptableObject: ints for most values, strings for
 * texture and model.
 */
using UnityEngine;

public class SlugData : MSData
{
	public int	slugIndex;
	public int	grade;
	public int	maxLevel;
	public int	materialExp;
	/// <summary>
	/// Each of hp, damage and defence is followed by its per-level increase field. This class does
	/// not combine them.
	/// </summary>
	public int	hp;
	public int	levelupAddHp;
	public int	damage;
	public int	levelupAddDamage;
	public int	defence;
	public int	levelupAddDefence;
	public int	weaponType;
	public int	fireRate;
	public int	moveSpeed;
	public int	attMoveSpeed;
	public int	attackRadius;
	public int	searchRadius;
	public int	skill1;
	public int	skill2;
	public int	skill3;
	public int	skill4;
	public int	monemyType;
	public int	sellPrice;
	public int	displayOrder;
	public string texture;
	public int	skinTexture;
	public string model;
}
