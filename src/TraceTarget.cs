/*
 * Moves a transform toward either a target transform or a fixed position on each UpdateData call
 * until a quit condition fires, then runs the quit action on later calls. SetData chooses the
 * motion type, quit type, its threshold and the speed. UpdateData checks for quitting, adds
 * elapsed time, resolves the current target point, and dispatches to rotate-and-advance,
 * straight-line or curve motion. _deltaPos and _distenceMotion, written during motion, feed the
 * distance-based quit checks on the next call.
 */
using UnityEngine;
using System;
/// <summary>
/// 追踪目标
/// </summary>
public class TraceTarget
{
    public delegate bool CustomQuitEvt(int op, System.Object param);//判断逻辑
    public delegate void CustomQuitAction();//退出逻辑

    public  enum ETraceType
    {
        Position,
		Trans,
    }
    public enum EQuitType
    {
        MaxTime,//最大时间
        MaxDistence,//最对距离
        MinDistence,//最小距离
        Custom,//退出追踪的方式
    };//退出追踪的方式
    //退出动作的类型
    public enum EQuitActionType
    {
        Default,//返回到最后一次追踪到的位置并置为失活状态
        Custom,//自定义
    };
    //小怪移动方式
    public enum EMotionType
    {
		Curve, 
        Direct, //直线
        AlwaysTrace, //始终追踪
    }

    public EQuitType QuitType = EQuitType.MinDistence;
    public EMotionType MotionType= EMotionType.AlwaysTrace;

    public float Speed = 100;
    float _durTime;
    public float MaxTime = 5;
    public float MinDistance = 20;
    public float MaxDistance = 1000;
    float _distenceMotion;
    public float LerpRotateA;//旋转弧度朝上的移动
    public float LerpRotateB = 5000;//旋转弧度朝外的移动
    public float LerpRotateC;//旋转弧度持续移动
    Vector3 _tarPos = Vector3.zero;
    public Vector3 TargetPos;//目标的位置
    /// <summary>
    /// The huge initial value keeps distance-based quit checks from firing before the first motion
    /// step updates it.
    /// </summary>
    Vector3 _deltaPos=Vector3.one*int.MaxValue;//移动的方向和距离。

    public Transform OriginTrans;//自身
    public Transform TargetTrans;//目标
    public ETraceType Type;
    public EQuitActionType QuitActionType;
    public CustomQuitEvt QuitEvt;//自定义判断退出追踪逻辑的方法
    public CustomQuitAction QuitAction;//自定义退出追踪的方式
    //构造函数
    //参数为要追踪的对象
    public TraceTarget(Transform origin, Transform target)
    {
        Reset(origin, target);
    }
    //参数为要追踪的对象
    public TraceTarget(Transform origin, Vector3 targetPos)
    {
        Reset(origin, targetPos);
    }
    //重置
    public void Reset(Transform origin, Transform target)
    {
        ClearData();
        TargetTrans = target;
        OriginTrans = origin;

        Type = ETraceType.Trans;
    }
    //重置
    public void Reset(Transform origin, Vector3 targetPos)
    {
        ClearData();

        OriginTrans = origin;
        TargetPos = targetPos;
        Type = ETraceType.Position;
		// Only the position overload seeds the delta; with a transform target it stays at the
		// sentinel until the first move.
		_deltaPos=TargetPos-OriginTrans.position;

    }
    //清理数据
    private void ClearData()
    {
        _damping = 0;
        _durTime = 0;
        _distenceMotion = 0;
        _StopTrace = false;
        _tarPos = Vector3.zero;
		_deltaPos=Vector3.one*int.MaxValue;
    }
    //设置
    //param 为退出追踪方式所需的参数，MaxTime 为float 类型，MaxDistence 为float类型，MinDistence 为float类型, EQuitType.Custom 为函数类型:TraceTarget.CustomQuitEvt
    public void SetData(EMotionType mType, EQuitType qType, System.Object param, float speed, CustomQuitEvt qEvt = null)
    {
        MotionType = mType;
        QuitType = qType;
        switch (QuitType)
        {
            case EQuitType.MaxTime:
                // param is parsed through ToString, so it may be a number or a numeric string.
                // Custom uses qEvt and ignores param.
                MaxTime = float.Parse(param.ToString());
                break;
            case EQuitType.MaxDistence:
                MaxDistance = float.Parse(param.ToString());
                break;
            case EQuitType.MinDistence:
                MinDistance = float.Parse(param.ToString());
                break;
            case EQuitType.Custom:
                QuitEvt = qEvt;
                break;
        }
        Speed = speed;
    }

