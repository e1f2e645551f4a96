/*
 * Lazily created singleton that sums damage, defence and HP percentage bonuses from four kinds of
 * slug set effect: grade, attack type, golden and set type. There are three update paths: one for
 * a normal team index, one for the player's PVP team and one for the PVP enemy team. Each path
 * resets its totals, runs the four effects in order and adds each effect's out values. The two PVP
 * paths feed slug IDs to the effects through callbacks into PvpInfoManager. The m_isPvp flag, set
 * by the two player paths, decides whether the count maps and applied-set lists come from the
 * normal or the PVP effects.
 */
using System.Collections.Generic;
using SetEffect;

// 슬러그 세트 효과를 관리하는 매니져.
public class SlugSetEffectManager
{
    /// <summary>
    /// Private, so Instance is the only way to create the manager; the totals start at zero.
    /// </summary>
    private SlugSetEffectManager()
    {
        Clear();
    }
    
    public float TotalDamageIncreasePercent     { get ; private set; }
    public float TotalDefenceIncreasePercent    { get ; private set; }
    public float TotalHPIncreasePercent         { get ; private set; }

    public float PvpEnemyTotalDamageIncreasePercent  { get; private set; }
    public float PvpEnemyTotalDefenceIncreasePercent { get; private set; }
    public float PvpEnemyTotalHPIncreasePercent      { get; private set; }

    /// <summary>
    /// These pick the PVP or the normal effect according to the last player update. Golden and set
    /// type effects expose only applied ID lists here.
    /// </summary>
    public Dictionary<int, int> SlugGrade_CountMap              { get { return m_isPvp? m_pvpSlugGradeSetEffect.Result : m_slugGradeSetEffect.Result; } }
    public Dictionary<int, int> SlugAttackType_CountMap         { get { return m_isPvp ? m_pvpSlugAttackTypeSetEffect.Result : m_slugAttackTypeSetEffect.Result; } }

    public List<int> AppliedSlugGradeSetEffectList      { get { return m_isPvp? m_pvpSlugGradeSetEffect.AppliedSlugSetIDList : m_slugGradeSetEffect.AppliedSlugSetIDList; } }
    public List<int> AppliedSlugAttackTypeSetEffectList { get { return m_isPvp ? m_pvpSlugAttackTypeSetEffect.AppliedSlugSetIDList : m_slugAttackTypeSetEffect.AppliedSlugSetIDList; } }
    public List<int> AppliedGoldenSlugSetEffectList     { get { return m_isPvp ? m_pvpGoldenSlugSetEffect.AppliedSlugSetIDList : m_goldenSlugSetEffect.AppliedSlugSetIDList; } }
    public List<int> AppliedSlugSetTypeSetEffectList    { get { return m_isPvp ? m_pvpSlugSetTypeSetEffect.AppliedSlugSetIDList : m_slugSetTypeSetEffect.AppliedSlugSetIDList; } }
    
    private SlugGradeSetEffect m_slugGradeSetEffect         = new SlugGradeSetEffect();
    private SlugAttackTypeSetEffect m_slugAttackTypeSetEffect = new SlugAttackTypeSetEffect();
    private GoldenSlugSetEffect m_goldenSlugSetEffect       = new GoldenSlugSetEffect();
    private SlugSetTypeSetEffect m_slugSetTypeSetEffect     = new SlugSetTypeSetEffect();

    private PVPSlugGradeSetEffect m_pvpSlugGradeSetEffect           = new PVPSlugGradeSetEffect();
    private PVPSlugAttackTypeSetEffect m_pvpSlugAttackTypeSetEffect = new PVPSlugAttackTypeSetEffect();
    private PVPGoldenSlugSetEffect m_pvpGoldenSlugSetEffect         = new PVPGoldenSlugSetEffect();
    private PVPSlugSetTypeSetEffect m_pvpSlugSetTypeSetEffect       = new PVPSlugSetTypeSetEffect();

