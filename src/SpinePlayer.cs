using UnityEngine;
using System.Collections;
using System;

#if USE_SPINE

using Spine.Unity;
#endif

public class SpinePlayer : MonoBehaviour
{
    public float SpineActiveDelayTime = -1;

#if USE_SPINE
    [Serializable]
    public class AniInfo
    {
        public string aniName;
        public bool IsLoop;
    }

    public AniInfo[] _aniNames;
    private int _currentAnimation = 0;

    private SkeletonAnimation[] _skeletonAni;

    private EventHandler<Spine.CompleteArgs> OnComplete;
    
    void Awake()
    {
        _skeletonAni = GetComponentsInChildren<SkeletonAnimation>();
        if (_skeletonAni != null)
        {
            for (int i = 0; i < _skeletonAni.Length; i++)
            {
                _skeletonAni[i].Update();
            }
        }
    }

    void OnEnable()
    {
        if (_skeletonAni == null)
            _skeletonAni = GetComponentsInChildren<SkeletonAnimation>();

        _currentAnimation = 0;
        if (SpineActiveDelayTime > 0)
        {
            if (_skeletonAni != null)
            {
                for (int i = 0; i < _skeletonAni.Length; i++)
                {
                    _skeletonAni[i].gameObject.SetActive(false);
                }
            }
            StartCoroutine(DelayEnable(SpineActiveDelayTime));
        }
        else
        {
            SetAnimation();
        }
    }

    void OnDisable()
    {
        if (_skeletonAni != null)
        {
            for (int i = 0; i < _skeletonAni.Length; i++)
            {
                if (_skeletonAni[i].state != null)
                    _skeletonAni[i].state.Complete -= OnCompleteEventForNextAnimation;
            }
        }
    }

    IEnumerator DelayEnable(float time)
    {
        yield return new WaitForSeconds(time);
        if (_skeletonAni != null)
        {
            for (int i = 0; i < _skeletonAni.Length; i++)
            {
                _skeletonAni[i].gameObject.SetActive(true);
            }
        }
        SetAnimation();
    }

    void SetAnimation()
    {
        if (_skeletonAni == null)
            return;

        AniInfo ani = null;
        if (_aniNames != null && _currentAnimation < _aniNames.Length)
            ani = _aniNames[_currentAnimation++];

        for (int i = 0; i < _skeletonAni.Length; i++)
        {
            if (string.IsNullOrEmpty(_skeletonAni[i]._animationName))
                _skeletonAni[i].Initialize();

            if (ani != null)
                _skeletonAni[i].state.SetAnimation(0, ani.aniName, ani.IsLoop);
            else
                _skeletonAni[i].state.SetAnimation(0, _skeletonAni[i]._animationName, _skeletonAni[i].loop);

            _skeletonAni[i].state.Complete += OnCompleteEventForNextAnimation;
        }
    }

    public void PlayAni(string aniName, EventHandler<Spine.CompleteArgs> even = null)
    {
        if (_skeletonAni != null && _skeletonAni.Length > 0)
        {
            if (even != null && _skeletonAni[0] != null && _skeletonAni[0].state != null)
            {
                OnComplete = even;
                _skeletonAni[0].state.Complete += OnCompleteEvent;
            }

            for (int i = 0; i < _skeletonAni.Length; i++)
            {
                if (_skeletonAni[i] != null && _skeletonAni[i].state != null)
                    _skeletonAni[i].state.SetAnimation(0, aniName, _skeletonAni[i].loop);
            }
        }
    }

    void OnCompleteEvent(object sender, Spine.CompleteArgs even)
    {
        OnComplete(sender, even);
        _skeletonAni[0].state.Complete -= OnCompleteEvent;
    }

    void OnCompleteEventForNextAnimation(object sender, Spine.CompleteArgs even)
    {
        if (_aniNames == null)
            return;

        if (_currentAnimation >= _aniNames.Length)
            return;

        if (_skeletonAni != null && _skeletonAni.Length > 0)
        {
            AniInfo ani = _aniNames[_currentAnimation++];
            for (int i = 0; i < _skeletonAni.Length; i++)
            {
                if (_skeletonAni[i] != null && _skeletonAni[i].state != null)
                {
                    _skeletonAni[i].state.SetAnimation(0, ani.aniName, ani.IsLoop);
                }
            }
        }
    }
#endif
}
