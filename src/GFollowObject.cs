/*
 * Drives a Locomotion found around this object so that CenterTrans walks left or right along x
 * toward TargetTrans. Each Update first issues a move, then CheckStop halts it when the target is
 * gone or CenterTrans has entered the signed ApproachDistance band.
 */
using UnityEngine;

public class GFollowObject : MonoBehaviour
{

    public Transform TargetTrans = null;

    public Transform CenterTrans = null;

    //接近距离
    public float ApproachDistance = -100;
    //移动速度
    public float Speed = 10;
    
    private Locomotion _loco = null;

    void Awake()
    {
        _loco = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
    }

    void Update()
    {
        if (TargetTrans != null && _loco != null)
        {
            MoveTo(TargetTrans.position);
        }
        CheckStop();
    }

    //检查停止
    void CheckStop()
    {
        if (TargetTrans == null && _loco != null)
        {
            _loco.Stop();
        }
        else
        {
            // dis is positive when the center is right of the target. Example: with
            // ApproachDistance -100 and dis -105, 105 < 110 and -105 < -100, so the walk stops.
            float dis = CenterTrans.position.x - TargetTrans.position.x;
            float disValue = Mathf.Abs(dis);
            float apValue = Mathf.Abs(ApproachDistance) + 10;
            if (disValue < apValue) //当进入接近距离的时候
            {
                if (ApproachDistance > 0)
                {
                    if (dis > ApproachDistance)
                    {
                        _loco.Stop();
                    }
                }
                else
                {
                    if (dis < ApproachDistance)
                    {
                        _loco.Stop();
                    }
                }
            }
        }
    }

    void MoveTo(Vector3 _targetPos)
    {
        _loco.moveSpeed = Speed;
        if (_targetPos.x < CenterTrans.position.x)
        {
            _loco.Move(MSDirection.Left);
        }
        else if (CenterTrans.position.x < _targetPos.x)
        {
            _loco.Move(MSDirection.Right);
        }
    }
}
