// The host's part of the Unity player for the arena (PVP): the arena scene (GamePVP), built in code
// as BattleScene builds the demo battle, with its PVPFloorManager and the inspector values it is
// made with (the floor markers of both teams, the lifts' spawn points), the fixed arena camera
// (CameraController_PVP), the pools, the sound and the arena's screen (UIPopupPVPBattle's count-down
// and tip) that the managers and the Lua bundle write; and the arena's AI trees and the art its
// fighters need besides the battle's prefabs (BattlePrefabs). The Lua bundle's PvpPlay loads the
// scene and sets the fight going. Also the player's part, which in the arena is the challenge
// only (the fighters fight on their own), and the fight's steps, which the host prints and the
// tests check. What the modes build and watch alike is BattleScene's and BattlePrefabs'.
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using static StartScene;

public static class PvpScene
{
    public const int Level = 5;
    public const string Name = "GamePVP";

    // The two floors of the arena (their height), and where the teams stand on them: the player's
    // team (blue) on the left, the rival's (red) on the right; positions 0, 2 and 4 on the lower
    // floor, 1, 3 and 5 on the upper one, each a step further out from the middle.
    const float LowerFloor = 0f;
    const float UpperFloor = 300f;
    const float Front = 500f;
    const float Step = 100f;

    /// <summary>
    /// Registers the arena scene, the prefabs its fighters and lifts are spawned from and the
    /// project's layer collisions.
    /// </summary>
    public static void Build()
    {
        BattleScene.BuildPrefabs();

        // what the fighters' art holds besides what the battle uses of it: the hero's standing shot
        // on its body's skeleton too (the arena's cast, PVPHeroCastSkill, plays it there and fires
        // on its event), the bone the hero's aim turns about (a shot facing left is mirrored about
        // it), and the slug's first skill; each fires its shot at 0.1 s
        BattlePrefabs.SkeletonData("Hero/Marco").AddAnimation(BattlePrefabs.Shot("StandShot_Front_Rifle"));
        BattlePrefabs.SkeletonData("Hero/Marco_Upper").AddBone(new Spine.BoneData("Weapon_Rotate", null));
        BattlePrefabs.SkeletonData("Slugs/SV001").AddAnimation(BattlePrefabs.Shot("Skill_1"));

        // the arena's trees: a fighter stands until the count-down ends, then casts its skill,
        // shooting ahead along its floor, and dies when it is killed
        BattlePrefabs.AITree("AIHeroPVP", new Selector(new Sequence(new Inverter(new IsPVPStart()), new Stand()), new PVPHeroCastSkill(), new Stand(), new Die()));
        BattlePrefabs.AITree("AISlugPVP", new Selector(new Sequence(new Inverter(new IsPVPStart()), new Stand()), new PVPVehicleCastSkill(), new Stand(), new Die()));

        EngineLoop.RegisterScene(Level, Name, BuildScene);
    }

    /// <summary>The arena scene: what the arena's scene file holds.</summary>
    static void BuildScene()
    {
        BattleScene.BuildPools();
        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<SoundManager>();
        sound.AddComponent<SoundController>();
        new GameObject("SoundStart").AddComponent<SoundStart>();

        // the map: one sector, the whole arena
        GameObject map = new GameObject("pvpMap");
        GameObject sectorGo = Child(map, "Sector", typeof(Sector));
        sectorGo.tag = "Sector";
        Sector sector = sectorGo.GetComponent<Sector>();
        sector.sector = 1;

        // the fixed camera over both floors
        CameraController_PVP cam = BattleScene.BuildCameraRig<CameraController_PVP>();
        cam.transform.position = new Vector3(0f, (LowerFloor + UpperFloor) / 2f, -1500f);
        cam.m_MainCamera = cam.MainCam.GetComponent<Camera>();
        cam._sectorObjects = new Sector[] { sector };
        cam.gameObject.SetActive(true);

        BuildScreen();

        // the floor manager: each team's six places and the spawn points of the four lifts the
        // teams stand on (the lift under each floor of each side)
        GameObject floorGo = new GameObject("PVPFloorManager");
        floorGo.SetActive(false);
        PVPFloorManager floors = floorGo.AddComponent<PVPFloorManager>();
        List<GameObject> blue = new List<GameObject>();
        List<GameObject> red = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            float x = Front + Step * (i / 2);
            float y = i % 2 == 0 ? LowerFloor : UpperFloor;
            blue.Add(Child(floorGo, "Blue_" + i));
            blue[i].transform.position = new Vector3(-x, y, 0f);
            red.Add(Child(floorGo, "Red_" + i));
            red[i].transform.position = new Vector3(x, y, 0f);
        }
        BattleScene.SetField(floors, "m_BlueTeamPositionList", blue);
        BattleScene.SetField(floors, "m_RedTeamPositionList", red);
        Lift(floorGo, PVPLiftName.Left_Lift_1, -1f, UpperFloor);
        Lift(floorGo, PVPLiftName.Left_Lift_2, -1f, LowerFloor);
        Lift(floorGo, PVPLiftName.Right_Lift_1, 1f, UpperFloor);
        Lift(floorGo, PVPLiftName.Right_Lift_2, 1f, LowerFloor);
        floorGo.SetActive(true);

