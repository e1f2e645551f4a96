/*
 * Aims an object around its Z axis in two modes. In target mode, OnUpdateObserverState points at
 * the searched target, or mirrors the aim when checkDirection is on, or falls back to a left or
 * right default chosen from the facing held by mDirectionObserver. In manual mode, each of the
 * eight direction methods steps the current Z angle a few degrees toward its own angle (0 right,
 * 45, 90 up, 135, 180 left, 225, 270 down, 315) and clamps there, so repeated calls converge. A
 * positive angle with isEightAixes false tweens straight to that angle instead.
 * UpdateDefaultRoateAngle sets the step size before each move.
 */
using UnityEngine;
using Holoville.HOTween;


public class GObjectLookAtTargetDetail : GObjectLookAtTarget 
{
	private const int factor = 5;
	public float DefaultRotationLeft = 180;
	public float DefaultRotationRigth = 0;

	/// <summary>
	/// Angle aimed at with no target while facing right; facing left mirrors it to 180 - angle.
	/// </summary>
	public float DefaultAngle
	{
		get { return DefaultRotationRigth; }
		set
		{
			DefaultRotationRigth = value;
			// Setting 30 gives 30 when facing right and 150 when facing left.
			DefaultRotationLeft = 180 - value;
		}
	}

	/// <summary>
	/// Read only by UpDirection and DownDirection to pick a side at the opposite pole; a null Unit
	/// takes the non-left side.
	/// </summary>
	public MSUnitObject Unit;
    /// <summary>
    /// When true and MSUtil.GetTargetDir returns -1, target mode aims from DefaultRotationLeft
    /// minus the absolute target angle instead of using the base aim.
    /// </summary>
    public bool checkDirection = false;

	/// <summary>
	/// 是否使用手动制定方向
	/// </summary>
    public bool manualDirection = false;

    /// <summary>
    /// Step in degrees for the next manual move. UpdateDefaultRoateAngle rewrites it before use, so
    /// 10 holds only until the first call.
    /// </summary>
    private float DefaultRotateAngle = 10;
    /// <summary>
    /// 8方向箭头随机角度可取范围
    /// </summary>
	public int[] rotateRange = { 5, 10 };
	private Tweener _rotateTweener;
    private SkeletonAnimation sk;
    /// <summary>
    /// Holds the latest facing from the parent's direction provider; SetDefaultRotation reads it.
    /// </summary>
    GObserver<MSDirection> mDirectionObserver = new GObserver<MSDirection>();

	protected override void Awake()
	{
		base.Awake();
		// If no parent provides directions, nothing is subscribed and mDirectionObserver is never
		// updated.
		InitComponent();
    }
	
	void InitComponent()
	{
		// 监听玩家的方向改变事件
		IGDirectionChangeProvider directionChangeProvider = GComponentUtil.GetInterfaceInParent<IGDirectionChangeProvider>(transform);

        if (directionChangeProvider != null)
        {
           directionChangeProvider.DirectionProvider.Subscribe(mDirectionObserver);
        }
	}
    /// <summary>
    /// 设置默认转动方向，玩家左/右方向
    /// </summary>
	public void SetDefaultRotation()
	{
		Vector3 angle = _sourceTrans.localRotation.eulerAngles;
        // A facing that HasValue reports as containing Left takes DefaultRotationLeft, and every
        // other value takes DefaultRotationRigth. Only Z is replaced; X and Y keep their local
        // values.
        if (mDirectionObserver.ObserverData.HasValue(MSDirection.Left))
		{
            angle.z = DefaultRotationLeft;
		}
		else
		{
            angle.z = DefaultRotationRigth;
        }
		
		_sourceTrans.localRotation = Quaternion.Euler(angle);
        
    }

