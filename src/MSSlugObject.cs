/*
 * Extends the base character with skills, a shared weapon reload icon, enchant effects and a
 * separate set of UpperModel-tagged Spine animations. After the base data-load setup, it hands the
 * data component to each skill, gives the weapons the reload icon and hides all enchant effects.
 * Upper models are gathered lazily on first access and cleared on destroy. ChangeAnimation plays
 * one animation on all of them together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spine object
/// </summary>
public class MSSlugObject : MSGameObject {

    #region MonoBehaviour

    // Destroy specific animation when gameObject is destroyed
    void OnDestroy()
    {
        UpperClear();
    }

    #endregion MonoBehaviour

    #region MSGameObject

    MSSkill[] m_skills;
    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();

        // initialize skill parameter
        m_skills = GetComponentsInChildren<MSSkill>();
        SetSkillDamage(GameObjectData.Damage);

        // Pass weapon reload icon to weapon
        WeaponReloadIcon cacheIcon = GetComponentInChildren<WeaponReloadIcon>();
        if (cacheIcon != null)
        {
            // A single weapon gets the icon as it is; with several weapons, each gets the same
            // icon and the icon object is hidden.
            if (Weapons.Length == 1)
            {
                Weapons[0].HUD = cacheIcon;
            }
            else
            {
                for (int i = 0; i < Weapons.Length; i++)
                {
                    Weapons[i].HUD = cacheIcon;
                    cacheIcon.gameObject.SetActive(false);
                }
            }
        }

        //强化特效
        for (int i = 0; i < _transcendenceEffect.Length; i++)
        {
            _transcendenceEffect[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the skill damage.
    /// </summary>
    private void SetSkillDamage(int damage)
    {
        if (m_skills != null)
        {
            foreach (MSSkill skill in m_skills)
            {
                skill.InitSkill(GameObjectData);
            }
        }
    }
    #endregion MSGameObject
    [SerializeField]
    private GameObject[] _transcendenceEffect;
    public void SetEnchant(int enchant)
    {
        for (int i = 0; i < _transcendenceEffect.Length; i++)
        {
            _transcendenceEffect[i].gameObject.SetActive(false);
        }
        // Effects start at enchant 6: enchant 6 shows index 0, enchant 8 shows index 2, and
        // anything below 6 shows none after all are hidden.
        int level = enchant - 5 - 1;
        if (level < 0)
        {
            return;
        }
        // Unity's bool conversion skips a missing or destroyed entry.
        if (_transcendenceEffect[level])
        {
            _transcendenceEffect[level].gameObject.SetActive(true);
        }
    }

    #region Upper Animation
    private readonly List<SkeletonAnimation> m_upperModelList =
        new List<SkeletonAnimation>();

    public bool IsUpperModel
    {
        get
        {
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                return true;
            }
            return false;
        }
    }

    public SkeletonAnimation UpperModel
    {
        get
        {
            if (m_upperModelList.Count <= 0)
            {
                InitializeUppers();
            }
            // Returns null when no child is tagged UpperModel, which IsUpperModel and
            // ChangeAnimation both check.
            if (m_upperModelList.Count <= 0)
            {
                return null;
            }
            return m_upperModelList[0];
        }
    }

    public List<SkeletonAnimation> UpperModelList
    {
        get
        {
            if (m_upperModelList.Count <= 0)
            {
                InitializeUppers();
            }
            return m_upperModelList;
        }
    }

    public void UpperClear()
    {
        for (int i = 0; i < m_upperModelList.Count; ++i)
        {
            if (m_upperModelList[i] != null)
            {
                m_upperModelList[i].Clear();
            }
        }
        m_upperModelList.Clear();
    }

    private void InitializeUppers()
    {
        SkeletonAnimation[] skeletonAnis = GetComponentsInChildren<SkeletonAnimation>();
        for (int i = 0; i < skeletonAnis.Length; ++i)
        {
            if (skeletonAnis[i].CompareTag("UpperModel"))
            {
                // Each match is inserted at the front, so the last UpperModel found becomes the
                // reference model.
                m_upperModelList.Insert(0, skeletonAnis[i]);
                skeletonAnis[i].Initialize();
            }
        }
    }

    public bool ChangeAnimation(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false)
    {
        if (UpperModel == null)
        {
            return false;
        }
        if (_aniName == null)
        {
            return false;
        }
        // Unless forced, a request for the animation the reference model is already playing
        // returns false without restarting it.
        if (!_forcePlay)
        {
            if (UpperModel.animationName == _aniName)
            {
                return false;
            }
        }
        for (int i = 0; i < UpperModelList.Count; ++i)
        {
            // The animation is set on the given track of every upper model so they stay in step.
            UpperModelList[i].state.SetAnimation(trackIndex, _aniName, _loop);
        }

        return true;
    }
    #endregion Upper Animation
}
