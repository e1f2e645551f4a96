/*
 * Lets a unit float down under a parachute. On enable it lowers gravity, polls the owner's
 * children each frame for the first unit tagged Enemy, Item, Hero or Slug, sizes the owner's
 * CharacterController from that unit's collider, and starts a looping Spine animation. Update
 * watches for landing or death, then packs the parachute once, restoring gravity, handing control
 * back to the rider and detaching it. Completion of the disappear animation despawns the owner, so
 * the two coroutines from OnEnable and the Update check meet at m_skeletonAnim and m_parachutist.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Spine;

public class ParachuteController : MSControllerBase
{
    MSUnitObject m_parachutist;
    SkeletonAnimation m_skeletonAnim;

    /// <summary>
    /// Set once the parachute is packed, so Update runs OnFinishParachuting only once per enable.
    /// </summary>
    bool m_isParachutePacked = false;

    string m_parachutingAnimName = "Parachute1";
    string m_disappearParachuteAnimName = "Parachute2";

    protected override void Awake()
    {
        base.Awake();

        if (null == Locomotion)
        {
            Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(this.gameObject);
        }
    }

    protected override void OnEnable()
    {
        m_parachutist = null;
        m_isParachutePacked = false;

        // Slow fall while parachuting; OnFinishParachuting raises gravity to 2000.
        Locomotion.gravity = 100.0f;

        StartCoroutine(FindParachutist());
        StartCoroutine(RegisterAnimationCompleteEvent());
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        RemoveAnimationCompleteEvent();
    }

    /// <summary>
    /// Rescans every frame until a matching child appears, and takes the first match in
    /// GetComponentsInChildren order.
    /// </summary>
    IEnumerator FindParachutist()
    {
        while (null == m_parachutist)
        {
            MSUnitObject[] units = Owner.GetComponentsInChildren<MSUnitObject>();

            for (int i = 0; i < units.Length; i++)
            {
                if (units[i].CompareTag("Enemy") ||
                    units[i].CompareTag("Item")  ||
                    units[i].CompareTag("Hero")  ||
                    units[i].CompareTag("Slug"))
                {
                    m_parachutist = units[i];
                    break;
                }
            }
            yield return null;
        }

        ApplyParachutistColliderToParachute();
    }

    void ApplyParachutistColliderToParachute()
    {
        CharacterController controller = m_parachutist.GetComponent<CharacterController>();
        if (null != controller)
        {
            CharacterController characterController = Owner.GetComponent<CharacterController>();
            // Example: a rider CharacterController centered at (0, 30, 0) on a child at local (0,
            // 10, 0) gives the owner a center of (0, 40, 0).
            characterController.center = controller.center + m_parachutist.transform.localPosition;
            characterController.radius = controller.radius;
            characterController.height = controller.height;
        }
        else
        {
            // Without a CharacterController, the capsule on the child named Collider is used, with
            // its center lifted 5 more units on y; with neither, the parachute is released at
            // once.
            Transform collider = m_parachutist.CachedTrans.FindChild("Collider");
            if (null != collider)
            {
                CapsuleCollider capsule = collider.GetComponent<CapsuleCollider>();

                CharacterController characterController = Owner.GetComponent<CharacterController>();
                characterController.center = capsule.center + m_parachutist.transform.localPosition;
                characterController.center = new Vector3(characterController.center.x, characterController.center.y + 5.0f, characterController.center.z);
                characterController.radius = capsule.radius;
                characterController.height = capsule.height;
            }
            else
            {
                Release();
            }
        }
    }
    
    IEnumerator RegisterAnimationCompleteEvent()
    {
        m_skeletonAnim = MSUtil.FindComponentInChildren_Parent<SkeletonAnimation>(gameObject);
        
        if (null != m_skeletonAnim)
        {
            // Waits for Spine to create the animation state, then subscribes and starts the
            // looping parachute animation on track 0.
            while (null == m_skeletonAnim.state)
            {
                yield return null;
            }
            
            m_skeletonAnim.Initialize();
            m_skeletonAnim.state.Complete += OnComplete;
            m_skeletonAnim.state.SetAnimation(0, m_parachutingAnimName, true);
        }
    }

    void RemoveAnimationCompleteEvent()
    {
        if (null != m_skeletonAnim && null != m_skeletonAnim.state)
        {
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }

    protected virtual void OnComplete(object _sender, CompleteArgs _args)
    {
        // Filters on the sender's string form, so completions of the looping Parachute1 animation
        // are ignored and only Parachute2 ends the parachute.
        if (_sender.ToString().Contains(m_disappearParachuteAnimName))
        {
            Release();
        }
    }

    private void Release()
    {
        if (null != m_skeletonAnim.state)
        {
            m_skeletonAnim.state.ClearTracks(); // 清除所有特效動畫str
        }

        // Despawns the parachute owner; on the normal path, DiscardParachute has already moved the
        // rider out.
        SpawnManager.Despawn("MSGameObject", Owner.CachedTrans, true);
    }

    void Update()
    {
        if (m_parachutist == null)
            return;

        if (true == m_isParachutePacked)
        {
            return;
        }

        // A dead rider also packs the parachute, so the same cleanup runs whether it died or
        // landed.
        if (true == m_parachutist.IsDead)
        {
            OnFinishParachuting();
            return;
        }

        // 角色落地, 傘收起來
        if (null != m_parachutist && true == Locomotion.IsGrounded)
        {
            // Grounding is read from this object's Locomotion, not from the rider's.
            OnFinishParachuting();
        }
    }

    void OnFinishParachuting()
    {
        m_skeletonAnim.state.SetAnimation(0, m_disappearParachuteAnimName, false);

        m_isParachutePacked = true;

        Locomotion.gravity = 2000.0f;

        m_parachutist.Controller.DoForceAction(StateID.Stand);
        m_parachutist.StartAI();
        m_parachutist.ResumeController();

        DiscardParachute();
    }

    void DiscardParachute()
    {
        if (null != m_parachutist)
        {
            // Moves the rider to the parachute's parent, so the rider is no longer under the owner
            // when the owner is despawned.
            m_parachutist.CachedTrans.parent = Owner.CachedTrans.parent;
        }
    }
}
