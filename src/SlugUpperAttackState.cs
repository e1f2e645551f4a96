/*
 * Runs the slug's upper-body attack. Init caches the one weapon whose index matches the slug's
 * first weapon slot. BeginState hooks the Spine event and completion callbacks, plays the "Shot"
 * clip on track 0 and speeds it up to match the weapon's fire rate. The clip's named events then
 * fire the melee or ranged weapon or shake the camera. The state counts as ended once a "Shot"
 * completion arrives, and EndState restores the shared original time scale.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class SlugUpperAttackState : SlugUpperState
{
    /// <summary>
    /// Set only by OnComplete when the "Shot" clip finishes. The controller polls it through
    /// IsEndState before it lets a reserved state take over.
    /// </summary>
    private bool isStateEnd;

    private MSWeapon m_meleeWeapon;
    private MSWeapon m_rangedWeapon;
    /// <summary>
    /// Taken from the ranged weapon's object while caching. When present, FireRangedWeapon points
    /// it at the target before firing; otherwise the shot goes in the owner's facing direction.
    /// </summary>
    protected GLookAtTrget m_weaponLookAtTarget;

    public SlugUpperAttackState()
    {
        m_stateType = StateType.Attack;
    }

    protected MSWeapon MeleeWeapon { get { return m_meleeWeapon; } set { m_meleeWeapon = value; } }
    protected MSWeapon RangedWeapon { get { return m_rangedWeapon; } set { m_rangedWeapon = value; } }

    public override void Init()
    {
        CacheWeapons();
    }

    public override void CreateAnimationName()
    {

    }

    public override void BeginState()
    {
        isStateEnd = false;

        // Unsubscribing before subscribing keeps one handler per event even when the state is
        // entered again on the same model. Without it, handlers would pile up and each clip event
        // would fire the weapon once per past entry.
        SlugObjectUpper.UpperModel.state.Event -= OnEvent;
        SlugObjectUpper.UpperModel.state.Event += OnEvent;

        SlugObjectUpper.UpperModel.state.Complete -= OnComplete;
        SlugObjectUpper.UpperModel.state.Complete += OnComplete;

        SlugObjectUpper.ChangeAnimation(0, "Shot", false, false);

        // Must follow ChangeAnimation, because the scale is computed from the track entry that
        // call just put on track 0.
        SetAnimTimeScaleByWeaponFireRate();
    }

    public override void EndState()
    {
        isStateEnd = false;

        // Undoes the fire-rate scaling so whatever state follows plays at the original speed.
        SetAnimTimeScale(StateController.ShareInfo.OrignalTimeScale);
    }

    public override bool IsEndState()
    {
        return isStateEnd;
    }

    public void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
    {
        // Event names are matched by substring in this order, so a name containing "_Complete"
        // never reaches the weapon or shake branches.
        if (_args.Event.Data.Name.Contains("_Complete"))
        {
            // 범람 발사 후에 바로 다른 상태로 진입하지 않는 문제 수정
            if (StateController.SlugController.IsFloodAttackMode)
                StateController.ChangeUpperState(StateType.Stand);
        }
        else if (_args.Event.Data.Name.Contains("Event_Melee"))
        {
            FireMeleeWeapon();
        }
        else if (_args.Event.Data.Name.Contains("Event_Shot"))
        {
            FireRangedWeapon();
        }
        else if (_args.Event.Data.Name.Contains("Event_Shake"))
        {
            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
        }
    }

    public void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        // Completions are ignored unless the sender's text contains "Shot", so other clips
        // finishing on the model do not end the attack.
        if (!_sender.ToString().Contains("Shot"))
            return;

        isStateEnd = true;

        // 범람 발사 후에 바로 다른 상태로 진입하지 않는 문제 수정
        if (StateController.SlugController.IsFloodAttackMode)
            StateController.ChangeUpperState(StateType.Stand);
    }

    private void FireMeleeWeapon()
    {
        if (m_meleeWeapon == null)
            return;

        // 발사 직후에 Melee Weapon Prefab이 자동으로 MSWeapon Class를 통해 Particle을 Instantiate한다.
        Vector3 v = m_meleeWeapon.transform.position;

        // 슬러그 발밑에서 칼이 발동되면 너무 짧아서 안보인다.
        // 여기서 칼의 위치를 조정하여 시각적 효과를 증대시킨다.    
        v.x = (v.x + StateController.SlugController.Owner.Center.position.x) * 0.5f;
        // The blade spawns halfway along x between the weapon and the owner's center, with y and z
        // kept from the weapon. For example, weapon x 100 and center x 60 give 80.
        m_meleeWeapon.Fire(v , StateController.SlugController.Owner.CurDirection);

        // Shield slugs also knock back each enemy found within 150 units. Each one is tweened 50
        // units further in the owner's facing direction over 0.1 seconds; facing left, x 300
        // becomes x 250.
        if (StateController.SlugController.SlugData.Info.SlugType == (int)SlugType1.Shield)
        {
            List<MSGameObject> targetEnemies = CharacterManager.Instance.SearchRadiusXEnemies(StateController.SlugController.Owner, 150f);
            if (targetEnemies != null && targetEnemies.Count > 0)
            {
                for (int i = 0; i < targetEnemies.Count; i++)
                {
                    MSGameObject target = targetEnemies[i];
                    int direction = StateController.SlugController.Owner.CurDirection == MSDirection.Right ? 1 : -1;
                    Vector3 dest = new Vector3(target.CachedTrans.position.x + 50 * direction, target.CachedTrans.position.y, target.CachedTrans.position.z);
                    // The controller is paused and Locomotion disabled so they do not fight the
                    // tween, and the OnComplete callback restores both. Because target and loc are
                    // declared inside the loop body, each closure captures its own enemy.
                    target.PauseController();

                    Locomotion loc = target.ComponentsObject.GetComponent<Locomotion>();
                    if (loc != null)
                        loc.enabled = false;

                    TweenParms parms = new TweenParms()
                        .Prop("position", dest)
                        .OnComplete(() =>
                        {
                            target.ResumeController();
                            if (loc != null)
                                loc.enabled =true;
                            return;
                        });
                    HOTween.To(target.transform, 0.1f, parms);
                }
            }
        }

    }

    private void FireRangedWeapon()
    {
        if (RangedWeapon == null)
            return;

        // Missile weapons fire without aiming and have firing disabled right after each shot.
        if (RangedWeapon.Property.AttackType == (int)SlugAttackType.Missile)
        {
            RangedWeapon.Fire();
            RangedWeapon.DisableFire();
        }
        else if (StateController.SlugController.Owner.Target != null)
        {
            // Sets the aim point at the target's center; the actual release happens in the Fire
            // call below.
            RangedWeapon.FireTarget(StateController.SlugController.Owner.Target.Center);

            if (m_weaponLookAtTarget != null)
            {
                m_weaponLookAtTarget.TargetTrans = StateController.SlugController.Owner.Target.Center;
                RangedWeapon.Fire();
            }
            else
            {
                RangedWeaponFireInOwnerDirection();
            }
        }
        else
        {
            // With no target, the weapon fires only in flood attack mode. It aims at a point 1000
            // units ahead on x, at the weapon's own height and the owner's z.
            if (StateController.SlugController == null)
                return;

            if (!StateController.SlugController.IsFloodAttackMode)
                return;

            bool rightDirection = StateController.SlugController.Owner.CurDirection.HasValue(MSDirection.Right);
            bool leftDirection = StateController.SlugController.Owner.CurDirection.HasValue(MSDirection.Left);

            // search direction
            if (!StateController.SlugController.useAI)
            {
				// When not AI-driven, facing comes from the skeleton's flipX instead of
				// CurDirection: flipped means left, otherwise right.
				leftDirection = StateController.SlugController.Owner.MainModel.skeleton.flipX;
				rightDirection = !leftDirection;
            }
           

            if (rightDirection)
            {
                RangedWeapon.FireTarget(new Vector3(StateController.SlugController.Owner.Center.position.x + 1000f, RangedWeapon.transform.position.y, StateController.SlugController.Owner.Center.position.z));
            }
            else if (leftDirection)
            {
                RangedWeapon.FireTarget(new Vector3(StateController.SlugController.Owner.Center.position.x - 1000f, RangedWeapon.transform.position.y, StateController.SlugController.Owner.Center.position.z));
            }

            // After the aim point is set above, the shot itself is released in the skeleton's
            // facing direction.
            RangedWeaponFireInOwnerDirection();
        }

        // Models UpperIndexObject: Dispatch Event
        StateController.SlugController.Owner.Controller.SendMessage("SendMessage_OnFire", RangedWeapon.FireRate, SendMessageOptions.DontRequireReceiver);
    }

    private void RangedWeaponFireInOwnerDirection()
    {
        SlugController sctrl = StateController.SlugController.Owner.Controller as SlugController;

        // Facing is read from flipX rather than CurDirection, so it follows the rendered model.
        MSDirection direction = (StateController.SlugController.Owner.MainModel.skeleton.flipX) ? MSDirection.Left : MSDirection.Right;
        RangedWeapon.Fire(direction);
    }

    private void CacheWeapons()
    {
        MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(StateController.gameObject);

        for (int i = 0; i < weapons.Length; i++)
        {
            // Only the first weapon matching WeaponIndex1 is kept, in either the ranged or the
            // melee slot. So this method fills at most one of the two.
            if (weapons[i].Property.WeaponIndex == StateController.SlugController.SlugData.Info.WeaponIndex1)
            {
                if (MSUtil.IsRangedWeapon(weapons[i]))
                {
                    RangedWeapon = weapons[i];
                    m_weaponLookAtTarget = RangedWeapon.GetComponent<GLookAtTrget>();
                }
                else
                {
                    MeleeWeapon = weapons[i];
                }
                break;
            }
        }
    }

    protected virtual void SetAnimTimeScaleByWeaponFireRate()
    {
        Spine.TrackEntry anim = StateController.SlugController.SlugObjectUpper.UpperModel.state.GetCurrent(0);

        if (m_meleeWeapon != null)
        {
            // Scales the clip so it lasts FireRate seconds at the original scale. For example,
            // EndTime 1.2, FireRate 0.6 and an original scale of 1 give a scale of 2, halving the
            // clip. The melee weapon's rate is used whenever one is cached.
            SetAnimTimeScale(anim.EndTime / MeleeWeapon.FireRate * StateController.ShareInfo.OrignalTimeScale);
        }
        else
        {
            SetAnimTimeScale(anim.EndTime / RangedWeapon.FireRate * StateController.ShareInfo.OrignalTimeScale);
        }
    }

    protected void SetAnimTimeScale(float _timeScale)
    {
      
        StateController.SlugController.SlugObjectUpper.UpperModel.timeScale = _timeScale;
       
    }
}
