/*
 * Die state for NPCs. It plays the one-shot "Gun_Die" animation with the controller paused. When
 * an animation whose name contains "Die" completes, it may activate a linked zombie object at the
 * NPC's place, then restores the default state, resumes the controller and despawns the NPC. The
 * zombie object is assigned from outside through ZombieGameObjComp. Revival needs a nonzero
 * ZombieIndex in the NPC data and happens at most once per enable, because m_isZombieRevived is
 * reset in OnEnable.
 */
using UnityEngine;
using Spine;
using System;

/// <summary>
/// NPC Die상태 클래스
/// </summary>
public class NPCDieState : MSState
{
    private MSNPCData m_msNPCData;
    private bool m_isZombieRevived;
    MSGameObject m_zombieGameObjComp;
    
    public MSGameObject ZombieGameObjComp
    {
        get { return m_zombieGameObjComp; }
        set { m_zombieGameObjComp = value; }
    }

    protected override void Awake()
    {
        base.Awake();

        StateType = StateType.Die;
    
        m_msNPCData = MSUtil.FindComponentInChildren_Parent<MSNPCData>(gameObject);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        m_isZombieRevived = false;
    }

    protected void OnComplete(object _sender, CompleteArgs _args)
    {
        // die 애니메이션 완료 처리

        if (_sender.ToString().Contains("Die"))
        {
            ReviveAsZombie();

            EnableDefaultState();

            StateController.Owner.ResumeController(null);

            SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);
        }
    }

    protected override void CreateAnimationName()
    {
        // die는 모든 웨폰에 대해서 gun만 사용
        m_animationName = "Gun_Die";
    }

    public override void BeginState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;

        PlayAnimation();
    }

    public override void EndState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
    }


    protected override void PlayAnimation()
    {
        StateController.Owner.PauseController(null);

        ChangeAnimation(0, m_animationName, false, false);
    }

    private void ReviveAsZombie()
    {
        if (!IsCanReviveAsZombie())
        {
            return;
        }

        if (m_isZombieRevived)
        {
            return;
        }

        if (m_zombieGameObjComp != null)
        {
            m_zombieGameObjComp.gameObject.SetActive(true);
            // The zombie takes the dead NPC's parent, position, scale and sector before the NPC is
            // despawned, so it appears exactly where the NPC was.
            m_zombieGameObjComp.transform.parent = StateController.Owner.CachedTrans.parent;
            m_zombieGameObjComp.transform.position = StateController.Owner.CachedTrans.position;
            m_zombieGameObjComp.transform.localScale = StateController.Owner.CachedTrans.localScale;
            m_zombieGameObjComp.CurSectorID = StateController.Owner.CurSectorID;
        }

        // Set even when no zombie object was assigned, so a second Die completion in the same
        // enable skips revival.
        m_isZombieRevived = true;
    }

    private bool IsCanReviveAsZombie() {
        if (m_msNPCData == null)
        {
            return false;
        }
        return m_msNPCData.Info.ZombieIndex != 0;
    }
}
