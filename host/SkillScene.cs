// The host's part of the Unity player for the skills of the older scripts (MSSkill) and their
// directing: the skill prefabs "BasePrefabs/Skill/<id>" that the game's object factory (the Lua
// bundle's GGameManager, GenerateSkill) spawns from the "MSSkill" pool, each holding its row of
// Table/Text/MSSkillData as the engine serialises it, and the bullets they throw; a scene's
// DirectingManager with the game's SkillDirecting components, and the post effects on the main
// camera that they switch. Also the watch of the skills' steps: the grenade thrown, each directing
// turned on and off with its post effect, and the grenade's hit.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static StartScene;

public static class SkillScene
{
    /// <summary>The survival hero's grenade (its MSHeroData row's Skill1).</summary>
    public const int Grenade = 20021101;

    /// <summary>
    /// The skill prefabs: the grenade, held at the hero's hands (the "Weapon" bone), whose
    /// bullet curves down onto the point ahead, hits one target or the ground, and shows the
    /// skill's hit directing (a radial blur) there.
    /// </summary>
    public static void BuildPrefabs()
    {
        GameObject skill = Resources.NewPrefab("BasePrefabs/Skill/" + Grenade, typeof(MSSkill), typeof(GFollowBone));
        skill.GetComponent<MSSkill>().Property = MSSkillInfoTable.Get(Grenade);
        BattleScene.SetField(skill.GetComponent<GFollowBone>(), "_boneName", "Weapon");

        GameObject bullet = Resources.NewPrefab("Bullet/" + MSSkillInfoTable.Get(Grenade).BulletName, typeof(BoxCollider), typeof(GObjectDespawner),
            typeof(GMoveCurveToPosition), typeof(GOneTargetHitter), typeof(TriggerBlur));
        bullet.GetComponent<BoxCollider>().isTrigger = true;
        bullet.GetComponent<BoxCollider>().size = new Vector3(20f, 20f, 200f);
        bullet.GetComponent<GObjectDespawner>().PollType = EPoolTypes.MSBullet;
    }

