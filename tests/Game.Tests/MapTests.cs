/*
 * Builds small scenes in code to test the camera, sectors, spawners, stage loading and scrolling
 * backgrounds. MakeSector lays out a tagged sector with camera bounds, player markers and triggers
 * at fixed offsets from its left and right edges, Anchor places named children at world positions,
 * and PlacedEnemy adds an inactive monster under a sector. Tests build components on inactive
 * objects when their fields must be filled before the component wakes, then activate them, advance
 * frames or simulated seconds, and check positions and active states. Tests that touch the battle
 * or Lua clear Battle.Instance and destroy the LuaScriptMgr in finally. Stage data reaches the
 * loader through Resources.RegisterAsset, RegisterPrefab and NewPrefab.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The camera and the map: the camera follows the hero inside the open sectors, and clearing a
    // sector opens the next one.
    public class MapTests
    {
        /// <summary>
        /// Position is set after parenting, so x and y are world coordinates, not local ones.
        /// </summary>
        static GameObject Anchor(GameObject parent, string name, float x, float y)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.position = new Vector3(x, y, 0f);
            return go;
        }

        /// <summary>
        /// For left 0 and right 1000: CamL and CamD sit at 0, CamR at 1000, CamU at height 200, the
        /// player markers at 0, 500 and 1000, and the triggers 50 inside each edge, at 50 and 950.
        /// </summary>
        static Sector MakeSector(int number, float left, float right)
        {
            var go = new GameObject("Sector" + number);
            go.tag = "Sector";
            Sector s = go.AddComponent<Sector>();
            s.sector = number;
            s.CamL = Anchor(go, "CamL", left, 0f);
            s.CamR = Anchor(go, "CamR", right, 0f);
            s.CamD = Anchor(go, "CamD", left, 0f);
            s.CamU = Anchor(go, "CamU", left, 200f);
            s.playerL = Anchor(go, "playerL", left, 0f);
            s.PlayerM = Anchor(go, "PlayerM", (left + right) / 2f, 0f);
            s.playerR = Anchor(go, "playerR", right, 0f);
            s.TriggerL = Anchor(go, "TriggerL", left + 50f, 0f);
            s.TriggerR = Anchor(go, "TriggerR", right - 50f, 0f);
            // PlayerM starts hidden; the first camera test checks it turns active once sector 1 is
            // cleared.
            s.PlayerM.SetActive(false);
            return s;
        }

        [Fact]
        public void CameraFollowsHeroInsideOpenSectorsAndClearingOpensTheNext()
        {
            EngineLoop.Reset();
            Battle.Instance.Clear();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                new GameObject("Ignore").AddComponent<IgnoreGameObjectManger>();
                // Sector 2 is created before sector 1, so the camera cannot rely on creation
                // order.
                Sector second = MakeSector(2, 1000f, 2000f);
                Sector first = MakeSector(1, 0f, 1000f);
                GameObject hero = new GameObject("Hero");
                // The hero starts at x 100, inside sector 1's span of 0 to 1000.
                hero.transform.position = new Vector3(100f, 50f, 0f);
                Battle.Instance.MainHero = hero.AddComponent<HeroObject>();

                GameObject rig = new GameObject("CameraRig");
                // The rig is inactive while MainCam, smoothTime and sectorNumber are set, so the
                // controller wakes with them filled in.
                rig.SetActive(false);
                CameraController cam = rig.AddComponent<CameraController>();
                cam.MainCam = new GameObject("MainCamera");
                cam.MainCam.AddComponent<Camera>();
                cam.smoothTime = 0.1f;
                cam.sectorNumber = 1; // set on the scene's camera
                rig.SetActive(true);

                // Stage loaded: sectors sorted, sector 1 bounds the camera, the others hide.
                GMessenger.Broadcast("OnStageLoadedExceptHeroSlugs");
                EngineLoop.Run(3);
                // Three frames after the broadcast, sector 2 is already hidden.
                Assert.False(second.gameObject.activeSelf);
                cam.StartController();
                // With smoothTime 0.1, two seconds are enough for the smoothed follow to settle on
                // the hero's x of 100.
                EngineLoop.RunSeconds(2f);
                Assert.Equal(100f, rig.transform.position.x, 0);
                // The hero jumps to 5000, far past sector 1's right bound, so the camera stops at
                // CamR, x 1000; its z is checked to be -1500.
                hero.transform.position = new Vector3(5000f, 50f, 0f);
                EngineLoop.RunSeconds(2f);
                Assert.Equal(1000f, rig.transform.position.x, 0);
                Assert.Equal(-1500f, rig.transform.position.z, 0);

                // Sector 1 cleared: its trigger opens sector 2, which widens the right bound.
                var trigger = first.gameObject.AddComponent<TriggerType>();
                trigger.sector = 1;
                trigger.EnemyIndex = new int[0];
                trigger.Type = TriggerType.Trigger_Type.trigger_type_01;
                trigger.TriggerBox = Anchor(first.gameObject, "TriggerBox", 0f, 0f);
                trigger.Prepare();
                Battle.Instance.Start();
                EngineLoop.RunSeconds(2f);
                // Camera and battle both move to sector 2, sector 2 shows, sector 1's PlayerM
                // marker turns on, and with the hero still at 5000 the camera now stops at sector
                // 2's right bound, 2000.
                Assert.Equal(2, cam.sectorNumber);
                Assert.Equal(2, Battle.Instance.SectorID);
                Assert.True(second.gameObject.activeSelf);
                Assert.True(first.PlayerM.activeSelf);
                Assert.Equal(2000f, rig.transform.position.x, 0);

                // Entering sector 2 closes its left door: the left bound moves to its trigger.
                second.SendMessage("CloseDoorLeft");
                Assert.False(first.gameObject.activeSelf);
                // The hero moves to 0, left of sector 2, so the camera stops at sector 2's
                // TriggerL: 1000 + 50 = 1050.
                hero.transform.position = new Vector3(0f, 50f, 0f);
                EngineLoop.RunSeconds(2f);
                Assert.Equal(1050f, rig.transform.position.x, 0);
                // The assertion message joins every logged error so a failure shows them all.
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
            }
            finally
            {
                // The battle is paused before it is cleared, and Lua is destroyed last.
                Battle.Instance.Pause();
                Battle.Instance.Clear();
                lua.Destroy();
            }
        }

        [Fact]
        public void SurvivalCameraFollowsHeroInTheFirstPhase()
        {
            EngineLoop.Reset();
            Sector first = MakeSector(1, 0f, 1000f);
            Sector second = MakeSector(2, 1000f, 2000f);
            GameObject hero = new GameObject("Hero");
            // Here the hero is only tagged Hero and is not set on Battle.Instance.
            hero.tag = "Hero";
            hero.transform.position = new Vector3(300f, 50f, 0f);

            GameObject rig = new GameObject("CameraRig");
            rig.SetActive(false);
            CameraController_Alive cam = rig.AddComponent<CameraController_Alive>();
            cam.MainCam = new GameObject("MainCamera");
            cam.MainCam.AddComponent<Camera>();
            cam.smoothTime = 0.1f;
            // This controller is given its sectors directly through _sectorObjects.
            cam._sectorObjects = new Sector[] { first, second };
            rig.SetActive(true);
            GMessenger.Broadcast("OnStageLoaded");
            // One frame after OnStageLoaded lets the controller handle the stage before the phase
            // changes.
            EngineLoop.Run(1);

            // Phase 0 starts with the hero inside its map: the camera keeps following him.
            cam.SectorChange(0);
            // Phase 0 keeps sector 1: sector 2 stays hidden and the camera settles on the hero's x
            // of 300, inside 0 to 1000.
            EngineLoop.RunSeconds(2f);
            Assert.Equal(1, cam.sectorNumber);
            Assert.False(second.gameObject.activeSelf);
            Assert.Equal(300f, rig.transform.position.x, 0);
            Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
        }

        /// <summary>
        /// Parenting under the sector's transform ties the enemy to that sector; the enemy is
        /// inactive and carries only an ID.
        /// </summary>
        static MonsterObject PlacedEnemy(Sector sector, int id)
        {
            var go = new GameObject("Enemy" + id);
            go.SetActive(false); // held back by a spawner
            go.transform.parent = sector.transform;
            MonsterObject enemy = go.AddComponent<MonsterObject>();
            enemy.ID = id;
            return enemy;
        }

        [Fact]
        public void StageModuleAnswersFromTheShownSectorsAndTheirEnemies()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                // Sectors 1 and 2 are opened, 3 is still hidden by the camera.
                Sector first = MakeSector(1, 0f, 1000f);
                Sector second = MakeSector(2, 1000f, 2000f);
                // Sector 3 is created inactive, the state of a sector not yet opened.
                MakeSector(3, 2000f, 3000f).gameObject.SetActive(false);
                PlacedEnemy(first, 1001);
                PlacedEnemy(second, 1002);
                // Three enemies are placed: 1001 in sector 1, 1002 and 1003 in sector 2.
                MonsterObject summoned = PlacedEnemy(second, 1003);

                // The defence screen starts its counter at the enemies placed.
                DeffensModeManager defence = new GameObject("Defence").AddComponent<DeffensModeManager>();
                // The defence manager gets an empty background list and a label; after one frame
                // the label reads 3, counting the enemies placed in sectors 1 and 2 even though
                // all three are inactive.
                defence.Background = new DeffensModeManager.MoveBackgorund[0];
                defence.LastEnemyLabel = new GameObject("LastEnemy").AddComponent<UILabel>();
                EngineLoop.Run(1);
                Assert.Equal("3", defence.LastEnemyLabel.text);

                // A boss's summoner takes the furthest sector reached and claims its enemies there.
                GameObject bossGo = new GameObject("Boss");
                // Boss and summoner stay inactive, so only SummonSetting acts on them.
                bossGo.SetActive(false);
                MSBossBase boss = bossGo.AddComponent<MSBossBase>();
                GameObject summonerGo = new GameObject("SpawnType");
                summonerGo.SetActive(false);
                SpawnType summoner = summonerGo.AddComponent<SpawnType>();
                summoner.SpawnEnemyIndex = new[] { 1003 };
                boss._1stSpawnChild = new[] { summoner };
                // SummonSetting gives the summoner sector 2, the highest active sector, and claims
                // only the enemy there whose ID 1003 is listed in SpawnEnemyIndex; 1002 in the
                // same sector is not claimed.
                boss.SummonSetting();
                Assert.Equal(2, summoner.sector);
                Assert.Equal(new[] { summoned.gameObject }, summoner.SpawnEnemy);
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void BossSummonerCyclesTheEnemiesItClaimedAlongWithAParachute()
        {
            EngineLoop.Reset();
            Battle.Instance.Clear();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                Sector first = MakeSector(1, 0f, 1000f);
                // The sector holds a parachute with a rider of the summoner's wave.
                GameObject chute = new GameObject("Parachute");
                // The parachute is tagged Object and holds, as a child, an Enemy-tagged rider
                // whose ID 1003 matches the summoner's list.
                chute.tag = "Object";
                chute.transform.parent = first.transform;
                GameObject rider = new GameObject("Rider");
                rider.SetActive(false); // a bare unit, kept from starting
                rider.tag = "Enemy";
                rider.transform.parent = chute.transform;
                rider.AddComponent<MonsterObject>().ID = 1003;

                GameObject summonerGo = new GameObject("SpawnType");
                summonerGo.SetActive(false);
                SpawnType summoner = summonerGo.AddComponent<SpawnType>();
                summoner.TriggerBox = Anchor(summonerGo, "TriggerBox", 0f, 0f);
                summoner.SpawnEnemyIndex = new[] { 1003 };
                // Collecting from sector 1 claims the parachute that carries the rider, not the
                // rider itself.
                summoner.BossModeSpawnEnemySetting(1);
                Assert.Equal(new[] { chute }, summoner.SpawnEnemy);
                // Activating the summoner, starting its boss spawn and running the battle for a
                // second cycles the claimed parachute; the test passes if nothing is logged as an
                // error.
                summonerGo.SetActive(true);
                summoner.StartBossSpawn();
                // The hero is set before Battle.Instance.Start.
                Battle.Instance.MainHero = new GameObject("Hero").AddComponent<HeroObject>();
                Battle.Instance.Start();
                EngineLoop.RunSeconds(1f);
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
            }
            finally
            {
                Battle.Instance.Pause();
                Battle.Instance.Clear();
                lua.Destroy();
            }
        }

        /// <summary>
        /// Serializes data to XML text with XmlSerializer and registers it as a TextAsset under
        /// path, so code reading that resource deserializes the same object graph.
        /// </summary>
        static void RegisterXml<T>(string path, T data)
        {
            var text = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(text, data);
            Resources.RegisterAsset(path, new TextAsset(text.ToString()));
        }

        /// <summary>
        /// Builds a row placed in sector 1 at x 300 with the given tag, index and object name.
        /// </summary>
        static EnemyStageInfo.Set EnemySet(string tag, int index, string name)
        {
            return new EnemyStageInfo.Set { TagName = tag, index = index, sector = 1, ObName = name, PosX = 300f };
        }

        [Fact]
        public void StageLoadBuildsTerrainAndSectorsAndShiftsEnemyIdsByChapter()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                // Chapter 7 reuses map 2's layout; its enemy ids take the chapter's offset of 2000000,
                // and an enemy missing from the chapter falls back to the layout's own id.
                // The player picked stage 7-3, whose enemy rows hold 3000123 and 1000456 only.
                lua.Start();
                // Stage 7-3 is selected on the Lua side; the loader is then asked for the same
                // stage.
                lua.DoString("InstanceDataManager.selectInstanceInfo = { stageIndex = '7-3' }");
                BattlePrefabs.Build();
                MonsterTable.Clear();
                // The chapter's enemy table holds only 3000123 and 1000456; ColliderCenter is
                // given as x/y/z separated by slashes.
                Resources.RegisterAsset("Table/Text/MSEnemyData/7-3", new TextAsset("ID,Name,HP,StartDirection,BasePrefabName,SkeletonAnimationPath,ColliderCenter\n"
                    + "3000123,RebelA,300,Left,Rebel,Rebel,0/40/0\n1000456,RebelB,300,Left,Rebel,Rebel,0/40/0\n"));
                // A sector prefab and a spawner prefab with a trigger box are registered for the
                // loader to instantiate.
                Resources.RegisterPrefab("Dummy/Sector", MakeSector(0, 0f, 1000f).gameObject);
                GameObject spawner = Resources.NewPrefab("Dummy/SpawnType", typeof(SpawnType));
                spawner.GetComponent<SpawnType>().TriggerBox = Anchor(spawner, "TriggerBox", 0f, 0f);
                // The Rescue prefab carries the clear condition manager and the
                // MissionClearNPCCounter that the mission target names.
                Resources.NewPrefab("MissionClear/Rescue", typeof(MissionClearConditionManager), typeof(MissionClearNPCCounter));
                // a monster of the battle already placed in sector 1, among which the spawner picks
                GameObject placed = new GameObject("Placed");
                // This Enemy-tagged monster exists in the scene before loading.
                placed.tag = "Enemy";
                placed.AddComponent<MonsterObject>();
                // The Rock terrain material is the one the ground row names in FerTerrainData.
                Resources.NewPrefab("CollectionStage/Background/Rock", typeof(Ferr2DT_TerrainMaterial));
                // A closed path from (0, 0) to (400, 100) with collider width 10: the loader is
                // expected to give it a BoxCollider of 400 by 100 by 10 on layer Floor.
                var ground = new TestmapLoad.StageInfo.Set
                {
                    GameObjectName = "Ground1", TagName = "Ground", LayerName = "Floor", SpriteComponetName = "Ferr2D_Path",
                    FerTerrainData = "Rock", FillType = "Closed", ColliderWidth = 10f, ScaleX = 1f, ScaleY = 1f, ScaleZ = 1f,
                    PathVerticesX = new float[] { 0f, 400f }, PathVerticesY = new float[] { 0f, 100f },
                };
                // Both layout and enemy placement are registered under 2-3, the map that chapter 7
                // reuses.
                var level = new TestmapLoad.StageInfo.Stage { Level = "2-3", SetList = new List<TestmapLoad.StageInfo.Set> { ground } };
                RegisterXml("StageXmlData/StageInfo/2-3", new TestmapLoad.StageInfo { StageList = new List<TestmapLoad.StageInfo.Stage> { level } });
                var enemies = new EnemyStageInfo.Stage
                {
                    // The rescue counts any prisoner released: its target names the counter but no ids.
                    Level = "2-3", MissionClearTypeList = new List<EnemyStageInfo.MissionClearType> { new EnemyStageInfo.MissionClearType { Name = "Rescue",
                        TargetClearList = new List<EnemyStageInfo.MissionClearTarget> { new EnemyStageInfo.MissionClearTarget { ConditionName = "MissionClearNPCCounter" } } } },
                    ForceMoveList = new List<EnemyStageInfo.ForceMove>(),
                    SetList = new List<EnemyStageInfo.Set> { EnemySet("Sector", 0, "S1"), EnemySet("Enemy", 1000123, ""), EnemySet("Enemy", 1000456, ""),
                        new EnemyStageInfo.Set { TagName = "Spanwer", sector = 1, ObName = "SpawnType1", SpawnList = new[] { 1000789 }, EnemyList = new[] { 1000123 } } },
                };
                RegisterXml("StageXmlData/EnemyStageInfo/2-3", new EnemyStageInfo { StageList = new List<EnemyStageInfo.Stage> { enemies } });

                TestmapLoad loader = new GameObject("Loader").AddComponent<TestmapLoad>();
                // Loading 7-3 reads layout 2-3: 1000123 plus 2000000 is 3000123, found in the
                // chapter table; 1000456 plus 2000000 is 3000456, not found, so it keeps 1000456.
                loader.TestLoad("7-3");

                GameObject terrain = GameObject.Find("Ground1");
                Assert.Equal(new Vector3(400f, 100f, 10f), terrain.GetComponent<BoxCollider>().size);
                Assert.Equal(LayerMask.NameToLayer("Floor"), terrain.layer);
                // Exactly two enemies load in row order; the sector row creates S1, and the first
                // enemy is placed under it.
                Assert.Equal(2, loader.Enemys.Count);
                Assert.Equal("RebelA", loader.Enemys[0].name);
                Assert.Equal("RebelB", loader.Enemys[1].name);
                // The second enemy's data keeps the layout id 1000456 and it is active, while the
                // first enemy's MSGameObject ID is the shifted 3000123.
                Assert.Equal(1000456, loader.Enemys[1].GetComponent<MSEnemyData>().Info.Id);
                Assert.Same(GameObject.Find("S1").transform, loader.Enemys[0].transform.parent);
                Assert.Equal(3000123, loader.Enemys[0].GetComponent<MSGameObject>().ID);
                Assert.True(loader.Enemys[1].activeSelf);
                // The spawner is prepared in its sector, among the monsters it may hold back.
                Assert.Same(GameObject.Find("S1").transform, GameObject.Find("SpawnType1").transform.parent);
                // The mission clear type Rescue creates its registered prefab under that name.
                Assert.NotNull(GameObject.Find("Rescue"));
            }
            finally
            {
                lua.Destroy();
                // The monster table is cleared after the test so the chapter's rows do not reach
                // other tests.
                MonsterTable.Clear();
            }
        }

        [Fact]
        public void ScrollingBackgroundKeepsItsTwoPiecesOneWidthApart()
        {
            EngineLoop.Reset();
            // Two pieces 100 apart scroll left at 70 a second; each jumps back past -100.
            GameObject bg = new GameObject("Background");
            // The object is inactive while the layer is assigned, so ScrollBackground wakes with
            // its Background already set.
            bg.SetActive(false);
            ScrollBackground.MoveBackgorund layer = new ScrollBackground.MoveBackgorund();
            layer.ob1 = Anchor(bg, "Piece1", 0f, 0f);
            layer.ob2 = Anchor(bg, "Piece2", 100f, 0f);
            layer.Speed = -70f;
            layer.WSize = 100f;
            bg.AddComponent<ScrollBackground>().Background = new ScrollBackground.MoveBackgorund[] { layer };
            bg.SetActive(true);

            // At 70 a second, twenty seconds move each piece 1400, wrapping many times; the gap
            // must still be 100 within 0.1, so wrapping must not let the pieces drift apart.
            EngineLoop.RunSeconds(20f);
            float gap = Mathf.Abs(layer.ob2.transform.position.x - layer.ob1.transform.position.x);
            Assert.InRange(gap, 99.9f, 100.1f);
        }

        [Fact]
        public void MapEditorSavesEachBackgroundLayerAtItsAnchor()
        {
            EngineLoop.Reset();
            // The editor's map: a layer at half the camera's speed, anchored at 300, and a static one (Speed 0) at 200.
            GameObject map = new GameObject("MapManager");
            map.SetActive(false);
            // The map manager is set up with two background slots.
            TempUtil.InitMapManager(map, false, 2);
            // The two layers differ only in anchor and last argument: 300 and 50 for the moving
            // layer, 200 and 0 for the static one.
            TempUtil.AddMapManagerBg(map, 0, Anchor(map, "Far", 300f, 0f).transform, 300f, 0f, 0f, 50f);
            TempUtil.AddMapManagerBg(map, 1, Anchor(map, "Sky", 200f, 0f).transform, 200f, 0f, 0f, 0f);
            MapManager manager = map.GetComponent<MapManager>();
            // The editor camera starts at x 100 and MapEditorUpdate moves the layers from it;
            // after MapEditorSave each layer must be back at its anchor, 300 and 200, to three
            // decimal places.
            manager.MapEditorInit(Anchor(map, "EditorCamera", 100f, 0f).transform);
            manager.MapEditorUpdate();
            manager.MapEditorSave();
            Assert.Equal(300f, manager.Background[0].obTran.position.x, 3);
            Assert.Equal(200f, manager.Background[1].obTran.position.x, 3);
        }
    }
}