    /// <summary>
    /// Separate instances for the enemy side, so enemy results never overwrite the player's PVP
    /// effect state.
    /// </summary>
    private PVPSlugGradeSetEffect m_pvpEnemySlugGradeSetEffect           = new PVPSlugGradeSetEffect();
    private PVPSlugAttackTypeSetEffect m_pvpEnemySlugAttackTypeSetEffect = new PVPSlugAttackTypeSetEffect();
    private PVPGoldenSlugSetEffect m_pvpEnemyGoldenSlugSetEffect         = new PVPGoldenSlugSetEffect();
	private PVPSlugSetTypeSetEffect m_pvpEnemySlugSetTypeSetEffect       = new PVPSlugSetTypeSetEffect();
    
    /// <summary>
    /// Set only at the end of the two player update paths; the enemy path leaves it unchanged.
    /// </summary>
    bool m_isPvp = false;

    private static SlugSetEffectManager instance = null;
    /// <summary>
    /// Created on first access; the ?? assignment runs the private constructor once and caches the
    /// result.
    /// </summary>
    public static SlugSetEffectManager Instance { get { return instance ?? (instance = new SlugSetEffectManager()); } }


    public void UpdateSlugSetEffect(int _teamIndex)
    {
        // Totals are reset first so repeated updates don't stack. For example, 5% damage from
        // grade and 3% from attack type give TotalDamageIncreasePercent 8, and still 8 on a second
        // call, not 16.
        Clear();

        float damageAdded = 0;
        float defenceAdded = 0;
        float hpAdded = 0;

        m_slugGradeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, _teamIndex);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);
        
        m_slugAttackTypeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, _teamIndex);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_goldenSlugSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, _teamIndex);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_slugSetTypeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, _teamIndex);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        // Cleared after the normal effects update, so the count maps and applied lists now read
        // from the normal effects.
        m_isPvp = false;

        GMessenger.Broadcast("OnUpdateSlugSetEffect");
    }



    public void UpdatePVPSlugSetEffect()
    {
        Clear();

        float damageAdded = 0;
        float defenceAdded = 0;
        float hpAdded = 0;

        // The delegates are reassigned before each Update because the PVP wrapper clears them
        // after updating. -1 is passed in place of a team index.
        m_pvpSlugGradeSetEffect.PvpSlugCount = Callback_PvpSlugCount;
        m_pvpSlugGradeSetEffect.GetPvpSlugIDByIndex = Callback_GetPvpSlugIDByIndex;
        m_pvpSlugGradeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_pvpSlugAttackTypeSetEffect.PvpSlugCount = Callback_PvpSlugCount;
        m_pvpSlugAttackTypeSetEffect.GetPvpSlugIDByIndex = Callback_GetPvpSlugIDByIndex;
        m_pvpSlugAttackTypeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_pvpGoldenSlugSetEffect.PvpSlugCount = Callback_PvpSlugCount;
        m_pvpGoldenSlugSetEffect.GetPvpSlugIDByIndex = Callback_GetPvpSlugIDByIndex;
        m_pvpGoldenSlugSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_pvpSlugSetTypeSetEffect.PvpSlugCount = Callback_PvpSlugCount;
        m_pvpSlugSetTypeSetEffect.GetPvpSlugIDByIndex = Callback_GetPvpSlugIDByIndex;
        m_pvpSlugSetTypeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        // Set after all four PVP effects have updated, which switches the selector properties to
        // their results.
        m_isPvp = true;

        GMessenger.Broadcast("OnUpdateSlugSetEffect");
    }

    private int Callback_PvpSlugCount()
    {
        return PvpInfoManager.GetInstance.MyTeamCout;
    }
    private int Callback_GetPvpSlugIDByIndex(int _index)
    {
        // A hero entry yields its HeroInfo configId; any other entry yields its SlugInfo configId.
        PvpTeamInfo teaminfo = PvpInfoManager.GetInstance.GetMyTeamInfoByIndex(_index);
        if (teaminfo.IsHero)
        {
            return teaminfo.HeroInfo.configId;
        }
        else
        {
            return teaminfo.SlugInfo.configId;
        }
    }



    /// <summary>
    /// Writes only the PvpEnemy totals. It leaves the player totals, m_isPvp and the selector
    /// properties untouched and sends no broadcast.
    /// </summary>
    public void UpdatePVPEnemySlugSetEffect()
    {
        ClearPvpEnemy();

        float damageAdded = 0;
        float defenceAdded = 0;
        float hpAdded = 0;

        m_pvpEnemySlugGradeSetEffect.PvpSlugCount = Callback_PvpEnemySlugCount;
        m_pvpEnemySlugGradeSetEffect.GetPvpSlugIDByIndex = Callback_GetEnemyPvpSlugIDByIndex;
        m_pvpEnemySlugGradeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddPvpEnemyTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_pvpEnemySlugAttackTypeSetEffect.PvpSlugCount = Callback_PvpEnemySlugCount;
        m_pvpEnemySlugAttackTypeSetEffect.GetPvpSlugIDByIndex = Callback_GetEnemyPvpSlugIDByIndex;
        m_pvpEnemySlugAttackTypeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddPvpEnemyTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_pvpEnemyGoldenSlugSetEffect.PvpSlugCount = Callback_PvpEnemySlugCount;
        m_pvpEnemyGoldenSlugSetEffect.GetPvpSlugIDByIndex = Callback_GetEnemyPvpSlugIDByIndex;
        m_pvpEnemyGoldenSlugSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddPvpEnemyTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);

        m_pvpEnemySlugSetTypeSetEffect.PvpSlugCount = Callback_PvpEnemySlugCount;
        m_pvpEnemySlugSetTypeSetEffect.GetPvpSlugIDByIndex = Callback_GetEnemyPvpSlugIDByIndex;
        m_pvpEnemySlugSetTypeSetEffect.Update(out damageAdded, out defenceAdded, out hpAdded, -1);
        AddPvpEnemyTotalIncreasePercent(damageAdded, defenceAdded, hpAdded);
    }

    /// <summary>
    /// Enemy team size from PvpInfoManager, used as the slug count for every enemy effect.
    /// </summary>
    private int Callback_PvpEnemySlugCount()
    {
        return PvpInfoManager.GetInstance.EnemyTeamCout;
    }

    private int Callback_GetEnemyPvpSlugIDByIndex(int _index)
    {
        // Same hero-or-slug choice as the player callback, applied to the enemy entry at the given
        // index.
        PvpTeamInfo teaminfo = PvpInfoManager.GetInstance.GetEnemySlugInfoByIndex(_index);
        if (teaminfo.IsHero)
        {
            return teaminfo.HeroInfo.configId;
        }
        else
        {
            return teaminfo.SlugInfo.configId;
        }
    }

    /// <summary>
    /// Resets only the player totals, while ClearPvpEnemy resets the enemy ones, so each path
    /// updates one side without disturbing the other.
    /// </summary>
    void Clear()
    {
        TotalDamageIncreasePercent = 0;
        TotalDefenceIncreasePercent = 0;
        TotalHPIncreasePercent = 0;
    }

    void ClearPvpEnemy()
    {
        PvpEnemyTotalDamageIncreasePercent = 0;
        PvpEnemyTotalDefenceIncreasePercent = 0;
        PvpEnemyTotalHPIncreasePercent = 0;
    }

    /// <summary>
    /// Adds one effect's contribution; it is called once per effect, after that effect's Update
    /// fills the out values.
    /// </summary>
    void AddTotalIncreasePercent(float _damagePercent, float _defencePercent, float _hpPercent)
    {
        TotalDamageIncreasePercent += _damagePercent;
        TotalDefenceIncreasePercent += _defencePercent;
        TotalHPIncreasePercent += _hpPercent;
    }

    void AddPvpEnemyTotalIncreasePercent(float _damagePercent, float _defencePercent, float _hpPercent)
    {
        PvpEnemyTotalDamageIncreasePercent += _damagePercent;
        PvpEnemyTotalDefenceIncreasePercent += _defencePercent;
        PvpEnemyTotalHPIncreasePercent += _hpPercent;
    }
}