    static T Directing<T>(GameObject manager, int id, params int[] chain) where T : SkillDirecting
    {
        T d = manager.AddComponent<T>();
        typeof(SkillDirecting).GetField("_id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(d, id);
        BattleScene.SetField(d, "_chainDirectings", chain);
        d.enabled = false;
        return d;
    }

    /// <summary>
    /// The scene's DirectingManager with the directings the skills' rows name, switched off until
    /// a skill turns them on: the start blur (5) and the hit blur (10), which brings the camera
    /// shake (1) with it; and on the main camera the radial blur they show, drawn through the
    /// image camera while it is on.
    /// </summary>
    public static void BuildDirecting(GameObject mainCam)
    {
        FromCameraPositionUtil camUtil = mainCam.AddComponent<FromCameraPositionUtil>();
        GameObject image = Child(mainCam, "ImageCamera", typeof(Camera));
        image.SetActive(false);
        PP_RadialBlurMobile blur = mainCam.AddComponent<PP_RadialBlurMobile>();
        blur.ImageCameraObject = image;
        blur.MainCameraObject = mainCam;
        blur.enabled = false;

        GameObject manager = new GameObject("DirectingManager");
        manager.SetActive(false);
        // the shake: 0.1 strong, still again in 0.2 s
        Directing<DirectingHitCameraShake>(manager, (int)SkillConstant.Directing.HitCameraShake1).ShakeDecay = 0.5f;
        foreach (int id in new[] { (int)SkillConstant.Directing.StartBlur, (int)SkillConstant.Directing.HitBlur })
        {
            DirectingBlur d = Directing<DirectingBlur>(manager, id, id == (int)SkillConstant.Directing.HitBlur ? new[] { (int)SkillConstant.Directing.HitCameraShake1 } : null);
            BattleScene.SetField(d, "_blur", blur);
            BattleScene.SetField(d, "_camUtil", camUtil);
        }
        manager.AddComponent<DirectingManager>();
        manager.SetActive(true);
    }

    /// <summary>The material a post effect draws the camera's picture through.</summary>
    static Material Drawn(PostProcessBase p)
    {
        return (Material)typeof(PostProcessBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
    }

    /// <summary>
    /// Watches the skills' steps and reports them: each grenade thrown (its bullet out) and where
    /// it ends; the enemy it hits and for how much; each directing of the scene turned on and off,
    /// and each post effect on the main camera with the deepest blur it was drawn with.
    /// </summary>
    public class Watch
    {
        readonly Action<string> report;
        readonly Dictionary<SkillDirecting, bool> on = new Dictionary<SkillDirecting, bool>();
        readonly Dictionary<PostProcessBase, bool> shown = new Dictionary<PostProcessBase, bool>();
        readonly Dictionary<MSGameObject, int> hp = new Dictionary<MSGameObject, int>();
        GameObject grenade;
        Vector3 grenadeAt;
        float deepest;
        bool shaking;
        public int Thrown;
        public int Hits;

        public Watch(Action<string> report)
        {
            this.report = report;
        }

        public void Look()
        {
            // the grenade in flight, and where it ends; the enemy whose HP it took
            GameObject flying = null;
            foreach (GOneTargetHitter b in UnityEngine.Object.FindObjectsOfType<GOneTargetHitter>())
            {
                if (b.GetComponent<GMoveCurveToPosition>() != null && b.gameObject.activeInHierarchy) flying = b.gameObject;
            }
            if (flying != null && grenade == null)
            {
                Thrown++;
                report("grenade thrown from " + BattleScene.Pos(flying.transform));
            }
            if (flying == null && grenade != null)
            {
                string hit = null;
                foreach (MSGameObject m in UnityEngine.Object.FindObjectsOfType<MSGameObject>())
                {
                    int was;
                    if (m.CompareTag("Enemy") && m.GameObjectData != null && hp.TryGetValue(m, out was) && m.GameObjectData.HP < was)
                    {
                        hit = "grenade hits enemy " + m.name + " " + m.ID + " for " + (was - m.GameObjectData.HP);
                    }
                }
                if (hit != null) Hits++;
                report(hit ?? "grenade lands at (" + grenadeAt.x.ToString("0") + ", " + grenadeAt.y.ToString("0") + ")");
            }
            grenade = flying;
            if (flying != null) grenadeAt = flying.transform.position;
            foreach (MSGameObject m in UnityEngine.Object.FindObjectsOfType<MSGameObject>())
            {
                if (m.CompareTag("Enemy") && m.GameObjectData != null) hp[m] = m.GameObjectData.HP;
            }

            // the directings and the post effects as they switch
            DirectingManager manager = UnityEngine.Object.FindObjectOfType<DirectingManager>();
            if (manager == null) return;
            foreach (SkillDirecting d in manager.GetComponents<SkillDirecting>())
            {
                bool was;
                if (on.TryGetValue(d, out was) ? was != d.IsOn : d.IsOn)
                {
                    report("directing " + d.ID + " (" + (SkillConstant.Directing)d.ID + ", " + d.GetType().Name + ") " + (d.IsOn ? "on" : "off"));
                }
                on[d] = d.IsOn;
            }
            Camera cam = Camera.main;
            if (cam == null) return;
            CameraShake shake = cam.GetComponent<CameraShake>();
            if (shake != null && (shake.shake_intensity > 0f) != shaking)
            {
                shaking = !shaking;
                report(shaking ? "the camera shakes" : "the camera is still again");
            }
            foreach (PostProcessBase p in cam.GetComponents<PostProcessBase>())
            {
                PP_RadialBlurMobile blur = p as PP_RadialBlurMobile;
                bool was;
                shown.TryGetValue(p, out was);
                // the depth the blur was last drawn with (its material's, as the camera rendered)
                if (p.enabled && blur != null) deepest = Mathf.Min(deepest, Drawn(p).GetFloat("_Depth"));
                if (p.enabled != was)
                {
                    report("post effect " + p.GetType().Name + (p.enabled ? " on: the main camera draws into its texture, the image camera shows it"
                        : " off" + (blur != null ? " (drawn down to depth " + deepest.ToString("0.00") + ")" : "")));
                    deepest = 0f;
                }
                shown[p] = p.enabled;
            }
        }
    }
}
