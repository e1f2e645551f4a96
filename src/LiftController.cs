/*
 * Drives a lift platform. Trigger callbacks record whether the hero or its slug companion is on
 * the lift, and the first qualifying entry starts the StartMove coroutine. StartMove waits for the
 * hero to land, parents it to the stepping stone, walks the hero or slug onto the lift and then
 * chains StartGetOnLift. That coroutine waits until the riders are attached, computes the
 * destination with SetTargetPosition and hands the owner transform to AccelerateMove. The
 * onFinished callback, OnMovingFinished or pvpMoveEnd when MoveLift drives the move, restores the
 * blockers and the Stand state and calls moveEnd to reset the rider flags and the target;
 * OnDisable also clears m_isExecuted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class LiftController : MSControllerBase
{
    /// <summary>
    /// 電梯開啟與關閉前的阻擋畫面
    /// </summary>
    [SerializeField]
    GameObject m_leftBlockFallObj;
    [SerializeField]
    GameObject m_rightBlockFallObj;

    /// <summary>
    /// 電梯物件
    /// </summary>
    [SerializeField]
    Transform m_steppingStoneObj;

    MSLiftData m_liftData;
    AccelerateMove m_accelerateMove;

    CollisionEnemyNotifier notifier;

    /// <summary>
    /// Destination for AccelerateMove. SetTargetPosition adds to its x and y, so moveEnd must zero
    /// them before the next trip or the offsets pile up.
    /// </summary>
    Vector3 m_targetPosision = Vector3.zero;

    bool m_isHeroIn = false;
    bool m_isSlugIn = false;
    /// <summary>
    /// Set when StartMove begins and cleared only in OnDisable or, in the BraveTower state, when a
    /// move finishes; in other states the lift therefore starts once per enable.
    /// </summary>
    bool m_isExecuted = false;

    MSGameObject m_hero;
    MSGameObject m_activeSlug;

    /// <summary>
    /// Commander taken from the slug in flood-attack mode and handed back with LockController once
    /// the slug reaches the lift.
    /// </summary>
    MonoBehaviour m_preCommander;

    BlockWall m_inPutType;
    BlockWall m_outPutType;

    public BlockWall InPutType
    {
        get { return m_inPutType; }
        set { m_inPutType = value; }
    }

    public BlockWall OutPutType
    {
        get { return m_outPutType; }
        set { m_outPutType = value; }
    }

    protected override void Awake()
    {
        base.Awake();

        if (m_liftData == null)
            m_liftData = MSUtil.FindComponentInChildren_Parent<MSLiftData>(this.gameObject);

        if (m_accelerateMove == null)
            m_accelerateMove = MSUtil.FindComponentInChildren_Parent<AccelerateMove>(this.gameObject);

        if (null == notifier)
        {
            notifier = MSUtil.FindComponentInChildren_Parent<CollisionEnemyNotifier>(this.gameObject);
        }
    }

    protected override void OnEnable()
    {
        Owner.DoAction(StateType.Stand);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Clears the rider flags and the target, so a re-enabled lift starts from a fresh
        // destination.
        moveEnd();
        m_isExecuted = false;
    }

    private void moveEnd()
    {
        m_targetPosision.x = 0;
        m_targetPosision.y = 0;

        m_isHeroIn = false;
        m_isSlugIn = false;
    }

    /// <summary>
    /// Left or Right hides only that side's blocker; any other InPutType hides both, because
    /// EnableBlockFall defaults to Both.
    /// </summary>
    public void InitEnableBlockFall()
    {
        if (InPutType == BlockWall.Left || InPutType == BlockWall.Right)
            EnableBlockFall(false, InPutType);
        else
            EnableBlockFall(false);
    }

    #region COLLIDER

    private void SendMessage_OnTriggerColliderEnter(GameObject _hit)
    {
        // The hero is looked up again on every entry, because CheckConditions and the mode check
        // both read it.
        m_hero = MSUtil.FindHero();

        if (CheckConditions(_hit) == false)
            return;

        // In flood-attack mode, any hit that passed CheckConditions counts as the hero being in,
        // whether the hero or the slug caused it.
        if (IsHeroFloodAttackMode())
        {
            m_isHeroIn = true;
        }
        else if (IsHero(_hit))
        {
            m_isHeroIn = true;
        }
        else if (IsSlug(_hit))
        {
            m_isSlugIn = true;
        }
        else
        {
            return;
        }

        // Once a run has started, further entries are ignored here, though the flags above are
        // still updated.
        if (m_isExecuted)
            return;

        if (false == IsCanStartMove())
            return;

        // Cancels every coroutine of this component, including a StartGetOnLift left from an
        // earlier run, before starting a new one.
        StopAllCoroutines();
        StartCoroutine(StartMove());
    }

    /// <summary>
    /// 結尾
    /// </summary>
    public void MoveLift()
    {
        // Externally driven path. It skips the rider checks, does not set m_isExecuted, and
        // finishes through pvpMoveEnd, which does not change the semi-auto search flag.
        if (m_isExecuted)
            return;

        StopAllCoroutines();

        Owner.DoAction(StateType.Move);

        EnableBlockFall(true);

        SetTargetPosition();

        m_accelerateMove.StartMove(Owner.CachedTrans, m_liftData.Info.moveSpeed, m_targetPosision);
        m_accelerateMove.onFinished = pvpMoveEnd;
    }

    /// <summary>
    /// pvp專用
    /// </summary>
    private void pvpMoveEnd()
    {
        MasterAudio.StopAllOfSound("e_lift_move");
        MasterAudio.PlaySound("e_lift_on");

        if (m_outPutType == BlockWall.Left || m_outPutType == BlockWall.Right)
            EnableBlockFall(false, m_outPutType);
        else
            EnableBlockFall(false);

        Owner.DoAction(StateType.Stand);
        GMessenger.Broadcast("OnFinishLift");

        moveEnd();
    }

    /// <summary>
    /// 一般版完整流程
    /// </summary>
    /// <returns></returns>
    IEnumerator StartMove()
    {
        // Set before the first yield, so trigger entries that arrive while waiting for landing
        // cannot start a second run.
        m_isExecuted = true;

        // isHeroIn or isSlugIn 均為true時, 則上面的英雄與緊咬著的巴可(如果有的話)將消失;同時啟動電梯移動
        m_preCommander = null;

        // 等待至英雄落地
        Locomotion heroLoco = m_hero.GetComponent<Locomotion>();

        // Polls once per frame until the hero's Locomotion reports grounded.
        while (true != heroLoco.IsGrounded)
            yield return new WaitForEndOfFrame();

        // 電梯上升前設定:
        m_hero.CachedTrans.parent = m_steppingStoneObj;
        // Fix: 有敵人上電梯時，會轉頭亂打(2015/07/30)
        m_hero.Target = null;

        // Passing true sets StopSearchingOnSemiAuto, which keeps the semi-auto hero from picking
        // targets during the ride; OnMovingFinished sets it back to false.
        EnableHeroSearchEnemyOnSemiAuto(true);

        // 電梯上升時允許玩家移動
        MSUtil.DisableController(m_hero, null);
        MSUtil.EnableUICamera(false);

        m_activeSlug = MSUtil.FindActiveSlug();
        // In flood-attack mode the slug, carrying the hero, is moved to the lift's x under this
        // controller's lock; otherwise the hero walks there and the slug is forced to follow it.
        if (IsHeroFloodAttackMode())
        {
            m_preCommander = m_activeSlug.Commander;
            m_activeSlug.ClearCommander();

            MSUtil.DisableController(m_activeSlug, this);

            MSUtil.PauseLookAtTarget(m_activeSlug, false);
            MSUtil.MoveToPoint(m_activeSlug, Owner.CachedTrans.position.x, this);
            // Fix: 有敵人上電梯時，巴可會轉頭亂打(2015/07/30)
            m_activeSlug.Target = null;
        }
        else
        {
            if (null != m_activeSlug)
            {
                SlugController slugController = m_activeSlug.Controller as SlugController;
                slugController.ForceMoveToHero = true;
            }

            MSUtil.MoveToPoint(m_hero, Owner.CachedTrans.position.x);
        }

        MasterAudio.PlaySound("e_lift_move");
        MasterAudio.PlaySound("e_lift_on", 1.0f, 1.0f, 0.2f);

        // 等待角色完整上升至電梯上(ex: 半自動模式下，巴可還會繼續跳一段才會進到電梯中)
        StartCoroutine(StartGetOnLift());
        GMessenger.Broadcast("OnStartLift");
    }

    static bool IsHero(GameObject _gameObject)
    {
        return null != _gameObject && _gameObject.CompareTag("Hero");
    }

    static bool IsSlug(GameObject _gameObject)
    {
        return null != _gameObject && _gameObject.CompareTag("Slug");
    }

    /// <summary>
    /// Waits until the riders are attached to the lift, then starts the move. It runs as a separate
    /// coroutine, so StopAllCoroutines in a later trigger entry can cancel it partway through.
    /// </summary>
    IEnumerator StartGetOnLift()
    {
        if (IsHeroFloodAttackMode())
        {
            while (false == MSUtil.IsReachTargetPosition(m_activeSlug, Owner.CachedTrans.position.x))
            {
                yield return null;
            }

            // Restores the slug in reverse order of StartMove: controller and look-at back on,
            // slug stopped, then the saved commander locked in again.
            MSUtil.EnableController(m_activeSlug, this);
            MSUtil.ResumeLookAtTarget(m_activeSlug);

            MSUtil.Stop(m_activeSlug, this);

            if (null != m_preCommander)
            {
                m_activeSlug.LockController(m_preCommander);
                m_preCommander = null;
            }
            // The hero takes the slug's parent, so both ride the lift together.
            SyncHeroParentWithSlug();
        }
        else
        {
            MSUtil.Stop(m_hero, null);

            // 若英雄此時還在電梯外，待英雄跳到電梯上
            while (m_hero.CachedTrans.parent.CompareTag("Lift") != true)
                yield return null;
        }

        // The loop ends when the slug's parent is tagged Lift or the slug dies; on each frame
        // until then it keeps forcing the slug toward the hero.
        if (m_activeSlug != null)
        {
            while (m_activeSlug.CachedTrans.parent.CompareTag("Lift") != true)
            {
                if (m_activeSlug.IsDead)
                    break;

                // 由於升降機上升效果，使得巴可跳躍距離不一定能跳到升降機上
                ForceSlugStickToHero();
                yield return null;
            }

            // 使巴可與英雄在距離100以內，使巴可與英雄緊咬在一起.
            if (100.0f <= Mathf.Abs(m_activeSlug.Center.position.x - m_hero.Center.position.x))
                yield return null;

            // Clears the slug's target and stops it once it is on the lift or dead.
            m_activeSlug.Target = null;
            MSUtil.Stop(m_activeSlug, this);
        }

        #region 開始移動電梯

        // 如果電梯沒有移動距離，則回傳
        if (SetTargetPosition() == false)
            yield break;

        // 電梯移動開始前設定
        MSUtil.EnableController(m_hero, null);
        // Undoes the EnableUICamera(false) from StartMove; this line is reached only when
        // SetTargetPosition found a non-zero move.
        MSUtil.EnableUICamera(true);
        Owner.DoAction(StateType.Move);

        EnableBlockFall(true);

        m_accelerateMove.StartMove(Owner.CachedTrans, m_liftData.Info.moveSpeed, m_targetPosision);
        // OnMovingFinished is the callback for trigger-started moves; MoveLift sets pvpMoveEnd
        // instead.
        m_accelerateMove.onFinished = OnMovingFinished;

        // Sets the notifier's canMove flag to false for the ride; nothing in this class sets it
        // back.
        if (notifier != null)
            notifier.canMove = false;

        // In the BraveTower state, enemies that are already dead are hidden when the lift departs.
        if (GameStateType.GameBraveTower == InstanceManager.GetInstance.GameState)
        {
            IList<MSGameObject> deadList = CharacterManager.Instance.SearchActiveDeadEnemy();

            for (int i = 0; i < deadList.Count; i++)
            {
                deadList[i].gameObject.SetActive(false);
            }
        }
        #endregion
    }

    /// <summary>
    /// 強制與巴可靠在一起
    /// </summary>
    void ForceSlugStickToHero()
    {
        if (null == m_activeSlug)
        {
            return;
        }

        SlugController slugController = m_activeSlug.Controller as SlugController;
        slugController.ForceMoveToHero = true;
    }

    /// <summary>
    /// 將英雄拉到巴克約形成附身狀態
    /// </summary>
    void SyncHeroParentWithSlug()
    {
        m_hero.CachedTrans.parent = m_activeSlug.CachedTrans.parent;
    }

    /// <summary>
    /// Reports whether the hero's BoardSlug component is enabled, finding the hero first if needed.
    /// When no hero is found it returns true, which sends callers down the flood-attack branch.
    /// </summary>
    bool IsHeroFloodAttackMode()
    {
        if (m_hero == null)
            m_hero = MSUtil.FindHero();

        if (m_hero != null)
        {
            BoardSlug boardSlug = m_hero.ComponentsObject.GetComponent<BoardSlug>();
            return boardSlug.enabled;
        }

        return true;
    }

    /// <summary>
    /// 檢查是否有符合電梯移動的條件
    /// </summary>
    /// <param name="_hit"></param>
    /// <returns></returns>
    bool CheckConditions(GameObject _hit)
    {
        if (null == m_hero)
        {
            m_hero = MSUtil.FindHero();
        }

        // Only hero or slug hits qualify; when BoardSlug is enabled they also require the player
        // to be riding the slug.
        if (false == IsHero(_hit) && false == IsSlug(_hit))
        {
            return false;
        }

        // 如果此角色擁有泛濫攻擊卡
        BoardSlug boardSlug = m_hero.ComponentsObject.GetComponent<BoardSlug>();

        if (boardSlug.enabled)
        {
            // 只有當玩家附身巴可時，可以上下電梯
            return boardSlug.IsOnSlug;
        }

        return true;
    }
    #endregion

    #region TARGET_POSITION

    /// <summary>
    /// 設計一個移動的目標位置，即升降機終點座標
    /// </summary>
    /// <returns>True:符合移動條件; False:不符合移動條件</returns>
    bool SetTargetPosition()
    {
        // 當無水平與垂直移動時，離開此函式
        if (m_liftData.Info.moveX == 0.0f && m_liftData.Info.moveY == 0.0f)
            return false;

        // Example: with the owner at (100, 50), moveX 0 and moveY 400, a zeroed target becomes
        // (100, 450). Without the moveEnd reset, a second call would add again and reach (200,
        // 900).
        m_targetPosision.x += Owner.CachedTrans.position.x + m_liftData.Info.moveX;
        m_targetPosision.y += Owner.CachedTrans.position.y + m_liftData.Info.moveY;
        // z is assigned, not added, so the target keeps the lift's current depth.
        m_targetPosision.z = Owner.CachedTrans.position.z;

        return true;
    }
    #endregion

    #region IS_MOVE_FINISHED

    /// <summary>
    /// 當電梯移動結束時所發生的第一順位動作; 在外部驅動時不會抓到(server間模式)
    /// </summary>
    void OnMovingFinished()
    {
        MasterAudio.StopAllOfSound("e_lift_move");
        MasterAudio.PlaySound("e_lift_on");

        // Turns semi-auto enemy search back on after StartMove turned it off.
        EnableHeroSearchEnemyOnSemiAuto(false);

        if (m_outPutType == BlockWall.Left || m_outPutType == BlockWall.Right)
            EnableBlockFall(false, m_outPutType);
        else
            EnableBlockFall(false);

        Owner.DoAction(StateType.Stand);
        GMessenger.Broadcast("OnFinishLift");

        moveEnd();

        // [2015/07/29] 特別處理腫瘤關卡死靈雕像，因為沒辦法直接使用AI SayHello
        if (GameStateType.GameBraveTower == InstanceManager.GetInstance.GameState)
        {
            // m_isExecuted is cleared after a trip only here, so only BraveTower lifts can run
            // again without first being disabled.
            m_isExecuted = false;

            // Takes the first value returned by the Lua call and converts it to int; 1 broadcasts
            // BossShow, and any other value does nothing.
            int bBoss = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("BraveTowerInfoManager.ShowBraveBoss")[0]);
            if (1 == bBoss)
            {
                GMessenger.Broadcast("BossShow");
            }
        }
    }

    /// <summary>
    /// 檢查是否可以上升下降
    /// </summary>
    /// <returns>True:可以移動; False:不可以移動</returns>
    bool IsCanStartMove()
    {
        if (m_isHeroIn || m_isSlugIn)
            return true;

        return false;
    }
    #endregion

    /// <summary>
    /// Requires the hero's controller to be an MSHeroController.
    /// </summary>
    void EnableHeroSearchEnemyOnSemiAuto(bool _enable)
    {
        MSHeroController hero = m_hero.Controller as MSHeroController;
        hero.StopSearchingOnSemiAuto = _enable;
    }

    /// <summary>
    /// Does nothing in PVP. Otherwise Left toggles only the left blocker, Right only the right one,
    /// and the default Both toggles both; a blocker object that is not set is skipped.
    /// </summary>
    void EnableBlockFall(bool _enable, BlockWall _blockWall = BlockWall.Both)
    {
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
            return;

        // 關閉左邊
        if (_blockWall != BlockWall.Right && m_leftBlockFallObj != null)
            m_leftBlockFallObj.SetActive(_enable);

        if (_blockWall != BlockWall.Left && m_rightBlockFallObj != null)
            m_rightBlockFallObj.SetActive(_enable);
    }

    #region TRIGGER_EXIT

    /// <summary>
    /// Clears the flag for whichever tag left; m_isExecuted is untouched, so leaving does not stop
    /// a run that has already started.
    /// </summary>
    void SendMessage_OnTriggerColliderExit(GameObject _hit)
    {
        if (IsHero(_hit))
        {
            m_isHeroIn = false;
            return;
        }

        if (IsSlug(_hit))
            m_isSlugIn = false;
    }
    #endregion
}
