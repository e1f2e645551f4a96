/*
 * Attaches the owner's WeaponReloadIcon as the HUD of its only weapon. If there are several
 * weapons, it is attached to each MSWeaponMain, and the icon is deactivated.
 */
using UnityEngine;

public class UIReload : MSComponent
{
	private void Start()
	{
		WeaponReloadIcon weaponReloadIcon = Owner.gameObject.GetComponentInChildren<WeaponReloadIcon>();
		if(weaponReloadIcon != null
			&& Owner.Weapons != null)
		{
			if(Owner.Weapons.Length == 1)
			{
				Owner.Weapons[0].HUD = weaponReloadIcon;
			}
			else
			{
				for(int i = 0; i < Owner.Weapons.Length; i++)
				{
					if(Owner.Weapons[i] is MSWeaponMain)
					{
						Owner.Weapons[i].HUD = weaponReloadIcon;
						weaponReloadIcon.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
