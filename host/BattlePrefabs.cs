// The host's part of the Unity player standing in for the engine's prefab assets of a battle: the
// units, weapons, bullets and effect that the game's object factory (the Lua bundle's
// Logic/GGameManager) spawns by the names of the tables under Assets/Resources/Table/Text, with the
// skeletons and AI trees their scripts load by name. Each prefab is a blank placeholder holding
// only the objects and components the game's scripts on it look up; art stays blank. The modes'
// scenes add to the skeletons and AI trees with the helpers here.
using System;
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using static StartScene;

public static class BattlePrefabs
{
    /// <summary>Registers the battle's prefabs, skeletons and AI trees (again on each call).</summary>
    public static void Build()
    {
        // the battle's units: two kinds of rebel, the hero, the slug, the prisoner and an item; the
        // rebels' skeletons hold the clips their tasks play with their skill's weapon (the rifle's
        // "Rifle", the bomb's none), the hero's upper body the one its melee skill, the bomb, plays
        Unit("BasePrefabs/Enemy/Rebel", "Enemy", typeof(MonsterObject), "Enemy", "EnemyBody", "DetectRayTarget");
        Unit("BasePrefabs/Enemy/RebelBazooka", "Enemy", typeof(MonsterObject), "Enemy", "EnemyBody", "DetectRayTarget");
        Skeleton("Enemy/Rebel", "Stand_1", "Move_1", "Shot_Front_0", "Stand_Rifle", "StandMove_Rifle", "StandShot_Rifle_0", "Die");
        Skeleton("Enemy/RebelBazooka", "Stand_1", "Move_1", "Shot_Front_0", "Stand_", "StandMove_", "Die");
        GameObject hero = Unit("BasePrefabs/Hero/Marco", "Hero", typeof(HeroObject), "Player", "HeroBody", "Default");
        Model(hero, "UpperModel", "UpperModel");
        // the hero's models play its Die task's clip, named by its posture ("Stand")
        Skeleton("Hero/Marco", "Stand_Front_", "Move_Front_", "Stand");
        // the hero's upper body turns its aim (SkillDirection) with its "Weapon_Rotate" bone
        Skeleton("Hero/Marco_Upper", "Stand", "Stand_Front_Rifle", "StandShot_Front_Rifle", "Move_Front_Rifle", "Jump_Front_Rifle", "Shot_Front_Rifle", "Rolling", "Shot_Front_").GetSkeletonData(true).AddBone(new Spine.BoneData("Weapon_Rotate", null));
        Unit("BasePrefabs/Slug/SV001", "Slug", typeof(SlugObject), "Slug", "SlugBody", "Default");
        // the slug's gun, on its skeleton's "Weapon" bone, turns its bullets
        Spine.SkeletonData slug = Skeleton("Slugs/SV001", "Stand_Front_", "Move_Front_").GetSkeletonData(true);
        slug.AddBone(new Spine.BoneData("Weapon", null));
        // the clips of its skills in the slots 0 and 2, firing as a shot does
        slug.AddAnimation(Shot("Skill_1"));
        slug.AddAnimation(Shot("Skill_3"));
        GameObject gun = Resources.NewPrefab("BasePrefabs/Weapon/SV001_Gun");
        Child(gun, "Gun", typeof(SkeletonAnimation)).GetComponent<SkeletonAnimation>().skeletonDataAsset = Skeleton("Slugs/SV001_Gun", "Stand");
        Unit("BasePrefabs/NPC/Prisoner", "NPC", typeof(NPCObject), "Enemy", "NPC", "DetectRayTarget");
        Skeleton("NPC/Prisoner", "Stand", "Release", "Escape").GetSkeletonData(true).AddAnimation(Action("Rescued"));
        GameObject item = Unit("BasePrefabs/Item/Item", "Item", typeof(ItemObject), "Enemy", "Item", "DetectRayTouch");
        ItemCollisionNotifier touch = item.transform.Find("Collider").gameObject.AddComponent<ItemCollisionNotifier>();
        touch.Target = item;
        touch.OnTriggerEnterFunctionName = "SendMessage_OnTriggerColliderEnter";
        Skeleton("Item/Item_H", "Stand", "Item_Ready", "Item_Stand", "Item_Die");
        Skeleton("Item/Item_M", "Stand", "Item_Ready", "Item_Stand", "Item_Die");
        GameObject lift = Resources.NewPrefab("BasePrefabs/Lift/Lift", typeof(LiftObject));
        lift.tag = "Lift";
        Child(lift, "Center");
        Model(lift, "Model", "MainModel");
        foreach (string collider in new[] { "SteppingStoneCollider", "LeftBlockFallCollider", "RightBlockFallCollider" })
        {
            Child(lift, collider, typeof(BoxCollider));
        }
        Skeleton("Object/Lift", "Stand_Front_", "Move_Front_");
        foreach (string ai in new[] { "AIRebel", "AIHero", "AIHeroPVP", "AISlug", "AISlugPVP", "AIPrisoner", "AIItem", "AILift" })
        {
            Resources.NewPrefab("AI/Prefabs/" + ai, typeof(BehaviorTree));
        }
        // the trees of the game's tasks the battle runs: a rebel moves into its skill's range of its
        // target, casts the skill and stands a moment; with no target it stands; once dead it dies
        // (hidden alive, as a boss's helper waits, it does neither); revived, it leaves Die and the tree
        // starts over (the game's InitAI sets RestartWhenComplete).
        // The hero boards or leaves a slug when its battle screen tells it to; once dead it dies
        Func<string, Task> dies = unit => new Sequence(new CompareFieldValue { componentName = unit, fieldName = "IsDead", compareValue = (SharedBool)true }, new Die()) { abortType = AbortType.Self };
        AITree("AIRebel", new Selector(new Sequence(new MoveTo(), new CastSkill(), new Stand()), new Stand(), dies("MonsterObject")));
        AITree("AIHero", new Selector(new Sequence(new HasReceivedEvent { eventName = "Boarding" }, new HeroBoarding()), dies("HeroObject")));
        // an item falls, stands its valid time and dies; touched, it gives its buff and dies
        Func<Task> untouched = () => new CompareFieldValue { componentName = "ItemObject", fieldName = "HitObject" };
        AITree("AIItem", new Sequence(
            new Selector(
                new Sequence(untouched(), new Selector(new ItemReady(), new Sequence(new ItemPlaySpecial { targetName = "Item_Stand" }, new ItemStand()))) { abortType = AbortType.Self },
                new Sequence(new Inverter(untouched()), new ItemColliderAction())),
            new Die()));
        // a prisoner stands tied up until it is freed; then it is released, rescued (its drop) and escapes
        AITree("AIPrisoner", new Sequence(new NPCStand(),
            new CompareFieldValue { componentName = "NPCObject", fieldName = "Releasing", compareValue = (SharedBool)true },
            new NPCRelease(), new ChangeNPCStatus { HasMeetHero = true, HasReleased = true }, new NPCRescued(), new NPCEscape()));
        // a slug casts its ready skill once its controller puts it in the Skill state (the fire
        // button or a skill slot), and dies
        AITree("AISlug", new Selector(new Sequence(new InState { state = StateID.Die }, new Die()),
            new Sequence(new InState { state = StateID.Skill }, new VehicleCastSkill { isForcedToPlayAni = true })));

        // the MSGameObject characters of the older scripts, filled from the same rows
        Character("BasePrefabs/Enemy/MSEnemy", "Enemy", "EnemyBody", typeof(MSEnemyData), "m_msEnemyInfo", new MSEnemyInfo());
        Character("BasePrefabs/Hero/MSHero", "Hero", "HeroBody", typeof(MSHeroData), "m_msHeroInfo", new MSHeroInfo());
        Character("BasePrefabs/Slug/MSSlug", "Slug", "SlugBody", typeof(MSSlugData), "m_msSlugInfo", new MSSlugInfo());
        Character("BasePrefabs/NPC/MSNPC", "NPC", "NPCBody", typeof(MSNPCData), "m_msNPCInfo", new MSNPCInfo());
        Character("BasePrefabs/Lift/MSLift", "Lift", "Lift", typeof(MSLiftData), "m_msLiftInfo", new MSLiftInfo());

        // a unit's look on the screens: the hero's or a slug's skeleton
        GameObject look = Resources.NewPrefab("BasePrefabs/UI/MSUIObject", typeof(MSUIObject));
        look.GetComponent<MSUIObject>().skeletonAnim = Child(look, "Model", typeof(SkeletonAnimation)).GetComponent<SkeletonAnimation>();

        // the parachute (object 50101) that carries drops and enemies down
        GameObject parachute = Resources.NewPrefab("BasePrefabs/Object/Parachute", typeof(CharacterController), typeof(Locomotion), typeof(MSGameObject), typeof(ParachuteController));
        parachute.tag = "Object";
        ComponentsObject(parachute);
        Model(parachute, "Model", "MainModel").GetComponent<SkeletonAnimation>().skeletonDataAsset = Skeleton("Object/Parachute", "Parachute1", "Parachute2");

        // weapons by their owner's kind: each loads its row from that kind's weapon table when its
        // owner switches it on; they are saved inactive, as the "MSWeapon" pool hands them out
        Weapon("BasePrefabs/Weapon/MSHeroWeapon", EObjectTags.Hero);
        Weapon("BasePrefabs/Weapon/MSEnemyWeapon", EObjectTags.Enemy);
        Weapon("BasePrefabs/Weapon/MSSlugWeapon", EObjectTags.Slug);

        // the weapons' bullets fly straight and hit one target; one that misses goes back to its
        // pool after 1 s, once past its weapon's range (600 at 800 a second, 800 at 1500); the
        // skills' bullet gets its motion from the skill
        foreach (string bullet in new[] { "HeroBullet", "EnemyBullet", "KnifeHit" })
        {
            GameObject go = Resources.NewPrefab("Bullet/" + bullet, typeof(BoxCollider), typeof(Bullet), typeof(GObjectAutoDespawner), typeof(GMoveStraight), typeof(GOneTargetHitter));
            go.GetComponent<BoxCollider>().isTrigger = true;
            go.GetComponent<BoxCollider>().size = new Vector3(10f, 10f, 200f);
            go.GetComponent<GObjectAutoDespawner>().PollType = EPoolTypes.MSBullet;
            go.GetComponent<GObjectAutoDespawner>().DespawTime = 1f;
        }
        BoxCollider shot = Resources.NewPrefab("Bullet/RebelBullet", typeof(BoxCollider)).GetComponent<BoxCollider>();
        shot.isTrigger = true;
        shot.size = new Vector3(20f, 10f, 200f);

        // the enemies' death effect
        Resources.NewPrefab("Effect/FX_Die", typeof(GObjectDespawner)).GetComponent<GObjectDespawner>().PollType = EPoolTypes.MSEffect;
    }

