/*
 * Holds static demo values: hero stats in settable properties, an array of per-slug stats and two
 * switches. GetSlugInfo turns one array entry into a BagSlugInfo. It copies the entry's config id,
 * hp, damage and defence, and fills every other field with a fixed default.
 */
using System;
using UnityEngine;

[Serializable]
public class DemoSlugData
{
    public int SlugConfigId;
    public int SlugHp;
    public int SlugDamage;
    public int SlugDefence;
    public int WeaponIndex;
    public int Skill1;
    public int Skill2;
    public int Skill3;
}

public static class DemoData
{
    public static int HeroConfigId { get; set; }
    public static int HeroHp { get; set; }
    public static int HeroDamage { get; set; }
    public static int HeroDefence { get; set; }
    public static int HeroCrit { get; set; }
    public static int HeroCritRate { get; set; }

    /// <summary>
    /// Backing field for useDemoData; it stays false until a caller sets useDemoData.
    /// </summary>
    private static bool _useDemoData = false;

    public static bool useDemoData
    {
        get
        {
            return _useDemoData;
        }
        set
        {
            _useDemoData = value;
        }
    }

    /// <summary>
    /// Indexed from gId 1, so entry 0 serves gId 1. GetSlugInfo reads it directly, so it must be
    /// assigned before that call.
    /// </summary>
    public static DemoSlugData[] DemoSlugData = null;
    /// <summary>
    /// Fixed to true, with no setter.
    /// </summary>
    public static bool useLocalConfig
    {
        get
        {
            return true;
        }
    }

    public static BagSlugInfo GetSlugInfo(int gId)
    {
        // gId is 1-based. With three entries, gId 3 reads index 2, while gId 4 returns null, as
        // does an empty slot.
        if (gId > DemoSlugData.Length || DemoSlugData[gId-1] == null)
            return null;

        BagSlugInfo slugInfo = new BagSlugInfo();

        slugInfo.gId = gId;
        slugInfo.configId = DemoSlugData[gId - 1].SlugConfigId;
		// Only the config id and the three base stats come from the demo entry. Type, break level
		// and card id are fixed at 1, and the rest are zeroed or empty.
		slugInfo.type = 1;
		slugInfo.breakLevel = 1;
		slugInfo.cardId = 1;
		slugInfo.itemName = string.Empty;
		slugInfo.goodsDes = string.Empty;
		slugInfo.stack = 0;
		slugInfo.expireTime = 0;
		slugInfo.strengthLevel = 0;
		slugInfo.refineLevel = 0;
		slugInfo.refineExp = 0;
		slugInfo.level = 0;
		slugInfo.exp = 0;
		
		slugInfo.hp = DemoSlugData[gId - 1].SlugHp;
		slugInfo.damage = DemoSlugData[gId - 1].SlugDamage;
		slugInfo.defence = DemoSlugData[gId - 1].SlugDefence;
		slugInfo.crit = 0;
		slugInfo.critRate = 0;
		
		slugInfo.damageAddtion = 0f;
		slugInfo.damageRedution = 0f;
		slugInfo.power = 0;
		
		slugInfo.talentPointHp = 0;
		slugInfo.talentPointDamage = 0;
		slugInfo.talentPointDefence = 0;
		slugInfo.talentPointCrit = 0;
		
		slugInfo.equipAddHp = 0;
		slugInfo.equipAddDamage = 0;
		slugInfo.equipAddDefence = 0;
		slugInfo.equipAddCrit= 0;

        return slugInfo;
    }
}
