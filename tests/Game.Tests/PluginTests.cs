/*
 * Each test resets EngineLoop, builds its objects in code and runs frames or seconds of simulated
 * time before checking visible state such as started counts, camera size and position, widget
 * colour, active flags and playing sounds. The covered pieces are behaviour-tree restarts, camera
 * zoom and fade directing, pooled spawning and despawning, and sound playback. Where a component
 * keeps its links in non-public fields, SetField fills them, standing in for what the editor would
 * assign. Pools and the audio object are static or singleton state, so instances handed out in one
 * step are expected back in the next.
 */
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using PathologicalGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The plug-in stand-ins driven through the game's own components on the frame loop.
    public class PluginTests
    {
        static void SetField(object target, string name, object value)
        {
            // GetField with these flags sees only fields of the object's own runtime type, not
            // private fields of its base classes, and a wrong name gives null, so the SetValue
            // call throws.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void RestartBehaviorTreeRestartsTheTreeOfItsGroup()
        {
            EngineLoop.Reset();
            var go = new GameObject("Unit");
            var self = go.AddComponent<BehaviorTree>();
            var other = go.AddComponent<BehaviorTree>();
            other.Group = 1;
            var restart = new RestartBehaviorTree();
            restart.group = 1;
            // The restart task runs after a Log task in the tree with no group set; the other tree
            // is put in group 1.
            self.SetRootTasks(new Log(), restart);
            other.SetRootTasks(new Log());
            int selfStarts = 0, otherStarts = 0;
            self.RegisterEvent("OnBehaviorStarted", () => selfStarts++);
            other.RegisterEvent("OnBehaviorStarted", () => otherStarts++);

            EngineLoop.Run(5);

            // The tree with the matching group is restarted (once), not the first one on the object.
            Assert.Equal(1, selfStarts);
            // The other tree's two starts are its own first start plus one restart.
            Assert.Equal(2, otherStarts);
            Assert.Equal(TaskStatus.Success, self.ExecutionStatus);
            Assert.Equal(TaskStatus.Success, other.ExecutionStatus);
        }

        [Fact]
        public void CameraZoomTweensDepthInThenOutThenReturnsCamera()
        {
            EngineLoop.Reset();
            var root = new GameObject("CamRoot");
            var cam = new GameObject("Cam");
            cam.transform.SetParent(root.transform);
            cam.AddComponent<Camera>();
            cam.AddComponent<CameraZoom>();
            cam.AddComponent<FromCameraPositionUtil>();
            // The zoom starts from an orthographic size of 100.
            cam.GetComponent<Camera>().orthographicSize = 100f;
            var go = new GameObject("Zoom");
            go.transform.position = new Vector3(10f, 50f, 0f);
            go.SetActive(false);
            var zoom = go.AddComponent<GCameraZoom>();
            SetField(zoom, "_zoom", cam.GetComponent<CameraZoom>());
            SetField(zoom, "_camUtil", cam.GetComponent<FromCameraPositionUtil>());
            zoom.InDelayTime = 0f;
            zoom.InDuration = 1f;
            zoom.InDepth = 320f;
            zoom.OutDelayTime = 0f;
            zoom.OutDuration = 0.5f;
            zoom.OutDepth = 160f;
            // With no target passed to Init, the camera follows the zoom object's own position.
            zoom.Init(null);
            zoom.On();
            // Activating last lets the zoom start with its durations and depths already set.
            go.SetActive(true);

            EngineLoop.RunSeconds(0.5f);
            // Halfway through the one-second in-tween, the size is 100 + (320 − 100) × 0.5 = 210.
            Assert.Equal(210f, cam.GetComponent<Camera>().orthographicSize, 2);
            // The camera takes the x of the zoom object at (10, 50) while its local y stays 0.
            Assert.Equal(new Vector3(10f, 0f, 0f), cam.transform.localPosition);

            // The in-tween's end starts the out-tween, whose end turns the zoom off and sends the camera home.
            EngineLoop.RunSeconds(0.5f);
            Assert.Equal(320f, cam.GetComponent<Camera>().orthographicSize, 2);
            Assert.True(zoom.IsOn);
            EngineLoop.RunSeconds(1f);
            // The 0.5-second out-tween is done within this second, so the size has reached the
            // out-depth of 160.
            Assert.Equal(160f, cam.GetComponent<Camera>().orthographicSize, 2);
            Assert.False(zoom.IsOn);
            Assert.False(zoom.enabled);
            Assert.Equal(Vector3.zero, cam.transform.localPosition);
        }

        [Fact]
        public void CameraZoomFollowsTheRootItIsGiven()
        {
            EngineLoop.Reset();
            var cam = new GameObject("Cam");
            cam.transform.SetParent(new GameObject("CamRoot").transform);
            cam.AddComponent<Camera>();
            var go = new GameObject("Zoom");
            go.SetActive(false);
            var zoom = go.AddComponent<GCameraZoom>();
            SetField(zoom, "_zoom", cam.AddComponent<CameraZoom>());
            SetField(zoom, "_camUtil", cam.AddComponent<FromCameraPositionUtil>());
            zoom.InDelayTime = 0f;
            var hero = new GameObject("Hero");
            hero.transform.position = new Vector3(70f, 20f, 0f);
            // The hero at (70, 20) is passed in, so the camera takes x 70 instead of the zoom
            // object's own position.
            zoom.Init(hero);
            zoom.On();
            go.SetActive(true);

            EngineLoop.RunSeconds(0.5f);
            Assert.Equal(new Vector3(70f, 0f, 0f), cam.transform.localPosition);
        }

        [Fact]
        public void CameraFadeOnFadesTheBlindOutThenTurnsOff()
        {
            EngineLoop.Reset();
            var blind = new GameObject("Blind");
            blind.AddComponent<UIWidget>();
            blind.AddComponent<TweenColor>().enabled = false;
            var go = new GameObject("Fade");
            go.SetActive(false);
            var fade = go.AddComponent<GDirectingCameraFade>();
            // The fade is disabled before its object is activated, so it starts only through Init
            // and On.
            fade.enabled = false;
            go.SetActive(true);
            SetField(fade, "_blindObject", blind);
            // The fade starts from black.
            SetField(fade, "_defaultColor", Color.black);
            fade.FadeOutTime = 0.5f;
            fade.Init(null);
            fade.On();

            // At 0.3 s the 0.5-second fade is still running.
            EngineLoop.RunSeconds(0.3f);
            Assert.True(fade.IsOn);
            EngineLoop.RunSeconds(0.3f);
            // By 0.6 s the blind has faded to fully transparent black and the fade has turned
            // itself off.
            Assert.Equal(new Color(0f, 0f, 0f, 0f), blind.GetComponent<UIWidget>().color);
            Assert.False(fade.IsOn);
        }

        [Fact]
        public void UIGeneratorSpawnsFromPoolAndReusesRecycledInstance()
        {
            EngineLoop.Reset();
            // This registers a prefab under the UI/Runtime path that CreateUIObject loads by its
            // bare name.
            Resources.NewPrefab("UI/Runtime/PoolPanel");

            Transform a = UIGenerator.CreateUIObject("PoolPanel");
            Transform b = UIGenerator.CreateUIObject("PoolPanel");
            Assert.NotSame(a, b);
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf);

            // A recycled instance is deactivated and handed out again by the next spawn.
            UIGenerator.Recycle(a);
            Assert.False(a.gameObject.activeSelf);
            // The UIObject pool no longer counts the recycled transform as spawned.
            Assert.False(PoolManager.Pools["UIObject"].IsSpawned(a));
            Transform c = UIGenerator.CreateUIObject("PoolPanel");
            Assert.Same(a, c);
            Assert.True(c.gameObject.activeSelf);
            // A name with no prefab behind it gives null rather than an instance.
            Assert.Null(UIGenerator.CreateUIObject("NoSuchPanel"));
        }

        [Fact]
        public void SpawnManagerDespawnsPooledEffectNowOrLater()
        {
            EngineLoop.Reset();
            Resources.NewPrefab("Effect/PoolSpark");
            // The folder and name arguments together match the Effect/PoolSpark prefab registered
            // above.
            Transform t = MSObjectGenerator.Instance.CreateGameObjectNew("MSEffect", "Effect/", "PoolSpark");
            Assert.False(SpawnManager.IsDespawn(EPoolTypes.MSEffect, t));

            SpawnManager.Despawn(EPoolTypes.MSEffect, t);
            Assert.False(t.gameObject.activeSelf);
            Assert.True(SpawnManager.IsDespawn(EPoolTypes.MSEffect, t));
            // The despawned instance is the one the next create hands back.
            Assert.Same(t, MSObjectGenerator.Instance.CreateGameObjectNew("MSEffect", "Effect/", "PoolSpark"));

            // The timed despawn waits on the SpawnManager singleton's coroutine.
            SpawnManager.Despawn(EPoolTypes.MSEffect, t, 0.5f);
            EngineLoop.RunSeconds(0.4f);
            // At 0.4 s of the 0.5-second delay, the effect is still active.
            Assert.True(t.gameObject.activeSelf);
            EngineLoop.RunSeconds(0.2f);
            Assert.False(t.gameObject.activeSelf);
        }

        [Fact]
        public void SoundPlayerPlaysGroupOrFallsBackToSkillSoundVariation()
        {
            EngineLoop.Reset();
            var audio = new GameObject("MasterAudio", typeof(MasterAudio));
            // Both groups hold a hit and a beep variation, so the beep taken below must come from
            // skill_sound.
            foreach (var g in new[] { "boom", "skill_sound" })
            {
                var group = new GameObject(g, typeof(MasterAudioGroup));
                group.transform.SetParent(audio.transform);
                foreach (var v in new[] { "hit", "beep" })
                {
                    var variation = new GameObject(v, typeof(SoundGroupVariation));
                    variation.transform.SetParent(group.transform);
                    // Each clip is 44100 mono samples at 44100 Hz, which is one second long.
                    variation.AddComponent<AudioSource>().clip = AudioClip.Create(v, 44100, 1, 44100, false);
                }
            }
            var boom = MasterAudio.GrabGroup("boom").groupVariations;
            var beep = MasterAudio.GrabGroup("skill_sound").groupVariations.Find(v => v.name == "beep");
            var player = new GameObject("Player").AddComponent<SoundPlayer>();

            // A group name plays one of its variations at once; an unknown name is taken as a variation of skill_sound.
            player.Play("boom");
            Assert.True(player.IsExecuted);
            // Playing the boom group starts exactly one of its two variations.
            Assert.Single(boom.FindAll(v => v.IsPlaying));
            Assert.False(beep.IsPlaying);
            // beep is not a group name, so the player plays skill_sound's variation of that name.
            player.Play("beep");
            Assert.True(beep.IsPlaying);

            // With IsEnablPlay off the name waits for the hit action.
            beep.Stop();
            player.IsEnablPlay = false;
            player.Play("beep");
            Assert.False(beep.IsPlaying);
            // The hit action plays the name that was held back.
            player.DoAction(null);
            Assert.True(beep.IsPlaying);
        }
    }
}