    static GameObject Model(GameObject parent, string name, string tag)
    {
        GameObject model = Child(parent, name, typeof(SkeletonAnimation));
        model.tag = tag;
        return model;
    }

    /// <summary>
    /// A unit of the battle (MSUnitObject) on its layer: its script, the controller the script
    /// drives and the character controller it moves with; the Center and SkillDirection anchors,
    /// the main model and the body collider (a trigger, tagged and layered for what hits or
    /// touches it) it sizes from its row.
    /// </summary>
    static GameObject Unit(string path, string tag, Type unit, string layer, string bodyTag, string bodyLayer)
    {
        GameObject go = Resources.NewPrefab(path, typeof(CharacterController), unit, typeof(HeroController));
        go.tag = tag;
        go.layer = LayerMask.NameToLayer(layer);
        Child(go, "Center");
        Child(go, "SkillDirection");
        Model(go, "Model", "MainModel");
        GameObject body = Child(go, "Collider", typeof(BoxCollider));
        body.tag = bodyTag;
        body.layer = LayerMask.NameToLayer(bodyLayer);
        body.GetComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// A character of the older scripts (MSGameObject): its data component holding an empty info,
    /// as the engine serialises it, its components object with the damage action that hits go to,
    /// its model and its body collider tagged for the bullets that hit it.
    /// </summary>
    static GameObject Character(string path, string tag, string bodyTag, Type data, string infoField, object info)
    {
        GameObject go = Resources.NewPrefab(path, typeof(CharacterController), typeof(Locomotion), typeof(MSGameObject), data);
        go.tag = tag;
        data.GetField(infoField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.GetComponent(data), info);
        ComponentsObject(go).AddComponent<ActionDamage>();
        Model(go, "Model", "MainModel");
        Child(go, "Body", typeof(CapsuleCollider)).tag = bodyTag;
        return go;
    }

    /// <summary>
    /// The trees' check of their unit's state (the game's tasks hold none; a slug's controller
    /// only enters the Skill state for its tree to cast): succeeds while the unit is in the state.
    /// </summary>
    internal class InState : BaseConditional
    {
        public StateID state;

        public override TaskStatus OnUpdate()
        {
            return MSUtil.CheckState(Unit.StateID, state) ? TaskStatus.Success : TaskStatus.Failure;
        }
    }

    internal static void AITree(string name, Task root)
    {
        ((GameObject)Resources.Load("AI/Prefabs/" + name)).GetComponent<BehaviorTree>().SetRootTask(root);
    }

    static GameObject ComponentsObject(GameObject go)
    {
        GameObject components = Child(go, "Components");
        typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.GetComponent<MSGameObject>(), components);
        return components;
    }

