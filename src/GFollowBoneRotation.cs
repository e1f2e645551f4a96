/*
 * Turns this object about z to match a Spine bone's world rotation. Awake resets the local
 * rotation. Each enable runs Init, which polls once per frame until it finds a SkeletonAnimation
 * with a built skeleton, then looks the bone up if none is cached or the cached one has another
 * name. Update applies the rotation while a bone is cached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;

public class GFollowBoneRotation : MonoBehaviour {

    [SerializeField]
    private string _skeletonName;

    [SerializeField]
    private string _boneName;
    // Cache
    private Transform _followTrans;
    private SkeletonAnimation _skeletonAnimation = null;
    private Spine.Bone _bone;

    void Awake()
    {
        _followTrans = transform;

        _followTrans.localRotation = Quaternion.identity;
    }

    void OnEnable()
    {
        StartCoroutine(Init());
    }

    void OnDisable()
    {
    }

    private IEnumerator Init()
    {
        if (_skeletonAnimation != null)
        {
            if (_skeletonAnimation.gameObject.name != _skeletonName)
            {
                _skeletonAnimation = null;
                _bone = null;
            }
        }
        // This lookup replaces the skeleton whatever the name check found, so that check only
        // matters for clearing _bone.
        _skeletonAnimation = GComponentUtil.GetComponentInBehaviourArchive<SkeletonAnimation>(transform);

        while (_skeletonAnimation == null || _skeletonAnimation.skeleton == null)
        {
           _skeletonAnimation = GComponentUtil.GetComponentInBehaviourArchive<SkeletonAnimation>(transform);
            yield return new WaitForEndOfFrame();
        }

        if (_bone == null)
        {
            FindBone();
        }
        else
        {
            if (_bone.Data.Name != _boneName)
            {
                FindBone();
            }
        }
        yield return null;
    }

    private void FindBone()
    {
        _bone = _skeletonAnimation.skeleton.FindBone(_boneName);
        if (_bone == null)
        {
            GLog.LogError("can not found bone ( name : {0} )", _boneName);
            return;
        }
    }

    void Update()
    {
        if (_bone != null)
        {
            // Only z comes from the bone; x and y are the current world Euler angles, written back
            // as a local rotation.
            Vector3 rot = _followTrans.eulerAngles;
            rot.z = _bone.WorldRotation;
            _followTrans.localRotation = Quaternion.Euler(rot);
        }
    }

}
