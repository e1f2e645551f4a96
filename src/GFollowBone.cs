/*
 * Keeps this object's local x and y on a Spine bone of a nearby skeleton. Each enable runs Init,
 * which drops the cached skeleton if its object name no longer matches _skeletonName. Init then
 * resolves one SkeletonAnimation and the full list around this object, and calls FindBone.
 * FindBone looks the bone up on that skeleton and, failing that, on the listed ones, switching
 * _skeletonAnimation to whichever holds it. LateUpdate copies the bone position every frame while
 * a bone is cached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;

public class GFollowBone : MonoBehaviour {

    [SerializeField]
    private string _skeletonName;

    [SerializeField]
    private string _boneName;

    [SerializeField]
    public SkeletonAnimation _skeletonAnimation = null;

    private SkeletonAnimation[] _skeletonAnimationList = null;
    // Cache
    private Transform _followTrans;
    private Spine.Bone _bone;

    void Awake()
    {
        _followTrans = transform;
    }

    void OnEnable()
    {
        StartCoroutine(Init());
    }
    private IEnumerator Init()
    {
        // Cleared so each enable does a fresh lookup rather than keeping the previous enable's
        // bone.
        _bone = null;

        if (_skeletonAnimation != null)
        {
            if (_skeletonAnimation.gameObject.name != _skeletonName)
            {
                _skeletonAnimation = null;
                _bone = null;
            }
        }

        if (_skeletonAnimation == null)
        {
            _skeletonAnimation = MSUtil.FindComponentInChildren_Parent<SkeletonAnimation>(gameObject);
        }

        _skeletonAnimationList = MSUtil.FindComponentsInChildren_Parent<SkeletonAnimation>(gameObject);

        FindBone();

        yield return null;
    }


    /// <summary>
    /// Null or empty names are ignored; otherwise a cached bone with another name is replaced.
    /// </summary>
    public void FindBone(string name)
    {
        if (!string.IsNullOrEmpty(name))
        {
            _boneName = name;

            FindBone();
        }
    }

    private void FindBone()
    {
        if (_skeletonAnimation != null && !string.IsNullOrEmpty(_boneName))
        {
            if (_bone == null)
            {
                
                // A skeleton that is not built yet ends the lookup silently, and nothing retries
                // until the next enable or FindBone(name) call.
                if (_skeletonAnimation.skeleton == null)
                {
                    return;
                }
                _bone = _skeletonAnimation.skeleton.FindBone(_boneName);
                if (_bone == null)
                {
                    GLog.LogWarning("can not found bone ( name : {0} )", _boneName);
                }
            }
            else
            {
                if (_skeletonAnimation.skeleton == null)
                {
                    return;
                }
                if (_bone.Data.Name != _boneName)
                {
                    _bone = _skeletonAnimation.skeleton.FindBone(_boneName);
                    if (_bone == null)
                    {
                        GLog.LogWarning("can not found bone ( name : {0} )", _boneName);
                    }
                }
                
            }


        }
        // The scan runs only when more than one skeleton was found and no bone is cached. The
        // first skeleton holding the bone becomes _skeletonAnimation, and an unbuilt skeleton in
        // the list ends the scan early.
        if (_skeletonAnimationList != null && _skeletonAnimationList.Length > 1 && _bone == null)
        {
            for (int i = 0; i < _skeletonAnimationList.Length; i++)
            {

                if (_bone == null)
                {
                    if (_skeletonAnimationList[i].skeleton == null)
                    {
                        return;
                    }
                    _bone = _skeletonAnimationList[i].skeleton.FindBone(_boneName);
                    if (_bone != null)
                    {
                        _skeletonAnimation = _skeletonAnimationList[i];
                    }
                }
                else
                {
                    if (_skeletonAnimationList[i].skeleton == null)
                    {
                        return;
                    }
                    if (_bone.Data.Name != _boneName)
                    {
                        _bone = _skeletonAnimationList[i].skeleton.FindBone(_boneName);
                        if (_bone != null)
                        {
                            _skeletonAnimation = _skeletonAnimationList[i];
                        }
                    }

                }

            }
        }
    }

    void LateUpdate()
    {
        if (_followTrans != null && _bone != null)
        {
            Vector3 pos = _followTrans.localPosition;
            pos.x = _bone.WorldX;
            pos.y = _bone.WorldY;
            if (_skeletonAnimation != null)
            {
                // Example: a bone at (200, 100) under a skeleton scale of (0.5, 0.5) gives local
                // (100, 50), and z is kept.
                pos.x = _bone.WorldX * _skeletonAnimation.transform.localScale.x;
                pos.y = _bone.WorldY * _skeletonAnimation.transform.localScale.y;
            }
            
            _followTrans.localPosition = pos;
        }
    }
}
