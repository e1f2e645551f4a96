/*
 * Singleton that collects the SkillDirecting components on its own GameObject and sorts them by
 * ID. InitDirectings runs Init on every one with the same root. GetDirecting returns the first one
 * whose ID matches, or null when IsShowDirecting is false or no ID matches.
 */
using System;
using UnityEngine;

public class DirectingManager : GUnitySingleton<DirectingManager>
{
    SkillDirecting[] _directings;

    public bool IsShowDirecting = true;

    protected override void Init()
    {
        base.Init();
        _directings = GetComponents<SkillDirecting>();
		// The comparer returns 1 when the first ID is smaller, so the order is descending: IDs 3,
		// 7, 5 become 7, 5, 3. Array.Sort is not stable, so components with equal IDs come in no
		// fixed order, and GetDirecting returns whichever of them sorts first.
		Array.Sort(_directings, ( direct1, direct2) =>
		{
			if( direct1.ID < direct2.ID)
			{
				return 1;
			}
			else if( direct1.ID > direct2.ID)
			{
				return -1;
			}
			return 0;
		});
    }

    public void InitDirectings(GameObject go)
    {
        foreach (SkillDirecting d in _directings)
        {
            d.Init(go);
        }
    }

    public SkillDirecting GetDirecting(int directingIndex)
    {

        if (IsShowDirecting)
        {
            foreach (SkillDirecting d in _directings)
            {
                if (d.ID == directingIndex)
                {
                    return d;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Every branch reaches the same return, so the result is null for any ID.
    /// </summary>
    public SkillDirecting GetChainDirecting(SkillDirecting directing)
    {
        if (directing.ID == 6)//DirectingID.BLIND
        {
        }
        else if (directing.ID == 7)//DirectingID.CAMERA
        {
        }
        return null;
    }
}
