/*
 * Plays idle animations from a list on a SkeletonAnimation found from this object, either on a
 * repeating timer when auto play is on or when an OnClick message arrives. Each play picks the
 * next or a random clip, requests its sound, and schedules PlayStandAnimClip by name. That
 * callback hands the character back to UICharacterManager and reopens clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IdleController : MonoBehaviour
{
    private const string c_PlayStandAnimClip = "PlayStandAnimClip";

    [SerializeField] private bool m_autoPlay;
    [SerializeField] private float m_time;
    [SerializeField] private bool m_randomPlay;

    [SerializeField] private List<AnimClip> m_animClipList = new List<AnimClip>();
    /// <summary>
    /// name is the animation to play; playTimeOnLoop is how long a looping clip runs before the
    /// stand animation is restored.
    /// </summary>
    [System.Serializable]
    private struct AnimClip
    {
        public string name;
        public bool isLoop;
        public float playTimeOnLoop;
    }

    public int CharacterID
    {
        get;
        set;
    }

    public int WeaponID
    {
        get;
        set;
    }

    private SkeletonAnimation m_skeletonAnim;
    private int m_animClipIndex = 0;
    private bool m_isEventIdlePlaying = false;

    private void OnEnable()
    {
        m_skeletonAnim = MSUtil.FindComponentInChildren_Parent<SkeletonAnimation>(gameObject);

        if (m_skeletonAnim == null)
        {
            return;
        }

        if (!m_autoPlay)
        {
            return;
        }

        if (m_animClipList.Count <= 0)
        {
            return;
        }

        // Stopping earlier coroutines first keeps repeated enables from stacking several timers.
        StopAllCoroutines();
        StartCoroutine(PlayAnimation(m_time));
    }

    private void OnClick()
    {
        // Clicks are ignored until PlayStandAnimClip clears the flag.
        if (m_isEventIdlePlaying)
        {
            return;
        }

        PlayAnimation();
    }

    private IEnumerator PlayAnimation(float _delayTime)
    {
        yield return new WaitForSeconds(_delayTime);
        PlayAnimation();

        // Each pass starts a fresh coroutine with the same delay, so a clip plays every _delayTime
        // seconds until coroutines stop; this timer does not check m_isEventIdlePlaying.
        StartCoroutine(PlayAnimation(_delayTime));
    }

    private void PlayAnimation()
    {
        m_isEventIdlePlaying = true;

        if (m_randomPlay)
        {
            // The integer Random.Range excludes its upper bound, so the index falls in 0 to Count
            // - 1.
            m_animClipIndex = Random.Range(0, m_animClipList.Count);
        }

        Spine.TrackEntry entry = m_skeletonAnim.state.SetAnimation(0, m_animClipList[m_animClipIndex].name, m_animClipList[m_animClipIndex].isLoop);

        // sound play

        MSHeroInfo heroInfo = MSHeroDataTable.GetMSHeroInfoByID( CharacterID );

        if (SoundController._instance != null && heroInfo != null )
        {
            // Sound numbers are 1-based: clip index 0 asks for Idle sound 1.
            SoundController._instance.Get( heroInfo.SkeletonAnimationPath , "Idle" ,  m_animClipIndex + 1  );
        }

        if (m_animClipList[m_animClipIndex].isLoop)
        {
            Invoke(c_PlayStandAnimClip, m_animClipList[m_animClipIndex].playTimeOnLoop);
        }
        else
        {
            // A non-looping clip returns to the stand animation when its track entry ends.
            Invoke(c_PlayStandAnimClip, entry.EndTime);
        }

        if (m_randomPlay)
        {
            return;
        }

        // Sequential play wraps around: with three clips the index runs 0, 1, 2, 0.
        ++m_animClipIndex;

        if (m_animClipList.Count <= m_animClipIndex)
        {
            m_animClipIndex = 0;
        }
    }

    private void PlayStandAnimClip()
    {
        UICharacterManager.GetInstance.UpdateHeroAnimation(CharacterID,WeaponID);

        m_isEventIdlePlaying = false;
    }
}
