/*
 * Turns one named Spine bone toward the observed target. OnEnable finds the root transform and
 * starts Init, which waits for the skeleton and finds the bone, and OnUpdateObserverState stores
 * the latest target, which Update aims at each frame. Update does nothing until a bone is found.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class GBoneLookAtTarget : GLookAtTrget
{
    [SerializeField]
    private string _skeletonName;

    [SerializeField]
    private string _boneName;

    protected SkeletonAnimation _skeletonAnimation;

    protected Bone _sourceBone;

    protected float _originalRotation;

    protected Transform _rootTrans;
    protected SearchTargetParam _target;

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Init());

        IGRootGameObject go = GComponentUtil.GetInterfaceInParent<IGRootGameObject>(transform);
        if (go == null)
        {
            GLog.LogError("can not found root object ( name : {0} )", name);
        }
        _rootTrans = go.RootGameObject.transform;
    }

    public Bone SourceBone { get{ return _sourceBone;} }

    IEnumerator Init()
    {
        // Drops the cached skeleton and bone when the cached skeleton's object name differs from
        // _skeletonName.
        if(_skeletonAnimation != null && _skeletonAnimation.gameObject.name != _skeletonName)
        {
            _skeletonAnimation = null;
            _sourceBone = null;
        }

        _skeletonAnimation = GComponentUtil.GetComponentInBehaviourArchive<SkeletonAnimation>(transform);

        // Retries at the end of each frame until the skeleton can be found.
        while(_skeletonAnimation == null)
        {
            _skeletonAnimation = GComponentUtil.GetComponentInBehaviourArchive<SkeletonAnimation>(transform);
            yield return new WaitForEndOfFrame();
        }

        if(_sourceBone == null)
        {
            FindBone();
        }
        else if(_sourceBone.Data.Name != _boneName)
        {
            FindBone();
        }
        // Recorded so Update can tell whether the bone has been turned away from its starting
        // rotation.
        _originalRotation = _sourceBone.rotation;
        yield return null;        
    }

    void FindBone()
    {
        _sourceBone = _skeletonAnimation.skeleton.FindBone(_boneName);
        if (_sourceBone == null)
        {
            GLog.LogError("can not found bone ( name : {0} )", _boneName);
        }
    }

    protected virtual void Update()
    {
        if (_sourceBone == null)
            return;

        if(_target.TargetTrans != null)
        {
            // The bone's skeleton coordinates, with the root's z, are turned into world space
            // through the root transform so they can be compared with the target's position.
            Vector3 bonPosition = new Vector3(_sourceBone.worldX, _sourceBone.WorldY, _rootTrans.position.z);
            
            float angleX = MSUtil.GetAngle(_rootTrans.TransformPoint(bonPosition), _target.TargetTrans.position);

            _sourceBone.rotation = angleX;
            // Recomputes world transforms so the new rotation takes effect on the skeleton this
            // frame.
            _skeletonAnimation.skeleton.UpdateWorldTransform();
       }
        else
        {
            // Without a target, the bone is reset to 0 only when its rotation differs from the
            // recorded one.
            if (_sourceBone.rotation != _originalRotation)
            {
                _sourceBone.rotation = 0;
                _skeletonAnimation.skeleton.UpdateWorldTransform();
            }
        }
    }

    public override void OnUpdateObserverState(SearchTargetParam observerData)
    {
        _target = observerData;
    }
}