    static void Weapon(string path, EObjectTags owner)
    {
        MSWeapon weapon = Resources.NewPrefab(path, typeof(MSWeapon)).GetComponent<MSWeapon>();
        typeof(MSWeapon).GetField("_autoInitProperty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(weapon, owner);
        weapon.Property = new MSWeaponInfo();
        weapon.gameObject.SetActive(false);
    }

    /// <summary>A skeleton registered under its path, with the animations its scripts play.</summary>
    static SkeletonDataAsset Skeleton(string path, params string[] animations)
    {
        SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        Animations(asset.GetSkeletonData(true), animations);
        Resources.RegisterAsset(path, asset);
        return asset;
    }

    /// <summary>The data of the skeleton registered under its path.</summary>
    internal static Spine.SkeletonData SkeletonData(string path)
    {
        return Resources.Load<SkeletonDataAsset>(path).GetSkeletonData(true);
    }

    /// <summary>
    /// Adds to a skeleton the animations it has not got: 1 s each; one named a shot is a Shot.
    /// </summary>
    internal static void Animations(Spine.SkeletonData data, params string[] animations)
    {
        foreach (string name in animations)
        {
            if (data.FindAnimation(name) != null) continue;
            data.AddAnimation(name.Contains("Shot") ? Shot(name) : new Spine.Animation(name, new List<Spine.Timeline>(), 1f));
        }
    }

    /// <summary>An action of 1 s, its Event_Action at 0.5 s.</summary>
    static Spine.Animation Action(string name)
    {
        Spine.EventTimeline action = new Spine.EventTimeline(1);
        action.SetFrame(0, 0.5f, new Spine.Event(new Spine.EventData("Event_Action")));
        return new Spine.Animation(name, new List<Spine.Timeline> { action }, 1f);
    }

    /// <summary>A shot: 0.3 s, firing its bullet (Event_Shot) at 0.1 s.</summary>
    internal static Spine.Animation Shot(string name)
    {
        Spine.EventTimeline shot = new Spine.EventTimeline(1);
        shot.SetFrame(0, 0.1f, new Spine.Event(new Spine.EventData("Event_Shot")));
        return new Spine.Animation(name, new List<Spine.Timeline> { shot }, 0.3f);
    }
}
