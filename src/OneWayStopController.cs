/*
 * Runs a one-way move-then-stop sequence. Enabling the component during play waits one frame, then
 * starts the Locomotion moving by the sign of initialMove, faces the models by moveDirection, and
 * records a target x that is initialMove away from the start. Update checks the owner's x each
 * frame until it passes that target, then stops the movement and plays a matching stop clip.
 * Spine's Complete event then chains the stop, floor and idle clips. m_isInitialized and
 * m_isStopped gate Update, and m_moveAnimName links the move clip to the stop clip.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class OneWayStopController : MSControllerBase
{
    private const string c_moveFront = "Move_Front";
    private const string c_moveBack = "Move_Back";
    private const string c_stop = "Stop";
    private const string c_stopFront = "Stop_Front";
    private const string c_stopBack = "Stop_Back";
    private const string c_footHold = "Floor";
    private const string c_stand = "Idle2";

    /// <summary>
    /// Set once the target x is passed, so Update makes no further checks and Stop runs only once.
    /// </summary>
    private bool m_isStopped;
    /// <summary>
    /// Becomes true only after StartMove finishes its setup, and OnDisable clears it, so Update
    /// stays idle while a re-enable waits for its frame.
    /// </summary>
    private bool m_isInitialized;
    /// <summary>
    /// Holds the move clip chosen in Move; GetStopAnimNameByDirection maps it to the stop clip that
    /// matches it.
    /// </summary>
    private string m_moveAnimName = string.Empty;
    private Vector3 m_targetPosition = Vector3.zero;

    public MSDirection moveDirection = MSDirection.Left;
    /// <summary>
    /// Signed x distance to travel. Its sign picks the direction, and zero makes StartMove skip all
    /// setup.
    /// </summary>
    public float initialMove = 0f;


    protected override void Awake()
    {
        base.Awake();

        // Used when the base Awake left Locomotion unset.
        if(null == Locomotion)
        {
            Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
        }
    } // Awake

    protected override void OnEnable()
    {
        // 게임중에만 초기화.
        if(GameStatus.InGameProgress.IsPlaying == GUnitySingleton<GameStatus>.instance.CurInGameProgress)
        {
            // Enabling outside the playing state starts nothing, and the controller stays inert
            // until it is enabled again.
            StartCoroutine(StartMove());
        }
    } // OnEnable

    private IEnumerator StartMove()
    {
        // Model 세팅 완료후 Animation 재생.
        yield return new WaitForEndOfFrame();

        // On a dead owner or a zero distance, m_isInitialized stays false and Update never acts.
        if(false == Owner.IsDead && 0 != initialMove)
        {
            m_isStopped = false;

            // Subscribed before Move starts the first clip, so every later completion in the stop
            // chain reaches OnComplete.
            AddAnimationCompleteEvent();
            Move();
            LookAt(moveDirection);
            // Measured after the move starts, from the current position. For example, starting at
            // x 10 with initialMove -5 gives a target x of 5.
            SetTargetPosition();

            m_isInitialized = true;
        }
    } // StartMove()

    protected override void OnDisable()
    {
        m_isInitialized = false;

        // Cancels a StartMove still waiting for its frame, so setup cannot run after disable.
        StopAllCoroutines();

        // Removing a handler that was never added has no effect in C#, so this is harmless when
        // StartMove returned early.
        RemoveAnimationCompleteEvent();
    } // OnDisable

    #region AnimationCompleteEvent
    private void AddAnimationCompleteEvent()
    {
        Owner.MainModel.state.Complete += OnComplete;
    } // AddAnimationCompleteEvent

    private void RemoveAnimationCompleteEvent()
    {
        Owner.MainModel.state.Complete -= OnComplete;
    } // RemoveAnimationCompleteEvent
    #endregion AnimationCompleteEvent;

    private void Move()
    {
        // Looked up on this object first, then on the parent; it supplies the skeleton path used
        // as the sound key.
        MSEnemyData tMSEnemyData = gameObject.GetComponent<MSEnemyData>();

        if(tMSEnemyData == null)
        {
            tMSEnemyData = transform.parent.GetComponent<MSEnemyData>();
        }

        Locomotion.moveSpeed = Owner.GameObjectData.MoveSpeed;

        // The travel direction comes only from the sign of initialMove. moveDirection affects only
        // facing and clip choice.
        if(0 > initialMove)
        {
            Locomotion.Move(MSDirection.Left, null, 1f);
            if (tMSEnemyData != null)
                SoundController._instance.Get(tMSEnemyData.Info.SkeletonAnimationPath, "Enable");
        }
        else if(0 < initialMove)
        {
            Locomotion.Move(MSDirection.Right, null, 1f);
            if (tMSEnemyData != null)
                SoundController._instance.Get(tMSEnemyData.Info.SkeletonAnimationPath, "Enable");
        }

        // For example, facing Left while moving left (negative initialMove) gives Move_Front, and
        // facing Left while moving right gives Move_Back.
        m_moveAnimName = GetMoveAnimNameByDirection();
        PlayAnimation(m_moveAnimName, true);
    } // Move

    private string GetMoveAnimNameByDirection()
    {
        if(moveDirection == MSDirection.Left)
        {
            if(0 > initialMove)
            {
                return c_moveFront;
            }
            else if(0 < initialMove)
            {
                return c_moveBack;
            }
        }
        else if(moveDirection == MSDirection.Right)
        {
            if(0 > initialMove)
            {
                return c_moveBack;
            }
            else if(0 < initialMove)
            {
                return c_moveFront;
            }
        }
        else
        {
            // Do Not
        }

        // Reached when initialMove is zero or moveDirection is neither Left nor Right.
        return null;
    } // GetMoveAnimNameByDirection()

    private void SetTargetPosition()
    {
        m_targetPosition = Owner.CachedTrans.position;
        // Only x is offset; y and z keep the current position.
        m_targetPosition.x += initialMove;
    } // SetTargetPosition()

    public void LookAt(MSDirection _direction)
    {
        // Tested with HasValue, so a value carrying both flags takes the Left branch.
        if (_direction.HasValue(MSDirection.Left))
        {
            FlipModel(true);
        }
        else if (_direction.HasValue(MSDirection.Right))
        {
            FlipModel(false);
        }
    } // LookAt()

    private void FlipModel(bool _flip)
    {
        for (int i = 0; i < Owner.ModelList.Count; i++)
        {
            Owner.ModelList[i].skeleton.FlipX = _flip;
        }
    } // FlipModel()

    void Update()
    {
        if(false == m_isInitialized || m_isStopped)
        {
            return;
        }

        if(IsReachTargetPosition())
        {
            Stop();
        }
    } // Update()

    private bool IsReachTargetPosition()
    {
        if(0 > initialMove)
        {
            // The comparison is strict: with a target of 5 while moving left, x 5.0 is not yet
            // reached and 4.9 is. A zero initialMove never reports arrival.
            if(Owner.CachedTrans.position.x < m_targetPosition.x)
            {
                return true;
            }
        }
        else if(0 < initialMove)
        {
            if(m_targetPosition.x < Owner.CachedTrans.position.x)
            {
                return true;
            }
        }

        return false;
    } // IsReachTargetPosition()

    private void Stop()
    {
        Locomotion.Stop();

        // Played without looping, so its Complete event fires and advances the chain in
        // OnComplete.
        PlayAnimation(GetStopAnimNameByDirection(), false);
        MSEnemyData tMSEnemyData = gameObject.GetComponent<MSEnemyData>();
        if (tMSEnemyData == null)
        {
            tMSEnemyData = transform.parent.GetComponent<MSEnemyData>();

            // The broadcast with the enemy Id happens only in the branch where MSEnemyData came
            // from the parent.
            GMessenger<int>.Broadcast("CarMoveStop", tMSEnemyData.Info.Id);
        }

        m_isStopped = true;
    } // Stop

    private string GetStopAnimNameByDirection()
    {
        if(m_moveAnimName == c_moveFront)
        {
            return c_stopFront;
        }
        else if(m_moveAnimName == c_moveBack)
        {
            return c_stopBack;
        }
        else
        {
            // Do Not
        }

        // Returned when m_moveAnimName holds neither move clip.
        return null;
    } // GetStopAnimNameByDirection

    /// <summary>
    /// Tests the sender's text for substrings. Both stop clips contain "Stop" and lead to Floor
    /// once; Floor leads to looping Idle2 plus the Victory sound. Idle2 matches neither test, so
    /// the chain ends there.
    /// </summary>
    private void OnComplete(object _sender, CompleteArgs _args)
    {
        // Stop Animation Complete
        if(_sender.ToString().Contains(c_stop))
        {
            PlayAnimation(c_footHold, false);
        }
        // Foot Hold Animation Complete
        else if(_sender.ToString().Contains(c_footHold))
        {
            PlayAnimation(c_stand, true);
            if (SoundController._instance != null)
            {
                MSEnemyData tMSEnemyData = gameObject.GetComponent<MSEnemyData>();
                if (tMSEnemyData == null)
                {
                    tMSEnemyData = transform.parent.GetComponent<MSEnemyData>();
                }
                if (tMSEnemyData != null)
                    SoundController._instance.Get(tMSEnemyData.Info.SkeletonAnimationPath, "Victory");
            }
        }
    } // OnComplete()
    
    private void PlayAnimation(string _animName, bool _loop)
    {
        for (int i = 0; i < Owner.ModelList.Count; i++)
        {
            // Track 0 on every model in ModelList, replacing whatever was playing on that track.
            Owner.ModelList[i].state.SetAnimation(0, _animName, _loop);
        }
    } // PlayAnimation()
} // OneWayStopController
