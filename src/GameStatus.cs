/*
 * Singleton holding in-game settings and the random rolls for damage, criticals and debuffs. Init
 * reads four formula parameters from Lua constants, and two of them feed IsNewCriticalAttack.
 * TimeScale reads as zero while paused, and Hero is looked up lazily from the owned hero info.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GameStatus : GUnitySingleton<GameStatus>
{
    public enum InGameProgress
    {
        None,
        IsLoading,
        IsPlaying,
        IsPaused,
    }

    public const int HeroStepAdd = 5;
    public const int WeaponStepAdd = 5;
    public const float SlugEnchantPercentage = 1000f;

    private MSHeroInfo _hero = null;

    public bool IsStartGamePlayState = false;

    private InGameProgress _inGameProgress = InGameProgress.None;

    private int m_criticalAttackParm1 = 0;
    private int m_criticalAttackParm2 = 0;
    private int m_attackParm1 = 0;
    private int m_attackParm2 = 0;

    public float GlobalCoolTime = 2f;
    public int MaxDefencePercent = 100;
    public float MaxDefencePoint = 2436f;
    public float DefencePointPercent = 0.039f;
    public float BossModeAttackDamagePercent = 1f;
    public int BossHP = 10000;

    private readonly System.Random _criticalRandom = new System.Random();
    private readonly int[] _criticalDistinct = new int[10];

    public float _timeScale = 1f;

    public bool IsPVPMode { get { return false; } }

    public float TimeScale
    {
        // Pausing forces zero without overwriting _timeScale, so the stored scale returns on
        // resume.
        get { return CurInGameProgress == InGameProgress.IsPaused ? 0f : _timeScale; }
        set { _timeScale = value; }
    }

    public bool IsSemiAutoEnabled { get; set; }

    public bool IsSlugAutoEnabled { get; set; }

    public InGameProgress CurInGameProgress
    {
        get { return _inGameProgress; }
        set { _inGameProgress = value; }
    }

    public MSHeroInfo Hero
    {
        get
        {
            // A null lookup is not cached, so it is retried on the next access.
            if (_hero == null)
            {
                BagHeroInfo heroInfo = GoodsInfo.GoodsInfoManager.GetInstance.GetMyHeroInfo();
                if (heroInfo != null)
                {
                    _hero = MSHeroDataTable.GetMSHeroInfoByID(heroInfo.configId);
                }
            }

            return _hero;
        }
    }

    public int AttackParm1 { get { return m_attackParm1; } }

    public int AttackParm2 { get { return m_attackParm2; } }

    protected override void Init()
    {
        base.Init();

        // Each call's first result must be a table with a numeric "value"; otherwise the cast or
        // int.Parse fails and Init throws.
        LuaTable attackTable1 = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", "hurt_formula1")[0] as LuaTable;
        m_attackParm1 = int.Parse(attackTable1["value"].ToString());

        LuaTable attackTable2 = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", "hurt_formula2")[0] as LuaTable;
        m_attackParm2 = int.Parse(attackTable2["value"].ToString());

        LuaTable criticalTable1 = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", "cri_formula1")[0] as LuaTable;
        m_criticalAttackParm1 = int.Parse(criticalTable1["value"].ToString());

        LuaTable criticalTable2 = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", "cri_formula2")[0] as LuaTable;
        m_criticalAttackParm2 = int.Parse(criticalTable2["value"].ToString());
    }

    public float GetDamage(float damage, int minPercent, int maxPercent)
    {
        int percent = minPercent;

        // System.Random.Next excludes its upper bound, so 90 and 110 give 90 to 109; damage 200 at
        // 95 gives 190. A minimum above the maximum throws.
        if (minPercent != maxPercent)
            percent = _criticalRandom.Next(minPercent, maxPercent);

        return percent * damage / 100f;
    }

    public bool IsCriticalAttack(float percent)
    {
        for (int i = 0; i < _criticalDistinct.Length; ++i)
        {
            _criticalDistinct[i] = _criticalRandom.Next(0, 1000);
        }

        // Picks one of the first nine rolls, each from 0 to 999; percent 25 sets the threshold at
        // 250, about a one in four chance.
        float pick = _criticalDistinct[_criticalRandom.Next(0, 9)];
        return percent * 10f > pick;
    }

    public bool IsNewCriticalAttack(float criticalDamage, int attackerLevel, int criticalChance)
    {
        double rate = criticalDamage / (attackerLevel * m_criticalAttackParm1 + m_criticalAttackParm2);
        int pick = _criticalRandom.Next(0, 9999);
        rate = Math.Round(rate, 4);

        // Example: criticalDamage 300, level 10 and parameters 100 and 1000 give a rate of 0.15,
        // or 1500; criticalChance 5 adds 500, so the roll succeeds when pick is below 2000.
        return rate * 10000d + criticalChance / 100f * 10000f > pick;
    }

    public bool EnableDebuff(int percent)
    {
        for (int i = 0; i < _criticalDistinct.Length; ++i)
        {
            _criticalDistinct[i] = _criticalRandom.Next(0, 1000);
        }

        return percent * 10 > _criticalDistinct[_criticalRandom.Next(0, 9)];
    }

    public string GetStageNameByDialogueIndex2(int _dialougeIndex)
    {
        int stage = 0;
        string[] stageIndex = InstanceManager.GetInstance.GetStageIndex().Split('-');

        if (stageIndex[0].Contains("d"))
            return "요일미션";

        // Without exactly two parts, stage stays 0 and no chapter offset applies; a non-numeric
        // first part makes Convert.ToInt32 throw.
        if (stageIndex.Length == 2)
            stage = Convert.ToInt32(stageIndex[0]);

        int chapter = stage / 5;
        int remain = stage % 5;

        // Every fifth stage closes its chapter: stage 5 gives chapter 0 and stage 7 gives 1, so
        // dialogue 12 on stage 7 becomes 5012.
        if (remain == 0 && 0 < chapter)
            chapter--;

        _dialougeIndex += 5000 * chapter;

        DialogueInfo info = GameDataManager.GetInstance.GetDialogueInfo(_dialougeIndex);
        return info != null ? info.DialogueName : null;
    }
}
