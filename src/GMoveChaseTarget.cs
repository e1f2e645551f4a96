/*
 * Sets the start rotation from the OnSetInfo message and gives a GLerpChaseTarget the info's speed
 * and target. It then steps that chaser every physics tick.
 */
using UnityEngine;

public class GMoveChaseTarget : MonoBehaviour
{
    [SerializeField]
    GLerpChaseTarget mChaseTarget = new GLerpChaseTarget();


    #region MessageFunc
    void OnSetInfo(IGTargetMoveInfo info)
    {
        transform.localRotation = info.StartRotation;
        mChaseTarget.speed = info.Speed;
        mChaseTarget.rotateSpeed = 10.0f;
        mChaseTarget.Reset(transform, info.TargetPosition);
    }

    void FixedUpdate()
    {
        mChaseTarget.Update();
    }
    #endregion
}
