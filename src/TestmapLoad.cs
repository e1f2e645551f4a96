/*
 * Builds a playable stage from two XML assets named by a stage key. The layout asset places
 * colliders, tk2d sprites, Ferr2D terrain and background prefabs. The enemy asset places sectors,
 * enemies, NPCs, objects, triggers, spawners, mission-clear conditions and forced moves. TestLoad
 * normalizes the key into m_strStage and runs the loaders in order: read the layout, read and
 * id-shift the enemy data, load template prefabs and the boss arena, build the layout, then build
 * the enemy side. Deserialized data goes into static lists, and prefabs loaded by name share one
 * cache across both build passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Unity component whose state lives in its fields; TestLoad drives every private loader, and
/// EnemyLoad and GetSectorTransform are public and read the state TestLoad leaves behind. Awake
/// must run before TestLoad because layout objects are parented under the root it creates.
/// </summary>
public class TestmapLoad : MonoBehaviour
{
    /// <summary>
    /// Resources folder prefix for prefabs loaded by name: sprite collections, Ferr2D terrain
    /// materials, user blocks and background objects in both the layout and the enemy pass.
    /// </summary>
    const string BackGroundPath = "CollectionStage/Background/";

    /// <summary>
    /// Layout schema read by XmlSerializer from StageXmlData/StageInfo. Name is overwritten with
    /// the normalized key after reading, and LoadStage picks the Stage whose Level equals that same
    /// key.
    /// </summary>
    [Serializable]
    public class StageInfo
    {
        public string Name { get; set; }
        public List<Stage> StageList { get; set; }

        /// <summary>
        /// One level of the layout; only Level and SetList are read in this class.
        /// </summary>
        public class Stage
        {
            [XmlAttribute] public string Level { get; set; }
            [XmlAttribute] public PlayerAppearanceType playerAppearanceType { get; set; }
            public List<Set> SetList { get; set; }
        }

        /// <summary>
        /// One placed layout object. Which properties matter depends on SpriteComponetName as
        /// LoadStage switches on it: BoxCollider uses the Scale triple as collider size, the tk2d
        /// kinds use CollectionName and SpriteId, Ferr2D_Path uses the path and fill fields, and
        /// TriggerUserBlock uses the TriggerPos triple.
        /// </summary>
        public class Set
        {
            [XmlAttribute] public string GameObjectName { get; set; }
            [XmlAttribute] public string TagName { get; set; }
            [XmlAttribute] public string LayerName { get; set; }
            [XmlAttribute] public string SpriteComponetName { get; set; }
            [XmlAttribute] public string CollectionName { get; set; }
            [XmlAttribute] public string SpriteId { get; set; }
            [XmlAttribute] public float DimenstionsX { get; set; }
            [XmlAttribute] public float DimenstionsY { get; set; }
            [XmlAttribute] public bool Closed { get; set; }
            /// <summary>
            /// XmlSerializer reads an array marked XmlAttribute from a whitespace-separated list. X
            /// and Y are paired by index and the loop runs over X, so PathVerticesY must hold at
            /// least as many values as PathVerticesX.
            /// </summary>
            [XmlAttribute] public float[] PathVerticesX { get; set; }
            [XmlAttribute] public float[] PathVerticesY { get; set; }
            [XmlAttribute] public string FerTerrainData { get; set; }
            [XmlAttribute] public float PixelPerUnit { get; set; }
            [XmlAttribute] public bool SplitMiddle { get; set; }
            /// <summary>
            /// Matched in LoadStage against Ferr2DT_FillMode member names written out literally;
            /// any other text leaves the terrain's fill as it was.
            /// </summary>
            [XmlAttribute] public string FillType { get; set; }
            [XmlAttribute] public float FillZOffset { get; set; }
            [XmlAttribute] public float SkirtYValue { get; set; }
            [XmlAttribute] public bool SplitCorners { get; set; }
            [XmlAttribute] public float ColliderWidth { get; set; }
            /// <summary>
            /// The four offsets are packed into surfaceOffset in the order top, left, right,
            /// bottom.
            /// </summary>
            [XmlAttribute] public float OffsetTop { get; set; }
            [XmlAttribute] public float OffsetLeft { get; set; }
            [XmlAttribute] public float OffsetRight { get; set; }
            [XmlAttribute] public float OffsetBottom { get; set; }
            [XmlAttribute] public float PosX { get; set; }
            [XmlAttribute] public float PosY { get; set; }
            [XmlAttribute] public float PosZ { get; set; }
            [XmlAttribute] public float RotX { get; set; }
            [XmlAttribute] public float RotY { get; set; }
            [XmlAttribute] public float RotZ { get; set; }
            [XmlAttribute] public float ScaleX { get; set; }
            [XmlAttribute] public float ScaleY { get; set; }
            [XmlAttribute] public float ScaleZ { get; set; }
            /// <summary>
            /// Only read for TriggerUserBlock, where it sets the world position of the Block child.
            /// </summary>
            [XmlAttribute] public float TriggerPosX { get; set; }
            [XmlAttribute] public float TriggerPosY { get; set; }
            [XmlAttribute] public float TriggerPosZ { get; set; }
        }
    }

    /// <summary>
    /// Appended to by EnemyLoad, which does not clear it; every entry is switched back on at the
    /// end of that pass.
    /// </summary>
    public List<GameObject> Enemys = new List<GameObject>();
    public List<GameObject> BackgroundObjects = new List<GameObject>();
    public List<GameObject> Npcs = new List<GameObject>();
    /// <summary>
    /// Triggers collected in EnemyLoad so that Prepare can run on each one after all spawners are
    /// built.
    /// </summary>
    public List<TriggerType> TriggerList = new List<TriggerType>();

    /// <summary>
    /// Sector instances in load order. EnemyLoad clears the list at its start and
    /// GetSectorTransform searches it, so a sector must come before any entry that refers to it in
    /// the enemy set list.
    /// </summary>
    public List<GameObject> m_SectorList = new List<GameObject>();
    /// <summary>
    /// Objects, lifts and the specter wrappers of trigger-held enemies; each is deactivated when
    /// created and all are switched back on together.
    /// </summary>
    public List<GameObject> Objects = new List<GameObject>();
    /// <summary>
    /// Enemy set list of the current stage, walked twice in EnemyLoad: once for everything but
    /// spawners, then again for spawners only.
    /// </summary>
    private List<EnemyStageInfo.Set> enemySetList = new List<EnemyStageInfo.Set>();
    /// <summary>
    /// Static, so deserialized layouts outlive this component and are shared by every instance;
    /// TestLoad looks here before StageLoadXml reads the asset.
    /// </summary>
    static List<StageInfo> m_stageList = new List<StageInfo>();

    /// <summary>
    /// Set list of the layout stage last built by LoadStage.
    /// </summary>
    private List<StageInfo.Set> setList = new List<StageInfo.Set>();
    /// <summary>
    /// Normalized stage key set by TestLoad. It names both XML assets and is matched against each
    /// Stage.Level; a null or empty selectStage leaves the previous key in place.
    /// </summary>
    private string m_strStage = string.Empty;
    /// <summary>
    /// Root created in Awake; every object built by LoadStage is parented under it.
    /// </summary>
    private GameObject mapEditor;
    /// <summary>
    /// Layout for m_strStage. LoadStage dereferences it, so the static cache or StageLoadXml must
    /// have set it.
    /// </summary>
    private StageInfo m_StageInfo;
    /// <summary>
    /// Enemy data for m_strStage with ids already shifted by EnemyLoadXml; EnemyLoad reads its
    /// StageList.
    /// </summary>
    private EnemyStageInfo enemyStageInfo;
    // LoadObject
    private GameObject SpriteDummy;
    // LoadObject
    private GameObject TileSpriteDummy;
    // LoadObject
    private GameObject ColliderDummy;
    // LoadObject
    private GameObject ColliderDummyFloor;
    // LoadObject
    private GameObject DummySector;
    // LoadObject
    private GameObject DummySpawnType;
    // LoadObject
    private GameObject DummyTriggerType;
    // deal with all the Dummy
    public GameObject LoadDummyObject;
    // LoadObject
    public GameObject LoadDicDummy;
    // LoadObject
    public GameObject DeactiveDummy;
    /// <summary>
    /// Boss arena prefab chosen by LoadBossZone; EnemyLoad spawns a BossZone entry only when it is
    /// set. It is not reset when no arena applies, so it keeps the value from an earlier call.
    /// </summary>
    private GameObject DummyBossZone;

    /// <summary>
    /// Name-to-prefab cache for Resource.Load under BackGroundPath. Collection names, terrain data
    /// names and object names share one dictionary. A failed load is stored as null, so that name
    /// is not loaded again.
    /// </summary>
    private Dictionary<string, GameObject> BackgroundObjectDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Scratch quaternion: each entry's Rot triple is written to eulerAngles and the result is
    /// copied into the transform.
    /// </summary>
    private Quaternion rotation = Quaternion.identity;

    /// <summary>
    /// Creates the root that LoadStage parents layout objects under.
    /// </summary>
    private void Awake()
    {
        mapEditor = new GameObject();
    }

    /// <summary>
    /// Entry point. It normalizes the requested stage into m_strStage and takes a cached layout if
    /// one exists. It then runs five loaders in dependency order: the two XML reads set m_StageInfo
    /// and enemyStageInfo, LoadDummy loads the template prefabs and boss arena, LoadStage builds
    /// the layout, and EnemyLoad builds the enemy side from those templates.
    /// </summary>
    public void TestLoad(string selectStage)
    {
        if (!string.IsNullOrEmpty(selectStage))
        {
            // Keys with a dash are level keys. A first part containing d is kept as it is. Any
            // other first part is parsed as a number and mapped through
            // MSUtil.StageIndexToMapLoadIndex, and the part after the dash is kept.
            if (selectStage.Contains("-"))
            {
                string[] splitvalue = selectStage.Split('-');
                if (splitvalue[0].Contains("d"))
                {
                    m_strStage = selectStage;
                }
                else
                {
                    // int.Parse throws on a non-numeric first part, and nothing here catches it.
                    int stageIndex = MSUtil.StageIndexToMapLoadIndex(int.Parse(splitvalue[0]));
                    m_strStage = stageIndex + "-" + splitvalue[1];
                }
            }
            else
            {
                // Without a dash the key comes from InstanceManager's current stage index, not
                // from selectStage: the index mod 5 is folded to 1 through 5 and the hundreds are
                // kept. For example, 107 gives 107 % 5 = 2 and 100 + 2, so the key is 102; 110
                // gives 0, which becomes 5, so the key is 105.
                int stageNum = int.Parse(InstanceManager.GetInstance.GetStageIndex());
                stageNum %= 5;
                if (stageNum == 0) stageNum = 5;
                m_strStage = ((int.Parse(InstanceManager.GetInstance.GetStageIndex()) / 100) * 100 + stageNum).ToString();
            }
        }

        // Cache lookup in the static list; StageLoadXml still reads the asset and replaces this
        // value when the asset is found.
        m_StageInfo = m_stageList.Find(rhs => rhs.Name == m_strStage);

        StageLoadXml();
        EnemyLoadXml();
        LoadDummy();
        LoadStage();
        EnemyLoad();
    }

    /// <summary>
    /// Static cache of deserialized enemy data, shared across instances like m_stageList.
    /// </summary>
    private static List<EnemyStageInfo> m_enemyStageList = new List<EnemyStageInfo>();

    /// <summary>
    /// Reads StageXmlData/StageInfo/&lt;key&gt; as text and deserializes it. On success the result,
    /// renamed to the key, becomes m_StageInfo and is appended to the static list. With no asset,
    /// the default object built below is dropped and m_StageInfo keeps the cached value. Any
    /// exception is swallowed, which also leaves m_StageInfo unchanged.
    /// </summary>
    private void StageLoadXml()
    {
        try
        {
            var xSerializer = new XmlSerializer(typeof(StageInfo));
            StageInfo stageInfo = new StageInfo()
            {
                Name = m_strStage,
                StageList = new List<StageInfo.Stage>()
            };

            // attempt to load the asset file, if it failed the asset contains the default data
            TextAsset charInfoFile = Resource.Load<TextAsset>("StageXmlData/StageInfo/" + stageInfo.Name);

            if (charInfoFile != null)
            {
                stageInfo = (StageInfo)xSerializer.Deserialize(new StringReader(charInfoFile.text));
                // The key is written back so later lookups by Name match whatever Name the XML
                // holds.
                stageInfo.Name = m_strStage;
                m_StageInfo = stageInfo;
                m_stageList.Add(stageInfo);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reads the enemy asset for the current key and shifts its ids by a chapter offset before
    /// caching it. The offset comes from InstanceManager's stage index, not from m_strStage. Shifts
    /// apply to freshly deserialized objects, so each load shifts its ids once.
    /// </summary>
    private void EnemyLoadXml()
    {
        string index = InstanceManager.GetInstance.GetStageIndex();
        int numCorrection = 0;
        if (!string.IsNullOrEmpty(index))
        {
            // Only a dashed numeric index gets an offset: 6 to 10 gives 2000000 and 11 to 15 gives
            // 4000000. Lower numbers, daily keys containing d and undashed indices give 0. For
            // example, 7-3 gives 2000000.
            if (index.Contains("-"))
            {
                string[] splitvalue = index.Split('-');

                //dailyMission
                if (splitvalue[0].Contains("d"))
                {
                }
                else
                {
                    int stageIndex = int.Parse(splitvalue[0]);
                    if (stageIndex > 5 && stageIndex < 11)
                        numCorrection = 2000000;
                    else if (stageIndex > 10 && stageIndex < 16)
                        numCorrection = 4000000;
                    else
                        numCorrection = 0;
                }
            }
        }

        string strStage = m_strStage;

        // Cache lookup; replaced below when the asset is found, and left as the cached value when
        // reading fails.
        enemyStageInfo = m_enemyStageList.Find(rhs => rhs.Name == strStage);

        try
        {
            var xSerializer = new XmlSerializer(typeof(EnemyStageInfo));
            EnemyStageInfo stageInfo = new EnemyStageInfo()
            {
                Name = strStage,
                StageList = new List<EnemyStageInfo.Stage>()
            };

            // attempt to load the asset file, if it failed the asset contains the default data
            TextAsset charInfoFile = Resource.Load<TextAsset>("StageXmlData/EnemyStageInfo/" + stageInfo.Name);

            if (charInfoFile != null)
            {
                stageInfo = (EnemyStageInfo)xSerializer.Deserialize(new StringReader(charInfoFile.text));
                stageInfo.Name = strStage;

                // edit enemyID
                int listCount = stageInfo.StageList.Count;
                for (int i = 0; i < listCount; i++)
                {
                    EnemyStageInfo.Stage temp = stageInfo.StageList[i];

                    // XmlSerializer gives an empty list for an absent list element, so the lists
                    // are never null. A target without MissionClearTargetIDs has null IDs, which the
                    // mission conditions accept, so it is skipped here.
                    for (int j = 0; j < temp.MissionClearTypeList.Count; j++)
                    {
                        EnemyStageInfo.MissionClearType missionClearTypeTemp = temp.MissionClearTypeList[j];
                        foreach (EnemyStageInfo.MissionClearTarget cn in missionClearTypeTemp.TargetClearList)
                        {
                            if (cn.IDs == null) continue;
                            // Each target id gets the full offset; with offset 2000000, id 1005
                            // becomes 2001005.
                            for (int k = 0; k < cn.IDs.Count(); k++)
                            {
                                cn.IDs[k] += numCorrection;
                            }
                        }
                    }

                    for (int j = 0; j < temp.ForceMoveList.Count; j++)
                    {
                        EnemyStageInfo.ForceMove tempForceMove = temp.ForceMoveList[j];
                        // Forced-move targets get the full offset, the same as enemy ids.
                        tempForceMove.TargetID += numCorrection;
                    }

                    for (int j = 0; j < temp.SetList.Count; j++)
                    {
                        EnemyStageInfo.Set tempSet = temp.SetList[j];

                        // Only spawner and trigger entries have their enemy and spawn lists
                        // shifted. The tag is spelled Spanwer in the data and is matched as
                        // written.
                        if (tempSet.TagName.Equals("Spanwer") || tempSet.TagName.Equals("Trigger"))
                        {
                            if (tempSet.EnemyList != null)
                            {
                                for (int k = 0; k < tempSet.EnemyList.Length; k++)
                                {
                                    // Ids above MinEnemyIndex get the full offset. Ids above
                                    // MinNpcIndex but not above MinEnemyIndex get a thousandth of
                                    // it, so with 2000000 such an id gains 2000. Ids at or below
                                    // MinNpcIndex are left alone. The enemy test runs first, so an
                                    // id above both thresholds gets the full offset.
                                    if (tempSet.EnemyList[k] > GameDataManager.GetInstance.MinEnemyIndex)
                                        tempSet.EnemyList[k] += numCorrection;
                                    else if (tempSet.EnemyList[k] > GameDataManager.GetInstance.MinNpcIndex)
                                        tempSet.EnemyList[k] += numCorrection / 1000;
                                }
                            }

                            if (tempSet.SpawnList != null)
                            {
                                for (int k = 0; k < tempSet.SpawnList.Length; k++)
                                {
                                    // Same split as for EnemyList.
                                    if (tempSet.SpawnList[k] > GameDataManager.GetInstance.MinEnemyIndex)
                                        tempSet.SpawnList[k] += numCorrection;
                                    else if (tempSet.SpawnList[k] > GameDataManager.GetInstance.MinNpcIndex)
                                        tempSet.SpawnList[k] += numCorrection / 1000;
                                }
                            }
                        }
                    }
                }

                // The shifted data becomes current and is appended to the static list.
                enemyStageInfo = stageInfo;
                m_enemyStageList.Add(stageInfo);
            }
        }
        catch (Exception)
        {
        }
    }

    // load the dummy prefabs used to build the stage
    private void LoadDummy()
    {
        // BaseObject
        SpriteDummy = Resource.Load("Dummy/Tk2dSpriteDummy") as GameObject;
        TileSpriteDummy = Resource.Load("Dummy/Tk2dTiledSpriteDummy") as GameObject;
        ColliderDummy = Resource.Load("Dummy/Ground") as GameObject;
        ColliderDummyFloor = Resource.Load("Dummy/Floor") as GameObject;
        DummySector = Resource.Load("Dummy/Sector") as GameObject;
        DummySpawnType = Resource.Load("Dummy/SpawnType") as GameObject;
        DummyTriggerType = Resource.Load("Dummy/TriggerType") as GameObject;

        // Runs after m_strStage is set, because the arena choice reads it.
        LoadBossZone();
    }

    /// <summary>
    /// Picks the boss arena prefab for the current key. A dashed numeric key qualifies only when
    /// its second part is 10, and its first part, mapped through MSUtil.StageIndexToMapLoadIndex,
    /// picks the arena. An undashed key always qualifies and folds InstanceManager's stage index to
    /// 1 through 5, as TestLoad does. Daily keys never qualify.
    /// </summary>
    private void LoadBossZone()
    {
        bool check = false;
        int num = 0;
        if (m_strStage.Contains("-"))
        {
            string[] splitvalue = m_strStage.Split('-');
            if (splitvalue[0].Contains("d"))
            {

            }
            else
            {
                num = MSUtil.StageIndexToMapLoadIndex(int.Parse(splitvalue[0]));
                if (int.Parse(splitvalue[1]) == 10)
                    check = true;
            }
        }
        else
        {
            // For example, index 208 gives 208 % 5 = 3, which selects Boss_Zgok_Zone.
            num = int.Parse(InstanceManager.GetInstance.GetStageIndex());
            num %= 5;
            if (num == 0) num = 5;
            check = true;
        }

        if (!check)
            return;

        string pathName = string.Empty;

        // Values 1 to 5 each name one arena under the Boss folder; any other value matches no
        // case.
        switch (num)
        {
            case 1:
                pathName = "Boss_HugeHermit_Zone";
                break;
            case 2:
                pathName = "Boss_RedPanther_Zone";
                break;
            case 3:
                pathName = "Boss_Zgok_Zone";
                break;
            case 4:
                pathName = "Boss_IronNokana_Zone";
                break;
            case 5:
                pathName = "Boss_Aporkalypse_Zone";
                break;
        }
        DummyBossZone = Resource.Load<GameObject>("Boss/" + pathName);
    }

    /// <summary>
    /// Builds the layout for m_strStage under the mapEditor root. Each Set is dispatched on
    /// SpriteComponetName, and every branch positions, names, tags, layers, scales and rotates the
    /// new object from the entry. The sprite, terrain, user-block and fallback branches get their
    /// prefab through BackgroundObjectDic. A key with no matching Level builds nothing.
    /// </summary>
    private void LoadStage()
    {
        StageInfo.Stage stage = m_StageInfo.StageList.Find(x => x.Level == m_strStage);

        if (stage != null)
        {
            // set stage object
            setList = stage.SetList;

            if (stage != null)
            {
                int count = stage.SetList.Count;
                foreach (StageInfo.Set temp in setList)
                {
                    switch (temp.SpriteComponetName)
                    {
                        case "BoxCollider":
                            // Ground entries use the Ground template and all other tags use the
                            // Floor template. Both keep unit scale and put the Scale triple into
                            // the BoxCollider size instead.
                            if (temp.TagName == "Ground")
                                LoadDummyObject = Instantiate(ColliderDummy, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            else
                                LoadDummyObject = Instantiate(ColliderDummyFloor, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            LoadDummyObject.transform.parent = mapEditor.transform;////stage transform
                            LoadDummyObject.name = temp.GameObjectName;
                            LoadDummyObject.tag = temp.TagName;
                            LoadDummyObject.layer = LayerMask.NameToLayer(temp.LayerName);
                            LoadDummyObject.transform.localScale = new Vector3(1f, 1f, 1f);
                            LoadDummyObject.GetComponent<BoxCollider>().size = new Vector3(temp.ScaleX, temp.ScaleY, temp.ScaleZ);
                            rotation.eulerAngles = new Vector3(temp.RotX, temp.RotY, temp.RotZ);
                            LoadDummyObject.transform.rotation = rotation;
                            break;
                        case "tk2dSprite":
                            LoadDummyObject = Instantiate(SpriteDummy, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            LoadDummyObject.transform.parent = mapEditor.transform;
                            LoadDummyObject.name = temp.GameObjectName;
                            LoadDummyObject.tag = temp.TagName;
                            LoadDummyObject.layer = LayerMask.NameToLayer(temp.LayerName);
                            LoadDummyObject.transform.localScale = new Vector3(temp.ScaleX, temp.ScaleY, temp.ScaleZ);
                            rotation.eulerAngles = new Vector3(temp.RotX, temp.RotY, temp.RotZ);
                            LoadDummyObject.transform.rotation = rotation;
                            // Each collection prefab is loaded once per name and then reused from
                            // the cache.
                            if (!BackgroundObjectDic.ContainsKey(temp.CollectionName))
                            {
                                LoadDicDummy = Resource.Load(BackGroundPath + temp.CollectionName) as GameObject;
                                BackgroundObjectDic.Add(temp.CollectionName, LoadDicDummy);
                            }
                            else
                            {
                                BackgroundObjectDic.TryGetValue(temp.CollectionName, out LoadDicDummy);
                            }
                            tk2dSprite tk2DSprite = LoadDummyObject.GetComponent<tk2dSprite>();
                            tk2DSprite.Collection = LoadDicDummy.GetComponent<tk2dSpriteCollectionData>();
                            // The renderer takes the collection's material before the sprite is
                            // set and built.
                            LoadDummyObject.GetComponent<MeshRenderer>().material = tk2DSprite.Collection.material;
                            tk2DSprite.SetSprite(temp.SpriteId);
                            // Every layout sprite is built at a fixed scale of 660 on all axes,
                            // apart from the transform scale applied above.
                            tk2DSprite.scale = new Vector3(660f, 660f, 660f);
                            tk2DSprite.Build();
                            break;
                        case "tk2dTiledSprite":
                            LoadDummyObject = Instantiate(TileSpriteDummy, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            LoadDummyObject.transform.parent = mapEditor.transform;////stage transform
                            LoadDummyObject.name = temp.GameObjectName;
                            LoadDummyObject.tag = temp.TagName;
                            LoadDummyObject.layer = LayerMask.NameToLayer(temp.LayerName);
                            LoadDummyObject.transform.localScale = new Vector3(temp.ScaleX, temp.ScaleY, temp.ScaleZ);
                            rotation.eulerAngles = new Vector3(temp.RotX, temp.RotY, temp.RotZ);
                            LoadDummyObject.transform.rotation = rotation;
                            if (!BackgroundObjectDic.ContainsKey(temp.CollectionName))
                            {
                                LoadDicDummy = Resource.Load(BackGroundPath + temp.CollectionName) as GameObject;
                                BackgroundObjectDic.Add(temp.CollectionName, LoadDicDummy);
                            }
                            else
                            {
                                BackgroundObjectDic.TryGetValue(temp.CollectionName, out LoadDicDummy);
                            }
                            tk2dTiledSprite tk2dTiledSprite = LoadDummyObject.GetComponent<tk2dTiledSprite>();
                            tk2dTiledSprite.Collection = LoadDicDummy.GetComponent<tk2dSpriteCollectionData>();
                            // Tiled sprites are centred on their position and sized by the
                            // Dimenstions pair.
                            tk2dTiledSprite.anchor = tk2dBaseSprite.Anchor.MiddleCenter;
                            tk2dTiledSprite.SetSprite(temp.SpriteId);
                            tk2dTiledSprite.scale = new Vector3(660f, 660f, 660f);
                            tk2dTiledSprite.dimensions = new Vector2(temp.DimenstionsX, temp.DimenstionsY);
                            tk2dTiledSprite.Build();
                            break;
                        // Terrain is built from a new object rather than a template. The path is
                        // filled from the paired vertex arrays and the material comes from the
                        // FerTerrainData prefab. RecreatePath runs before parenting, and the
                        // position is applied last.
                        case "Ferr2D_Path":
                            LoadDummyObject = new GameObject("New Terrain");
                            Ferr2D_Path path = LoadDummyObject.AddComponent<Ferr2D_Path>();
                            Ferr2DT_PathTerrain pathTerrain = LoadDummyObject.AddComponent<Ferr2DT_PathTerrain>();
                            // Set before RecreatePath runs, together with the other terrain
                            // settings below.
                            pathTerrain.create3DCollider = true;

                            for (int i = 0; i < temp.PathVerticesX.Length; i++)
                            {
                                path.Add(new Vector2(temp.PathVerticesX[i], temp.PathVerticesY[i]));
                            }

                            if (!BackgroundObjectDic.ContainsKey(temp.FerTerrainData))
                            {
                                LoadDicDummy = Resource.Load(BackGroundPath + temp.FerTerrainData) as GameObject;
                                BackgroundObjectDic.Add(temp.FerTerrainData, LoadDicDummy);
                            }
                            else
                            {
                                BackgroundObjectDic.TryGetValue(temp.FerTerrainData, out LoadDicDummy);
                            }
                            pathTerrain.SetMaterial(LoadDicDummy.GetComponent<Ferr2DT_TerrainMaterial>());
                            pathTerrain.pixelsPerUnit = temp.PixelPerUnit;
                            pathTerrain.splitMiddle = temp.SplitMiddle;
                            // Unknown FillType text matches no case and keeps the component's
                            // default fill.
                            switch (temp.FillType)
                            {
                                case "Closed":
                                    pathTerrain.fill = Ferr2DT_FillMode.Closed;
                                    break;
                                case "FillOnlyClosed":
                                    pathTerrain.fill = Ferr2DT_FillMode.FillOnlyClosed;
                                    break;
                                case "FillOnlySkirt":
                                    pathTerrain.fill = Ferr2DT_FillMode.FillOnlySkirt;
                                    break;
                                case "InvertedClosed":
                                    pathTerrain.fill = Ferr2DT_FillMode.InvertedClosed;
                                    break;
                                case "None":
                                    pathTerrain.fill = Ferr2DT_FillMode.None;
                                    break;
                                case "Skirt":
                                    pathTerrain.fill = Ferr2DT_FillMode.Skirt;
                                    break;
                            }
                            pathTerrain.fillZ = temp.FillZOffset;
                            pathTerrain.fillY = temp.SkirtYValue;
                            pathTerrain.splitCorners = temp.SplitCorners;
                            pathTerrain.depth = temp.ColliderWidth;
                            // Order is top, left, right, bottom, taken from the four Offset
                            // properties.
                            pathTerrain.surfaceOffset = new float[]
                            {
                                temp.OffsetTop, temp.OffsetLeft, temp.OffsetRight, temp.OffsetBottom
                            };
                            pathTerrain.RecreatePath();

                            ////stage transform
                            LoadDummyObject.transform.parent = mapEditor.transform;
                            LoadDummyObject.name = temp.GameObjectName;
                            // Strips any (Clone) text carried in the data name; the object itself
                            // is new, not a clone.
                            LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                            LoadDummyObject.tag = temp.TagName;
                            LoadDummyObject.layer = LayerMask.NameToLayer(temp.LayerName);
                            LoadDummyObject.transform.localScale = new Vector3(temp.ScaleX, temp.ScaleY, temp.ScaleZ);
                            rotation.eulerAngles = new Vector3(temp.RotX, temp.RotY, temp.RotZ);
                            LoadDummyObject.transform.rotation = rotation;
                            LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                            break;
                        // User blocks come from a prefab named by GameObjectName. After placement,
                        // the Block child is moved to the separate TriggerPos triple in world
                        // space.
                        case "TriggerUserBlock":
                            if (!BackgroundObjectDic.ContainsKey(temp.GameObjectName))
                            {
                                LoadDicDummy = Resource.Load(BackGroundPath + temp.GameObjectName) as GameObject;
                                BackgroundObjectDic.Add(temp.GameObjectName, LoadDicDummy);
                            }
                            else
                            {
                                BackgroundObjectDic.TryGetValue(temp.GameObjectName, out LoadDicDummy);
                            }
                            LoadDummyObject = Instantiate(LoadDicDummy, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            LoadDummyObject.transform.parent = mapEditor.transform;////stage transform
                            LoadDummyObject.name = temp.GameObjectName;
                            LoadDummyObject.tag = temp.TagName;
                            LoadDummyObject.layer = LayerMask.NameToLayer(temp.LayerName);
                            LoadDummyObject.transform.localScale = new Vector3(temp.ScaleX, temp.ScaleY, temp.ScaleZ);
                            rotation.eulerAngles = new Vector3(temp.RotX, temp.RotY, temp.RotZ);
                            LoadDummyObject.transform.rotation = rotation;
                            ////TriggerUserBlock set trigger pos
                            LoadDummyObject.GetComponent<TriggerUserBlock>().Block.transform.position = new Vector3(temp.TriggerPosX, temp.TriggerPosY,
                                temp.TriggerPosZ);
                            break;
                        // Any other component name is treated as a background prefab loaded by
                        // GameObjectName from the shared cache and placed with the entry's
                        // transform.
                        default:
                            //Background or Enemy(Background tree)
                            if (!BackgroundObjectDic.ContainsKey(temp.GameObjectName))
                            {
                                LoadDicDummy = Resource.Load(BackGroundPath + temp.GameObjectName) as GameObject;
                                BackgroundObjectDic.Add(temp.GameObjectName, LoadDicDummy);
                            }
                            else
                            {
                                BackgroundObjectDic.TryGetValue(temp.GameObjectName, out LoadDicDummy);
                            }
                            LoadDummyObject = Instantiate(LoadDicDummy, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            LoadDummyObject.transform.parent = mapEditor.transform;////stage transform
                            LoadDummyObject.name = temp.GameObjectName;
                            LoadDummyObject.tag = temp.TagName;
                            LoadDummyObject.layer = LayerMask.NameToLayer(temp.LayerName);
                            LoadDummyObject.transform.localScale = new Vector3(temp.ScaleX, temp.ScaleY, temp.ScaleZ);
                            rotation.eulerAngles = new Vector3(temp.RotX, temp.RotY, temp.RotZ);
                            LoadDummyObject.transform.rotation = rotation;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the enemy side for m_strStage from enemyStageInfo. Entries are handled in list order
    /// by TagName. Sectors register in m_SectorList, and most other entries are parented to their
    /// sector through GetSectorTransform, so a sector listed after an entry leaves that entry at
    /// the scene root. Generated objects are deactivated as they are made and switched on together
    /// after forced moves load; spawners come in a second pass, and triggers are prepared last.
    /// </summary>
    public void EnemyLoad()
    {
        // DeactiveDummy holds the last generated object; clearing it keeps an object from an
        // earlier call from being deactivated.
        DeactiveDummy = null;

        EnemyStageInfo.Stage stage = enemyStageInfo.StageList.Find(x => x.Level == m_strStage);
        // Only the sector list is cleared; Enemys, Objects, Npcs, BackgroundObjects and
        // TriggerList keep what earlier calls added.
        m_SectorList.Clear();

        // Same chapter offset as in EnemyLoadXml, recomputed from InstanceManager's stage index;
        // shifted ids are tried first when enemies and NPCs are generated.
        int numCorrection = 0;
        string index = InstanceManager.GetInstance.GetStageIndex();
        if (!string.IsNullOrEmpty(index))
        {
            if (index.Contains("-"))
            {
                string[] splitvalue = index.Split('-');
                //dailyMission
                if (splitvalue[0].Contains("d"))
                {
                }
                else
                {
                    int num = int.Parse(splitvalue[0]);
                    if (num > 5 && num < 11)
                        numCorrection = 2000000;
                    else if (num > 10 && num < 16)
                        numCorrection = 4000000;
                    else
                        numCorrection = 0;
                }
            }
        }

        if (stage != null)
        {
            // Mission-clear objects are created before any entity; their target ids were shifted
            // when the XML was read.
            LoadMissionClearType(stage.MissionClearTypeList);

            // set enemy object
            enemySetList = stage.SetList;

            int count = enemySetList.Count;
            foreach (EnemyStageInfo.Set temp in enemySetList)
            {
                switch (temp.TagName)
                {
                    // Sector template. The Cam, Play and Trigger triples set the world positions
                    // of the sector's child markers, and the sector is registered for later
                    // lookups.
                    case "Sector":
                        LoadDummyObject = Instantiate(DummySector, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                        LoadDummyObject.name = temp.ObName;
                        LoadDummyObject.tag = temp.TagName;
                        Sector sector = LoadDummyObject.GetComponent<Sector>();
                        sector.sector = temp.sector;
                        sector.CamL.transform.position = new Vector3(temp.CamLPosX, temp.CamLPosY, temp.CamLPosZ);
                        sector.CamR.transform.position = new Vector3(temp.CamRPosX, temp.CamRPosY, temp.CamRPosZ);
                        sector.CamU.transform.position = new Vector3(temp.CamUPosX, temp.CamUPosY, temp.CamUPosZ);
                        sector.CamD.transform.position = new Vector3(temp.CamDPosX, temp.CamDPosY, temp.CamDPosZ);
                        sector.playerL.transform.position = new Vector3(temp.PlayLPosX, temp.PlayLPosY, temp.PlayLPosZ);
                        sector.PlayerM.transform.position = new Vector3(temp.PlayMPosX, temp.PlayMPosY, temp.PlayMPosZ);
                        sector.playerR.transform.position = new Vector3(temp.PlayRPosX, temp.PlayRPosY, temp.PlayRPosZ);
                        sector.TriggerL.transform.position = new Vector3(temp.TriggerLPosX, temp.TriggerLPosY, temp.TriggerLPosZ);
                        sector.TriggerR.transform.position = new Vector3(temp.TriggerRPosX, temp.TriggerRPosY, temp.TriggerRPosZ);
                        m_SectorList.Add(LoadDummyObject);
                        break;
                    case "Transportation":
                    case "Enemy":
                        {
                            // With offset 2000000, index 3001 asks for 2003001. The ID field below
                            // gets this shifted value in both branches, even when the object came
                            // from the unshifted fallback.
                            int tempenemyNum = temp.index + numCorrection;
                            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemy(tempenemyNum, true, true);
                            // An enemy missing from the chapter falls back to the unshifted id.
                            if (LoadDummyObject == null)
                            {
                                LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemy(temp.index, true, true);
                            }
                            //specter
                            if (temp.TriggerCan)
                            {
                                // Enemies with TriggerCan are wrapped in a specter object with id
                                // 50101, placed at the enemy's X and Y with Z 5, parented to the
                                // sector and kept inactive; the enemy becomes its child. The
                                // wrapper goes into Objects and the enemy into Enemys, so both are
                                // switched on later.
                                var specter = MSObjectGenerator.Instance.GenerateMSObject(50101);
                                specter.transform.position = new Vector3(temp.PosX, temp.PosY, 5f);
                                specter.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                                specter.GetComponent<MSGameObject>().ID = 50101;
                                specter.transform.parent = GetSectorTransform(temp.sector);
                                specter.SetActive(false);
                                Objects.Add(specter);
                                LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                                LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                                LoadDummyObject.transform.parent = specter.transform;
                                LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                                LoadDummyObject.GetComponent<MSGameObject>().ID = tempenemyNum;
                            }
                            else
                            {
                                LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                                LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                                LoadDummyObject.transform.parent = GetSectorTransform(temp.sector);
                                LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                                LoadDummyObject.GetComponent<MSGameObject>().ID = tempenemyNum;
                            }
                            // Marked for deactivation at the bottom of the loop.
                            DeactiveDummy = LoadDummyObject;
                            Enemys.Add(LoadDummyObject);
                            break;
                        }

                    case "Object":
                        // Objects and lifts use their index without a chapter offset.
                        LoadDummyObject = MSObjectGenerator.Instance.GenerateMSObject(temp.index);
                        LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                        LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                        LoadDummyObject.GetComponent<MSGameObject>().ID = temp.index;
                        LoadDummyObject.transform.parent = GetSectorTransform(temp.sector);
                        LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                        DeactiveDummy = LoadDummyObject;
                        Objects.Add(LoadDummyObject);
                        break;
                    // Background objects share the layout pass's prefab cache, keyed by ObName.
                    // Only instances with MSGameObject are configured, tracked and parented;
                    // others stay as unparented clones at the entry position. An instance with
                    // MSGameObject must also carry BackgroundObject, which receives the animation
                    // fields.
                    case "BackgroundObject":
                        if (!BackgroundObjectDic.ContainsKey(temp.ObName))
                        {
                            LoadDummyObject = Resource.Load(BackGroundPath + temp.ObName) as GameObject;
                            BackgroundObjectDic.Add(temp.ObName, LoadDummyObject);
                        }
                        else
                        {
                            BackgroundObjectDic.TryGetValue(temp.ObName, out LoadDummyObject);
                        }
                        // LoadDummyObject holds the cached prefab here and is then replaced by its
                        // instance.
                        LoadDummyObject = Instantiate(LoadDummyObject, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                        if (LoadDummyObject.GetComponent<MSGameObject>() != null)
                        {
                            LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                            LoadDummyObject.GetComponent<MSGameObject>().ID = temp.index;
                            LoadDummyObject.GetComponent<BackgroundObject>().AniName = temp.AniName;
                            LoadDummyObject.GetComponent<BackgroundObject>().CloseAniName = temp.CloseAniName;
                            LoadDummyObject.GetComponent<BackgroundObject>().MaxCloseNum = temp.MaxCloseNum;
                            LoadDummyObject.GetComponent<BackgroundObject>().CloseWaitSeconds = temp.CloseWaitSeconds;
                            LoadDummyObject.tag = temp.TagName;
                            BackgroundObjects.Add(LoadDummyObject);
                            LoadDummyObject.name = temp.ObName;
                            LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                            LoadDummyObject.transform.parent = GetSectorTransform(temp.sector);
                            DeactiveDummy = LoadDummyObject;
                        }
                        break;
                    case "NPC":
                        {
                            // NPC ids get a thousandth of the chapter offset, so offset 4000000
                            // adds 4000. As with enemies, the unshifted index is tried when the
                            // shifted one yields nothing, and ID keeps the shifted value.
                            int tempNpcIndex = temp.index + (numCorrection / 1000);
                            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSNPC(tempNpcIndex, true);
                            if (LoadDummyObject == null)
                            {
                                LoadDummyObject = MSObjectGenerator.Instance.GenerateMSNPC(temp.index, true);
                            }

                            LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                            LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                            LoadDummyObject.GetComponent<MSGameObject>().ID = tempNpcIndex;
                            LoadDummyObject.transform.parent = GetSectorTransform(temp.sector);
                            LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                            DeactiveDummy = LoadDummyObject;
                            Npcs.Add(LoadDummyObject);
                            break;
                        }

                    // Trigger template. Its enemy list is the one shifted by EnemyLoadXml, the
                    // integer Type is cast to the trigger enum, and the TriggerL triple places the
                    // trigger box; Prepare runs after the spawner pass.
                    case "Trigger":
                        LoadDummyObject = Instantiate(DummyTriggerType, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                        LoadDummyObject.name = temp.ObName;
                        LoadDummyObject.tag = temp.TagName;
                        TriggerType tt = LoadDummyObject.GetComponent<TriggerType>();
                        tt.sector = temp.sector;
                        tt.EnemyIndex = temp.EnemyList;
                        tt.Type = (TriggerType.Trigger_Type)temp.Type;
                        tt.TriggerBoxCan = temp.TriggerCan;
                        tt.TriggerBox.transform.position = new Vector3(temp.TriggerLPosX, temp.TriggerLPosY, temp.TriggerLPosZ);
                        LoadDummyObject.transform.parent = GetSectorTransform(temp.sector);
                        TriggerList.Add(tt);
                        break;
                    case "Lift":
                        LoadDummyObject = MSObjectGenerator.Instance.GenerateMSLift(temp.index);
                        LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                        LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = temp.sector;
                        LoadDummyObject.GetComponent<MSGameObject>().ID = temp.index;
                        LoadDummyObject.transform.parent = GetSectorTransform(temp.sector);
                        LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                        DeactiveDummy = LoadDummyObject;
                        Objects.Add(LoadDummyObject);
                        break;
                    // Counter and radar UI prefabs are placed at the entry position and are
                    // neither parented nor tracked.
                    case "EnemyCounter":
                    case "EnemyRadar":
                        UnityEngine.Object resourceTemp = GResourceManager.Load("UI/InGame/" + temp.ObName);
                        LoadDummyObject = Instantiate(resourceTemp) as GameObject;
                        LoadDummyObject.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                        LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                        break;
                    // Spawned only when LoadBossZone picked an arena; the sector id goes to the
                    // first MSGameObject found on the instance or its children.
                    case "BossZone":
                        if (DummyBossZone != null)
                        {
                            LoadDummyObject = Instantiate(DummyBossZone, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                            LoadDummyObject.GetComponentInChildren<MSGameObject>().CurSectorID = temp.sector;
                        }
                        break;

                    // Tutorial prefabs are parented to their sector first and then given a world
                    // position, so the parent does not offset them.
                    case "TutorialObject":
                        {
                            UnityEngine.Object resource = GResourceManager.Load("UI/Tutorial/" + temp.ObName);
                            GameObject tut = Instantiate(resource) as GameObject;
                            tut.name = tut.name.Replace("(Clone)", string.Empty);
                            tut.transform.parent = GetSectorTransform(temp.sector);
                            tut.transform.position = new Vector3(temp.PosX, temp.PosY, temp.PosZ);
                        }
                        break;
                }

                // Cases that create nothing new leave DeactiveDummy on the previous object, which
                // is deactivated again with no further effect.
                if (DeactiveDummy != null)
                {
                    DeactiveDummy.SetActive(false);
                }
            }

            // Forced moves are parented to sectors, so they load after every sector exists.
            LoadForceMove(stage.ForceMoveList);

            // Reactivation waits until every entry is placed and parented; the lists are switched
            // on in the order objects, NPCs, background objects, enemies.
            foreach (GameObject temp in Objects)
            {
                temp.SetActive(true);
            }

            foreach (GameObject temp in Npcs)
            {
                temp.SetActive(true);
            }

            foreach (GameObject temp in BackgroundObjects)
            {
                temp.SetActive(true);
            }

            foreach (GameObject temp in Enemys)
            {
                temp.SetActive(true);
            }

            // Second pass for spawners only, run once every enemy, NPC and object exists and is
            // active.
            for (int i = 0; i < enemySetList.Count; i++)
            {
                EnemyStageInfo.Set temp = enemySetList[i];

                if (temp == null)
                {
                    continue;
                }
                // Matched with the spelling Spanwer used in the data.
                if (temp.TagName == "Spanwer")
                {
                    LoadDummyObject = Instantiate(DummySpawnType, new Vector3(temp.PosX, temp.PosY, temp.PosZ), Quaternion.identity) as GameObject;
                    LoadDummyObject.name = temp.ObName;
                    LoadDummyObject.tag = temp.TagName;
                    SpawnType st = LoadDummyObject.GetComponent<SpawnType>();
                    st.sector = temp.sector;
                    st.SpawnEnemyIndex = temp.SpawnList;
                    st.SpawnEnemyTime = temp.SpawnListTime;
                    st.EnemyIndex = temp.EnemyList;
                    st.DelayTime = temp.DelayTime;
                    st.StartDelayTime = temp.spawnTime;
                    st.Type = (SpawnType.Spawn_Type)temp.Type;
                    st.TriggerBoxCan = temp.TriggerCan;
                    st.TriggerBox.transform.position = new Vector3(temp.TriggerLPosX, temp.TriggerLPosY, temp.TriggerLPosZ);
                    // MaxAuto and parachute reuse the CamL X and Y fields of a spawner entry,
                    // truncated toward zero by the cast, so 3.9 gives 3.
                    st.MaxAuto = (int)temp.CamLPosX;
                    st.parachute = (int)temp.CamLPosY;
                    // Prepare looks through its sector's children, so it runs once the spawner
                    // sits in its sector.
                    Transform tran = GetSectorTransform(temp.sector);
                    // With no matching sector, the spawner stays at the scene root with its
                    // (Clone) suffix, and Prepare still runs.
                    if (tran != null)
                    {
                        LoadDummyObject.transform.parent = tran;
                        LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
                    }
                    st.Prepare();
                }
            }

            // Triggers are prepared last, after every spawner has been prepared.
            foreach (TriggerType temp in TriggerList)
            {
                temp.Prepare();
            }
        }
    }

    /// <summary>
    /// Static helper that instantiates each named prefab under MissionClear and configures its
    /// MissionClearCondition components. Entries with an empty Name are skipped. A condition that
    /// is an ISector receives SectorID. Only conditions that are not ISector are tested for
    /// IMissionClearTime and receive ClearTime.
    /// </summary>
    static void LoadMissionClearType(IList<EnemyStageInfo.MissionClearType> _missionClearTypeList)
    {
        if (_missionClearTypeList == null) return;

        for (int i = 0; i < _missionClearTypeList.Count; i++)
        {
            if (!string.IsNullOrEmpty(_missionClearTypeList[i].Name))
            {
                GameObject go = Instantiate(Resource.Load("MissionClear/" + _missionClearTypeList[i].Name)) as GameObject;
                go.name = _missionClearTypeList[i].Name;

                MissionClearCondition[] conditions = go.GetComponents<MissionClearCondition>();

                for (int j = 0; j < conditions.Length; j++)
                {
                    ISector sector = conditions[j] as ISector;
                    if (sector != null) sector.ID = _missionClearTypeList[i].SectorID;
                    else
                    {
                        IMissionClearTime time = conditions[j] as IMissionClearTime;
                        if (time != null) time.Time = _missionClearTypeList[i].ClearTime;
                    }
                }

                // Each target entry names a component type, and GetComponent returns the first
                // component of that type. If that component is one of the conditions and an
                // IMissionClearTarget, its targetIDs are replaced. Several entries naming the same
                // type overwrite each other, so the last one wins.
                if (_missionClearTypeList[i].TargetClearList != null && conditions != null)
                {
                    for (int j = 0; j < _missionClearTypeList[i].TargetClearList.Count; j++)
                    {
                        Component c = go.GetComponent(_missionClearTypeList[i].TargetClearList[j].ConditionName);

                        for (int k = 0; k < conditions.Length; k++)
                        {
                            if (conditions[k] == c)
                            {
                                IMissionClearTarget target = conditions[k] as IMissionClearTarget;
                                if (target != null) target.targetIDs = _missionClearTypeList[i].TargetClearList[j].IDs;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search of m_SectorList that returns the first sector whose id matches, or null when
    /// none does; assigning that null to transform.parent leaves the object at the scene root.
    /// Every object in m_SectorList must carry a Sector component.
    /// </summary>
    public Transform GetSectorTransform(int _sectorID)
    {
        foreach (var obj in m_SectorList)
        {
            if (obj.GetComponent<Sector>().sector == _sectorID)
                return obj.transform;
        }

        return null;
    }

    /// <summary>
    /// Instantiates each ForceMove prefab by Name, parents it to its sector and copies the entry's
    /// ids and timing into its ForceMoveController. An instance without the controller stays in the
    /// scene unconfigured. TargetID was already shifted by the chapter offset in EnemyLoadXml.
    /// </summary>
    private void LoadForceMove(List<EnemyStageInfo.ForceMove> _forceMoveList)
    {
        if (_forceMoveList == null) return;

        for (int i = 0; i < _forceMoveList.Count; i++)
        {
            GameObject go = Instantiate(Resource.Load("ForceMove/" + _forceMoveList[i].Name)) as GameObject;
            EnemyStageInfo.ForceMove forceMove = _forceMoveList[i];
            go.transform.parent = GetSectorTransform(forceMove.SectorID);
            go.name = forceMove.Name;
            ForceMoveController controller = go.GetComponent<ForceMoveController>();
            if (controller == null) continue;
            controller._sectorID = forceMove.SectorID;
            controller._targetID = forceMove.TargetID;
            controller._minTime = forceMove.MinTimeForNext;
            controller._maxTime = forceMove.MaxTimeForNext;
            if (forceMove.ForceMoveElementList != null && forceMove.ForceMoveElementList.Count > 0)
            {
                int j = 0;
                // The move array is rebuilt to exactly the element count, and j advances only
                // after both fields of an element are written. With no elements, the prefab's own
                // array is kept.
                controller._moveElements = new MoveElement[forceMove.ForceMoveElementList.Count];
                foreach (EnemyStageInfo.ForceMoveElement element in forceMove.ForceMoveElementList)
                {
                    controller._moveElements[j].position = new Vector3(element.PosX, element.PosY, element.PosZ);
                    controller._moveElements[j++].force = element.Force;
                }
            }
        }
    }
}//end of TestMapLoad
