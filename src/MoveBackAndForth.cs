/*
 * Makes a character patrol left and right for a set time. The first MoveBackForth call takes
 * control: it pauses the owner's controller, saves and turns off target-looking, sets the bounds
 * to m_backForthRadius on each side of the current x, and starts moving in a random direction.
 * Update then reverses the Locomotion whenever the owner passes a bound. A timer coroutine calls
 * StopBackForth, which gives back target-looking and the controller. Further calls while
 * patrolling only restart the timer. Each Locomotion command passes this component as commander,
 * so it gets through when the Locomotion is locked to it.
 */
using UnityEngine;

/// <summary>
/// 横に移動し続けます。
/// 射程を定めて左右に移動し続け、射程を抜けたら行動を反転します。
/// </summary>
public class MoveBackAndForth : MSComponent
{
    [SerializeField]
    private float m_backForthRadius = 100f;
    private float m_leftPatrolPosition;
    private float m_rightPatrolPosition;

    private Locomotion m_locomotion;
    private Coroutine m_stopBackForthCoroutine;
    private bool m_isMovingBackForth;
    private bool m_preIsLookAtTarget = false;

    protected override void Awake()
    {
        base.Awake();
        // The Locomotion may sit on this object or on a parent; base.Awake has to run first so
        // that Owner is set.
        m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
    }

    protected override void OnEnable()
    {
        m_isMovingBackForth = false;
        m_preIsLookAtTarget = false;
    }

    /// <summary>
    /// バックアンドフォワードを開始します。
    /// </summary>
    /// <param name="_duration">実行時間</param>
    public void MoveBackForth(float _duration)
    {
        // Only the first call sets up the patrol; a call made while already patrolling does not
        // reset the bounds or the direction.
        if (!m_isMovingBackForth)
        {
            m_isMovingBackForth = true;

            Owner.PauseController(this);
            PauseLookAtTarget();
            StartBackAndForth();
        }

        // Restarts the timer so the latest duration counts.
        if (m_stopBackForthCoroutine != null)
        {
            StopCoroutine(m_stopBackForthCoroutine);
        }
        // For example, a call with 5 seconds followed 2 seconds later by a call with 3 seconds
        // ends the patrol 3 seconds after the second call.
        m_stopBackForthCoroutine = StartCoroutine(StopBackForth(_duration));
    }

    /// <summary>
    /// バックアンドフォワードを終了します。
    /// </summary>
    public void StopBackForth()
    {
        // Clearing the flag makes Update stop reversing the character; the Locomotion keeps its
        // current speed and direction.
        m_isMovingBackForth = false;

        ResumeLookAtTarget();
        Owner.ResumeController(this);
    }

    /// <summary>
    /// バックアンドフォワードを終了します。
    /// </summary>
    /// <param name="_delay">実行時間</param>
    private System.Collections.IEnumerator StopBackForth(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        StopBackForth();
    }

    /// <summary>
    /// ターゲット追尾を停止します。
    /// </summary>
    private void PauseLookAtTarget()
    {
        UpdateLeftRightDirection updateFacingDirection = Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
        if (updateFacingDirection == null)
        {
            return;
        }

        // The earlier setting is saved before it is cleared, so ResumeLookAtTarget can put it
        // back; if the component is missing, the saved value stays false from OnEnable.
        m_preIsLookAtTarget = updateFacingDirection.IsLookingAtTarget;
        updateFacingDirection.IsLookingAtTarget = false;

        // The target is cleared as well, so nothing pulls the facing back toward it during the
        // patrol.
        Owner.Target = null;
    }

    /// <summary>
    /// ターゲット追尾を再開します。
    /// </summary>
    private void ResumeLookAtTarget()
    {
        UpdateLeftRightDirection updateFacingDirection = Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
        if (updateFacingDirection != null)
        {
            updateFacingDirection.IsLookingAtTarget = m_preIsLookAtTarget;
        }
    }

    private void Update()
    {
        if (!m_isMovingBackForth)
        {
            return;
        }

        //左に移動中
        if (m_locomotion.GetDirection() == MSDirection.Left)
        {
            //左の射程を抜けた
            if (Owner.transform.position.x < m_leftPatrolPosition)
            {
                //右に移動する
                m_locomotion.Move(MSDirection.Right, this);
                SetState(StateType.Move);
            }
        }
        //右に移動中
        else if (m_locomotion.GetDirection() == MSDirection.Right)
        {
            //右の射程を抜けた
            if (m_rightPatrolPosition < Owner.transform.position.x)
            {
                //左に移動する
                m_locomotion.Move(MSDirection.Left, this);
                SetState(StateType.Move);
            }
        }
    }

    /// <summary>
    /// アクション変更要求。
    /// 他コンポーネントの挙動に依存するものは別途ご用意ください。
    /// </summary>
    private void SetState(StateType _stateType)
    {
        // The action is requested only when the owner is not already in that state, so repeated
        // turns do not restart the Move action.
        if (!(Owner.GetCurState.HasValue(_stateType)))
        {
            Owner.DoAction(_stateType, this);
        }
    }

    /// <summary>
    /// バックアンドフォワード開始処理
    /// </summary>
    private void StartBackAndForth()
    {
        //移動の左右の範囲を決める
        SetBackForthRange();
        //開始方向をランダム指定
        SetRandomStartDirection();
        //走るアニメーションを再生
        SetState(StateType.Move);

        // Speed comes straight from the owner data, and MoveBackForth reads it there without a
        // null check.
        m_locomotion.moveSpeed = Owner.GameObjectData.MoveSpeed;
    }

    /// <summary>
    /// バックアンドフォワードの範囲を設定。
    /// </summary>
    private void SetBackForthRange()
    {
        // The bounds are set once from the start position and stay fixed while the patrol lasts.
        m_leftPatrolPosition = Owner.CachedTrans.position.x - m_backForthRadius;
        m_rightPatrolPosition = Owner.CachedTrans.position.x + m_backForthRadius;
    }

    /// <summary>
    /// 開始方向をランダム指定する。
    /// </summary>
    private void SetRandomStartDirection()
    {
        // With integer arguments, Random.Range returns 0 to 99, so values below 50 make half of
        // the outcomes.
        float randomDirection = Random.Range(0, 100);
        //左に50%、右に50%の確率で移動します。
        if (randomDirection < 50)
        {
            m_locomotion.Move(MSDirection.Left, this);
        }
        else
        {
            m_locomotion.Move(MSDirection.Right, this);
        }
    }
}