        // the arena loader's Lua object
        BattleScene.BuildLuaObject("LuaPvpPlay", "PvpPlay");
    }

    // A lift's spawn point: under the places of one floor of one side, its top at the floor.
    static void Lift(GameObject floors, string name, float side, float floor)
    {
        Child(floors, name).transform.position = new Vector3(side * (Front + Step), floor - 10f, -10f);
    }

    /// <summary>
    /// The arena's screen under its UI camera: the arena popup (shown when the fight's screen
    /// opens) with its count-down and tip labels.
    /// </summary>
    static void BuildScreen()
    {
        GameObject popup = Child(BattleScene.BuildScreenRoot(), "UIPopupPVPBattle");
        popup.SetActive(false);
        Child(popup, "CoolDown", typeof(UILabel));
        Child(popup, "Tips", typeof(UILabel));
    }

    // ---- the player's part and the fight's steps ----

    public const string Won = "won";
    public const string Lost = "lost";

    static string Label(string name)
    {
        GameObject screen = GameObject.FindGameObjectWithTag("InGameUI");
        Transform t = screen == null ? null : Util.FindChildDeep(screen.transform, name);
        return t == null ? null : t.GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Watches the arena and reports each step: the count-down on the arena's screen, each
    /// fighter entering (its side, place and floor), each change of a fighter's HP and its death,
    /// each fighter's bar share on the screen, the tips the screen shows, and the result.
    /// </summary>
    class Watch : BattleScene.StepWatch
    {
        string coolDown;
        string tip;
        public int Result = -1;
        public bool Sent;

        public Watch(Action<string> report) : base(report)
        {
        }

        static string Side(MSUnitObject u)
        {
            return u.FactionType == FactionType.A ? "blue" : "red";
        }

        static string Kind(MSUnitObject u)
        {
            return u is HeroObject ? "hero" : "slug";
        }

        static string Who(MSUnitObject u)
        {
            return Side(u) + " " + Kind(u) + " " + u.Name;
        }

        // The fighter's place in its team, as PvpInfoManager holds the teams.
        static int Place(MSUnitObject u)
        {
            List<PvpTeamInfo> team = u.FactionType == FactionType.A ? PvpInfoManager.GetInstance.ListPVPTeam : PvpInfoManager.GetInstance.ListPVPEnemy;
            foreach (PvpTeamInfo info in team)
            {
                int config = info.IsHero ? info.HeroInfo.configId : info.SlugInfo.configId;
                if (u.TemplateID == config && (u is HeroObject) == info.IsHero) return info.Position;
            }
            return -1;
        }

        // Each fighter's bar on the arena's screen: the share of HP the screen shows, told as it changes.
        readonly Dictionary<MSUnitObject, string> bars = new Dictionary<MSUnitObject, string>();

        void Bar(MSUnitObject u)
        {
            // the screen keeps each side's bars apart, by the side PVPFloorManager hands it (the rival's red)
            string team = u.FactionType == FactionType.A ? "BlueTeam" : "RedTeam";
            object[] share = LuaScriptMgr.Instance.DoString("local f = UIPopupPVPBattle.fighters." + team + "[" + u.ID + "] return f and f.hp");
            if (share == null || share.Length == 0 || share[0] == null) return;
            string s = Convert.ToDouble(share[0]).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
            string was;
            if (!bars.TryGetValue(u, out was) || was != s) report(Who(u) + " bar " + s);
            bars[u] = s;
        }

        public void Look()
        {
            string c = Label("CoolDown");
            if (!string.IsNullOrEmpty(c) && c != coolDown)
            {
                coolDown = c;
                report("count-down " + c + (c == "0" ? ": fight" : ""));
            }
            string t = Label("Tips");
            if (!string.IsNullOrEmpty(t) && t != tip)
            {
                tip = t;
                report("tip: " + t);
            }
            List<MSUnitObject> fighters = new List<MSUnitObject>();
            foreach (HeroObject h in UnityEngine.Object.FindObjectsOfType<HeroObject>()) fighters.Add(h);
            foreach (SlugObject s in UnityEngine.Object.FindObjectsOfType<SlugObject>()) fighters.Add(s);
            foreach (MSUnitObject u in fighters)
            {
                if (u.GetUnitInfo() == null || dead.Contains(u)) continue;
                int h = u.GetHp();
                UnitHp(u, Who(u), h, u.IsDead, () => " at place " + Place(u) + " on floor " + u.PVPFloor + ", HP " + h + "/" + u.GetMaxHp(),
                    was => " HP " + was + " -> " + h + (h < was ? " (hit for " + (was - h) + ")" : ""));
                Bar(u);
            }
            TellSounds();
            PVPFloorManager floors = PVPFloorManager.Instance;
            if (Result < 0 && floors != null && floors.PVPResult >= 0)
            {
                Result = floors.PVPResult;
                report("the arena ends: " + (Result == 1 ? Won : Lost));
            }
            // the result reaches the arena module after the end's animation
            object[] sent = Result < 0 || Sent ? null : LuaScriptMgr.Instance.DoString("return PVPInfoManager.challengeResult");
            if (sent != null && sent.Length > 0 && sent[0] != null)
            {
                Sent = true;
                report("result handed to PVPInfoManager.requestChallengeResult: " + sent[0]);
            }
        }
    }

    /// <summary>
    /// The player's part: challenges the rival from the arena's screen in the lobby (the challenge
    /// button hands it to the bundle's PvpPlay.Challenge), then watches the fight, each step
    /// reported, until the result is handed on. Gives Won, Lost or null when the seconds ran out.
    /// </summary>
    public static string Play(float seconds, Action<string> report)
    {
        Watch watch = new Watch(report);
        float end = Time.time + seconds;
        report("the player challenges the arena rival");
        LuaScriptMgr.Instance.CallLuaFunction("PvpPlay.Challenge");
        while (!watch.Sent && Time.time < end)
        {
            EngineLoop.Step();
            watch.Look();
        }
        if (!watch.Sent) return null;
        return watch.Result == 1 ? Won : Lost;
    }
}
