/*
 * Three lookup classes for hero, slug and enemy weapons, each backed by its own list in
 * GameDataManager. Each list is filled from its own asset under Table/Text/ the first time a
 * lookup finds it empty. All three search by WeaponIndex and return the first match or null.
 */
using System;

public class MSHeroWeaponInfoTable
{
    public static MSWeaponInfo Get( int id )
    {
        if (GameDataManager.GetInstance.weaponInfos.Count <= 0)
        {
            // Hero weapons are read from the BasicWeapon asset.
            GameDataManager.GetInstance.weaponInfos = TableLoader<MSWeaponInfo>.Load("Table/Text/", "BasicWeapon");
        }
        return GameDataManager.GetInstance.weaponInfos.Find( rhs => rhs.WeaponIndex == id);
    }
}

public class MSSlugWeaponInfoTable
{
    public static MSWeaponInfo Get( int id )
    {
        if (GameDataManager.GetInstance.slugWeaponInfos.Count <= 0)
        {
            GameDataManager.GetInstance.slugWeaponInfos = TableLoader<MSWeaponInfo>.Load("Table/Text/", "MSSlugWeaponData");
        }
        return GameDataManager.GetInstance.slugWeaponInfos.Find( rhs => rhs.WeaponIndex == id);
    }
}


public class MSEnemyWeaponInfoTable
{
    public static MSWeaponInfo Get( int id )
    {
        if (GameDataManager.GetInstance.enemyWeaponInfos.Count <= 0)
        {
            GameDataManager.GetInstance.enemyWeaponInfos = TableLoader<MSWeaponInfo>.Load("Table/Text/", "MSEnemyWeaponData");
        }
        MSWeaponInfo	info = GameDataManager.GetInstance.enemyWeaponInfos.Find( rhs => rhs.WeaponIndex == id);

        return info;

    }
}
