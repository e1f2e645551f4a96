/*
 * Checks that table data loads and is applied as the game expects. CSV tables for skills, buffs,
 * constants and names are loaded from text or from Resources, and malformed rows throw
 * InvalidCsvFormatException. Loaded rows drive buffs, tag flags, localized strings and skill
 * casting. The static SkillTable and BuffTable keep rows between tests, so each table test clears
 * them before and after. Casting tests build a unit with its child transforms, tagged models,
 * HeroController and AI tree, call Setup so Init, InitAI and StartAI run in that order, then step
 * the loop and read the tree status and the skill's cooldown; several move the unit off the
 * orthographic camera to see a cast refused.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Csv.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void SkillTableLoadsItsCsvAndRejectsAMalformedRow()
        {
            EngineLoop.Reset();
            // Clearing first forces Get to load the table fresh rather than reuse rows from
            // earlier tests.
            SkillTable.Clear();
            // Loaded on first use from Assets/Resources/Table/Text/SkillData.
            ResSkill shot = SkillTable.Get(101);
            // every row of the file, whatever the stages add
            Assert.Equal(Resources.Load<TextAsset>("Table/Text/SkillData").text.Trim().Split('\n').Length - 1, SkillTable.Count());
            Assert.Equal("Shot", shot.Name);
            Assert.Equal(TargetMode.CurrTarget, shot.TargetMode);
            Assert.Equal(500, shot.CDTime);
            // Range arguments are parsed from the cell into an int array, in column order.
            Assert.Equal(new[] { 120, 40 }, shot.rangeArgs);
            Assert.True(shot.IsAction);
            Assert.Equal(0.5f, shot.AniRatio);
            Assert.False(SkillTable.Get(102).IsAction);
            // An unknown ID returns null rather than throwing.
            Assert.Null(SkillTable.Get(999));

            // An empty cell still runs a string setter: no passive buffs, so SetSkill keeps it active.
            SkillTable.Clear();
            SkillTable.Load("ID,Name,MaxLevel,PassiveBuffID\r\n203,Plain,1,\r\n");
            Assert.Empty(SkillTable.Get(203).passiveBuffIDs);
            CasterInfo info = new CasterInfo();
            info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
            // SetSkill returns the same Skill object it stores under the ID.
            Assert.Same(info.SetSkill(203), info.Skills[203]);

            SkillTable.Clear();
            // "20x" cannot be read as an integer ID, so the whole load throws.
            Assert.Throws<InvalidCsvFormatException>(() => SkillTable.Load("ID,Name\r\n201,Ok\r\n20x,Bad\r\n"));
            // Three cells against a two-column header is also a format error.
            Assert.Throws<InvalidCsvFormatException>(() => SkillTable.Load("ID,Name\r\n202,Ok,Extra\r\n"));
            // Cleared again so rows loaded before the throw do not reach later tests.
            SkillTable.Clear();
        }

        [Fact]
        public void BulletTriggerActsOnFloorButNotOnOtherTags()
        {
            // GObjectTrigger tests the contact's tag with the IsGroundOrFloor extension.
            EngineLoop.Reset();
            GameObject floor = new GameObject("Floor");
            floor.tag = "Floor";
            // A 1000-wide floor centred on the origin, so a bullet moved to the origin lands
            // inside it.
            floor.AddComponent<BoxCollider>().size = new Vector3(1000, 10, 10);
            GameObject enemy = new GameObject("Enemy");
            enemy.tag = "Enemy";
            enemy.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
            // The enemy sits where the bullet starts, so the first contact is with an Enemy-tagged
            // collider.
            enemy.transform.position = new Vector3(300, 300, 0);

            GameObject bullet = new GameObject("Bullet");
            bullet.transform.position = new Vector3(300, 300, 0);
            bullet.AddComponent<BoxCollider>().isTrigger = true;
            Transform hit = null;
            // The messenger records whichever transform the trigger reports, or leaves it null.
            bullet.AddComponent<TriggerMessenger>().TriggerAction = t => hit = t;
            bullet.AddComponent<GObjectTrigger>();
            EngineLoop.Run(2);
            // The contact with the Enemy-tagged collider produced no report.
            Assert.Null(hit);

            bullet.transform.position = Vector3.zero;
            EngineLoop.Run(2);
            // The Floor-tagged collider is reported as the hit.
            Assert.Same(floor.transform, hit);
        }

        [Fact]
        public void SetValueSetsAndClearsTheCallersTags()
        {
            EObjectTags tags = EObjectTags.Hero;
            // Setting BlueTeam then clearing Hero should leave only BlueTeam.
            tags.SetValue(EObjectTags.BlueTeam, true);
            tags.SetValue(EObjectTags.Hero, false);
            // The changed value is seen on the local variable itself, which for an extension on an
            // enum means SetValue takes its receiver by ref.
            Assert.Equal(EObjectTags.BlueTeam, tags);

            EObjectHitTags hitTags = EObjectHitTags.NULL;
            hitTags.SetValue(EObjectHitTags.Ground, true);
            Assert.Equal(EObjectHitTags.Ground, hitTags);
        }

        private class BuffHolder : MSUnitObject
        {
            /// <summary>
            /// Runs Init only, with no AI, so buffs can be tested on a bare unit.
            /// </summary>
            public void Setup(MSUnitInfo info) { Init(info); }
        }

        [Fact]
        public void ReaddingABuffRestartsThatBuffsDuration()
        {
            EngineLoop.Reset();
            BuffTable.Clear();
            // Two buffs with equal durations and no actions, so only their timing differs.
            BuffTable.Load("ID,Name,DurationString,IntervalString,HaloRangeString,BuffActions\r\n1,A,1000,,,\r\n2,B,1000,,,\r\n");
            CasterInfo info = new CasterInfo();
            info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
            BuffHolder unit = new GameObject("Unit").AddComponent<BuffHolder>();
            unit.Setup(info);
            EngineLoop.Run(2);
            Assert.Equal(Err.Ok, unit.AddBuff(1, 1, null));
            Assert.Equal(Err.Ok, unit.AddBuff(2, 1, null));
            EngineLoop.RunSeconds(0.6f);
            // Adding B while it is still active reports BuffReset instead of Ok and restarts its
            // duration.
            Assert.Equal(Err.BuffReset, unit.AddBuff(2, 1, null));
            EngineLoop.RunSeconds(0.6f);
            // The unit's buff timer: A runs out, the re-added B has time left.
            for (int i = unit.BuffList.Count - 1; i >= 0; --i)
            {
                unit.BuffList[i].OnTimer();
            }
            Assert.Single(unit.BuffList);
            Assert.Equal(2, unit.BuffList[0].ID);
            BuffTable.Clear();
        }

        [Fact]
        public void ABuffTableWithAnEmptyHaloTargetCellLoadsEveryBuff()
        {
            BuffTable.Clear();
            // The HaloTargetType cell of row 1 is empty and the one of row 2 is "Enemy|Hero"; the
            // empty cell must not stop the load.
            BuffTable.Load("ID,Name,DurationString,IntervalString,HaloRangeString,HaloTargetType,BuffActions\r\n1,A,1000,,,,\r\n2,Halo,1000,,300,Enemy|Hero,\r\n");
            // The empty cell gives no flags at all.
            Assert.Equal((TargetType)0, BuffTable.Get(1).haloTargetType);
            // Names separated by '|' combine into one flags value.
            Assert.Equal(TargetType.Enemy | TargetType.Hero, BuffTable.Get(2).haloTargetType);
            BuffTable.Clear();
        }

        [Fact]
        public void ABuffsDecimalValuesReadTheSameUnderACommaLocale()
        {
            EngineLoop.Reset();
            // The current culture is saved so the finally block can restore it for later tests.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            BuffTable.Clear();
            try
            {
                // German formatting uses a comma as the decimal separator, so culture-dependent
                // parsing would misread "12.5" and "0.5".
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                BuffTable.Load("ID,Name,DurationString,IntervalString,HaloRangeString,BuffActions\r\n1,Might,1000,,,Attr ap_a 12.5 0.5\r\n");
                CasterInfo info = new CasterInfo();
                info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
                BuffHolder unit = new GameObject("Unit").AddComponent<BuffHolder>();
                unit.Setup(info);
                // The attribute is read before the buff so the assertion can check the exact
                // increase.
                double before = unit.GetAttr("ap_a");
                // Level 2: 12.5 + 0.5.
                Assert.Equal(Err.Ok, unit.AddBuff(1, 2, null));
                Assert.Equal(before + 13, unit.GetAttr("ap_a"));
                // A stage's spawn times, "0 0.5" as the stage data writes them.
                SpawnType spawner = new GameObject("SpawnType").AddComponent<SpawnType>();
                spawner.TriggerBox = new GameObject("TriggerBox");
                // InitSpanwer parses the space-separated times string; the other arguments do not
                // matter here.
                TempUtil.InitSpanwer(spawner.gameObject, 1, 0, "", "0 0.5", "", 0, 0, "SpawnType1", false, 0, 0, 0, 0, 0, 0);
                // Both times parse with a dot separator despite the German culture.
                Assert.Equal(new[] { 0f, 0.5f }, spawner.SpawnEnemyTime);
            }
            finally
            {
                // Restored even if an assertion fails, so no other test runs under the German
                // culture.
                System.Globalization.CultureInfo.CurrentCulture = culture;
                BuffTable.Clear();
            }
        }

        /// <summary>
        /// Lets MakeOffScreenCaster call Setup on both the hero caster and the assistant caster.
        /// </summary>
        private interface ICaster
        {
            void Setup(MSUnitInfo info, GameObject ai);
        }

        // A unit as the game wires it: its AI tree on a child, a HeroController, a main model.
        private class Caster : MSUnitObject, ICaster
        {
            /// <summary>
            /// The controller is linked back to the unit and the AI object is assigned before
            /// InitAI, which builds on behaviorAI; StartAI runs last.
            /// </summary>
            public void Setup(MSUnitInfo info, GameObject ai)
            {
                Init(info);
                Controller = GetComponent<HeroController>();
                Controller.Unit = this;
                behaviorAI = ai;
                InitAI();
                StartAI();
            }
        }

        private class CasterInfo : MSUnitInfo
        {
            public override double GetBaseMaxHp() { return 100; }
        }

        [Fact]
        public void CastSkillTaskCastsAndTriggersATableSkillThenItCoolsDown()
        {
            EngineLoop.Reset();
            SkillTable.Clear();
            GameObject cam = new GameObject("Camera");
            cam.tag = "MainCamera";
            // An orthographic camera 10 units back defines the screen used by the on-screen check.
            cam.AddComponent<Camera>().orthographic = true;
            cam.transform.position = new Vector3(0, 0, -10);
            EngineLoop.Run(2); // the cooldown counts from a non-zero time

            GameObject go = new GameObject("Hero");
            // Center and SkillDirection children are the points the cast works from.
            new GameObject("Center").transform.parent = go.transform;
            new GameObject("SkillDirection").transform.parent = go.transform;
            GameObject model = new GameObject("Model");
            model.tag = "MainModel";
            model.transform.parent = go.transform;
            // The main model has a skeleton with an empty data asset, so animation lookups find
            // nothing.
            model.AddComponent<SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            go.AddComponent<HeroController>();
            GameObject ai = new GameObject("AI");
            BehaviorTree tree = ai.AddComponent<BehaviorTree>();
            CastSkill cast = new CastSkill();
            cast.skillID = 102; // Bomb: no cast animation, so it is triggered at once
            tree.SetRootTasks(cast);

            CasterInfo info = new CasterInfo();
            info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
            info.FactionType = FactionType.A; // a side, whose enemies the bomb looks for
            Skill bomb = info.SetSkill(102);
            Caster unit = go.AddComponent<Caster>();
            unit.Setup(info, ai);
            // With restart off, the tree keeps its final status for the assertions.
            tree.RestartWhenComplete = false;

            EngineLoop.Run(3);
            // Cast gave Err.Ok (else the task fails) and the trigger at frame end started the cooldown.
            Assert.Equal(TaskStatus.Success, tree.ExecutionStatus);
            Assert.Empty(EngineLoop.LoggedErrors);
            // Right after the cast the skill is in cooldown.
            Assert.Equal(Err.InSkillCD, bomb.CheckCD());
            EngineLoop.RunSeconds(2.1f);
            // 2.1 seconds later the cooldown check passes again.
            Assert.Equal(Err.Ok, bomb.CheckCD());

            // Off screen the cast is refused (Err.OutScreen) and the task fails.
            go.transform.position = new Vector3(10000, 0, 0);
            // Enabling the behaviour again reruns the one-task tree from the off-screen position.
            tree.EnableBehavior();
            EngineLoop.Run(2);
            Assert.Equal(TaskStatus.Failure, tree.ExecutionStatus);
            // The cooldown check is still Ok, so the refused cast did not start the cooldown.
            Assert.Equal(Err.Ok, bomb.CheckCD());
            SkillTable.Clear();
        }

        private class SlugCasterInfo : SlugInfo
        {
            public override double GetBaseMaxHp() { return 100; }
        }

        /// <summary>
        /// Sets up like Caster but calls BaseInitAI in place of InitAI.
        /// </summary>
        private class AssistantCaster : AssistantObject, ICaster
        {
            public void Setup(MSUnitInfo info, GameObject ai)
            {
                Init(info);
                Controller = GetComponent<HeroController>();
                Controller.Unit = this;
                behaviorAI = ai;
                BaseInitAI();
                StartAI();
            }
        }

        // A caster off screen, under a camera, with its models (on a skeleton holding the hero's
        // shot clip "Shot_Front_Rifle") and its AI tree of the one task.
        private static T MakeOffScreenCaster<T>(MSUnitInfo info, Task cast, params string[] models) where T : MSUnitObject, ICaster
        {
            EngineLoop.Reset();
            GameObject cam = new GameObject("Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>().orthographic = true;
            cam.transform.position = new Vector3(0, 0, -10);
            EngineLoop.Run(2);

            SkeletonDataAsset skeleton = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            // The shot clip is 0.3 seconds long and sits on a skeleton data asset shared by every
            // model created below.
            skeleton.GetSkeletonData(true).AddAnimation(new Spine.Animation("Shot_Front_Rifle", new List<Spine.Timeline>(), 0.3f));
            GameObject go = new GameObject("Unit");
            new GameObject("Center").transform.parent = go.transform;
            new GameObject("SkillDirection").transform.parent = go.transform;
            // Each requested tag becomes a child with that name and tag, holding a skeleton.
            foreach (string tag in models)
            {
                GameObject model = new GameObject(tag);
                model.tag = tag;
                model.transform.parent = go.transform;
                model.AddComponent<SkeletonAnimation>().skeletonDataAsset = skeleton;
            }
            go.AddComponent<HeroController>();
            // x 10000 is far outside the camera's view.
            go.transform.position = new Vector3(10000, 0, 0);
            GameObject ai = new GameObject("AI");
            BehaviorTree tree = ai.AddComponent<BehaviorTree>();
            tree.SetRootTasks(cast);
            T unit = go.AddComponent<T>();
            Transform upper = go.transform.Find("UpperModel");
            // The upper model is assigned before Setup; without an "UpperModel" child it stays
            // null.
            unit.UpperModel = upper != null ? upper.GetComponent<SkeletonAnimation>() : null;
            unit.Setup(info, ai);
            tree.RestartWhenComplete = false;
            return unit;
        }

        [Fact]
        public void HeroCastSkillTaskOffScreenPlaysNoShot()
        {
            SkillTable.Clear();
            HeroCastSkill cast = new HeroCastSkill();
            cast.isUseSkillID = true;
            cast.skillID = 104;
            CasterInfo info = new CasterInfo();
            info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
            info.SetSkill(104);
            // Both models are built, so the upper model whose clip is checked exists.
            Caster unit = MakeOffScreenCaster<Caster>(info, cast, "MainModel", "UpperModel");

            EngineLoop.Run(3);
            // The refused cast (Err.OutScreen) leaves the shot clip unplayed.
            Assert.NotEqual("Shot_Front_Rifle", unit.UpperModel.AnimationName);
            Assert.Empty(EngineLoop.LoggedErrors);
            SkillTable.Clear();
        }

        [Fact]
        public void PvpVehicleCastSkillTaskOffScreenFailsWithoutFiring()
        {
            SkillTable.Clear();
            PVPVehicleCastSkill cast = new PVPVehicleCastSkill();
            cast.isUseSkillID = true;
            cast.skillID = 102; // Bomb: no cast animation, so it would fire at once
            SlugCasterInfo info = new SlugCasterInfo();
            // The slug's resource lists skill 102, the skill the task casts.
            info.Res = new ResSlug { Skill = new[] { 102 } };
            info.Init(null, UnitType.Slug, AttrUnit.Instance.kAttrs, new ResAttrData());
            Skill bomb = info.SetSkill(102);
            Caster unit = MakeOffScreenCaster<Caster>(info, cast, "MainModel");

            EngineLoop.Run(3);
            // The refused cast makes the tree fail.
            Assert.Equal(TaskStatus.Failure, unit.AITree.ExecutionStatus);
            // The cooldown check stays Ok, so nothing fired.
            Assert.Equal(Err.Ok, bomb.CheckCD());
            Assert.Empty(EngineLoop.LoggedErrors);
            SkillTable.Clear();
        }

        [Fact]
        public void AssistantCastSkillTaskOffScreenDoesNotFire()
        {
            SkillTable.Clear();
            AssistantInfo info = new AssistantInfo();
            info.Res = new ResAssistant { HP = 100 };
            info.Init(null, UnitType.Monster, AttrUnit.Instance.kAttrs, new ResAttrData());
            info.FactionType = FactionType.A;
            Skill bomb = info.SetSkill(102);
            AssistantCaster unit = MakeOffScreenCaster<AssistantCaster>(info, new AssistantCastSkill { CheckTarget = false }, "MainModel");
            // The assistant's cast uses the skill selected here.
            unit.SelectSkill(bomb);

            EngineLoop.Run(3);
            // The bomb's cooldown check is still Ok, so it did not fire.
            Assert.Equal(Err.Ok, bomb.CheckCD());
            Assert.Empty(EngineLoop.LoggedErrors);
            SkillTable.Clear();
        }

        [Fact]
        public void ConstantAndNameTablesEachReadTheirOwnFile()
        {
            // GameConstantsTable reads the constants file that the bundle's GameConstants hands
            // GameStatus; the name tables read theirs.
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            // Starting Lua loads the constants that GameStatus is filled from.
            lua.Start();
            try
            {
                Assert.Equal("hurt_formula1", GameConstantsTable.Get(1).EnName);
                // The table's string value is compared with GameStatus's parameter turned back
                // into a string.
                Assert.Equal(GameConstantsTable.GetInfoByName("hurt_formula1").Value, GameStatus.instance.AttackParm1.ToString());
                Assert.Equal(GameConstantsTable.GetInfoByName("hurt_formula2").Value, GameStatus.instance.AttackParm2.ToString());
            }
            finally
            {
                lua.Destroy();
            }
            // Registering text assets under the table paths lets CSVText read them from Resources.
            Resources.RegisterAsset("Table/Text/RandomNameData", new TextAsset("Id,EnName,Value,Desc\r\n1,name,Alex,\r\n"));
            Resources.RegisterAsset("Table/Text/RandomSurnameData", new TextAsset("Id,EnName,Value,Desc\r\n1,surname,Kim,\r\n"));
            // The static data maps are emptied before loading so ID 1 comes only from these rows.
            RandomNameTable.datas.Clear();
            RandomSurnameTable.datas.Clear();
            RandomNameTable.Load(RandomNameTable.CSVText);
            RandomSurnameTable.Load(RandomSurnameTable.CSVText);
            // Rows are keyed by their Id column.
            Assert.Equal("Alex", RandomNameTable.datas[1].Value);
            Assert.Equal("Kim", RandomSurnameTable.datas[1].Value);
        }

        [Fact]
        public void AnEnglishGameReadsTheEnglishColumnOfTheStringTable()
        {
            GameDataManager data = GameDataManager.GetInstance;
            // The language is switched to US on the shared singleton; the finally block puts back
            // CHS and an empty list.
            data.lan = GameDataManager.Langue.US;
            data.listStringDBInfo = new List<StringDBInfo> { new StringDBInfo { StringIndex = 1, String_chs = "chs", String_en = "en" } };
            try
            {
                Assert.Equal("en", StringTable.Get(1));
                // StringTable and GameDataManager both return the English column for the same
                // index.
                Assert.Equal("en", data.GetStringDBInfo(1));
            }
            finally
            {
                data.lan = GameDataManager.Langue.CHS;
                data.listStringDBInfo = new List<StringDBInfo>();
            }
        }

        [Fact]
        public void BagCardsSkillLevelsAndTextsComeFromTheBundlesDataModules()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            // Registered so Lua-backed lookups through GFacade find this manager; unregistered in
            // the finally block.
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            try
            {
                lua.Start();
                // A slug card in the bag, as the game server sends it.
                lua.DoString(@"GoodsInfoManager.bag[3] = { gId = 3, configId = 102001, level = 4, exp = 10, breakLevel = 1,
                    castingHp = 2, castingDamage = 0, castingDefence = 0, castingCrit = 0,
                    cardAttr = { hp = 500, damage = 40.5, defence = 10, crit = 5, power = 900, critRate = 0.1, damageAddition = 0, damageDerate = 0 },
                    skills = { { id = 301, level = 3, exp = 7 } } }");
                BagSlugInfo slug = GoodsInfo.GoodsInfoManager.GetInstance.GetSlugInfo(3);
                // The bag entry maps across: castingHp 2 becomes talentPointHp, the hp and damage
                // attributes become floats, and the first skill keeps ID 301 and level 3.
                Assert.Equal(new object[] { 102001, 4, 2, 500f, 40.5f, 301, 3 },
                    new object[] { slug.configId, slug.level, slug.talentPointHp, slug.hp, slug.damage, slug.skillDataList[0].skillId, slug.skillDataList[0].level });
                // A bag ID with no entry returns null.
                Assert.Null(GoodsInfo.GoodsInfoManager.GetInstance.GetSlugInfo(4));

                // A skill object of that card takes the card's skill level: 100 + 10 * (3 - 1).
                GameObject skillGo = new GameObject("Skill");
                // The object is inactive so Property is set before the skill wakes up.
                skillGo.SetActive(false);
                MSSkill skill = skillGo.AddComponent<MSSkill>();
                skill.Property = new MSSkillInfo { SkillIndex = 301, PowerPercent = 100, PowerAdd = 10 };
                skillGo.SetActive(true);
                // Twelve frames give the skill time to read the card's skill level.
                EngineLoop.Run(12);
                // 120 is the 100 + 10 * (3 - 1) worked out above.
                Assert.Equal(120, skill.SkillPower);

                // The wave screen's label text comes from the string table.
                GameObject waveGo = new GameObject("WaveMode");
                // Inactive until spawnWarning and labelEnemyCountDesc are assigned, so the manager
                // starts with both in place.
                waveGo.SetActive(false);
                WaveModeManager2 wave = waveGo.AddComponent<WaveModeManager2>();
                wave.spawnWarning = new GameObject("SpawnWarning").AddComponent<UISpawnWarning>();
                wave.labelEnemyCountDesc = new GameObject("EnemyCountDesc").AddComponent<UILabel>();
                waveGo.SetActive(true);
                EngineLoop.Run(1);
                // The label shows the English string from the string table.
                Assert.Equal("Enemies left", wave.labelEnemyCountDesc.text);
                Assert.Empty(EngineLoop.LoggedErrors);
            }
            finally
            {
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                lua.Destroy();
            }
        }
    }
}
