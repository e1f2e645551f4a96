/*
 * Keeps one shared battle state that tracks combat units, runs skills against them and drives wave
 * spawning. Instance creates it on first use, and Init registers one handler per skill action ID;
 * Start then puts the main hero into play. Each registered unit sits in a per-faction list, in a
 * per-faction ID index and, when GetUnits has one for it, in a category list; AddUnit and
 * RemoveUnit update these together. HandleSkill picks targets directly or through GetAOETargets,
 * FillTargets and GetRangeTargets, then dispatches each skill action to its handler. Die moves
 * units into the corpse lists and Revive brings them back, while spawners keyed by sector and wave
 * release units through the Refresh methods.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class Battle
{
    #region fields

    private const int kBattleInterval = 10000;
    private const int kBattleGuildInterval = 1000;
    private const int kBattleEnergyInterval = 400;

    /// <summary>
    /// Created once, by the Instance getter, and reused afterwards.
    /// </summary>
    private static Battle instance;

    private MSTeamInfo teamInfoMine;
    private MSTeamInfo teamInfoEnemy;

    /// <summary>
    /// is_running and is_requested are set together by Start and Resume and cleared together by
    /// Stop and Pause; IsBusy reports true while either is set.
    /// </summary>
    private bool is_requested;
    private bool is_running;
    private bool is_replay;
    private bool is_first_start;

    /// <summary>
    /// While a slug is boarded, the hero is taken out of the faction and category lists by the
    /// CurSlug setter.
    /// </summary>
    private HeroObject mainHero;
    /// <summary>
    /// Category lists are filled by AddUnit through GetUnits. In the GamePVP state, heroes and
    /// slugs of FactionType.B go to the pvpEnemy lists instead of heros and slugs.
    /// </summary>
    private List<MSUnitObject> heros;
    private List<MSUnitObject> slugs;
    private List<MSUnitObject> pvpEnemyHeroes;
    private List<MSUnitObject> pvpEnemySlugs;
    /// <summary>
    /// Holds Monster units of FactionType.B; Monster units of FactionType.A go to assistants.
    /// </summary>
    private List<MSUnitObject> monsters;
    private List<MSUnitObject> assistants;
    private List<MSUnitObject> npcs;
    /// <summary>
    /// Dead units moved here by Die, indexed by unit ID in corpseIndexes so that a unit is stored
    /// at most once; Revive takes them out again.
    /// </summary>
    private List<MSUnitObject> corpses;
    private Dictionary<int, MSUnitObject> corpseIndexes;
    /// <summary>
    /// Init creates keys only for FactionType.A and FactionType.B, so AddUnit ignores units of any
    /// other faction.
    /// </summary>
    private Dictionary<FactionType, List<MSUnitObject>> units;
    private Dictionary<FactionType, Dictionary<int, MSUnitObject>> unitIndexes;
    private HashSet<int> limitRefreshUnitIDs;
    /// <summary>
    /// The boarded slug, or null; change it through CurSlug so that AI state and list membership
    /// follow.
    /// </summary>
    private SlugObject curSlug;
    /// <summary>
    /// StartSpawn enables the BehaviorTree component found on this object.
    /// </summary>
    private GameObject behaviorEnemySpawner;

    private string id;
    private string attacker_id;
    private string defender_id;
    private int defenderTeamLevel;
    private int exp;
    private int gotGoldTotal;
    private BattleState battle_state;
    private Dictionary<string, System.Object> battle_report;
    private Dictionary<string, int> resources;
    private bool can_update;
    private string replay_attacker_name;
    private int replayGotGoldTotal;
    private int replay_time;
    private int replay_winner;
    private List<MSUnitObject> globalBosses;
    private long client_timestamp_start;

    /// <summary>
    /// Error is also the value Clear restores.
    /// </summary>
    private BattleState readyBattleState = BattleState.Error;
    /// <summary>
    /// Clear resets this to 1 through the SectorID property before dropping the handlers, so
    /// subscribers still receive that reset.
    /// </summary>
    private int sectorID = 1;
    private List<MSUnitObject> readySlugs = new List<MSUnitObject>();
    /// <summary>
    /// Keyed by wave ID; a newly added spawner replaces any earlier one with the same wave ID.
    /// </summary>
    private Dictionary<int, AISpawner> aiAssistantSpawners = new Dictionary<int, AISpawner>();
    /// <summary>
    /// Keyed by sector ID, then by wave ID; the first spawner stored for a sector and wave pair is
    /// kept.
    /// </summary>
    private Dictionary<int, Dictionary<int, AISpawner>> aiSpawners = new Dictionary<int, Dictionary<int, AISpawner>>();
    public Dictionary<int, MSUnitObject> aiNoSpawners = new Dictionary<int, MSUnitObject>();
    private BattleType battle_type = BattleType.Max;
    private int attackerTeamLevel = 1;
    private Dictionary<int, int> hurts = new Dictionary<int, int>();
    private Dictionary<int, int> dead_armys_this_time = new Dictionary<int, int>();
    private Dictionary<int, int> hurtTargets = new Dictionary<int, int>();
    /// <summary>
    /// Filled once in Init. HandleSkillAction looks handlers up here by SkillActionID.
    /// </summary>
    private Dictionary<SkillActionID, SkillActionFunc> skillActionFuncs = new Dictionary<SkillActionID, SkillActionFunc>();

    #endregion fields

    #region surface properties

    /// <summary>
    /// Raised only by the SectorID setter, and only when the value actually changes; Clear removes
    /// every handler.
    /// </summary>
    public event SectorChange OnSectorChange;

    public SlugObject CurSlug
    {
        get { return curSlug; }
        set
        {
            // The bullet count shown in Lua is reset to 0 first. Only leaving a slug sends a real
            // count afterwards, taken from the hero's current main skill.
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "WeaponBulletNumChange", 0);

            // A null value means leaving the slug: the slug stops and leaves the lists, and the
            // hero restarts and rejoins them. With no slug boarded, only the 0 broadcast happens.
            if (value == null)
            {
                if (curSlug != null)
                {
                    curSlug.StopAI();
                    RemoveUnit(curSlug);

                    MainHero.StartAI();
                    AddUnit(MainHero);

                    LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "WeaponBulletNumChange", MainHero.GetSkill(MainHero.HeroInfo.CurMainSkillID).CurAmmo);
                }
            }
            else
            {
                if (curSlug != null)
                {
                    MainHero.StopAI();

                    // List.Remove and Dictionary.Remove just return false for a missing entry, so
                    // removing a hero that earlier boarding already removed has no effect.
                    RemoveUnit(MainHero);
                    // disappear, don't dead

                    if (curSlug.GetInstanceID() != value.GetInstanceID())
                    {
                        curSlug.StopAI();
                        RemoveUnit(curSlug);

                        value.StartAI();
                        AddUnit(value);
                    }
                }
                else
                {
                    // First boarding: the hero leaves the faction and category lists, so target
                    // searches stop finding it, and the slug joins in its place.
                    RemoveUnit(MainHero);

                    value.StartAI();
                    AddUnit(value);
                }
            }

            // The field changes last, so every branch above compares the new value against the
            // previous slug.
            curSlug = value;
        }
    }

    public MSUnitObject CurController
    {
        get
        {
            // The hero counts as the controller only while its GameObject is active; otherwise the
            // boarded slug is returned, which may be null.
            if (mainHero != null && mainHero.gameObject.activeSelf)
            {
                return mainHero;
            }

            return curSlug;
        }
    }

    public static Battle Instance
    {
        get
        {
            // Lazy creation: Init runs exactly once, right after the first construction.
            if (instance == null)
            {
                instance = new Battle();
                instance.Init();
            }

            return instance;
        }
    }

    public HeroObject MainHero
    {
        get { return mainHero; }
        set { mainHero = value; }
    }

    public List<MSUnitObject> ReadySlugs
    {
        get { return readySlugs; }
    }

    public GameObject BehaviorEnemySpawner
    {
        get { return behaviorEnemySpawner; }
        set { behaviorEnemySpawner = value; }
    }

    public BattleState ReadyBattleState
    {
        get { return readyBattleState; }
        set { readyBattleState = value; }
    }

    public int SectorID
    {
        get { return sectorID; }
        set
        {
            // The event fires before the field is updated, so a handler that reads SectorID still
            // sees the old sector.
            if (sectorID != value)
            {
                if (OnSectorChange != null)
                {
                    OnSectorChange();
                }
            }
            sectorID = value;
        }
    }

    public HashSet<int> LimitRefreshUnitIDs
    {
        get { return limitRefreshUnitIDs; }
    }

    public List<MSUnitObject> Slugs
    {
        get { return slugs; }
        set { slugs = value; }
    }

    public bool IsRunning
    {
        get { return is_running == true; }
    }

    #endregion surface properties


    #region life state

    /// <summary>
    /// Builds every container; units and unitIndexes get exactly two faction keys, which AddUnit,
    /// GetAOETargets and Clear all rely on.
    /// </summary>
    bool Init()
    {
        heros = new List<MSUnitObject>();
        slugs = new List<MSUnitObject>();
        pvpEnemyHeroes = new List<MSUnitObject>();
        pvpEnemySlugs = new List<MSUnitObject>();
        assistants = new List<MSUnitObject>();
        monsters = new List<MSUnitObject>();
        npcs = new List<MSUnitObject>();
        globalBosses = new List<MSUnitObject>();

        corpses = new List<MSUnitObject>();
        corpseIndexes = new Dictionary<int, MSUnitObject>();

        units = new Dictionary<FactionType, List<MSUnitObject>>();
        units.Add(FactionType.A, new List<MSUnitObject>());
        units.Add(FactionType.B, new List<MSUnitObject>());

        unitIndexes = new Dictionary<FactionType, Dictionary<int, MSUnitObject>>();
        unitIndexes.Add(FactionType.A, new Dictionary<int, MSUnitObject>());
        unitIndexes.Add(FactionType.B, new Dictionary<int, MSUnitObject>());

        limitRefreshUnitIDs = new HashSet<int>();

		// Dictionary.Add throws on a repeated key, so these registrations work only once per
		// instance; the Instance getter calls Init just at creation.
		skillActionFuncs.Add(SkillActionID.HP, SkillFuncHP);
		skillActionFuncs.Add(SkillActionID.AddBuff, SkillFuncAddBuff);
		skillActionFuncs.Add(SkillActionID.RemoveBuff, SkillFuncRemoveBuff);
		skillActionFuncs.Add(SkillActionID.BeatBack, SkillFuncBeatBack);
		skillActionFuncs.Add(SkillActionID.Hate, SkillFuncHate);
		skillActionFuncs.Add(SkillActionID.AddScore, SkillFuncAddScore);
		skillActionFuncs.Add(SkillActionID.AddBombNum, SkillFuncAddBombNum);
        skillActionFuncs.Add(SkillActionID.TriggerSkill, SkillFuncTriggerSkill);
		skillActionFuncs.Add(SkillActionID.Jump, SkillFuncJump);
		skillActionFuncs.Add(SkillActionID.Summon, SkillFuncSummon);
		skillActionFuncs.Add(SkillActionID.Suicide, SkillFuncSuicide);

        return true;
    }

    public void Exit()
    {
        // Stop runs before Clear so that units still in the lists get their Exit calls before
        // those lists are emptied.
        Stop();
        Clear();

        // not care, for unity quit        
        globalBosses = null;
    }

    private void Stop()
    {
        // Exit is called on the category lists, ready slugs and corpses only while running; the
        // flags below are cleared either way. After Pause, is_running is already false, so this
        // loop is skipped.
        if (is_running == true)
        {
            for (int i = 0; i < heros.Count; ++i)
            {
                heros[i].Exit();
            }

            for (int i = 0; i < readySlugs.Count; ++i)
            {
                readySlugs[i].Exit();
            }

            for (int i = 0; i < slugs.Count; ++i)
            {
                slugs[i].Exit();
            }

            for (int i = 0; i < pvpEnemyHeroes.Count; ++i)
            {
                pvpEnemyHeroes[i].Exit();
            }

            for (int i = 0; i < pvpEnemySlugs.Count; ++i)
            {
                pvpEnemySlugs[i].Exit();
            }

            for (int i = 0; i < monsters.Count; ++i)
            {
                monsters[i].Exit();
            }

            for (int i = 0; i < assistants.Count; ++i)
            {
                assistants[i].Exit();
            }

            for (int i = 0; i < npcs.Count; ++i)
            {
                npcs[i].Exit();
            }

            for (int i = 0; i < corpses.Count; ++i)
            {
                corpses[i].Exit();
            }
        }

        is_running = false;
        is_requested = false;
    }

    public void StopTimer()
    {
    }

    public void Clear()
    {
        // Clears the lists without calling Exit on any unit; that is Stop's job, which is why Exit
        // and FinishBattle call Stop first.
        unitIndexes[FactionType.A].Clear();
        unitIndexes[FactionType.B].Clear();

        units[FactionType.A].Clear();
        units[FactionType.B].Clear();

        MainHero = null;
        // The field is set directly, not through CurSlug, so no AI stop, list change or Lua
        // broadcast happens here.
        curSlug = null;

        ClearUnits(heros);
        ClearUnits(readySlugs);
        ClearUnits(slugs);
        ClearUnits(pvpEnemyHeroes);
        ClearUnits(pvpEnemySlugs);
        ClearUnits(assistants);
        ClearUnits(monsters);
        ClearUnits(npcs);

        corpses.Clear();
        corpseIndexes.Clear();

        globalBosses.Clear();

        // Each spawner gets its own Clear call before the maps that hold it are emptied.
        ClearAISpawners();

        LimitRefreshUnitIDs.Clear();
        SectorID = 1;

        exp = 0;

        hurts.Clear();
        hurtTargets.Clear();

        ReadyBattleState = BattleState.Error;

        OnSectorChange = null;
    }

    void ClearUnits(List<MSUnitObject> units)
    {
        units.Clear();
    }

    void ClearUnits(Dictionary<int, MSUnitObject> units)
    {
        units.Clear();
    }

    void ClearAISpawners()
    {
        // Assistant spawners are cleared first, then each sector's inner map, and finally the
        // outer map.
        foreach (AISpawner aiAssistantSpawner in aiAssistantSpawners.Values)
        {
            aiAssistantSpawner.Clear();
        }
        aiAssistantSpawners.Clear();

        foreach (Dictionary<int, AISpawner> aiSpawner in aiSpawners.Values)
        {
            foreach (AISpawner aiSpawnerItem in aiSpawner.Values)
            {
                aiSpawnerItem.Clear();
            }
            aiSpawner.Clear();
        }
        aiSpawners.Clear();
    }

    public void ClearJsonContainers()
    {
    }

    public void Start()
    {
        if (is_running == true)
            return;

        // AddUnit skips an ID already indexed under the hero's faction, so a hero added earlier is
        // not listed twice.
        AddUnit(MainHero);

        // A full, blocking garbage collection runs once per start, before the running flags are
        // set.
        System.GC.Collect();

        is_running = true;
        is_first_start = true;
        is_requested = true;
    }

    public bool Reinit(Dictionary<string, System.Object> json)
    {
        Clear();

        return true;
    }

    #endregion life state

    #region targets

    //targets belonging to caster's enemy
    /// <summary>
    /// 区分ai与主英雄阵营的时候用到了，可以被优化。改成提前放好
    /// </summary>
    public List<MSUnitObject> GetEnemyTargets(MSUnitObject caster)
    {
        // The returned list is the live faction list, not a copy, so any change a caller makes to
        // it changes the battle state.
        if (units.ContainsKey(caster.FactionType))
        {
            return units[GetEnemyFaction(caster.FactionType)];
        }

        return null;
    }

    public List<MSUnitObject> GetAOETargets(MSUnitObject caster, SkillAction skillAction, Vector3 pos)
    {
        // Uses the action's target type together with the owning skill's base range.
        return GetAOETargets(caster, skillAction.Res.targetType, pos, skillAction.Skill.GetBaseRange());
    }

    public List<MSUnitObject> GetAOETargets(MSUnitObject caster, TargetType targetType, Vector3 pos, int[] ranges)
    {
        // Candidates are gathered into a fresh list, filtered by sector in FillTargets, and then
        // by shape and screen visibility in GetRangeTargets.
        List<MSUnitObject> excludeTargets = new List<MSUnitObject>();
        List<MSUnitObject> factionTargets;
        List<MSUnitObject> otherFactionTargets;

        factionTargets = units[caster.FactionType];
        otherFactionTargets = units[GetEnemyFaction(caster.FactionType)];

        if (targetType == TargetType.Self)
        {
            FillTargets(excludeTargets, factionTargets);
        }
        else if (targetType == TargetType.Enemy)
        {
            FillTargets(excludeTargets, otherFactionTargets);
        }
        else if ((((int)targetType) & ((int)TargetType.Model)) > 0)
        {
            if ((targetType & TargetType.NPC) > 0)
            {
                FillTargets(excludeTargets, npcs);
            }
        }

        return GetRangeTargets(caster, excludeTargets, pos, ranges);
    }

    private void FillTargets(List<MSUnitObject> targets, List<MSUnitObject> units)
    {
        // Keeps units with SectorID -1 and units in the current or previous sector. Example: with
        // SectorID 3, units in sectors 3, 2 and -1 are kept, and units in 1 or 4 are skipped.
        for (int i = 0; i < units.Count; ++i)
        {
            if (units[i].SectorID == -1) //no sector
            {
                targets.Add(units[i]);
            }
            else if (units[i].SectorID == SectorID)
            {
                targets.Add(units[i]);
            }
            else if (units[i].SectorID == SectorID - 1)
            {
                targets.Add(units[i]);
            }
        }
    }

    public List<MSUnitObject> GetRangeTargets(MSUnitObject caster, List<MSUnitObject> targets, Vector3 pos, int[] range)
    {
        Transform ft = caster.SkillDirection;

        // The facing angle comes from the skill-direction transform's world z rotation, which
        // already points left for a unit facing left.
        int direction = Mathf.RoundToInt(ft.eulerAngles.z) % 360;

        List<MSUnitObject> rangeTargets = new List<MSUnitObject>();

        // A null or empty range, or a radius of 0 or less, yields an empty list rather than an
        // error.
        if (range == null || range.Length == 0)
        {
            return rangeTargets;
        }

        if (range[0] <= 0)
        {
            return rangeTargets;
        }

        // range[0] is always the radius; any further values are angles in degrees.
        int radius = range[0];
        int angle1 = 0;
        int angle2 = 0;

        switch (range.Length)
        {
            // One value gives a full circle. With two values, the sector runs from 0 to the given
            // angle.
            case 1:
                angle1 = 0;
                angle2 = 360;
                break;
            case 2:
                angle1 = 0;
                angle2 = range[1];
                break; ;
            // Three values give an explicit start and end. With four or more values both angles
            // stay 0, which the loop below treats as a full circle.
            case 3:
                angle1 = range[1];
                angle2 = range[2];
                break;
        }

        if (caster.CurDirection.HasValue(MSDirection.Left))
        {
            // 水平反射一次: facing left, the sector opens the other way from the facing.
            int start = angle1;
            // Example: angles 0 and 90 become 270 and 360, and angles 30 and 60 become 300 and
            // 330.
            angle1 = 360 - angle2;
            angle2 = 360 - start;
        }
        // A sector that crosses 360 is split in two. Example: direction 300 with angles 0 and 90
        // gives 300..360 and 0..30.
        int span = Math.Abs(angle2 - angle1);
        // The double modulo keeps the start in 0..359 even when the sum is negative. Example:
        // start 270 with direction 180 gives 450 % 360 = 90, and with a span of 90 the end is 180.
        angle1 = ((Math.Min(angle1, angle2) + direction) % 360 + 360) % 360;
        angle2 = angle1 + span;

        int min = angle1;
        // max is capped at 360; any part beyond that is tested separately below as a sector from
        // 0.
        int max = Math.Min(angle2, 360);

        for (int i = 0; i < targets.Count; ++i)
        {
            // Equal bounds, or a span of 359 or more, count as a full circle. Example: 0 and 360
            // span the whole circle.
            if (span == 0 || span >= 359)
            {
                // Hit tests are centred on pos, not on the caster, and in both branches targets
                // off screen are dropped.
                if (targets[i].IsHit(pos, radius) && MSUtil.IsInScreen(targets[i].transform.position))
                {
                    rangeTargets.Add(targets[i]);
                }
            }
            else
            {
                // A target inside either piece of a split sector counts once, because the two
                // tests are joined with a logical or.
                if ((targets[i].IsHitInSector(pos, radius, min, max) || (angle2 > 360 && targets[i].IsHitInSector(pos, radius, 0, angle2 - 360))) && MSUtil.IsInScreen(targets[i].transform.position))
                {
                    rangeTargets.Add(targets[i]);
                }
            }
        }

        return rangeTargets;
    }

    #endregion targets

    #region actions

    public Err HandleSkill(MSUnitObject caster, MSUnitObject target, Skill skill, Vector3 pos, Quaternion rot, Vector3 offset,
        bool isForceShowEffect = false, bool isHitBlock = false, float bulletWidth = 0f, float bulletHeight = 0f)
    {
        // Both early exits happen before any action runs, so a boarding target receives no effect
        // at all.
        if (skill == null)
        {
            return Err.NoSkill;
        }

        if (target != null)
        {
            if (target.Motion.IsBoarding)
            {
                return Err.TargetIsBoarding;
            }
        }

        // err is overwritten by each dispatched action, so only the result of the last target
        // handled is returned; when no target is found, Ok is returned.
        Err err = Err.Ok;
        Vector3 targetPos = pos + offset;
        List<MSUnitObject> targets = new List<MSUnitObject>();
        SkillAction skillAction = null;

        for (int i = 0; i < skill.Actions.Count; ++i)
        {
            skillAction = skill.Actions[i];
            targets.Clear();

            // The skill's base range is the same for every action. A null range leaves targets
            // empty, so only the forced effect can appear. Example: {0} with CurrTarget hits
            // caster.Target, while {200, 90} runs an AOE search with radius 200 and a 90 degree
            // sector.
            int[] range = skill.GetBaseRange();
            if (range != null)
            {
                if (range.Length == 1 && range[0] == 0)
                {
                    // TargetList uses only the first entry, and Self always yields the caster;
                    // modes not listed add no target.
                    switch (skill.Res.TargetMode)
                    {
                        case TargetMode.Collider:
                            if (target != null)
                            {
                                targets.Add(target);
                            }
                            break;
                        case TargetMode.TargetList:
                            if (caster.Targets.Count > 0)
                            {
                                targets.Add(caster.Targets[0]);
                            }
                            break;
                        case TargetMode.CurrTarget:
                            if (caster.Target != null)
                            {
                                targets.Add(caster.Target);
                            }
                            break;
                        case TargetMode.Self:
                            targets.Add(caster);
                            break;
                    }
                }
                else
                {
                    targets.AddRange(GetAOETargets(caster, skillAction, targetPos));
                }

            }

            if (targets.Count == 0)
            {
                // With no targets, an effect is shown only on request, placed by GetTargetPos
                // using the target that was passed in.
                if (isForceShowEffect)
                {
                    targetPos = GetTargetPos(target, skill, pos, offset);
                    skill.ShowTargetEffect(target, targetPos, rot, isHitBlock, bulletWidth, bulletHeight);
                }
            }
            else
            {
                MSUnitObject tmpTarget = null;
                // prevent npc killed bullet, target only one
                if (target == null || target.UnitType != UnitType.NPC)
                {
                    // The bullet effect is shown once per action at pos, not once per target.
                    if (skill.Res.BulletID != 0)
                    {
                        skill.ShowTargetEffect(target, pos, rot, isHitBlock, bulletWidth, bulletHeight);
                    }
                }

                for (int j = 0; j < targets.Count; ++j)
                {
                    tmpTarget = targets[j];

                    // The first NPC in the list is released and the loop ends, so any targets
                    // after it get no effect from this action.
                    if (tmpTarget.UnitType == UnitType.NPC)
                    {
                        ReleaseNPC(tmpTarget);
                        break;
                    }

                    // Times in the table are in milliseconds and are converted to seconds; for
                    // example, 500 becomes 0.5.
                    if (skill.ResTargetEffect != null && tmpTarget.UnitShow != null)
                    {
                        tmpTarget.UnitShow.Start(skill.ResTargetEffect.OwnerDyeingTime / 1000f, skill.ResTargetEffect.OwnerShakingTime / 1000f, skill.ResTargetEffect.OwnerShakingRange);
                    }

                    targetPos = GetTargetPos(tmpTarget, skill, pos, offset);
                    // The target is notified of the attack before the action itself is dispatched.
                    tmpTarget.OnAttack(caster, skill.Res);
                    if (skill.Res.AOETargetEffect > 0)
                    {
                        skill.ShowAOETargetEffect(tmpTarget, targetPos, rot, isHitBlock);
                    }

                    err = HandleSkillAction(caster, tmpTarget, skillAction, GetTargetPos(tmpTarget, skill, pos, offset));
                }
            }
        }

        return err;
    }

    public Err HandleSkillAction(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        // An ID without a registered handler returns NoSkillAction instead of throwing.
        if (!skillActionFuncs.ContainsKey(skillAction.ID))
        {
            return Err.NoSkillAction;
        }

        return skillActionFuncs[skillAction.ID](caster, target, skillAction, pos);
    }

    Vector3 GetTargetPos(MSUnitObject target, Skill skill, Vector3 pos, Vector3 offset)
    {
        // Collider and Self offset the given pos; TargetList and CurrTarget offset the target's
        // own position, so the target must not be null. Example: pos (1,0,0), offset (0,2,0) with
        // Collider gives (1,2,0). Other modes return pos unchanged.
        switch (skill.Res.TargetMode)
        {
            case TargetMode.Collider:
            case TargetMode.Self:
                pos += offset;
                break;
            case TargetMode.TargetList:
            case TargetMode.CurrTarget:
                pos = target.transform.position + offset;
                break;
        }

        return pos;
    }

    public Dictionary<string, System.Object> GetSyncBattle()
    {
        return null;
    }

    public void SyncBattle()
    {
    }

    public void SyncBattleGuild()
    {
    }

    public Dictionary<string, System.Object> CreateGetAward(string attr_name, string resource_name)
    {
        return null;
    }

    public Dictionary<string, System.Object> SyncRob()
    {
        return null;
    }

    public Dictionary<string, System.Object> SyncHurt()
    {
        return null;
    }

    public Dictionary<string, System.Object> GetSyncBattleGuild()
    {
        return null;
    }

    public Dictionary<string, System.Object> SyncDropGuild()
    {
        return null;
    }

    public Dictionary<string, System.Object> SyncHurtGuild()
    {
        return null;
    }

    // call me, when sync action finish
    public void OnRespSyncBattle(Dictionary<string, System.Object> json, System.Object jparam)
    {
        UpdateSyncInfo(json);
    }

    public void OnRespSyncBattleGuild(Dictionary<string, System.Object> json, System.Object jparam)
    {
        UpdateSyncInfo(json);
    }

    public void UpdateSyncInfo(Dictionary<string, System.Object> json)
    {
    }

    // call me, when last action
    public void OnRespFinishBattle(Dictionary<string, System.Object> json, System.Object jparam)
    {
    }

    // ================================================================
    //        things below is called mainly from behavior design
    // ================================================================

    public bool CheckAliveAiObjects(int ai_index, uint state_id, bool is_only_in_battle = false)
    {
        return true;
    }

    public bool CheckRemainHeros()
    {
        return true;
    }

    public bool CreateArmy(int figure_base_id, Vector2 pos, int create_count = 1)
    {
        return true;
    }

    public void SetGotAwardTotal(string attr_name, int value)
    {
    }

    public void OnGotAward(int building_id, int building_type, string attr_name, float value)

    {
    }

    public Dictionary<int, int> GetDroppedAwards(string attr_name, string resource_name)
    {
        return new Dictionary<int, int>();
    }

    public void OnDamage(Damage damage)
    {
    }

    public void OnDie(MSUnitObject target)
    {
        //击杀怪物播报
        if (target.UnitType == UnitType.Monster && target.FactionType == FactionType.B)
        {
            // Only Monster units of FactionType.B reach this point; the same event name goes to
            // both the Lua view layer and GMessenger subscribers.
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "EnemyDie");
            GMessenger.Broadcast("EnemyDie");
        }
    }

    public void UpdateOnDieData(MSUnitInfo unitInfo)
    {
        CorrectAwards(unitInfo.ID);

        // The total builds up across deaths until Clear resets it to 0.
        exp += unitInfo.GetBaseExp();
    }

    public void CorrectAwards(int building_id)
    {
    }

    public bool IsWon()
    {
        if (battle_type == BattleType.Guild)
        {
            return true;
        }

        return true;
    }

    public void FinishBattle(int stateValue)
    {
        var state = (BattleState)stateValue;

        // Same order as Exit: units get their Exit calls while they are still listed, and only
        // then are the lists emptied.
        Stop();
        Clear();
    }

    public void RequestFinishBattle()
    {
    }

    public MSUnitObject GetUnit(int id)
    {
        // Searches each faction's index and returns the first match. Dead units have left the
        // indexes, so GetCorpse is needed to find them.
        foreach (var pair in unitIndexes)
        {
            if (pair.Value.ContainsKey(id))
            {
                return pair.Value[id];
            }
        }

        return null;
    }

    public void AddUnit(MSUnitObject unit)
    {
        // Units of a faction without a key, such as Own, are ignored without error.
        if (!units.ContainsKey(unit.FactionType))
        {
            return;
        }

        if (!unitIndexes.ContainsKey(unit.FactionType))
        {
            return;
        }

        // A repeated ID is a no-op; this check also keeps the category list below free of repeats,
        // since that list is not checked itself.
        if (unitIndexes[unit.FactionType].ContainsKey(unit.ID))
        {
            return;
        }

        units[unit.FactionType].Add(unit);
        unitIndexes[unit.FactionType].Add(unit.ID, unit);

        // GetUnits returns null for unit types that have no category list; such units stay in the
        // faction list and the index only.
        List<MSUnitObject> classifiedUnits = GetUnits(unit.FactionType, unit.UnitType);

        if (classifiedUnits != null)
        {
            classifiedUnits.Add(unit);
        }
    }

    public void RemoveUnit(MSUnitObject unit)
    {
        // Each view is updated on its own and missing entries are ignored, so removing an
        // unregistered unit does nothing.
        if (units.ContainsKey(unit.FactionType))
        {
            units[unit.FactionType].Remove(unit);
        }

        if (unitIndexes.ContainsKey(unit.FactionType))
        {
            unitIndexes[unit.FactionType].Remove(unit.ID);
        }

        List<MSUnitObject> classifiedUnits = GetUnits(unit.FactionType, unit.UnitType);

        if (classifiedUnits != null)
        {
            classifiedUnits.Remove(unit);
        }
    }

    public void Die(MSUnitObject unit)
    {
        // The unit is taken out of the live lists but its HP is not touched here; Suicide sets HP
        // to 0 before calling this.
        unit.Motion.StopPush();
        unit.DeadTimestamp = Time.time;
        RemoveUnit(unit);

        // The ID check keeps a unit that dies twice from being stored as a corpse twice.
        if (!corpseIndexes.ContainsKey(unit.ID))
        {
            corpseIndexes.Add(unit.ID, unit);
            corpses.Add(unit);
        }
    }

    public void KilledAllEnemies()
    {
        for (int i = 0; i < monsters.Count; ++i)
        {
            if (monsters[i].IsDead)
                continue;

            // Only HP is set to 0 here; Die is not called by this loop.
            monsters[i].SetAttr(AttrID.Hp, 0);
        }
    }

    public void Suicide(MSUnitObject unit)
    {
        if (unit.IsDead)
            return;

        // HP is zeroed first, then Die moves the unit from the live lists to the corpses; a unit
        // that is already dead is left alone.
        unit.SetAttr(AttrID.Hp, 0);

        Die(unit);
    }

    public void Revive(MSUnitObject unit)
    {
        // Every revived unit is filed into the assistant spawner whose wave ID equals its own unit
        // ID, and that spawner is created if it is missing.
        AddAIAssistantSpawnerUnit(unit.ID, unit.ID, unit);

        // HP is restored to the maximum only for a unit found among the corpses; the resets below
        // run in every case.
        if (corpseIndexes.ContainsKey(unit.ID))
        {
            corpseIndexes.Remove(unit.ID);
            corpses.Remove(unit);
            unit.SetAttr(AttrID.Hp, unit.GetMaxHp());
        }

        unit.IsFirstSought = true;
        unit.BodyCollider.enabled = true;
        unit.Controller.UndoAction(StateID.Die);

        unit.SelectSkill(unit.GetMainSkill());

        if (unit.UnitType == UnitType.Monster)
        {
            MonsterObject monster = unit as MonsterObject;
            monster.ChangeMainModel();
        }
        // The unit rejoins the lists last, after its state has been reset; AddUnit ignores it if
        // its ID is still indexed.
        Battle.Instance.AddUnit(unit);
    }

    public MSUnitObject GetCorpse(int id)
    {
        if (corpseIndexes.ContainsKey(id))
        {
            return corpseIndexes[id];
        }

        return null;
    }

    public List<MSUnitObject> GetUnits(FactionType factionType, UnitType unitType)
    {
        // Heroes and slugs are split by faction only in the GamePVP state; there, a faction other
        // than A or B gets null. Outside PvP both factions share heros and slugs. Monsters split
        // into assistants for A and monsters for B. The returned lists are live.
        switch (unitType)
        {
            case UnitType.Hero:
                {
                    if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
                    {
                        if (factionType == FactionType.A)
                        {
                            return heros;
                        }
                        else if (factionType == FactionType.B)
                        {
                            return pvpEnemyHeroes;
                        }
                    }
                    else
                    {
                        return heros;
                    }
                }
                break;
            case UnitType.Slug:
                {
                    if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
                    {
                        if (factionType == FactionType.A)
                        {
                            return slugs;
                        }
                        else if (factionType == FactionType.B)
                        {
                            return pvpEnemySlugs;
                        }
                    }
                    else
                    {
                        return slugs;
                    }
                }
                break;
            case UnitType.Monster:
                {
                    if (factionType == FactionType.A)
                    {
                        return assistants;
                    }
                    else if (factionType == FactionType.B)
                    {
                        return monsters;
                    }
                }
                break;
            case UnitType.NPC:
                {
                    return npcs;
                }
        }

        return null;
    }

    public void RemoveGlobalBoss(int id)
    {
    }

    #endregion actions

    #region skill actions

    /// <summary>
    /// Signature shared by every handler registered in Init; pos is the position worked out by
    /// HandleSkill for the current target.
    /// </summary>
    delegate Err SkillActionFunc(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos);

    public Err SkillFuncHP(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        if (target.IsDead)
        {
            return Err.TargetIsDead;
        }

        if (target.IsIgnoreHit)
        {
            return Err.Miss;
        }

        if (target.CompareTag("Object"))
        {
            return Err.Miss;
        }

        // The caster's unit info may be null when there is no caster. Dead targets, targets
        // ignoring hits and objects tagged "Object" return before any damage is calculated.
        Damage damage = new Damage();

        damage.Init(caster != null ? caster.GetUnitInfo() : null, target.GetUnitInfo());

        damage.Calc(skillAction);

        if (!damage.CheckHit())
        {
            return Err.Miss;
        }

        MaybeAIBeAttacked(caster, target);

        target.HandleDamage(caster != null ? caster : null, damage);

        return Err.Ok;
    }

    public Err SkillFuncAddBuff(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        // Random.Range with integers excludes the upper bound, so rd lies in 1..10000 and prob is
        // in ten-thousandths. Example: prob 2500 applies the buff 25% of the time, and 10000
        // always applies it.
        int rd = UnityEngine.Random.Range(1, 10001);
        if (rd > skillAction.Res.prob)
        {
            return Err.Miss;
        }

        // A buffLevel of -1 means the level of the owning skill is used instead.
        int level = skillAction.Res.buffLevel == -1 ? skillAction.Skill.Level : skillAction.Res.buffLevel;

        target.AddBuff(skillAction.Res.buffID, level, caster, false, skillAction);
        return Err.Ok;
    }

    public Err SkillFuncRemoveBuff(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        if (target.BuffList.Count == 0)
        {
            return Err.Miss;
        }

        // The action's buff must be dispellable. Then one target buff is removed: one with a
        // different ID but the same non-empty ConflictingName. Example: two such buffs give each a
        // 50% chance.
        ResBuff resBuff = BuffTable.Get(skillAction.Res.buffID);
        if (!resBuff.CanBeDispel)
        {
            return Err.Miss;
        }

        List<Buff> conflictBuffs = new List<Buff>();
        ResBuff resRTarget = null;
        for (int i = target.BuffList.Count - 1; i >= 0; i--)
        {
            resRTarget = target.BuffList[i].Res;
            if (target.BuffList[i].ID != resBuff.ID && resRTarget.ConflictingName != string.Empty && resRTarget.ConflictingName == resBuff.ConflictingName)
            {
                conflictBuffs.Add(target.BuffList[i]);
            }
        }

        if (conflictBuffs.Count == 0)
        {
            return Err.Miss;
        }

        // The integer Random.Range excludes its upper bound, so the index is always valid for the
        // list.
        Buff removeBuff = conflictBuffs[UnityEngine.Random.Range(0, conflictBuffs.Count)];
        removeBuff.Release(true);

        return Err.Ok;
    }

    public Err SkillFuncBeatBack(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        int dir = MSUtil.GetTargetDir(caster.transform.position, target.transform.position);

        // The lift defaults to 10 unless the table gives a positive OffSetY; the horizontal
        // distance comes straight from OffSetX.
        int y = 10;
        if (skillAction.Res.OffSetY > 0)
        {
            y = skillAction.Res.OffSetY;
        }

        // The target's Controller component is disabled before the jump starts, and the unit is
        // flagged as beaten back.
        target.Controller.enabled = false;
        target.Motion.FrontJump(y, dir, skillAction.Res.OffSetX);
        target.Motion.IsBeatBack = true;

        return Err.Ok;
    }

    public Err SkillFuncHate(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        return Err.Ok;
    }
    public Err SkillFuncAddScore(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        return Err.Ok;
    }

    public Err SkillFuncAddBombNum(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        // Only hero targets gain bomb ammo; any other target returns Err.System.
        HeroObject hero = target as HeroObject;
        if (hero != null)
        {
            hero.HeroInfo.GetAssistSkill().AddAmmo(skillAction.Res.addBombNum);

            return Err.Ok;
        }

        return Err.System;
    }

    public Err SkillFuncSummon(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        // Each pass revives and releases one wave of the assistant spawner keyed by assistantId.
        // If the caster stands exactly at the origin, the units keep their own positions, because
        // a zero position means that none was given.
        for (int i = 0; i < skillAction.Res.assistantNum; ++i)
        {
            instance.RefreshAssistantUnits(skillAction.Res.assistantId, caster.transform.position);
        }

        return Err.Ok;
    }

    public Err SkillFuncSuicide(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        // The caster is killed, not the target.
        Suicide(caster);

        return Err.Ok;
    }

    public Err SkillFuncTriggerSkill(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        Skill skill = caster.GetSkill(skillAction.Res.TriggerSkillID);

        // Facing left mirrors the horizontal offset. Example: pos.x 5 with OffSetX 2 gives 3 when
        // facing left and 7 when facing right.
        int direction = ((caster.CurDirection.HasValue(MSDirection.Left)) ? -1 : 1);

        Vector3 targetPos = new Vector3(pos.x + direction * skillAction.Res.OffSetX, pos.y + skillAction.Res.OffSetY, pos.z);

        return skill.Trigger(targetPos);
    }

    public Err SkillFuncJump(MSUnitObject caster, MSUnitObject target, SkillAction skillAction, Vector3 pos)
    {
        Vector2 speed = skillAction.Res.jumpSpeed;
        // A jump starts only from the ground, and JumpFinish marks the action finished on landing.
        // An airborne caster gets Ok with IsFinish left untouched.
        if (caster.Motion.IsGrounded)
        {
            caster.Motion.JumpFinish = delegate ()
            {
                skillAction.IsFinish = true;
            };
            caster.Controller.Jump(speed.x, speed.y);
        }

        return Err.Ok;
    }

    public void MaybeAIBeAttacked(MSUnitObject caster, MSUnitObject target)
    {
        if (caster == null)
        {
            return;
        }
    }
    #endregion skill actions

    #region battle replay

    public bool IsBusy()
    {
        return is_running || is_requested;
    }

    public void LoadReplayJson(Dictionary<string, System.Object> json)
    {
    }

    public long GetBattleElapsedTime()
    {
        return 0;
    }

    #endregion battle replay

    private void AddAIAssistantSpawner(AISpawner aiSpawner)
    {
        if (!aiAssistantSpawners.ContainsKey(aiSpawner.WaveID))
        {
            aiAssistantSpawners[aiSpawner.WaveID] = aiSpawner;
        }
        // This store runs whether or not the key exists, so a later spawner with the same wave ID
        // replaces the earlier one.
        aiAssistantSpawners[aiSpawner.WaveID] = aiSpawner;
    }

    private void AddAISpawner(AISpawner aiSpawner)
    {
        // An inner map is created per sector on first use. An existing entry for the same sector
        // and wave is kept, and the new spawner is not stored.
        if (!aiSpawners.ContainsKey(aiSpawner.SectorID))
        {
            aiSpawners[aiSpawner.SectorID] = new Dictionary<int, AISpawner>();
        }
        if (!aiSpawners[aiSpawner.SectorID].ContainsKey(aiSpawner.WaveID))
        {
            aiSpawners[aiSpawner.SectorID][aiSpawner.WaveID] = aiSpawner;
        }
    }

    public AISpawner GetAIAssistantSpawner(int waveID)
    {
        if (!aiAssistantSpawners.ContainsKey(waveID))
        {
            return null;
        }

        return aiAssistantSpawners[waveID];
    }

    public AISpawner GetAISpawner(int sectorID, int waveID)
    {
        if (!aiSpawners.ContainsKey(sectorID))
        {
            return null;
        }

        if (!aiSpawners[sectorID].ContainsKey(waveID))
        {
            return null;
        }

        return aiSpawners[sectorID][waveID];
    }

    public int GetRemainMonsterCount(int sectorID, int waveID)
    {
        AISpawner aiSpawner = GetAISpawner(sectorID, waveID);
        if (aiSpawner == null)
        {
            return 0;
        }

        // This counts the entries in the spawner's Monsters map, not the units held inside those
        // entries.
        return aiSpawner.Monsters.Count;
    }

    public void AddAIAssistantSpawnerUnit(int waveID, int unitTemplateID, MSUnitObject unit)
    {
        AISpawner aiSpawner = GetAIAssistantSpawner(waveID);
        if (aiSpawner == null)
        {
            aiSpawner = new AISpawner();
            // A spawner made here is stamped with the current sector, although assistant spawners
            // are looked up by wave ID alone.
            aiSpawner.Init(sectorID, waveID);
            AddAIAssistantSpawner(aiSpawner);
        }
        aiSpawner.Add(unitTemplateID, unit);
    }

    public void AddAISpawnerUnit(int sectorID, int waveID, int unitTemplateID, MSUnitObject unit)
    {
        // sectorID here is the parameter, which hides the current-sector field of the same name.
        AISpawner aiSpawner = GetAISpawner(sectorID, waveID);
        if (aiSpawner == null)
        {
            aiSpawner = new AISpawner();
            aiSpawner.Init(sectorID, waveID);
            AddAISpawner(aiSpawner);
        }
        aiSpawner.Add(unitTemplateID, unit);
    }

    public void StartSpawn()
    {
        if (BehaviorEnemySpawner == null)
        {
            return;
        }

        // If either the object or its BehaviorTree component is missing, the call returns without
        // doing anything.
        BehaviorTree behaviorTree = BehaviorEnemySpawner.GetComponent<BehaviorTree>();
        if (behaviorTree == null)
        {
            return;
        }

        behaviorTree.EnableBehavior();
    }

    readonly FactionType[] factionTypes = { FactionType.A, FactionType.B };

    public FactionType GetEnemyFaction(FactionType factionType)
    {
        // Own is its own enemy. A and B swap: A at index 0 gives B, and B at index 1 gives (1 + 1)
        // % 2 = 0, that is A. Any other value leaves index 0 and so yields B.
        if (factionType == FactionType.Own)
        {
            return factionType;
        }

        int index = 0;
        for (int i = 0; i < factionTypes.Length; ++i)
        {
            if (factionType == factionTypes[i])
            {
                index = i;
            }
        }

        return factionTypes[(index + 1) % 2];
    }

    public bool CanRefreshMonster(int sectorID, int waveID)
    {
        AISpawner aiSpawner = GetAISpawner(sectorID, waveID);
        if (aiSpawner == null)
        {
            return false;
        }

        // True as soon as any list inside the spawner still holds a unit.
        foreach (KeyValuePair<int, List<MSUnitObject>> kv in aiSpawner.Monsters)
        {
            if (kv.Value.Count > 0)
            {
                return true;
            }
        }

        return false;
    }

    public int RefreshAssistantUnits(int waveID, Vector3 pos = default(Vector3))
    {
        // A corpse whose unit ID equals waveID is revived first. Revive files it in the assistant
        // spawner under that same ID, so it joins that wave before PopWave runs.
        MSUnitObject corpse = GetCorpse(waveID);
        if (corpse != null)
        {
            Revive(corpse);
        }

        AISpawner aiSpawner = GetAIAssistantSpawner(waveID);
        if (aiSpawner == null)
        {
            return 0;
        }

        List<MSUnitObject> units = aiSpawner.PopWave();
        if (units.Count == 0)
        {
            return 0;
        }
        for (int i = 0; i < units.Count; ++i)
        {
            // The default zero position means no position was given, so units keep their spawn
            // placement.
            if (!MSUtil.VectorEqual(pos, Vector3.zero))
            {
                units[i].transform.position = pos;
            }
            RefreshAssistantUnit(units[i]);
        }

        return units.Count;
    }

    public int RefreshUnits(int sectorID, int waveID, Vector3 pos = default(Vector3))
    {
        AISpawner aiSpawner = GetAISpawner(sectorID, waveID);
        if (aiSpawner == null)
        {
            return 0;
        }

        // Returns how many units were released; 0 when the spawner is missing or the wave is
        // empty.
        List<MSUnitObject> units = aiSpawner.PopWave();
        if (units.Count == 0)
        {
            return 0;
        }

        for (int i = 0; i < units.Count; ++i)
        {
            if (!MSUtil.VectorEqual(pos, Vector3.zero))
            {
                units[i].transform.position = pos;
            }
            RefreshUnit(units[i]);
        }

        return units.Count;
    }

    void RefreshAssistantUnit(MSUnitObject unit)
    {
        AddUnit(unit);
        unit.gameObject.SetActive(true);

        // A Monster without a parachute starts its AI right away. Otherwise only its parent object
        // is activated, so the unit must have a parent transform.
        if (unit.UnitType == UnitType.Monster && !unit.HasParachute)
        {
            unit.StartAI();
        }
        else
        {
            unit.transform.parent.gameObject.SetActive(true);
        }
    }

    void RefreshUnit(MSUnitObject unit)
    {
        AddUnit(unit);
        unit.gameObject.SetActive(true);

        // Unlike assistant refreshes, wave units also have their skeleton animation enabled.
        MSUtil.EnableSkeletonAnimationNew(unit, true);

        if (unit.UnitType == UnitType.Monster && !unit.HasParachute)
        {
            unit.StartAI();
        }
        else
        {
            unit.transform.parent.gameObject.SetActive(true);
        }
    }

    public void RefreshItem(ItemObject itemObject)
    {
        // Items are never added to the unit lists; only their animation and AI are started.
        MSUtil.EnableSkeletonAnimationNew(itemObject, true);

        if (!itemObject.HasParachute)
        {
            itemObject.StartAI();
        }
    }

    public bool HasAliveMonster()
    {
        // Counts FactionType.B monsters that are still registered; Die removes them, so the count
        // drops as they die.
        return monsters.Count > 0;
    }

    public bool HasAnyMonster(int sectorID, int waveID)
    {
        // True while the spawner still holds monster entries or any registered monster remains.
        return GetRemainMonsterCount(sectorID, waveID) > 0 || HasAliveMonster();
    }

    public bool IsWaveClear(int sectorID, int waveID)
    {
        // Waves outside the current sector are never reported as clear.
        if (sectorID != SectorID)
        {
            return false;
        }

        if (GetRemainMonsterCount(sectorID, waveID) > 0)
        {
            return false;
        }

        List<MSUnitObject> units = GetUnits(FactionType.B, UnitType.Monster);
        MonsterObject monsterObject = null;

        // A registered monster counts toward this wave when it is in the given sector and its ID
        // equals waveID; any such monster that is not dead keeps the wave open.
        for (int i = 0; i < units.Count; ++i)
        {
            monsterObject = units[i] as MonsterObject;
            if (monsterObject == null)
            {
                continue;
            }

            if (monsterObject.SectorID != sectorID)
            {
                continue;
            }

            if (monsterObject.ID != waveID)
            {
                continue;
            }

            if (!monsterObject.IsDead)
            {
                return false;
            }
        }

        return true;
    }

    public bool IsFinished()
    {
        // Relies on the enum's order: every state declared after Recovering counts as finished.
        if ((int)battle_state > (int)BattleState.Recovering)
        {
            return true;
        }

        return false;
    }

    public bool CheckOutSideViewEnemyBySide(int _side)
    {
        if (monsters == null || monsters.Count == 0)
        {
            return false;
        }

        // True when at least one registered monster reports being outside the view on the given
        // side.
        List<MSUnitObject> viewMonsters = monsters.FindAll(rhs => rhs.IsEnemyOutSideViewBySide(_side));

        return viewMonsters.Count > 0;
    }

    public void ReSetTeamStatus()
    {
        // mainHero must be set. Dead members are revived with full HP; living ones only get their
        // own Clear call.
        if (mainHero.IsDead)
        {
            Revive(mainHero);
        }
        else
        {
            mainHero.Clear();
        }

        for (int i = 0; i < slugs.Count; ++i)
        {
            if (slugs[i].IsDead)
            {
                Revive(slugs[i]);
            }
            else
            {
                slugs[i].Clear();
            }
        }
    }

    public delegate void SectorChange();

    public bool ReleaseNPC(MSUnitObject target)
    {
        NPCObject npc = target as NPCObject;
        if (npc != null && !npc.HasReleased && npc.NeedRelease)
        {
            // Only the first qualifying hit broadcasts OnPrisonerReleased. A second hit before
            // HasReleased is set still removes the NPC and returns true, but sends no second
            // message.
            bool first = !npc.Releasing;
            npc.Releasing = true;
            instance.RemoveUnit(npc);
            if (first) GMessenger<int>.Broadcast("OnPrisonerReleased", npc.ID);

            return true;
        }

        return false;
    }

    public AISpawner GetCurSpawner(int curNum)
    {
        // The current sector field is combined with curNum as the wave ID.
        if (aiSpawners.ContainsKey(sectorID))
        {
            if (aiSpawners[sectorID].ContainsKey(curNum))
            {
                return aiSpawners[sectorID][curNum];
            }
            return null;
        }
        return null;
    }

    public List<MSUnitObject> GetCurSpawnerMonsters(int curNum)
    {
        AISpawner spawner = GetCurSpawner(curNum);
        if (spawner != null)
        {
            // Monsters is indexed by the current sector ID; a Dictionary indexer throws when that
            // key is absent.
            return spawner.Monsters[sectorID];
        }
        return null;
    }

    #region run or stop

    public void Pause()
    {
        // AI is stopped on every listed unit and corpse only while running; afterwards both flags
        // are cleared, which also makes a later Stop skip its Exit calls.
        if (is_running == true)
        {
            for (int i = 0; i < heros.Count; ++i)
            {
                heros[i].StopAI();
            }

            for (int i = 0; i < readySlugs.Count; ++i)
            {
                readySlugs[i].StopAI();
            }

            for (int i = 0; i < slugs.Count; ++i)
            {
                slugs[i].StopAI();
            }

            for (int i = 0; i < pvpEnemyHeroes.Count; ++i)
            {
                pvpEnemyHeroes[i].StopAI();
            }

            for (int i = 0; i < pvpEnemySlugs.Count; ++i)
            {
                pvpEnemySlugs[i].StopAI();
            }

            for (int i = 0; i < monsters.Count; ++i)
            {
                monsters[i].StopAI();
            }

            for (int i = 0; i < assistants.Count; ++i)
            {
                assistants[i].StopAI();
            }

            for (int i = 0; i < npcs.Count; ++i)
            {
                npcs[i].StopAI();
            }

            for (int i = 0; i < corpses.Count; ++i)
            {
                corpses[i].StopAI();
            }
        }

        is_running = false;
        is_requested = false;
    }

    public void Resume()
    {
        // Mirrors Pause: AI is restarted only when the battle was not running, and both flags are
        // set afterwards in either case.
        if (is_running == false)
        {
            for (int i = 0; i < heros.Count; ++i)
            {
                heros[i].StartAI();
            }

            for (int i = 0; i < readySlugs.Count; ++i)
            {
                readySlugs[i].StartAI();
            }

            for (int i = 0; i < slugs.Count; ++i)
            {
                slugs[i].StartAI();
            }

            for (int i = 0; i < pvpEnemyHeroes.Count; ++i)
            {
                pvpEnemyHeroes[i].StartAI();
            }

            for (int i = 0; i < pvpEnemySlugs.Count; ++i)
            {
                pvpEnemySlugs[i].StartAI();
            }

            for (int i = 0; i < monsters.Count; ++i)
            {
                monsters[i].StartAI();
            }

            for (int i = 0; i < assistants.Count; ++i)
            {
                assistants[i].StartAI();
            }

            for (int i = 0; i < npcs.Count; ++i)
            {
                npcs[i].StartAI();
            }

            for (int i = 0; i < corpses.Count; ++i)
            {
                corpses[i].StartAI();
            }
        }

        is_running = true;
        is_requested = true;
    }
    #endregion run or stop
}
