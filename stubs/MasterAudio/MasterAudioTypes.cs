// Stand-in for MasterAudio (Dark Tonic's audio manager): sound groups, their variations, buses,
// playlists and custom events. A sound group is a child object of the MasterAudio object carrying a
// MasterAudioGroup; its variations are its children, each a SoundGroupVariation with an AudioSource
// (the engine stand-in's AudioSource holds what plays, at what volume and pitch). A PlaylistController
// plays the songs of a MasterAudio.Playlist on its AudioSource, one after another.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaySoundResult
{
    public bool SoundPlayed;
    public bool SoundScheduled;
    public SoundGroupVariation ActingVariation;
}

public class GroupBus
{
    public string busName;
    public float volume = 1f;
    public float pitch = 1f;
    public bool isMuted;
    public bool isSoloed;
}

public class DuckGroupInfo
{
    public string soundType;
    public float riseVolStart = 0.5f;
}

public class CustomEvent
{
    public string EventName;

    public CustomEvent(string eventName)
    {
        EventName = eventName;
    }
}

public interface ICustomEventReceiver
{
    bool SubscribesToEvent(string customEventName);

    void ReceiveEvent(string customEventName);
}

// A group to be added at run time: its child AudioSources become the new group's variations.
public class DynamicSoundGroup : MonoBehaviour
{
}

public class MasterAudioGroup : MonoBehaviour
{
    public float groupMasterVolume = 1f;
    public string busName;
    public bool isMuted;
    public bool isSoloed;

    // Variations not yet picked since the last refill.
    internal readonly List<SoundGroupVariation> randomPool = new List<SoundGroupVariation>();

    public List<SoundGroupVariation> groupVariations
    {
        get
        {
            List<SoundGroupVariation> variations = new List<SoundGroupVariation>();

            for (int i = 0; i < transform.childCount; i++)
            {
                SoundGroupVariation variation = transform.GetChild(i).GetComponent<SoundGroupVariation>();
                if (variation != null)
                {
                    variations.Add(variation);
                }
            }

            return variations;
        }
    }

    internal SoundGroupVariation PickVariation(string variationName)
    {
        List<SoundGroupVariation> variations = groupVariations;

        if (!string.IsNullOrEmpty(variationName))
        {
            return variations.Find(v => v.name == variationName);
        }

        randomPool.RemoveAll(v => v == null);

        if (randomPool.Count == 0)
        {
            randomPool.AddRange(variations);
        }

        if (randomPool.Count == 0)
        {
            return null;
        }

        SoundGroupVariation picked = randomPool[Random.Range(0, randomPool.Count)];
        randomPool.Remove(picked);
        return picked;
    }

    internal void Refill()
    {
        randomPool.Clear();
    }
}

public class SoundGroupVariation : MonoBehaviour
{
    public float originalVolume = 1f;
    public float originalPitch = 1f;

    // What the current play asked for, and the object it plays at or follows.
    internal float volumePercent = 1f;
    internal Transform sourceTransform;
    internal bool follow;
    internal float fadeMultiplier = 1f;
    internal bool isPaused;

    public AudioSource VarAudio
    {
        get
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            return source;
        }
    }

    public MasterAudioGroup ParentGroup
    {
        get { return transform.parent == null ? null : transform.parent.GetComponent<MasterAudioGroup>(); }
    }

    public bool IsPlaying
    {
        get { return VarAudio.isPlaying; }
    }

    internal void Play(float volume, float? pitch, float delay, Transform source, bool followSource)
    {
        volumePercent = volume;
        sourceTransform = source;
        follow = followSource;
        fadeMultiplier = 1f;
        isPaused = false;
        VarAudio.pitch = pitch ?? originalPitch;
        FollowSource();
        RefreshVolume();

        if (delay > 0f)
        {
            VarAudio.PlayScheduled(Time.realtimeSinceStartup + delay);
        }
        else
        {
            VarAudio.Play();
        }
    }

    // Volume and mute from the variation, the play, the group, its bus and the mixer.
    internal void RefreshVolume()
    {
        MasterAudioGroup group = ParentGroup;
        GroupBus bus = group == null ? null : MasterAudio.GrabBusByName(group.busName);
        float volume = originalVolume * volumePercent * fadeMultiplier * MasterAudio.MasterVolumeLevel;

        if (group != null)
        {
            volume *= group.groupMasterVolume;
        }

        if (bus != null)
        {
            volume *= bus.volume;
        }

        VarAudio.volume = volume;
        VarAudio.mute = MasterAudio.MixerMuted || (group != null && group.isMuted) || (bus != null && bus.isMuted) || MasterAudio.IsSoloedOut(group, bus);
    }

    private void FollowSource()
    {
        if (sourceTransform != null)
        {
            transform.position = sourceTransform.position;
        }
    }

    private void Update()
    {
        if (follow && IsPlaying)
        {
            FollowSource();
        }
    }

    public void Stop()
    {
        isPaused = false;
        VarAudio.Stop();
        sourceTransform = null;
        follow = false;
    }

    public void Pause()
    {
        if (IsPlaying)
        {
            isPaused = true;
            VarAudio.Pause();
        }
    }

    public void Unpause()
    {
        if (isPaused)
        {
            isPaused = false;
            MasterAudio.Resume(VarAudio);
        }
    }

    // Fades to silence over fadeTime, then stops.
    public void FadeOut(float fadeTime)
    {
        MasterAudio.StartFade(() => fadeMultiplier, v => { fadeMultiplier = v; RefreshVolume(); }, 0f, fadeTime, Stop);
    }
}

