// Stand-in for 2D Toolkit: sprite animations. A library holds clips; a clip is a list of frames
// (collection + sprite id, optionally marked to trigger an event) played at fps. The animator
// plays a clip by name on the frame loop's time, shows each frame on its sprite, raises
// AnimationEventTriggered on marked frames and AnimationCompleted when a non-looping clip ends.
using System;
using UnityEngine;

public class tk2dSpriteAnimationFrame
{
    public tk2dSpriteCollectionData spriteCollection;
    public int spriteId;
    public bool triggerEvent;
    public string eventInfo = "";
    public int eventInt;
    public float eventFloat;
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode
    {
        Loop,
        LoopSection,
        Once,
        PingPong,
        RandomFrame,
        RandomLoop,
        Single,
    }

    public string name = "Default";
    public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
    public float fps = 30;
    public int loopStart;
    public WrapMode wrapMode = WrapMode.Loop;

    /// <summary>Length in seconds: frames / fps.</summary>
    public float Duration { get { return fps > 0 ? frames.Length / fps : 0; } }

    public bool Empty { get { return name.Length == 0 || frames.Length == 0; } }
}

public class tk2dSpriteAnimation : MonoBehaviour
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

    public tk2dSpriteAnimationClip GetClipByName(string name)
    {
        int id = GetClipIdByName(name);
        return id < 0 ? null : clips[id];
    }

    public int GetClipIdByName(string name)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] != null && clips[i].name == name) return i;
        }
        return -1;
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    [SerializeField]
    private tk2dSpriteAnimation library;
    [SerializeField]
    private int defaultClipId;
    public bool playAutomatically;

    /// <summary>Raised when a Once (or Single) clip has shown its last frame.</summary>
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    /// <summary>Raised on each frame marked triggerEvent, with the frame's index.</summary>
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

    private tk2dSpriteAnimationClip currentClip;
    private float clipTime;
    private int currentFrame = -1;
    private int step;
    private bool playing;
    private tk2dBaseSprite sprite;

    public tk2dSpriteAnimation Library { get { return library; } set { library = value; } }
    public int DefaultClipId { get { return defaultClipId; } set { defaultClipId = value; } }
    public tk2dSpriteAnimationClip DefaultClip
    {
        get { return library != null && defaultClipId >= 0 && defaultClipId < library.clips.Length ? library.clips[defaultClipId] : null; }
    }
    public tk2dSpriteAnimationClip CurrentClip { get { return currentClip; } }
    public bool Playing { get { return playing; } }

    public tk2dBaseSprite Sprite
    {
        get
        {
            if (sprite == null) sprite = GetComponent<tk2dBaseSprite>();
            return sprite;
        }
    }

    public bool IsPlaying(string name)
    {
        return Playing && currentClip != null && currentClip.name == name;
    }

    void Start()
    {
        if (playAutomatically) Play(DefaultClip);
    }

    /// <summary>Plays the current clip, or the default one when none has been played.</summary>
    public void Play()
    {
        Play(currentClip ?? DefaultClip);
    }

    public void Play(string name)
    {
        tk2dSpriteAnimationClip clip = GetClipByName(name);
        if (clip == null)
        {
            Debug.LogError("tk2dSpriteAnimator: unable to find clip '" + name + "'");
            return;
        }
        Play(clip);
    }

    public void Play(tk2dSpriteAnimationClip clip)
    {
        if (clip == null || clip.Empty) return;
        currentClip = clip;
        clipTime = 0;
        step = 0;
        playing = true;
        ShowFrame(0);
    }

    public tk2dSpriteAnimationClip GetClipByName(string name)
    {
        return library == null ? null : library.GetClipByName(name);
    }

    public void Stop()
    {
        playing = false;
    }

    void LateUpdate()
    {
        if (!playing || currentClip == null) return;
        UpdateAnimation(Time.deltaTime);
    }

    /// <summary>Advances the clip by deltaTime seconds, showing every frame passed on the way.</summary>
    public void UpdateAnimation(float deltaTime)
    {
        tk2dSpriteAnimationClip clip = currentClip;
        clipTime += deltaTime * clip.fps;
        int frameCount = clip.frames.Length;
        while (step < (int)clipTime && clip == currentClip && playing)
        {
            step++;
            switch (clip.wrapMode)
            {
                case tk2dSpriteAnimationClip.WrapMode.Loop:
                case tk2dSpriteAnimationClip.WrapMode.RandomLoop:
                    ShowFrame(step % frameCount);
                    break;
                case tk2dSpriteAnimationClip.WrapMode.LoopSection:
                    // Frames before loopStart play once, then the rest repeats.
                    ShowFrame(step < frameCount ? step : clip.loopStart + (step - clip.loopStart) % Math.Max(1, frameCount - clip.loopStart));
                    break;
                case tk2dSpriteAnimationClip.WrapMode.PingPong:
                    {
                        int period = Math.Max(1, 2 * frameCount - 2);
                        int index = step % period;
                        ShowFrame(index < frameCount ? index : period - index);
                    }
                    break;
                default:
                    // Once, Single and RandomFrame stop after the last frame.
                    if (step < frameCount)
                    {
                        ShowFrame(step);
                    }
                    else
                    {
                        playing = false;
                        if (AnimationCompleted != null) AnimationCompleted(this, clip);
                    }
                    break;
            }
        }
    }

    private void ShowFrame(int frame)
    {
        tk2dSpriteAnimationClip clip = currentClip;
        currentFrame = frame;
        tk2dSpriteAnimationFrame f = clip.frames[frame];
        if (f != null && Sprite != null && f.spriteCollection != null)
            Sprite.SetSprite(f.spriteCollection, f.spriteId);
        if (f != null && f.triggerEvent && AnimationEventTriggered != null)
            AnimationEventTriggered(this, clip, frame);
    }
}
