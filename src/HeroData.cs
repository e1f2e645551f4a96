/*
 * Plain public fields for one hero record: numbers as float, weaponType as string.
 */
using UnityEngine;

public class HeroData : MSData
{
	public float	id;
	public float	life;
	public float	maxLife;
	public float	sitSpeed;
	public float	moveSpeed;
	public float	knifeDamage;
	public string	weaponType;
}