    /// <summary>
    /// 设置默认转动方向，玩家左/右方向
    /// </summary>
    public void SetDefaultRotation(MSDirection dir)
    {
        // Same rule as above, but with the facing passed in instead of the observed one.
        Vector3 angle = _sourceTrans.localRotation.eulerAngles;
        if (dir.HasValue(MSDirection.Left))
        {
            angle.z = DefaultRotationLeft;
        }
        else
        {
            angle.z = DefaultRotationRigth;
        }

        _sourceTrans.localRotation = Quaternion.Euler(angle);

    }
    /// <summary>
    /// 直接跟随摇杆方向
    /// </summary>
    /// <param name="angle"></param>
    private void DirectlyFollowStick(float angle)
    {
        Vector3 euler = _sourceTrans.localRotation.eulerAngles;
        euler.z = angle;
		// Tweens localRotation to the new angles over 0.5 seconds instead of snapping, and keeps
		// the tweener in _rotateTweener.
		_rotateTweener = HOTween.To(transform, 0.5f, new TweenParms().Prop("localRotation", euler));
    }
    /// <summary>
    /// 设置向上方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void UpDirection(float angle = 0, bool isEightAixes = true)
    {
        if(!this.manualDirection)return;

        // Only a positive angle follows the stick, so the default angle of 0 always takes the
        // stepping path, even when isEightAixes is false.
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        // The step is chosen from the gap to 90. For example, from z 88 the gap is 2, below
        // rotateRange[0], so the step is 5 and the result 93 is clamped to 90.
        UpdateDefaultRoateAngle(90f);

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        // eulerAngles.z already lies from 0 to 360, so this only truncates to whole degrees for
        // the range tests; euler.z keeps its fraction.
        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));

        // At 270, straight down, both ways are equally long, so the unit's facing picks the side:
        // left-facing subtracts and otherwise it adds. No branch below matches 270, so only this
        // step applies.
        if (euler_z == 270)
        {
            if (Unit != null && Unit.CurDirection.HasValue(MSDirection.Left))
            {
                euler.z -= DefaultRotateAngle;
            }
            else
            {
                euler.z += DefaultRotateAngle;
            }

        }

        #region 响应原来的9方向控制
        // From 90 to 269, step down toward 90: for example, 180 with step 7 gives 173. At 90
        // itself it subtracts and then clamps back to 90.
        if (euler_z >= 90 && euler_z < 270)
        {
            euler.z -= DefaultRotateAngle;

            if (euler.z < 90)
            {
                euler.z = 90;
            }
        }
        else if (euler_z >= 0 && euler_z < 90)
        {
            // From 0 to 89, step up and cap at 90.
            euler.z += DefaultRotateAngle;

            if (euler.z > 90)
            {
                euler.z = 90;
            }
        }
        else if (euler_z > 270 && euler_z <= 360)
        {
            // From 271 to 360, go up through 360 and wrap: 355 + 8 = 363 becomes 3, which later
            // calls carry to 90.
            euler.z += DefaultRotateAngle;
            if (euler.z > 360)
            {
                euler.z -= 360;
            }
        }
        #endregion

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置向下方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void DownDirection(float angle = 0, bool isEightAixes = true)
    {
        if (!this.manualDirection) return;
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();
        UpdateDefaultRoateAngle(270f);

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));

        // At 90, straight up, the unit's facing picks the side: left-facing adds and otherwise it
        // subtracts.
        if (euler_z == 90)
        {
            if (Unit != null && Unit.CurDirection.HasValue(MSDirection.Left))
            {
                euler.z += DefaultRotateAngle;
            }
            else
            {
                euler.z -= DefaultRotateAngle;
            }
        }
        #region 响应原来的9方向控制
        else if (euler_z >= 0 && euler_z < 90)
        {
            // From 0 to 89, step down past 0 and wrap: 3 - 6 = -3 becomes 357, which the next
            // branch then carries down to 270.
            euler.z -= DefaultRotateAngle;

            if (euler.z < 0)
            {
                euler.z += 360;
            }
        }
        else if (euler_z > 270 && euler_z < 360)
        {
            // From 271 to 359, step down and floor at 270.
            euler.z -= DefaultRotateAngle;

            if (euler.z < 270)
            {
                euler.z = 270;
            }
        }
        else if (euler_z >= 90 && euler_z <= 270)
        {
            // From 91 to 270, step up and cap at 270, so 270 itself stays put.
            euler.z += DefaultRotateAngle;

            if (euler.z > 270)
            {
                euler.z = 270;
            }
        }
        #endregion

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置向左方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void LeftDirection(float angle = 0, bool isEightAixes = true)
    {
        if (!this.manualDirection) return;
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        UpdateDefaultRoateAngle(180f);
        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));
        #region 响应原来的9方向控制
        // From 0 to 179, step up and cap at 180. A result still below 90 is mirrored to 180 - z,
        // so 10 with step 5 gives 15 and then 165.
        if (euler_z >= 0 && euler_z < 180)
        {
            euler.z += DefaultRotateAngle;

            if (euler.z > 180)
            {
                euler.z = 180;
            }
            if (euler.z < 90 && euler.z >= 0)
            {
                euler.z = 180 - euler.z;
            }
        }
        else if (euler_z >= 180 && euler_z < 360)
        {
            // From 180 to 359, step down and floor at 180. A result above 270 is mirrored to 540 -
            // z, so 350 with step 5 gives 345 and then 195.
            euler.z -= DefaultRotateAngle;

            if (euler.z < 180)
            {
                euler.z = 180;
            }
            if (euler.z > 270 && euler.z <= 360)
            {
                euler.z = 540 - euler.z;
            }
        }
        #endregion

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置向右方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void RightDirection(float angle = 0, bool isEightAixes = true)
    {
        if (!this.manualDirection) return;
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));

        // This branch includes 180, so 180 heads toward 0. The step is measured against 0 here and
        // against 360 in the other branch, whichever form of right is nearer.
        if (euler_z >= 0 && euler_z <= 180)
        {
            UpdateDefaultRoateAngle(0f);
            euler.z -= DefaultRotateAngle;

            if (euler.z < 0)
            {
                euler.z = 0;
            }
            // Mirrors a result in the upper-left quarter: 170 with step 5 gives 165 and then 15.
            if (euler.z > 90 && euler.z <= 180)
            {
                euler.z = 180 - euler.z;
            }
        }
        else if (euler_z >= 180 && euler_z < 360)
        {
            UpdateDefaultRoateAngle(360);
            euler.z += DefaultRotateAngle;

            // Passing 360 snaps to 0 instead of wrapping. A result from 180 to 269 is mirrored to
            // 540 - z, so 190 with step 5 gives 195 and then 345.
            if (euler.z > 360)
            {
                euler.z = 0;
            }
            if (euler.z >= 180 && euler.z < 270)
            {
                euler.z = 540 - euler.z;
            }
        }

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置右上方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void RightUpDirection(float angle = 0, bool isEightAixes = true)
    {
        if (!this.manualDirection) return;
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));

        UpdateDefaultRoateAngle(45f);

        // From 0 to 44, step up and cap at 45; from 45 to 180, step down and floor at 45.
        if (euler_z >= 0 && euler_z < 45)
        {
            euler.z += DefaultRotateAngle;

            if (euler.z > 45)
            {
                euler.z = 45;
            }
        }
        else if (euler_z >= 45 && euler_z <= 180)
        {
            euler.z -= DefaultRotateAngle;

            if (euler.z < 45)
            {
                euler.z = 45;
            }

        }
        else if (euler_z > 180 && euler_z <= 360)
        {
            // From 181 to 360, step up through 360. The modulo turns 362 into 2, after which the
            // first branch carries it to 45.
            euler.z += DefaultRotateAngle;
            if (euler.z >= 360)
            {
                euler.z = euler.z % 360;
            }
        }

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置右下方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void RightDownDirection(float angle = 0, bool isEightAixes = true)
    {
        // There is no manualDirection check here, so this moves the aim in either mode.
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));
        UpdateDefaultRoateAngle(315f);

        // The right half and 315 to 360 step down, wrapping below 0 by adding 360, so 3 with step
        // 5 gives 358. The floor at 315 applies only when the start was above 180, so 320 - 8 =
        // 312 becomes 315.
        if ((euler_z >= 0 && euler_z <= 180) || (euler_z >= 315 && euler_z <= 360))
        {
            euler.z -= DefaultRotateAngle;
            if (euler.z < 0)
            {
                euler.z += 360;
            }
            if (euler_z > 180 && euler.z < 315)
            {
                euler.z = 315;
            }
        }
        else if (euler_z > 180 && euler_z < 315)
        {
            // From 181 to 314, step up and cap at 315.
            euler.z += DefaultRotateAngle;
            if (euler.z > 315)
            {
                euler.z = 315;
            }
        }

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置左上方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void LeftUpDirection(float angle = 0, bool isEightAixes = true)
    {
        // There is no manualDirection check here, so this moves the aim in either mode.
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));
        UpdateDefaultRoateAngle(135f);

        // The band from 270 through 0 to 135 steps up and caps at 135. A result on the 270 side is
        // capped unless it passes 360 and wraps, so 300 jumps straight to 135 while 358 with step
        // 5 becomes 3.
        if ((euler_z >= 270 && euler_z <= 360) || (euler_z >= 0 && euler_z <= 135))
        {
            euler.z += DefaultRotateAngle;

            if (euler.z > 360)
            {
                euler.z %= 360;
            }
            if (euler.z > 135)
            {
                euler.z = 135;
            }
        }
        else if (euler_z > 135 && euler_z < 270)
        {
            // From 136 to 269, step down and floor at 135.
            euler.z -= DefaultRotateAngle;

            if (euler.z < 135)
            {
                euler.z = 135;
            }
        }

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
    /// <summary>
    /// 设置左下方向
    /// </summary>
    /// <param name="angle">所指向角度</param>
    /// <param name="isEightAixes">是否8轴控制</param>
    public void LeftDownDirection(float angle = 0, bool isEightAixes = true)
    {
        // There is no manualDirection check here, so this moves the aim in either mode.
        if (angle > 0 && !isEightAixes)
        {
            DirectlyFollowStick(angle);
            return;
        }
        ExecuteMirrorFlip();

        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        double euler_z = System.Math.Floor(Mathf.Abs(euler.z));

        UpdateDefaultRoateAngle(225f);

        // From 0 to 225, step up and cap at 225; from 226 to 359, step down and floor at 225. This
        // method never wraps through 0.
        if (euler_z >= 0 && euler_z <= 225)
        {
            euler.z += DefaultRotateAngle;
            if (euler.z > 225)
            {
                euler.z = 225;
            }
        }
        else if (euler_z > 225 && euler_z < 360)
        {
            euler.z -= DefaultRotateAngle;
            if (euler.z < 225)
            {
                euler.z = 225;
            }
        }

        _sourceTrans.localRotation = Quaternion.Euler(euler);
    }
	
	// override base class method
	public override void OnUpdateObserverState(SearchTargetParam observerData)
	{
        // Manual mode owns the rotation, so target updates are dropped.
        if (manualDirection)
        {
            return;
        }

		// Reset default rotation if target is no exist
		if (observerData.TargetTrans == null)
		{
			SetDefaultRotation();
		}
        else if (checkDirection && MSUtil.GetTargetDir(transform.position, observerData.TargetTrans.position) == -1)
        {
            // This is the mirrored aim: with DefaultRotationLeft 180 and a target angle of 30 or
            // -30, the rotation is built from 150.
            float angle = MSUtil.GetAngle(_sourceTrans.position, observerData.TargetTrans.position);
            float degress = Mathf.Abs(angle);
            
            _sourceTrans.localRotation = _rotateInvoke((DefaultRotationLeft - degress));
        }
		else 
		{
			// get angle between source and target
			base.OnUpdateObserverState(observerData);
		}
	}

    private void UpdateDefaultRoateAngle(float targetValue)
    {
        Vector3 euler = _sourceTrans.localRotation.eulerAngles;

        // The gap is a plain absolute difference with no wrap-around: target 360 with z 350 gives
        // 10, while target 0 with z 350 gives 350.
        float diff = System.Math.Abs(targetValue - euler.z);

        // A new generator seeded with 1 is built on every call, so for a given rotateRange the
        // non-snap case returns the same step each time.
        System.Random rd = new System.Random(1);
        // A gap smaller than rotateRange[0] uses exactly that minimum, and the caller's clamp then
        // lands on the target.
        DefaultRotateAngle = diff < rotateRange[0] ? rotateRange[0] : rd.Next(rotateRange[0], rotateRange[1]);
        
    }

    private void ExecuteMirrorFlip() 
    {
    }
}
