/*
 * Keeps this object at a Spine bone's position scaled by the skeleton's local scale, using a
 * SkeletonAnimation that is assigned rather than searched for. OnEnable clears the bone and looks
 * it up once. If the skeleton is not built yet, nothing is followed until ExeceteFindBone or
 * FindBone(name) is called. LateUpdate copies x and y each frame while a bone is cached.
 */
using UnityEngine;
using Spine;

public class GFollowBoneUI : MonoBehaviour {

    [SerializeField]
    private string _boneName;

    [SerializeField]
    public SkeletonAnimation _skeletonAnimation = null;

    // Cache
    private Spine.Bone _bone;

    void Awake()
    {
    }

    void OnEnable()
    {
        ExeceteFindBone();
    }
    public void ExeceteFindBone()
    {
        _bone = null;
        FindBone();
    }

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
                // A cached bone whose name still matches is kept without a new lookup.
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
    }

    void LateUpdate()
    {
        if (_bone != null)
        {
            Vector3 pos = transform.localPosition;
            pos.x = _bone.WorldX;
            pos.y = _bone.WorldY;
            if (_skeletonAnimation != null)
            {
                // Example: a bone at (40, -20) with a skeleton scale of (2, 2) gives local (80,
                // -40); z stays unchanged.
                pos.x = _bone.WorldX * _skeletonAnimation.transform.localScale.x;
                pos.y = _bone.WorldY * _skeletonAnimation.transform.localScale.y;
            }

            transform.localPosition = pos;
        }
    }
}
