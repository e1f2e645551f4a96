/*
 * Bone look-at variant that adds BasicAngle to the aimed rotation and, when IsRestoreRotation is
 * set, returns the bone to BasicAngle once the target is lost.
 */
using UnityEngine;
using Spine;

//상황별, 각도값을 나누어서 수동으로 세팅하노라.
public class GBoneLookAtTargetDetail : GBoneLookAtTarget
{
    public bool IsRestoreRotation = false;
    public float BasicAngle;

    protected override void Update()
    {
        if(_sourceBone == null)
        {
            return;
        }

        if(_target.TargetTrans != null)
        {
            Vector3 bonPosition = new Vector3(_sourceBone.worldX, _sourceBone.WorldY, _rootTrans.position.z);
            
            float angleX = MSUtil.GetAngle(_rootTrans.TransformPoint(bonPosition), _target.TargetTrans.position);

            // Example: an angle of 30 to the target with BasicAngle -90 gives a bone rotation of
            // -60.
            _sourceBone.rotation = angleX + BasicAngle;

            _skeletonAnimation.skeleton.UpdateWorldTransform();
        }
        else
        {
            // With IsRestoreRotation off, the bone keeps its last aimed rotation.
            if(IsRestoreRotation)
            {
                if (_sourceBone.rotation != _originalRotation)
                {
                    _sourceBone.rotation = BasicAngle;
                    _skeletonAnimation.skeleton.UpdateWorldTransform();
                }
            }
        }
    }
}
