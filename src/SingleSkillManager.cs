/*
 * Skill manager for a single skill UI: skill, slug-change and slug-death events go to the SkillUI
 * on the same object and are rebroadcast as messages, while Fire always returns false. A static
 * cooldown list is shared by all instances: each skill is added once, the destruction of any
 * instance empties it, and Update recomputes each listed skill's CoolTimeProgress with the same
 * rule as MSSkill.UpdateFrame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SingleSkillManager : SkillManager
{
    private SkillUI _skill;
    
    static List<MSSkill> _skillCDUpdateList = new List<MSSkill>();

    protected override void Init()
    {
        base.Init();
        _skill = GetComponent<SkillUI>();
       
    }

    private void OnDestroy()
    {
        RemoveAllSkillCDUpdateList();
    }

    public override void AddSkill(int lineIndex, MSGameObject slugObject, MSSkill skill, bool isPlayer)
    {
        // Skills with a negative AttackType are neither added to the UI nor broadcast.
        if (skill.Property.AttackType < 0)
        {
            return;
        }

        _skill.AddSkill(skill);
        GMessenger<int, MSGameObject, MSSkill>.Broadcast("AddSkill", lineIndex, slugObject, skill);
    }

    public override void SlugChange(int lineIndex, MSGameObject slugGo, bool isPlayer)
    {
        _skill.SlugChange(slugGo);
        if (slugGo != null)
        {
            // Directings are set up on each new slug; a null slug only updates the UI and the
            // message.
            GUnitySingleton<DirectingManager>.instance.InitDirectings(slugGo.gameObject);
        }
        GMessenger<int, MSGameObject>.Broadcast("OnSlugChange", lineIndex, slugGo);
    }

    public override void SlugDied(int lineIndex, MSGameObject slugGo, bool isPlayer)
    {
        _skill.SlugDied(lineIndex, slugGo);
        GMessenger<int, MSGameObject>.Broadcast("OnSlugDied", lineIndex, slugGo);
    }

    public override bool Fire(int lineIndex, MSGameObject slugObject, int slotIndex, bool isPlayer)
    {
        return false;
    }

    public static void AddToSkillCDUpdateList(MSSkill skill)
    {
        if (!_skillCDUpdateList.Contains(skill))
        {
            _skillCDUpdateList.Add(skill);
        }
    }
    public static void RemoveAllSkillCDUpdateList()
    {
        _skillCDUpdateList.Clear();
    }

    public void Update()
    {
        for (int i = 0; i < _skillCDUpdateList.Count; i++)
        {
            // Null entries are skipped, not removed.
            if (_skillCDUpdateList[i] != null)
            {
                if (_skillCDUpdateList[i].CoolTimeFactor.factor >= 1)
                {
                    _skillCDUpdateList[i].CoolTimeProgress = 0;
                }
                else if (_skillCDUpdateList[i].CoolTimeFactor.factor > 0.0f)
                {
                    _skillCDUpdateList[i].CoolTimeProgress = (1 - _skillCDUpdateList[i].CoolTimeFactor.factor) * _skillCDUpdateList[i].CoolTime;
                }
            }

        }

    }
}
