/*
 * Scene singleton that maps character IDs to spawned objects and switches a character's standing
 * animation to match a weapon. GetInstance searches the scene on first use and caches the result,
 * and OnDestroy clears the cache so the next access searches again. UpdateHeroAnimation finds the
 * character, its MSUIObject and the weapon info, plays the looping stand animation for that weapon
 * on track 0, then records both IDs on the character's IdleController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICharacterManager : MonoBehaviour
{
    private int _loadSlugId;
    private static UICharacterManager instance;
    private Dictionary<string, GameObject> _mapSlugs = new Dictionary<string, GameObject>();
    private Dictionary<int, GameObject> _mapCharacters = new Dictionary<int, GameObject>();
    private Transform _parent;

    public static UICharacterManager GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = UnityEngine.Object.FindObjectOfType(typeof(UICharacterManager)) as UICharacterManager;
            }
            return instance;
        }
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// If the character, its MSUIObject, or the weapon info is missing, nothing changes.
    /// </summary>
    public void UpdateHeroAnimation(int _charID, int _weaponID = 21003001)
    {
        GameObject character = this.GetCharacter(_charID);
        if (character != null)
        {
            MSUIObject component = character.GetComponent<MSUIObject>();
            if (component != null)
            {
                MSWeaponInfo info = MSHeroWeaponInfoTable.Get(_weaponID);
                if (info != null)
                {
                    // The animation is set only when a skin is assigned, but the idle info is
                    // updated either way.
                    if (component.skeletonAnim.skeleton.Skin != null)
                    {
                        component.skeletonAnim.state.SetAnimation(0, "Stand_Front_" + info.AnimType, true);
                    }
                    UpdateCharacterIdleInfo(character, _charID, _weaponID);
                }
            }
        }
    }

    private static void UpdateCharacterIdleInfo(GameObject charObj, int _charID, int _weaponID)
    {
        // Expects an IdleController on the character, because its properties are written without a
        // check.
        IdleController component = charObj.GetComponent<IdleController>();
        component.CharacterID = _charID;
        component.WeaponID = _weaponID;
    }

    /// <summary>
    /// Scans every pair for a matching key and returns null when the ID has no character.
    /// </summary>
    private GameObject GetCharacter(int _id)
    {
        foreach (KeyValuePair<int, GameObject> pair in this._mapCharacters)
        {
            if (pair.Key == _id)
            {
                return pair.Value;
            }
        }
        return null;
    }
}