public class PlaylistController : MonoBehaviour
{
    public static readonly List<PlaylistController> Instances = new List<PlaylistController>();

    public string startPlaylistName;
    public float playlistVolume = 1f;
    public bool isMuted;

    private MasterAudio.Playlist currentPlaylist;
    private MasterAudio.MusicSetting currentSong;
    private readonly List<string> queue = new List<string>();
    private bool isPlaying;
    private bool isPaused;
    private AudioSource duckSource;
    private float duckMultiplier = 1f;

    public AudioSource ActiveAudioSource
    {
        get
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            return source;
        }
    }

    public string CurrentSongName
    {
        get { return currentSong == null ? null : currentSong.songName; }
    }

    private void Awake()
    {
        Instances.Add(this);
    }

    private void Start()
    {
        if (currentPlaylist == null && !string.IsNullOrEmpty(startPlaylistName))
        {
            ChangePlaylist(startPlaylistName, true);
        }
    }

    private void OnDestroy()
    {
        Instances.Remove(this);
    }

    private void Update()
    {
        float duck = duckSource != null && duckSource.isPlaying ? MasterAudio.Instance.DuckedVolumeMultiplier : 1f;

        if (duck != duckMultiplier)
        {
            duckMultiplier = duck;
            RefreshVolume();
        }

        // The next song (queued first) starts when the current one has ended.
        if (isPlaying && !isPaused && currentSong != null && !ActiveAudioSource.isPlaying)
        {
            PlayNextSong();
        }
    }

    public void ChangePlaylist(string playlistName, bool playFirstClip)
    {
        MasterAudio.Playlist playlist = MasterAudio.GrabPlaylist(playlistName, true);

        if (playlist == null)
        {
            return;
        }

        currentPlaylist = playlist;
        queue.Clear();

        if (playFirstClip && playlist.MusicSettings.Count > 0)
        {
            PlaySong(playlist.MusicSettings[0]);
        }
    }

    public bool TriggerPlaylistClip(string clipName)
    {
        MasterAudio.MusicSetting song = FindSong(clipName);

        if (song == null)
        {
            return false;
        }

        PlaySong(song);
        return true;
    }

    public void QueuePlaylistClip(string clipName)
    {
        if (!isPlaying || currentSong == null)
        {
            TriggerPlaylistClip(clipName);
            return;
        }

        queue.Add(clipName);
        ActiveAudioSource.loop = false;
    }

    public void PlayNextSong()
    {
        if (currentPlaylist == null || currentPlaylist.MusicSettings.Count == 0)
        {
            return;
        }

        while (queue.Count > 0)
        {
            string next = queue[0];
            queue.RemoveAt(0);
            if (TriggerPlaylistClip(next))
            {
                return;
            }
        }

        int index = currentPlaylist.MusicSettings.IndexOf(currentSong);
        PlaySong(currentPlaylist.MusicSettings[(index + 1) % currentPlaylist.MusicSettings.Count]);
    }

    public void PlayRandomSong()
    {
        if (currentPlaylist != null && currentPlaylist.MusicSettings.Count > 0)
        {
            PlaySong(currentPlaylist.MusicSettings[Random.Range(0, currentPlaylist.MusicSettings.Count)]);
        }
    }

    public void PausePlaylist()
    {
        isPaused = true;
        ActiveAudioSource.Pause();
    }

    public void ResumePlaylist()
    {
        if (isPaused)
        {
            isPaused = false;
            MasterAudio.Resume(ActiveAudioSource);
        }
    }

    public void StopPlaylist()
    {
        isPlaying = false;
        isPaused = false;
        currentSong = null;
        ActiveAudioSource.Stop();
    }

    public void MutePlaylist(bool mute)
    {
        isMuted = mute;
        RefreshVolume();
    }

    public void FadeToVolume(float targetVolume, float fadeTime)
    {
        MasterAudio.StartFade(() => playlistVolume, v => { playlistVolume = v; RefreshVolume(); }, targetVolume, fadeTime, null);
    }

    internal void Duck(AudioSource source)
    {
        duckSource = source;
    }

    internal void RefreshVolume()
    {
        AudioSource source = ActiveAudioSource;
        source.volume = (currentSong == null ? 1f : currentSong.volume) * playlistVolume * MasterAudio.PlaylistMasterVolume * duckMultiplier;
        source.mute = isMuted || MasterAudio.PlaylistsMuted;

        if (currentSong != null)
        {
            source.pitch = currentSong.pitch;
        }
    }

    private MasterAudio.MusicSetting FindSong(string clipName)
    {
        if (currentPlaylist == null)
        {
            return null;
        }

        return currentPlaylist.MusicSettings.Find(s => s.songName == clipName || (s.clip != null && s.clip.name == clipName));
    }

    private void PlaySong(MasterAudio.MusicSetting song)
    {
        currentSong = song;
        isPlaying = true;
        isPaused = false;
        AudioSource source = ActiveAudioSource;
        source.clip = song.clip;
        source.loop = song.isLoop && queue.Count == 0;
        RefreshVolume();
        source.Play();
    }
}
