/*
 * Sets up a standalone battle demo from inspector values. On enable it turns off streamed
 * resources and builds a stage record. It fills the fight team with one flagged member plus one
 * member per demo slug, copies hero stats into DemoData, and overrides table entries for the
 * hero's weapon, each slug and extra skills. On Start it loads the stage map and spawns the slugs
 * into the battle's ready list, so the OnEnable setup must already have run.
 */
using UnityEngine;

public class GameDemo : MonoBehaviour
{
    public string StageIndex;
    public int HeroConfigId;
    public int HeroHp;
    public int HeroDamage;
    public int HeroDefence;
    public int HeroCrit;
    public int HeroCritRate;
    public int HeroWeaponIndex;
    public string HeroBulletName;
    public string HeroPrefabName;
    public int HeroAttackType;
    public DemoSlugData[] demoSlugData;
    public MSSkillInfo[] demoSkillData;
    
    void OnEnable()
    {
        Resource.UseStreaming = false;
        DemoData.useDemoData = true;
        // Every field but stageIndex and the three star tasks is zero or empty; only the
        // inspector's StageIndex picks the stage.
        InstanceInfo instanceInfo = new InstanceInfo();

        instanceInfo.id = 0;
		instanceInfo.chapterId = 0;
		instanceInfo.type = 0;
		instanceInfo.index = 0;
		instanceInfo.name = string.Empty;
		instanceInfo.needLevel = 0;
		instanceInfo.frontId1 = 0;
		instanceInfo.frontId2 = 0;
		instanceInfo.passCount = 0;
		instanceInfo.needEnergy = 0;
		instanceInfo.userExp = 0;
		instanceInfo.gold = 0;
		instanceInfo.teamExp = 0;
		instanceInfo.reward = string.Empty;
		instanceInfo.reward2 = string.Empty;
		instanceInfo.first_reward = string.Empty;
		instanceInfo.sweep_reward = string.Empty;
		instanceInfo.starTask1 = 1;
		instanceInfo.starTask2 = 2;
		instanceInfo.starTask3 = 3;
		instanceInfo.stageIndex = StageIndex;
		instanceInfo.dialogueIndex1 = 0;
		instanceInfo.dialogueIndex2 = 0;
		instanceInfo.bossModeIndex = 0;
		
        InstanceDataManager.GetInstance.SelectInstanceInfo = instanceInfo;
			
		// The first member is index 0 with the flag set; each demo slug then adds index i + 1 with
		// the flag cleared, so three slugs give indices 1 to 3.
		BattleTeamManager.GetInstance.FightTeam.Add(new BattleTeamManagerMemberInfo(0, true));

		for (int i = 0; i < demoSlugData.Length; i++)
		{
			BattleTeamManager.GetInstance.FightTeam.Add(new BattleTeamManagerMemberInfo(i + 1, false));
		}
		
        DemoData.HeroConfigId = HeroConfigId;
        DemoData.HeroHp = HeroHp;
        DemoData.HeroDamage = HeroDamage;
        DemoData.HeroDefence = HeroDefence;
        DemoData.HeroCrit = HeroCrit;
        DemoData.HeroCritRate = HeroCritRate;

        // Zero or empty inspector values keep the table value; non-zero ones overwrite the fields
        // of the returned hero and weapon records.
        MSHeroInfo heroInfo = MSHeroDataTable.GetMSHeroInfoByID(DemoData.HeroConfigId);
        if (heroInfo != null)
        {
            if (HeroWeaponIndex != 0)
            {
                heroInfo.WeaponIndex = HeroWeaponIndex;
            }

            MSWeaponInfo weaponInfo = MSHeroWeaponInfoTable.Get(heroInfo.WeaponIndex);
            if (weaponInfo != null)
            {
                if (HeroAttackType != 0)
                {
                    weaponInfo.AttackType = HeroAttackType;
                }
                if (!string.IsNullOrEmpty(HeroBulletName))
                {
                    weaponInfo.BulletName = HeroBulletName;
                }
                if (!string.IsNullOrEmpty(HeroPrefabName))
                {
                    weaponInfo.PrefabName = HeroPrefabName;
                }
            }
                
        }
        
        DemoData.DemoSlugData = demoSlugData;
        for (int i = 0; i < demoSlugData.Length; i++)
        {
            // Slugs missing from the table are skipped; for the rest, each non-zero weapon or
            // skill value replaces the table's value.
            MSSlugInfo info = MSSlugDataTable.Get(demoSlugData[i].SlugConfigId);
            if (info == null)
                continue;
            if (demoSlugData[i].WeaponIndex != 0)
            {
                info.WeaponIndex1 = demoSlugData[i].WeaponIndex;
            }
            if (demoSlugData[i].Skill1 != 0)
            {
                info.Skill1 = demoSlugData[i].Skill1;
            }
            if (demoSlugData[i].Skill2 != 0)
            {
                info.Skill2 = demoSlugData[i].Skill2;
            }
            if (demoSlugData[i].Skill3 != 0)
            {
                info.Skill3 = demoSlugData[i].Skill3;
            }
        }

        MSSkillInfo skillInfo = MSSkillInfoTable.Get(0);
        for (int i = 0; i < demoSkillData.Length; i++)
        {
            // Entries whose SkillIndex is zero are left out; the others are appended to the shared
            // skill list.
            if (demoSkillData[i].SkillIndex != 0)
            {
                GameDataManager.GetInstance.skillInfos.Add(demoSkillData[i]);
            }
        }
    }

    void Start()
    {
        // The demo's stage and slugs are known here and to the C# readers of the demo data only:
        // no wrap lets the bundle's Lua read them. So the demo loads the stage's map and makes its
        // slugs ready itself, before the stage loader's Lua (GamePlay) sets the battle going.
        FindObjectOfType<TestmapLoad>().TestLoad(StageIndex);
        // Each slug is generated from its config id, and its SlugObject is added to the battle's
        // ready list in the same order as the team members added in OnEnable.
        for (int i = 0; i < demoSlugData.Length; i++)
        {
            GameObject slug = MSObjectGenerator.Instance.GenerateMSSlugNew(demoSlugData[i].SlugConfigId);
            Battle.Instance.ReadySlugs.Add(slug.GetComponent<SlugObject>());
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