    /// <summary>
    /// 自定义退出追踪的方式
    /// </summary>
    /// <param name="qAct"> 委托</param>
    public void SetCustomQuitAction(CustomQuitAction qAct)
    {
        QuitActionType = EQuitActionType.Custom;
        QuitAction = qAct;
    }
    //更新帧数据 参数为当前帧率
    public void UpdateData(float deltaTime)
    {

        if (null == OriginTrans)
        {
            return;
        }
        if (_StopTrace)
        {
            UnTraceAction();
            return;
        }
        // A false result means a quit fired this call. No motion happens now, and later calls run
        // UnTraceAction instead.
        if (!CheckQuitTrace())
            return;

        Caltime(deltaTime);
        if (Type == ETraceType.Trans)
        {
            // For Trans tracking, the target's position is re-read every call, so a moving target
            // is followed.
            _tarPos = TargetTrans.position;
        }
        else if (Type == ETraceType.Position)
        {
            _tarPos = TargetPos;
        }

        Motion();
    }
    public void Caltime(float deltaTime)
    {
        _durTime += deltaTime;
    }
    //小怪朝向
    /// <summary>
    /// 小怪的朝向
    /// </summary>
    public virtual void Motion()
    {

        switch (MotionType)
        {
            case EMotionType.AlwaysTrace:
                Rotation();
                break;
            case EMotionType.Curve:
                CurveMove();
                break;
            case EMotionType.Direct:
                DirectMove();
                break;
        }
    }
    //小怪转向
    private void CurveMove()
    {
    }
    private void DirectMove()
    {
        // Recomputes the direction each call and steps exactly Speed × deltaTime toward the
        // target. This is the only motion that adds to _distenceMotion, so MaxDistence can only
        // end Direct motion.
        _deltaPos = _tarPos - OriginTrans.position;
		Vector3 m_deltaMotion=_deltaPos.normalized * Speed*Time.deltaTime;
        OriginTrans.position += m_deltaMotion;
        _distenceMotion +=m_deltaMotion.magnitude ;
    } 
    private bool _StopTrace = false;
    private float _damping = 0f;
    public virtual void Rotation()
    {
        // Moves forward along local x before recomputing _deltaPos. The slerp weight grows with
        // elapsed time and reaches 1 after one second, after which the heading points straight at
        // the target.
        OriginTrans.Translate(1f * Time.deltaTime * Speed, 0, 0);
        _deltaPos = _tarPos - OriginTrans.position;
        _damping += Time.deltaTime;
        float angle = MSUtil.GetAngle(OriginTrans.position,_tarPos);

        Quaternion targetRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        Quaternion slerp = Quaternion.Slerp(OriginTrans.localRotation, targetRotation, _damping);

        OriginTrans.localRotation = slerp;
    }
    //退出追踪的实现
    public virtual void UnTraceAction()
    {
        switch (QuitActionType)
        {
            case EQuitActionType.Default:
                // The default quit action keeps moving along the last recorded direction at Speed.
                OriginTrans.position += _deltaPos.normalized * Speed * Time.deltaTime;
                break;
            case EQuitActionType.Custom:
                if (QuitAction == null)
                    return;
                QuitAction();
                break;
        }
    }
    //检查退出事件 若退出返回false， 不需要返回true
    public virtual bool CheckQuitTrace()
    {
		// Within 1 unit of the target, tracing continues without evaluating any quit condition,
		// including MaxTime.
		if(_deltaPos.magnitude < 1)
		{
			return true;
		}
        switch (QuitType)
        {
			case EQuitType.MinDistence:
				// Compares the distance recorded during the previous motion step.
				if (_deltaPos.magnitude <=MinDistance)
				{
                    _StopTrace = true;

					return false;
				}
                break;
            case EQuitType.MaxDistence:
                if (_distenceMotion >= MaxDistance)
                {
                    _StopTrace = true;
                    return false;
                }
                break;
            case EQuitType.MaxTime:
                if (_durTime >= MaxTime)
                {
                    _StopTrace = true;
                    return false;
                }
                break;
            case EQuitType.Custom:
                if (QuitEvt == null)
                    return true;
                // Custom checks are always called with op 0 and a null param.
                if (QuitEvt(0, null))
                {
                    _StopTrace = true;
                    return false;
                }
                break;
        }
        return true;
    }
    //获取角度
    public float GetAngle(Vector2 pos1, Vector2 pos2)
    {
        float angle = MSUtil.GetAngle(pos1, pos2);
        // Adds 360 once to a negative angle, for example -90 becomes 270.
        if (angle < 0)
        {
            angle += 360f;
        }
        return angle;
    }
    //获取绝对角
    public float GetAbEurAngle(float angle)
    {
        if (angle < 0)
        {
            angle += 360f;
        }
        return angle;
    }
    //处理转向0-360的转变
    public float FormatCrossAngle(float angle)
    {
        // Applies a single wrap into the range from -180 to 180: 270 becomes -90 and -200 becomes
        // 160.
        if (angle > 180)
        {
            angle -= 360;
        }
        else if (angle < -180)
        {
            angle += 360;
        }
        return angle;
    }
}
