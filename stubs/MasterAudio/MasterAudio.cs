// Stand-in for MasterAudio (Dark Tonic's audio manager): the MasterAudio component and its static API.
// Sounds are played by group name: PlaySound picks a variation of the group (by name, else at random
// without repeats until the pool is refilled) and plays its AudioSource at the asked volume and pitch,
// scaled by the group, bus and master volumes. Stop, pause, mute, solo, fades and buses change the
// variations' AudioSource state; playlists are run by PlaylistController objects. Groups are the
// MasterAudio object's children with a MasterAudioGroup (a host builds them, or CreateNewSoundGroup adds
// them from a DynamicSoundGroup). Fades run in the MasterAudio object's Update. Each sound played is
// recorded by its group's name (SoundsPlayed), as nothing is heard.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    public enum AudioLocation
    {
        Clip,
        ResourceFile,
    }

    public enum DragGroupMode
    {
        OneGroupPerClip,
        OneGroupWithVariations,
    }

    public class MusicSetting
    {
        public string songName;
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isLoop;
    }

    public class Playlist
    {
        public string playlistName;
        public List<MusicSetting> MusicSettings = new List<MusicSetting>();
    }

    public class AudioGroupInfo
    {
        public List<SoundGroupVariation> _sources;
        public MasterAudioGroup _group;
    }

    private class Fade
    {
        public System.Func<float> getter;
        public System.Action<float> setter;
        public float from;
        public float to;
        public float duration;
        public float elapsed;
        public System.Action done;
    }

    public const string GIZMO_FILE_NAME = "MasterAudio Icon.png";
    public const int HARD_CODED_BUS_OPTIONS = 2;
    public const string ALL_BUSES_NAME = "[All]";
    public const string NO_GROUP_NAME = "[None]";
    public const string DYNAMIC_GROUP_NAME = "[Type In]";
    public const string NO_PLAYLIST_NAME = "[No Playlist]";
    public const string NO_VOICE_LIMIT_NAME = "[NO LMT]";
    public const string ONLY_PLAYLIST_CONTROLLER_NAME = "~only~";
    public const float INNER_LOOP_CHECK_INTERVAL = 0.1f;

    public static readonly YieldInstruction endOfFrameDelay = new WaitForEndOfFrame();
    public static readonly List<string> GroupCommandsWithNoGroupSelector = new List<string>();
    public static readonly List<string> GroupCommandsWithNoAllGroupSelector = new List<string>();
    public static readonly List<string> PlaylistCommandsThatFailOnStart = new List<string>();

    public AudioLocation bulkLocationMode;
    public DragGroupMode curDragGroupMode;
    public bool enableFastResponse;
    public bool mixerMuted;
    public bool playlistsMuted;
    public string busFilter = string.Empty;
    public bool useTextGroupFilter;
    public string textGroupFilter = string.Empty;
    public bool resourceClipsPauseDoNotUnload;
    public Transform playlistControllerPrefab;
    public bool persistBetweenScenes;
    public bool areGroupsExpanded = true;
    public Transform soundGroupTemplate;
    public Transform soundGroupVariationTemplate;
    public List<GroupBus> groupBuses = new List<GroupBus>();
    public bool groupByBus = true;
    public bool showGizmos = true;
    public bool showAdvancedSettings = true;
    public bool playListExpanded;
    public bool playlistEditorExpanded = true;
    public List<Playlist> musicPlaylists = new List<Playlist>();
    public float masterAudioVolume = 1f;
    public bool ignoreTimeScale;
    /// <summary>
    /// prioritizeOnDistance, rePrioritizeEverySecIndex and useClipAgePriority are never read in
    /// this stub, so no AudioSource priority is ever set, unlike MasterAudio, which reprioritizes
    /// playing sounds by their distance to the listener when distance priority is on.
    /// </summary>
    public bool prioritizeOnDistance;
    public int rePrioritizeEverySecIndex = 1;
    public bool useClipAgePriority;
    public bool LogSounds;
    public bool disableLogging;
    public bool showMusicDucking;
    public bool enableMusicDucking = true;
    public List<DuckGroupInfo> musicDuckingSounds = new List<DuckGroupInfo>();
    public float defaultRiseVolStart = 0.5f;
    public float duckedVolumeMultiplier = 0.4f;
    public float crossFadeTime = 1f;
    public float masterPlaylistVolume = 1f;
    public string newEventName = "my event";
    public bool showCustomEvents = true;
    public List<CustomEvent> customEvents = new List<CustomEvent>();
    public Dictionary<string, DuckGroupInfo> duckingBySoundType = new Dictionary<string, DuckGroupInfo>();

    // The groups of the sounds played (or scheduled), in order.
    public static readonly List<string> SoundsPlayed = new List<string>();

    private static MasterAudio instance;
    private static readonly Dictionary<ICustomEventReceiver, GameObject> receivers = new Dictionary<ICustomEventReceiver, GameObject>();
    private readonly List<Fade> fades = new List<Fade>();

    public static MasterAudio Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MasterAudio>();
            }
            return instance;
        }
        set { instance = value; }
    }

    public static AudioSource PreviewerInstance
    {
        get { return Instance == null ? null : Instance.GetComponent<AudioSource>(); }
    }

    public static bool SoundsReady
    {
        get { return Instance != null; }
    }

    public static bool AppIsShuttingDown { get; set; }

    public static int ListenerID { get; set; }

    public static YieldInstruction InnerLoopDelay
    {
        get { return new WaitForSeconds(INNER_LOOP_CHECK_INTERVAL); }
    }

    public static bool IgnoreTimeScale
    {
        get { return Instance != null && Instance.ignoreTimeScale; }
    }

    public static bool LogSoundsEnabled
    {
        get { return Instance != null && Instance.LogSounds; }
        set { Instance.LogSounds = value; }
    }

    public static Transform AudioListenerTransform
    {
        get
        {
            AudioListener listener = FindObjectOfType<AudioListener>();
            return listener == null ? null : listener.transform;
        }
    }

    public static float MasterVolumeLevel
    {
        get { return Instance == null ? 1f : Instance.masterAudioVolume; }
        set
        {
            Instance.masterAudioVolume = value;
            RefreshAllVolumes();
        }
    }

    public static bool MixerMuted
    {
        get { return Instance != null && Instance.mixerMuted; }
        set
        {
            Instance.mixerMuted = value;
            RefreshAllVolumes();
        }
    }

    public static bool PlaylistsMuted
    {
        get { return Instance != null && Instance.playlistsMuted; }
        set
        {
            Instance.playlistsMuted = value;
            RefreshPlaylistVolumes();
        }
    }

    public static float PlaylistMasterVolume
    {
        get { return Instance == null ? 1f : Instance.masterPlaylistVolume; }
        set
        {
            Instance.masterPlaylistVolume = value;
            RefreshPlaylistVolumes();
        }
    }

    // The controller the playlist commands without a controller name act on (when there is only one).
    public static PlaylistController OnlyPlaylistController
    {
        get { return PlaylistController.Instances.Count == 1 ? PlaylistController.Instances[0] : null; }
    }

    public bool EnableMusicDucking
    {
        get { return enableMusicDucking; }
        set { enableMusicDucking = value; }
    }

    public float DuckedVolumeMultiplier
    {
        get { return duckedVolumeMultiplier; }
        set { duckedVolumeMultiplier = value; }
    }

    public float MasterCrossFadeTime
    {
        get { return crossFadeTime; }
    }

    public static List<Playlist> MusicPlaylists
    {
        get { return Instance.musicPlaylists; }
    }

    public static List<GroupBus> GroupBuses
    {
        get { return Instance.groupBuses; }
    }

    public static List<string> RuntimeSoundGroupNames
    {
        get { return Instance.GroupNames; }
    }

    public static List<string> RuntimeBusNames
    {
        get { return Instance.BusNames; }
    }

    public List<string> GroupNames
    {
        get { return AllGroups().ConvertAll(g => g.name); }
    }

    public List<string> BusNames
    {
        get { return groupBuses.ConvertAll(b => b.busName); }
    }

    public List<string> PlaylistNames
    {
        get { return musicPlaylists.ConvertAll(p => p.playlistName); }
    }

    public List<string> CustomEventNames
    {
        get { return customEvents.ConvertAll(e => e.EventName); }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (persistBetweenScenes)
        {
            DontDestroyOnLoad(gameObject);
        }

        for (int i = 0; i < musicDuckingSounds.Count; i++)
        {
            duckingBySoundType[musicDuckingSounds[i].soundType] = musicDuckingSounds[i];
        }
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    private void Update()
    {
        float deltaTime = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        Fade[] current = fades.ToArray();

        for (int i = 0; i < current.Length; i++)
        {
            Fade fade = current[i];
            fade.elapsed += deltaTime;
            float t = fade.duration <= 0f ? 1f : Mathf.Clamp01(fade.elapsed / fade.duration);
            fade.setter(fade.from + (fade.to - fade.from) * t);

            if (t >= 1f)
            {
                fades.Remove(fade);
                if (fade.done != null)
                {
                    fade.done();
                }
            }
        }
    }

    // Moves a volume to its target over time in the MasterAudio object's Update (at once without one).
    internal static void StartFade(System.Func<float> getter, System.Action<float> setter, float to, float duration, System.Action done)
    {
        if (Instance == null || duration <= 0f)
        {
            setter(to);
            if (done != null)
            {
                done();
            }
            return;
        }

        Instance.fades.Add(new Fade { getter = getter, setter = setter, from = getter(), to = to, duration = duration, done = done });
    }

    // Plays a paused source on from where it was paused.
    internal static void Resume(AudioSource source)
    {
        float position = source.time;
        source.Play();
        source.time = position;
    }

    private static List<MasterAudioGroup> AllGroups()
    {
        List<MasterAudioGroup> groups = new List<MasterAudioGroup>();

        if (Instance == null)
        {
            return groups;
        }

        for (int i = 0; i < Instance.transform.childCount; i++)
        {
            MasterAudioGroup group = Instance.transform.GetChild(i).GetComponent<MasterAudioGroup>();
            if (group != null)
            {
                groups.Add(group);
            }
        }

        return groups;
    }

    private static void ForEachVariation(System.Predicate<MasterAudioGroup> groupMatch, System.Action<SoundGroupVariation> action)
    {
        List<MasterAudioGroup> groups = AllGroups();

        for (int i = 0; i < groups.Count; i++)
        {
            if (groupMatch(groups[i]))
            {
                List<SoundGroupVariation> variations = groups[i].groupVariations;
                for (int v = 0; v < variations.Count; v++)
                {
                    action(variations[v]);
                }
            }
        }
    }

    private static void ForGroup(string sType, System.Action<SoundGroupVariation> action)
    {
        ForEachVariation(g => g.name == sType, action);
    }

    private static void ForBus(string busName, System.Action<SoundGroupVariation> action)
    {
        ForEachVariation(g => g.busName == busName, action);
    }

    private static void ForTransform(Transform sourceTrans, string sType, System.Action<SoundGroupVariation> action)
    {
        ForEachVariation(g => sType == null || g.name == sType, v =>
        {
            if (v.sourceTransform == sourceTrans && v.IsPlaying)
            {
                action(v);
            }
        });
    }

    private static void RefreshAllVolumes()
    {
        ForEachVariation(g => true, v => v.RefreshVolume());
        RefreshPlaylistVolumes();
    }

    private static void RefreshPlaylistVolumes()
    {
        for (int i = 0; i < PlaylistController.Instances.Count; i++)
        {
            PlaylistController.Instances[i].RefreshVolume();
        }
    }

    // A group is silenced by solo when some other group or bus is soloed and neither it nor its bus is.
    internal static bool IsSoloedOut(MasterAudioGroup group, GroupBus bus)
    {
        if ((group != null && group.isSoloed) || (bus != null && bus.isSoloed))
        {
            return false;
        }

        return AllGroups().Exists(g => g.isSoloed) || (Instance != null && Instance.groupBuses.Exists(b => b.isSoloed));
    }

    private static PlaySoundResult PlaySoundInternal(string sType, float volumePercentage, float? pitch, float delaySoundTime,
        string variationName, Transform sourceTrans, bool follow, Vector3? position)
    {
        // Nothing played gives null: callers test for it (SoundPlayer falls back to another group).
        PlaySoundResult result = new PlaySoundResult();
        MasterAudioGroup group = GrabGroup(sType, false);

        if (group == null)
        {
            LogWarning("Could not locate Sound Group " + sType);
            return null;
        }

        SoundGroupVariation variation = group.PickVariation(variationName);

        if (variation == null)
        {
            LogWarning("Sound Group " + sType + " has no variation " + variationName);
            return null;
        }

        if (position.HasValue)
        {
            variation.transform.position = position.Value;
        }

        variation.Play(volumePercentage, pitch, delaySoundTime, sourceTrans, follow);
        result.ActingVariation = variation;
        result.SoundPlayed = delaySoundTime <= 0f;
        result.SoundScheduled = delaySoundTime > 0f;
        SoundsPlayed.Add(sType);

        if (Instance.duckingBySoundType.ContainsKey(sType))
        {
            DuckSoundGroup(sType, variation.VarAudio);
        }

        if (LogSoundsEnabled)
        {
            Debug.Log("MasterAudio played " + sType + " / " + variation.name);
        }

        return result;
    }

    /// <summary>
    /// isChaining and isSingleSubscribedPlay are ignored in this stub, unlike MasterAudio, which
    /// passes them on to its own play path. Every call goes straight to PlaySoundInternal with no
    /// source transform and no position.
    /// </summary>
    public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f,
        string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
    {
        return PlaySoundInternal(sType, volumePercentage, pitch, delaySoundTime, variationName, null, false, null);
    }

    public static void PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName);
    }

    public static PlaySoundResult PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null)
    {
        return PlaySoundInternal(sType, volumePercentage, pitch, delaySoundTime, variationName, null, false, sourcePosition);
    }

    public static void PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null)
    {
        PlaySound3DAtVector3(sType, sourcePosition, volumePercentage, pitch, delaySoundTime, variationName);
    }

    /// <summary>
    /// isChaining and isSingleSubscribedPlay are ignored here as in PlaySound, unlike MasterAudio,
    /// which passes them on. The transform is only handed to the variation as its source, with
    /// follow off.
    /// </summary>
    public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
    {
        return PlaySoundInternal(sType, volumePercentage, pitch, delaySoundTime, variationName, sourceTrans, false, null);
    }

    public static void PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null)
    {
        PlaySound3DAtTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName);
    }

    /// <summary>
    /// As in PlaySound3DAtTransform, isChaining and isSingleSubscribedPlay are dropped in this
    /// stub, unlike MasterAudio. Only the follow flag differs from that method.
    /// </summary>
    public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
    {
        return PlaySoundInternal(sType, volumePercentage, pitch, delaySoundTime, variationName, sourceTrans, true, null);
    }

    public static void PlaySound3DFollowTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null)
    {
        PlaySound3DFollowTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName);
    }

    public static void PlaySound3DAndForget(string sType, Transform sourceTrans, bool attachToSource = false, float volumePercentage = 1f,
        float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        PlaySoundInternal(sType, volumePercentage, pitch, delaySoundTime, variationName, sourceTrans, attachToSource, null);
    }

    public static IEnumerator PlaySoundAndWaitUntilFinished(string sType, float volumePercentage = 1f, float? pitch = null,
        float delaySoundTime = 0f, string variationName = null)
    {
        return WaitUntilFinished(PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName));
    }

    public static IEnumerator PlaySound3DAtTransformAndWaitUntilFinished(string sType, Transform sourceTrans, float volumePercentage = 1f,
        float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        return WaitUntilFinished(PlaySound3DAtTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName));
    }

    public static IEnumerator PlaySound3DFollowTransformAndWaitUntilFinished(string sType, Transform sourceTrans, float volumePercentage = 1f,
        float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        return WaitUntilFinished(PlaySound3DFollowTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName));
    }

    private static IEnumerator WaitUntilFinished(PlaySoundResult result)
    {
        if (result == null)
        {
            yield break;
        }

        yield return null;

        while (result.ActingVariation != null && result.ActingVariation.IsPlaying)
        {
            yield return null;
        }
    }

    // Playlists whose groups are on the duck list play lower while the given sound plays.
    public static void DuckSoundGroup(string soundGroupName, AudioSource aSource)
    {
        if (Instance == null || !Instance.enableMusicDucking || !Instance.duckingBySoundType.ContainsKey(soundGroupName))
        {
            return;
        }

        for (int i = 0; i < PlaylistController.Instances.Count; i++)
        {
            PlaylistController.Instances[i].Duck(aSource);
        }
    }

    public static void StopAllSoundsOfTransform(Transform sourceTrans)
    {
        ForTransform(sourceTrans, null, v => v.Stop());
    }

    public static void StopSoundGroupOfTransform(Transform sourceTrans, string sType)
    {
        ForTransform(sourceTrans, sType, v => v.Stop());
    }

    public static void PauseAllSoundsOfTransform(Transform sourceTrans)
    {
        ForTransform(sourceTrans, null, v => v.Pause());
    }

    public static void PauseSoundGroupOfTransform(Transform sourceTrans, string sType)
    {
        ForTransform(sourceTrans, sType, v => v.Pause());
    }

    public static void UnpauseAllSoundsOfTransform(Transform sourceTrans)
    {
        ForEachVariation(g => true, v =>
        {
            if (v.sourceTransform == sourceTrans)
            {
                v.Unpause();
            }
        });
    }

    public static void UnpauseSoundGroupOfTransform(Transform sourceTrans, string sType)
    {
        ForGroup(sType, v =>
        {
            if (v.sourceTransform == sourceTrans)
            {
                v.Unpause();
            }
        });
    }

    public static void FadeOutSoundGroupOfTransform(Transform sourceTrans, string sType, float fadeTime)
    {
        ForTransform(sourceTrans, sType, v => v.FadeOut(fadeTime));
    }

    public static void StopAllOfSound(string sType)
    {
        ForGroup(sType, v => v.Stop());
    }

    public static void FadeOutAllOfSound(string sType, float fadeTime)
    {
        ForGroup(sType, v =>
        {
            if (v.IsPlaying)
            {
                v.FadeOut(fadeTime);
            }
        });
    }

    public static void TriggerParticleEmission(Transform trans, int numerOfParticles)
    {
        ParticleSystem particles = trans.GetComponent<ParticleSystem>();

        if (particles != null)
        {
            particles.Emit(numerOfParticles);
        }
    }

    public static void CreateGroupVariationFromClip(string sType, AudioClip clip, string variationName, float volume = 1f, float pitch = 1f)
    {
        MasterAudioGroup group = GrabGroup(sType);

        if (group == null)
        {
            return;
        }

        GameObject variationObject = new GameObject(variationName);
        variationObject.transform.parent = group.transform;
        SoundGroupVariation variation = variationObject.AddComponent<SoundGroupVariation>();
        variation.originalVolume = volume;
        variation.originalPitch = pitch;
        variation.VarAudio.clip = clip;
        variation.VarAudio.pitch = pitch;
        group.Refill();
    }

    private static void ForVariations(string sType, bool changeAllVariations, string variationName, System.Action<SoundGroupVariation> action)
    {
        ForGroup(sType, v =>
        {
            if (changeAllVariations || v.name == variationName)
            {
                action(v);
            }
        });
    }

    public static void ChangeVariationPitch(string sType, bool changeAllVariations, string variationName, float pitch)
    {
        ForVariations(sType, changeAllVariations, variationName, v =>
        {
            v.originalPitch = pitch;
            v.VarAudio.pitch = pitch;
        });
    }

    public static void ChangeVariationVolume(string sType, bool changeAllVariations, string variationName, float volume)
    {
        ForVariations(sType, changeAllVariations, variationName, v =>
        {
            v.originalVolume = volume;
            v.RefreshVolume();
        });
    }

    public static void ChangeVariationClipFromResources(string sType, bool changeAllVariations, string variationName, string resourceFileName)
    {
        AudioClip clip = Resources.Load(resourceFileName) as AudioClip;

        if (clip == null)
        {
            LogError("Resource file " + resourceFileName + " could not be found");
            return;
        }

        ChangeVariationClip(sType, changeAllVariations, variationName, clip);
    }

    public static void ChangeVariationClip(string sType, bool changeAllVariations, string variationName, AudioClip clip)
    {
        ForVariations(sType, changeAllVariations, variationName, v => v.VarAudio.clip = clip);
    }

    // The variation's clip length at its pitch; -1 when there is none.
    public static float GetVariationLength(string sType, string variationName)
    {
        MasterAudioGroup group = GrabGroup(sType);
        SoundGroupVariation variation = group == null ? null : group.groupVariations.Find(v => v.name == variationName);

        if (variation == null || variation.VarAudio.clip == null)
        {
            return -1f;
        }

        return variation.VarAudio.clip.length / Mathf.Abs(variation.VarAudio.pitch);
    }

    public static void RefillSoundGroupPool(string sType)
    {
        MasterAudioGroup group = GrabGroup(sType, false);

        if (group != null)
        {
            group.Refill();
        }
    }

    public static bool SoundGroupExists(string sType)
    {
        return GrabGroup(sType, false) != null;
    }

    public static void PauseSoundGroup(string sType)
    {
        ForGroup(sType, v => v.Pause());
    }

    public static void UnpauseSoundGroup(string sType)
    {
        ForGroup(sType, v => v.Unpause());
    }

    public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, System.Action completionCallback = null)
    {
        MasterAudioGroup group = GrabGroup(sType);

        if (group != null)
        {
            StartFade(() => group.groupMasterVolume, v => SetGroupVolume(sType, v), newVolume, fadeTime, completionCallback);
        }
    }

    public static void RemoveSoundGroup(Transform groupTrans)
    {
        if (groupTrans != null)
        {
            Destroy(groupTrans.gameObject);
        }
    }

    // Adds a group named like the DynamicSoundGroup, with a variation per AudioSource under it.
    public static Transform CreateNewSoundGroup(DynamicSoundGroup aGroup, string creatorObjectName)
    {
        if (GrabGroup(aGroup.name, false) != null)
        {
            LogWarning("Sound Group " + aGroup.name + " already exists (from " + creatorObjectName + ")");
            return null;
        }

        GameObject groupObject = new GameObject(aGroup.name);
        groupObject.transform.parent = Instance.transform;
        groupObject.AddComponent<MasterAudioGroup>();

        for (int i = 0; i < aGroup.transform.childCount; i++)
        {
            AudioSource source = aGroup.transform.GetChild(i).GetComponent<AudioSource>();

            if (source != null)
            {
                CreateGroupVariationFromClip(aGroup.name, source.clip, source.name, source.volume, source.pitch);
            }
        }

        return groupObject.transform;
    }

    public static float GetGroupVolume(string sType)
    {
        MasterAudioGroup group = GrabGroup(sType);
        return group == null ? 0f : group.groupMasterVolume;
    }

    public static void SetGroupVolume(string sType, float volumeLevel)
    {
        MasterAudioGroup group = GrabGroup(sType);

        if (group != null)
        {
            group.groupMasterVolume = volumeLevel;
            ForGroup(sType, v => v.RefreshVolume());
        }
    }

    public static void MuteGroup(string sType)
    {
        SetGroupFlag(sType, g => g.isMuted = true);
    }

    public static void UnmuteGroup(string sType)
    {
        SetGroupFlag(sType, g => g.isMuted = false);
    }

    public static void SoloGroup(string sType)
    {
        SetGroupFlag(sType, g => g.isSoloed = true);
    }

    public static void UnsoloGroup(string sType)
    {
        SetGroupFlag(sType, g => g.isSoloed = false);
    }

    private static void SetGroupFlag(string sType, System.Action<MasterAudioGroup> change)
    {
        MasterAudioGroup group = GrabGroup(sType);

        if (group != null)
        {
            change(group);
            RefreshAllVolumes();
        }
    }

    public static MasterAudioGroup GrabGroup(string sType, bool logIfMissing = true)
    {
        MasterAudioGroup group = AllGroups().Find(g => g.name == sType);

        if (group == null && logIfMissing)
        {
            LogError("Could not grab Sound Group " + sType + " because it does not exist");
        }

        return group;
    }

    public static AudioGroupInfo GetGroupInfo(string sType)
    {
        MasterAudioGroup group = GrabGroup(sType, false);
        return group == null ? null : new AudioGroupInfo { _group = group, _sources = group.groupVariations };
    }

    public static void PauseMixer()
    {
        ForEachVariation(g => true, v => v.Pause());
    }

    public static void UnpauseMixer()
    {
        ForEachVariation(g => true, v => v.Unpause());
    }

    public static void StopMixer()
    {
        ForEachVariation(g => true, v => v.Stop());
    }

    public static void StopEverything()
    {
        StopMixer();
        StopAllPlaylists();
    }

    public static void PauseEverything()
    {
        PauseMixer();
        PauseAllPlaylists();
    }

    public static void UnpauseEverything()
    {
        UnpauseMixer();
        ResumeAllPlaylists();
    }

    public static void MuteEverything()
    {
        MixerMuted = true;
        MuteAllPlaylists();
    }

    public static void UnmuteEverything()
    {
        MixerMuted = false;
        UnmuteAllPlaylists();
    }

    public static void ChangeBusPitch(string busName, float pitch)
    {
        GroupBus bus = GrabBusByName(busName);

        if (bus != null)
        {
            bus.pitch = pitch;
            ForBus(busName, v => v.VarAudio.pitch = pitch);
        }
    }

    public static void MuteBus(string busName)
    {
        SetBusFlag(busName, b => b.isMuted = true);
    }

    public static void UnmuteBus(string busName)
    {
        SetBusFlag(busName, b => b.isMuted = false);
    }

    public static void SoloBus(string busName)
    {
        SetBusFlag(busName, b => b.isSoloed = true);
    }

    public static void UnsoloBus(string busName)
    {
        SetBusFlag(busName, b => b.isSoloed = false);
    }

    private static void SetBusFlag(string busName, System.Action<GroupBus> change)
    {
        GroupBus bus = GrabBusByName(busName);

        if (bus != null)
        {
            change(bus);
            RefreshAllVolumes();
        }
    }

    public static void PauseBus(string busName)
    {
        ForBus(busName, v => v.Pause());
    }

    public static void StopBus(string busName)
    {
        ForBus(busName, v => v.Stop());
    }

    public static void UnpauseBus(string busName)
    {
        ForBus(busName, v => v.Unpause());
    }

    // False when a bus of that name exists already.
    public static bool CreateBus(string busName)
    {
        if (GrabBusByName(busName) != null)
        {
            return false;
        }

        Instance.groupBuses.Add(new GroupBus { busName = busName });
        return true;
    }

    public static void DeleteBusByName(string busName)
    {
        DeleteBus(Instance.groupBuses.FindIndex(b => b.busName == busName));
    }

    // The groups on the deleted bus are left on none.
    public static void DeleteBus(int busIndex)
    {
        if (busIndex < 0 || busIndex >= Instance.groupBuses.Count)
        {
            return;
        }

        string busName = Instance.groupBuses[busIndex].busName;
        Instance.groupBuses.RemoveAt(busIndex);
        AllGroups().ForEach(g =>
        {
            if (g.busName == busName)
            {
                g.busName = null;
            }
        });
        RefreshAllVolumes();
    }

    public static float GetBusVolume(MasterAudioGroup maGroup)
    {
        GroupBus bus = maGroup == null ? null : GrabBusByName(maGroup.busName);
        return bus == null ? 1f : bus.volume;
    }

    public static void FadeBusToVolume(string busName, float newVolume, float fadeTime, System.Action completionCallback = null)
    {
        GroupBus bus = GrabBusByName(busName);

        if (bus != null)
        {
            StartFade(() => bus.volume, v => SetBusVolumeByName(busName, v), newVolume, fadeTime, completionCallback);
        }
    }

    public static void SetBusVolumeByName(string busName, float newVolume)
    {
        GroupBus bus = GrabBusByName(busName);

        if (bus != null)
        {
            bus.volume = newVolume;
            ForBus(busName, v => v.RefreshVolume());
        }
    }

    public static GroupBus GrabBusByName(string busName)
    {
        return Instance == null || busName == null ? null : Instance.groupBuses.Find(b => b.busName == busName);
    }

    public static void AddSoundGroupToDuckList(string sType, float riseVolumeStart)
    {
        DuckGroupInfo info = new DuckGroupInfo { soundType = sType, riseVolStart = riseVolumeStart };
        Instance.musicDuckingSounds.Add(info);
        Instance.duckingBySoundType[sType] = info;
    }

    public static void RemoveSoundGroupFromDuckList(string sType)
    {
        Instance.musicDuckingSounds.RemoveAll(d => d.soundType == sType);
        Instance.duckingBySoundType.Remove(sType);
    }

    public static Playlist GrabPlaylist(string playlistName, bool logErrorIfNotFound = true)
    {
        Playlist playlist = Instance == null ? null : Instance.musicPlaylists.Find(p => p.playlistName == playlistName);

        if (playlist == null && logErrorIfNotFound)
        {
            LogError("Could not find Playlist " + playlistName);
        }

        return playlist;
    }

    public static void ChangePlaylistPitch(string playlistName, float pitch)
    {
        Playlist playlist = GrabPlaylist(playlistName);

        if (playlist != null)
        {
            playlist.MusicSettings.ForEach(s => s.pitch = pitch);
            RefreshPlaylistVolumes();
        }
    }

    // The named controller, or with the default name all controllers (when there is only one).
    private static List<PlaylistController> Controllers(string playlistControllerName)
    {
        if (playlistControllerName == ONLY_PLAYLIST_CONTROLLER_NAME)
        {
            PlaylistController only = OnlyPlaylistController;
            if (only == null)
            {
                LogNoPlaylist(playlistControllerName, "playlist command");
                return new List<PlaylistController>();
            }
            return new List<PlaylistController> { only };
        }

        return PlaylistController.Instances.FindAll(c => c.name == playlistControllerName);
    }

    public static void MutePlaylist(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.MutePlaylist(true));
    }

    public static void MuteAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.MutePlaylist(true));
    }

    public static void UnmutePlaylist(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.MutePlaylist(false));
    }

    public static void UnmuteAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.MutePlaylist(false));
    }

    public static void ToggleMutePlaylist(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.MutePlaylist(!c.isMuted));
    }

    public static void ToggleMuteAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.MutePlaylist(!c.isMuted));
    }

    public static void PausePlaylist(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.PausePlaylist());
    }

    public static void PauseAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.PausePlaylist());
    }

    public static void ResumePlaylist(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.ResumePlaylist());
    }

    public static void ResumeAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.ResumePlaylist());
    }

    public static void StopPlaylist(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.StopPlaylist());
    }

    public static void StopAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.StopPlaylist());
    }

    public static void TriggerNextPlaylistClip(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.PlayNextSong());
    }

    public static void TriggerNextClipAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.PlayNextSong());
    }

    public static void TriggerRandomPlaylistClip(string playlistControllerName = ONLY_PLAYLIST_CONTROLLER_NAME)
    {
        Controllers(playlistControllerName).ForEach(c => c.PlayRandomSong());
    }

    public static void TriggerRandomClipAllPlaylists()
    {
        PlaylistController.Instances.ForEach(c => c.PlayRandomSong());
    }

    public static void QueuePlaylistClip(string clipName)
    {
        QueuePlaylistClip(ONLY_PLAYLIST_CONTROLLER_NAME, clipName);
    }

    public static void QueuePlaylistClip(string playlistControllerName, string clipName)
    {
        Controllers(playlistControllerName).ForEach(c => c.QueuePlaylistClip(clipName));
    }

    public static bool TriggerPlaylistClip(string clipName)
    {
        return TriggerPlaylistClip(ONLY_PLAYLIST_CONTROLLER_NAME, clipName);
    }

    public static bool TriggerPlaylistClip(string playlistControllerName, string clipName)
    {
        bool played = false;
        Controllers(playlistControllerName).ForEach(c => played |= c.TriggerPlaylistClip(clipName));
        return played;
    }

    public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true)
    {
        ChangePlaylistByName(ONLY_PLAYLIST_CONTROLLER_NAME, playlistName, playFirstClip);
    }

    public static void ChangePlaylistByName(string playlistControllerName, string playlistName, bool playFirstClip = true)
    {
        Controllers(playlistControllerName).ForEach(c => c.ChangePlaylist(playlistName, playFirstClip));
    }

    public static void FadePlaylistToVolume(float targetVolume, float fadeTime)
    {
        FadePlaylistToVolume(ONLY_PLAYLIST_CONTROLLER_NAME, targetVolume, fadeTime);
    }

    public static void FadePlaylistToVolume(string playlistControllerName, float targetVolume, float fadeTime)
    {
        Controllers(playlistControllerName).ForEach(c => c.FadeToVolume(targetVolume, fadeTime));
    }

    public static void FadeAllPlaylistsToVolume(float targetVolume, float fadeTime)
    {
        PlaylistController.Instances.ForEach(c => c.FadeToVolume(targetVolume, fadeTime));
    }

    public static void CreatePlaylist(Playlist playlist)
    {
        if (GrabPlaylist(playlist.playlistName, false) != null)
        {
            LogError("You already have a Playlist named " + playlist.playlistName);
            return;
        }

        Instance.musicPlaylists.Add(playlist);
    }

    public static void DeletePlaylist(string playlistName)
    {
        Instance.musicPlaylists.RemoveAll(p => p.playlistName == playlistName);
    }

    public static void AddSongToPlaylist(string playlistName, AudioClip song, bool loopSong = false, float songPitch = 1f, float songVolume = 1f)
    {
        Playlist playlist = GrabPlaylist(playlistName);

        if (playlist != null)
        {
            playlist.MusicSettings.Add(new MusicSetting { songName = song.name, clip = song, isLoop = loopSong, pitch = songPitch, volume = songVolume });
        }
    }

    public static void AddCustomEventReceiver(ICustomEventReceiver receiver, GameObject receiverObject)
    {
        receivers[receiver] = receiverObject;
    }

    public static void RemoveCustomEventReceiver(ICustomEventReceiver receiver)
    {
        receivers.Remove(receiver);
    }

    public static List<GameObject> ReceiversForEvent(string customEventName)
    {
        List<GameObject> found = new List<GameObject>();

        foreach (KeyValuePair<ICustomEventReceiver, GameObject> pair in receivers)
        {
            if (pair.Key.SubscribesToEvent(customEventName))
            {
                found.Add(pair.Value);
            }
        }

        return found;
    }

    public static void CreateCustomEvent(string customEventName)
    {
        if (!CustomEventExists(customEventName))
        {
            Instance.customEvents.Add(new CustomEvent(customEventName));
        }
    }

    public static void DeleteCustomEvent(string customEventName)
    {
        Instance.customEvents.RemoveAll(e => e.EventName == customEventName);
    }

    public static void FireCustomEvent(string customEventName)
    {
        if (!CustomEventExists(customEventName))
        {
            LogWarning("Custom Event " + customEventName + " does not exist");
            return;
        }

        List<ICustomEventReceiver> listeners = new List<ICustomEventReceiver>(receivers.Keys);

        for (int i = 0; i < listeners.Count; i++)
        {
            if (listeners[i].SubscribesToEvent(customEventName))
            {
                listeners[i].ReceiveEvent(customEventName);
            }
        }
    }

    public static bool CustomEventExists(string customEventName)
    {
        return Instance != null && Instance.customEvents.Exists(e => e.EventName == customEventName);
    }

    // The engine stand-in holds no sample data for clips, so there is nothing to unload.
    public static void UnloadAudioClips()
    {
    }

    public static void LogWarning(string msg)
    {
        if (Instance == null || !Instance.disableLogging)
        {
            Debug.LogWarning(msg);
        }
    }

    public static void LogError(string msg)
    {
        if (Instance == null || !Instance.disableLogging)
        {
            Debug.LogError(msg);
        }
    }

    public static void LogNoPlaylist(string playlistControllerName, string methodName)
    {
        LogWarning("There is no Playlist Controller named " + playlistControllerName + " for " + methodName);
    }
}
