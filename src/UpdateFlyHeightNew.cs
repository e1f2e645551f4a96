/*
 * Keeps a flying unit hovering at a set height above the ground beneath it. Init reads the height
 * from aircraft monster info through the FlyHeight setter. That setter switches between flying,
 * where floor collisions are ignored and the shadow follows the unit, and grounded, where gravity
 * is back on. Each OnUpdate casts a ray down onto the DetectRayGround layer and moves the unit
 * towards the hit point plus FlyHeight. A Lift hit is matched at once. Optionally the unit is
 * reparented to the surface it hit.
 */
using UnityEngine;


/// <summary>
/// 动态地形脚本
/// </summary>
public class UpdateFlyHeightNew
{
    private MSUnitObject unit;                                          //Unit战斗角色
    private bool isRunning = false;                                     //是否正在运行
    private float flySpeed = 1.0f;                                      //飞行速度
    private float flyHeight = 0;                                //飞行高度
    /// <summary>
    /// Set in Init to a mask holding only the DetectRayGround layer.
    /// </summary>
    private LayerMask m_rayGroundMask = 0;
    /// <summary>
    /// When true, CalculateFlySlugHeight parents the unit to the surface it hit.
    /// </summary>
    private bool m_updateParent = false;

    public UpdateFlyHeightNew()
    {
    }

    public MSUnitObject Unit
    {
        get { return unit; }
        set { unit = value; }
    }

    public float FlySpeed
    {
        get { return flySpeed; }
        set { flySpeed = value; }
    }

    public float FlyHeight
    {
        get { return flyHeight; }
        set
        {
            // Setting the same value again does nothing, so the side effects below run only when
            // the height changes.
            if (MSUtil.FloatApproximateEqual(flyHeight, value))
            {
                return;
            }
            flyHeight = value;

            // A height of zero or less ends flight: the shadow stops tracking and gravity is
            // turned back on.
            if (!IsCanFly())
            {
                isRunning = false;

                DisableUpdateShodowPosition();
                ApplyGravity(true);
                return;
            }

            EnableUpdateShodowPosition();

            // The ignore manager is reset before this unit's floor collisions are ignored.
            if (IgnoreGameObjectManger.Instance != null)
            {
                IgnoreGameObjectManger.Instance.Reset();
                IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(Unit);
            }

            isRunning = true;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="unit"></param>
    public void Init(MSUnitObject unit)
    {
        this.unit = unit;

        // Only aircraft monsters, whether assistants or plain monsters, get a height. Other units
        // keep 0, so OnUpdate does nothing for them.
        if (Unit.UnitType == UnitType.Monster)
        {
            MonsterObject monster = Unit as MonsterObject;
            if (monster is AssistantObject)
            {
                AssistantObject assisObj = monster as AssistantObject;
                if (assisObj && assisObj.AssistantInfo.MonsterType == MonsterType.Aircraft)
                {
                    FlyHeight = assisObj.AssistantInfo.FlyHeight;
                }
            }
            else if (monster && monster.MonsterInfo.MonsterType == MonsterType.Aircraft)
            {
                FlyHeight = monster.MonsterInfo.FlyHeight;
            }
        }

        m_rayGroundMask = 1 << LayerMask.NameToLayer("DetectRayGround");
    }

    /// <summary>
    /// 开始运行
    /// </summary>
    public void OnEnable()
    {
        // This turns running on even when the height is 0; OnUpdate still checks IsCanFly.
        isRunning = true;
    }

    /// <summary>
    /// 停止运行
    /// </summary>
    public void OnDisable()
    {
        isRunning = false;
    }

    private bool IsCanFly()
    {
        return (FlyHeight > 0);
    }

    private void ApplyGravity(bool enable)
    {
        if (Unit.Motion == null) return;

        Unit.Motion.EnableGravity(enable);
    }

    private void EnableUpdateShodowPosition()
    {
        HideShadowInAirNew shadowInAir = Unit.gameObject.GetComponent<HideShadowInAirNew>();
        if (shadowInAir == null) return;

        shadowInAir.UpdateShadowPosOnCollision = true;
        shadowInAir.FlyHeight = FlyHeight;
    }

    private void DisableUpdateShodowPosition()
    {
        HideShadowInAirNew shadowInAir = Unit.gameObject.GetComponent<HideShadowInAirNew>();
        if (shadowInAir == null) return;

        shadowInAir.FlyHeight = 0.0f;
        shadowInAir.UpdateShadowPosOnCollision = false;
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public void OnUpdate()
    {
        if (!isRunning)
        {
            return;
        }

        if (!IsCanFly())
        {
            return;
        }

        CalculateFlySlugHeight();
    }

    /// <summary>
    /// 计算敌人飞行高度
    /// </summary>
    private void CalculateFlySlugHeight()
    {
        Vector3 from = Unit.Center.position;
        // The ray starts 10 units above the unit's centre and is cast up to 1000 units down.
        from.y += 10;

        Ray ray = new Ray(from, Vector3.down);
        RaycastHit rayhit;
        if (!Physics.Raycast(ray.origin, ray.direction, out rayhit, 1000.0f, (int)m_rayGroundMask))
            return;

        if (rayhit.collider.CompareTag("Ground") || rayhit.collider.CompareTag("BreakableFloor"))
        {
            // The Lerp factor grows with the squared distance, capped at 2. At speed 1 and dt
            // 0.02, a gap of 1 closes by 2% per frame, and any gap past √2 closes by 4%.
            Vector3 temp = new Vector3(Unit.CachedTrans.position.x, rayhit.point.y + FlyHeight, Unit.CachedTrans.position.z);
            Vector3 distance = temp - Unit.CachedTrans.position;
            //////////地面避免卡乌鸦
            Unit.CachedTrans.position = Vector3.Lerp(Unit.CachedTrans.position, temp, FlySpeed * Time.deltaTime * Mathf.Clamp(distance.sqrMagnitude, 0, 2.0f));
        }
        else if (rayhit.collider.CompareTag("Lift"))
        {
            // Lifts are matched directly with no smoothing, so the unit keeps pace with a moving
            // platform.
            Unit.CachedTrans.position = new Vector3(Unit.CachedTrans.position.x, rayhit.point.y + FlyHeight, Unit.CachedTrans.position.z);
        }

        if (!m_updateParent)
        {
            return;
        }

        // Any other surface hit becomes the parent, but a breakable floor never does.
        if (rayhit.collider.CompareTag("BreakableFloor"))
        {
            return;
        }

        if (Unit.CachedTrans.parent != rayhit.transform)
        {
            Unit.CachedTrans.parent = rayhit.transform;
        }
    }

}
