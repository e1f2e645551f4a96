/*
 * Plays a one-shot Spine animation on every child skeleton when DirectAni is called, and can
 * follow it with a delayed closing animation, a delayed effect and sounds. Named Spine events
 * switch on matching effect objects, and Update switches them off again once their particle system
 * stops. OnEnable must run first, because it fills the skeleton array and subscribes the event
 * handler that the other methods depend on.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class BackgroundObject : MonoBehaviour {
    public string AniName;
    public string SoundName;

    public string EffectName;
    public float EffectDelayTime;
    public string EffectSound;

    /// <summary>
    /// Overwritten in OnEnable with every SkeletonAnimation found in this object's children.
    /// </summary>
    public SkeletonAnimation[] ske;
    public GameObject[] EffectObjct;
    /// <summary>
    /// Parallel to EffectObjct: an event whose name is at index i activates the object at index i.
    /// </summary>
    public string[] EffectObjctEventName;

    public string CloseAniName = string.Empty;
    public int MaxCloseNum;
    public int CloseWaitSeconds;

    private bool firstAni = true;
    private Transform Center;
    private int curCloseNum;

    private void OnEnable()
    {
        curCloseNum = 0;
        ske = transform.GetComponentsInChildren<SkeletonAnimation>();
        if(ske != null)
        {
            for(int i = 0;i < ske.Length;i++)
            {
                ske[i].Initialize();
                if (ske [i].state == null)
                    continue;
                
                ske [i].state.Event += OnAnimationEvent;
            }
        }
        Center = transform;
    }

    public void OnAnimationEvent(object sender, EventTriggeredArgs e)
    {
        for(int i = 0;i < EffectObjctEventName.Length;i++)
        {
            if(e.Event.Data.Name == EffectObjctEventName[i] && EffectObjct[i] != null)
            {
                EffectObjct[i].gameObject.SetActive(true);
                if (SoundName != string.Empty)
                {
                    MasterAudio.PlaySound (SoundName, 1f);
                }
            }
        }
    }

	private void Update () {
        for (int i = 0; i < EffectObjct.Length; i++)
        {
            // Effects are deactivated here once their particle system has stopped, so a later
            // matching event finds them inactive again.
            if (EffectObjct[i] != null && EffectObjct[i].GetComponent<ParticleSystem>() != null && EffectObjct[i].GetComponent<ParticleSystem>().isStopped)
            {
                EffectObjct[i].gameObject.SetActive(false);
            }
        }
    }

    private IEnumerator CloseDirectAni(Spine.AnimationState state)
    {
        yield return new WaitForSeconds(CloseWaitSeconds);
        state.SetAnimation(0, CloseAniName, false);
        yield break;
    }

    public void OnComplete(object sender, CompleteArgs e)
    {
        Spine.AnimationState track = (Spine.AnimationState)sender;
        if (track == null)
            return;
        // Unsubscribing first means the completion of the closing animation itself does not start
        // another close.
        track.Complete -= OnComplete;

        StartCoroutine(CloseDirectAni(track));
    }

    public void DirectAni()
    {
        foreach (SkeletonAnimation newvar in ske)
        {
            newvar.state.SetAnimation(0, AniName, false);
            // Removing before the conditional add keeps at most one OnComplete subscription per
            // skeleton, however often DirectAni is called.
            newvar.state.Complete -= OnComplete;
            if (CloseAniName != null && curCloseNum < MaxCloseNum)
            {
                newvar.state.Complete += OnComplete;
            }
            if (SoundName != null)
                MasterAudio.PlaySound(SoundName, 1f);
        }

        // Counts calls, not skeletons: with MaxCloseNum 2, the first two calls (count 0 and 1)
        // hook the close animation and the third call (count 2) does not.
        curCloseNum++;

        if (!string.IsNullOrEmpty(EffectName))
        {
            Invoke("EffectDelay", EffectDelayTime);
        }


    }

    public void EffectDelay()
    {
        // Falls back to the object's own transform, set in OnEnable, when no child named Center
        // exists.
        if(transform.FindChild("Center"))
        {
            Center = transform.FindChild("Center").transform;
        }
        if (!EffectName.Contains("FX_"))
        {
            EffectName = "FX_" + EffectName;
        }
        EffectManager.GetInstance.CreateEffect(EffectName, Center.transform.position, 0f);
        if (EffectSound != null)
            MasterAudio.PlaySound(EffectSound, 1f);
    }
}
