/*
 * Enemy AI that, on each UpdateAI tick, chooses between attacking, chasing the target, and walking
 * to a random x point. The target comes from CharacterManager with an unlimited search range.
 * Flags carry decisions between ticks. m_isAttackFail keeps it chasing until grounded, and
 * m_isRandomMove sends it toward m_randomMovePos until checkPursueMovePos reports arrival. Inside
 * the enemy's AttackRadius it activates the melee or ranged weapon by distance, and a successful
 * attack is followed by a random reposition. UpdateAI and PursueRandomMoveDir dereference
 * m_rangedWeapon directly, so Initialize must have cached a ranged weapon first.
 */
using UnityEngine;

public class SmartController : MSEnemyController
{
    /// <summary>
    /// Set when an attack could not run, or when the target is level on x but the owner is off flat
    /// ground. While it is set, UpdateAI waits for IsGround before normal decisions resume.
    /// </summary>
    bool m_isAttackFail = false;

    /// <summary>
    /// Set by RandomMovePos when the chosen point falls within melee range of the target;
    /// PursueRandomMoveDir only clears it.
    /// </summary>
    bool m_isFastMove = false;
    bool m_isRandomMove = false;
    /// <summary>
    /// Destination for the random move. RandomMovePos changes only x, and y and z are copied from
    /// the owner's center.
    /// </summary>
    Vector3 m_randomMovePos = Vector3.zero;

    MSWeapon m_meleeWeapon = null;
    MSWeapon m_rangedWeapon = null;	

    protected override void Awake()
    {
        base.Awake();

        IsWeaponReloading = false;
        m_isFastMove = false;
        m_isRandomMove = false;

        // The returned weapon takes the enemy's MSObjectType so that both carry the same object
        // type.
        GameObject tWeapon = MSObjectGenerator.Instance.AttachWeaponToEnemy(EnemyData.transform, 1001);
        if (tWeapon != null)
        {
            MSWeapon tMsWeapon = tWeapon.GetComponent<MSWeapon>();
            if (tMsWeapon != null)
            {
                tMsWeapon.MSObjectType = EnemyData.MSObjectType;
            }
        }
    } // Awake

    public override void Initialize()
    {
        CacheWeapons();
    } // Initialize

    public override void ResumeController()
{
        base.ResumeController();
    } // ResumeController()

    protected override void ChangeTarget()
    {
        // An infinite range lets a player at any distance qualify.
        Owner.Target = CharacterManager.Instance.SearchNearestPlayer(Owner, float.PositiveInfinity, true);
    } // ChangeTarget

    protected override void UpdateAI()
    {
        if (null == Owner)
        {
            return;
        }

        if (Owner.IsDead || EnemyData.IsFrozen)
        {
            return;
        }

        // A true result means the in-air handling took this tick.
        if (DoActionInAir())
        {
            return;
        } // if(DoActionInAir())

        if (Owner.Target != null)
        {
            //if attackFai
            if (m_isAttackFail)
            {
                // Once grounded, facing resumes and the flag clears, so the next tick goes through
                // the normal attack or move logic.
                if (IsGround())
                {
                    ResumeLookAtTarget();
                    m_isAttackFail = false;
                }
                else
                {
                    // While airborne, the chase is reissued only in the Stand state; in any other
                    // state the tick does nothing.
                    if (Owner.GetCurState.HasValue(StateType.Stand))
                    {
                        PursueTarget();
                        ResumeLookAtTarget();
                        PauseLookAtTarget();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                //Random Move
                if (m_isRandomMove)
                {
                    // A stopped locomotion means a fresh destination (or a halted walk), so
                    // movement toward m_randomMovePos starts or restarts.
                    if (!Locomotion.IsMoving())
                    {
                        PursueRandomMoveDir();
                    }
                    else
                    {
                        // On arrival the enemy stops, stands and faces the target again; the next
                        // tick re-evaluates distance.
                        if (checkPursueMovePos())
                        {
                            m_isRandomMove = false;
                            ResumeLookAtTarget();

                            Locomotion.Stop();
                            SetBaseState(StateType.Stand); //default stand state

                        } //if(isPursueChecks=true)
                    } //else, locomotion is moving
                }
                else
                {
                    //Range이내에 들어온경우
                    if (Vector3.Distance(Owner.Center.position, Owner.Target.Center.position) <= EnemyData.Info.AttackRadius)
                    {
                        // Melee is chosen only within the melee weapon's own radius. For example,
                        // with AttackRadius 500 and melee radius 150, a distance of 120 activates
                        // melee and a distance of 300 activates ranged.
                        if (m_meleeWeapon != null && Vector3.Distance(Owner.Center.position, Owner.Target.Center.position) <= m_meleeWeapon.Property.AttackRadius)
                        {
                            m_rangedWeapon.gameObject.SetActive(false);
                            m_meleeWeapon.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_rangedWeapon.gameObject.SetActive(true);

                            if (m_meleeWeapon != null)
                                m_meleeWeapon.gameObject.SetActive(false);
                        }

                        //Attack 실패 - reload동작이거나, 기타 범위밖에 있다던지
                        if (MSUtil.IsWeaponReloading(Owner) || !AttackByAttackType())
                        {
                            // On reloading or a refused attack, it chases and sets m_isAttackFail,
                            // so later ticks follow the airborne/grounded recovery path.
                            PursueTarget();
                            PauseLookAtTarget();
                            m_isAttackFail = true;

                            // The Idle action is used only when enemy data, an idle state and a
                            // non-empty idle clip name all exist; otherwise Stand is used.
                            if ((EnemyData != null) && (m_idleState != null) && !string.IsNullOrEmpty(EnemyData.Info.IdleAniName))
                            {
                                Locomotion.Stop();
                                //모션변경 IdleState
                                Owner.DoAction(StateType.Idle);
                            }
                            else
                            {
                                Locomotion.Stop();
                                Owner.DoAction(StateType.Stand);
                            }
                        }
                        else
                        {
                            // After a successful attack, the enemy stands and picks a random
                            // point, so it repositions between attacks.
                            Locomotion.Stop();
                            SetBaseState(StateType.Stand); //default stand state
                            m_isRandomMove = true;
                            RandomMovePos();
                            PauseLookAtTarget();
                        }
                    }
                    // 공격 트리거(AttackRadius) 밖에 있으며, 높이값은 같은 평지일 경우
                    else if (IsGround() && IsSamePosOnXAxis())
                    {
                        //정지
                        SetBaseState(StateType.Stand);
                        Locomotion.Stop();
                    }
                    // 공격 트리거(AttackRadius) 밖에 있으며, 높이값은 같지만 평지가 아님
                    else if (IsSamePosOnXAxis())
                    {
                        // Level on x but not on ground: it chases and sets the fail flag, so it
                        // waits for ground before attacking.
                        PursueTarget();
                        PauseLookAtTarget();
                        m_isAttackFail = true;
                    }
                    // 공격 트리거(AttackRadius) 밖이고, 높이값이 다른 케이스
                    else
                    {
                        // Out of range and not level on x: it wanders to a random point computed
                        // toward the target.
                        Locomotion.Stop();
                        m_isRandomMove = true;
                        RandomMovePos();
                        PauseLookAtTarget();
                    }
                } //else, not random move
                    
            } // if(m_isAttackFail)
        }
        else
        {
            // With no target, it only stands.
            SetBaseState(StateType.Stand); //default stand state
        } // if(Owner.Target != null)
    } // UpdateAI()

    /// <summary>
    /// Moves toward the target's x at the enemy's base MoveSpeed. On equal x it keeps the current
    /// direction.
    /// </summary>
    void PursueTarget()
    {
        Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;

        if (Owner.Target.Center.position.x < Owner.Center.position.x)
        {
            Locomotion.Move(MSDirection.Left);
        }
        else if (Owner.Center.position.x < Owner.Target.Center.position.x)
        {
            Locomotion.Move(MSDirection.Right);
        }
        else
        {
            Locomotion.Move(Owner.CurDirection);
        }

        SetBaseState(StateType.Move);
    } // PursueTarget

    /// <summary>
    /// Picks m_randomMovePos from distance bands: within melee range, within AttackRadius, and
    /// beyond it. A null target uses a separate branch.
    /// </summary>
    void RandomMovePos()
    {
        m_randomMovePos = Owner.Center.position;
        float tFindRange = 0;

        //Owner가 찾지못해서 길잃었을때
        if (null == Owner.Target)
        {
            // The int overload excludes the maximum, so an AttackRadius of 350 gives 0 to 349. The
            // offset is applied against the current Locomotion direction.
            tFindRange = UnityEngine.Random.Range(0, (int)EnemyData.Info.AttackRadius);
            if(Locomotion.GetDirection() == MSDirection.Left)
            {
                m_randomMovePos.x = m_randomMovePos.x + tFindRange;
            }
            else
            {
                m_randomMovePos.x = m_randomMovePos.x - tFindRange;
            }
        }
        else
        {
            //Range이내에 있을경우 shake
            if(m_meleeWeapon != null && Vector3.Distance(Owner.Center.position, Owner.Target.Center.position) <= m_meleeWeapon.Property.AttackRadius)
            {
                // Inside melee range the destination is the current position, so no offset is
                // added.
                m_randomMovePos = Owner.Center.position;
            }
            else if (Vector3.Distance(Owner.Center.position, Owner.Target.Center.position) <= EnemyData.Info.AttackRadius)
            {
                float tDistance = Mathf.Abs(Vector3.Distance(Owner.Center.position, Owner.Target.Center.position));
                // Nearer targets give larger retreats. With AttackRadius 400 at distance 100:
                // ratio 0.75, max 0.75*400*1.5 = 450, so the retreat is 99 to 450. At distance 380
                // the max of 30 is raised to 100, giving 99 to 100.
                float tRatio = 1f - (tDistance / EnemyData.Info.AttackRadius);

                // calcurate max range
                float tMaxRange = tRatio * EnemyData.Info.AttackRadius * 1.5f;

                if (tMaxRange < 100)
                    tMaxRange = 100;

                //+-100이상 2 size이내
                tFindRange = UnityEngine.Random.Range(99, tMaxRange);

                // The offset moves away from the target: a target to the left increases x.
                if (Owner.Target.Center.position.x < Owner.Center.position.x)
                {
                    m_randomMovePos.x = m_randomMovePos.x + tFindRange;
                }
                else
                {
                    m_randomMovePos.x = m_randomMovePos.x - tFindRange;
                }
            }
            //Range벗어나면 가까이 랜덤이동
            else
            {
                float tTotDistance = Mathf.Abs(Vector3.Distance(Owner.Center.position, Owner.Target.Center.position));
                // Moves toward the target by at least the overshoot past AttackRadius. For
                // example, at distance 600 with radius 400, the step is a float between 200 and
                // 590, which leaves 10 to 400 units when both differ only in x.
                tFindRange = Mathf.Abs(tTotDistance - EnemyData.Info.AttackRadius);

                tFindRange = UnityEngine.Random.Range(tFindRange, tTotDistance - 10);   //10값은 최소 idle을발생
                if (Owner.Target.Center.position.x < Owner.Center.position.x)
                {
                    m_randomMovePos.x = m_randomMovePos.x - tFindRange;
                }
                else
                {
                    m_randomMovePos.x = m_randomMovePos.x + tFindRange;
                }

                //fast move //캐릭터가 사거리 근접이면 바로! 이동한다
                if (m_meleeWeapon != null && Vector3.Distance(m_randomMovePos, Owner.Target.Center.position) <= m_meleeWeapon.Property.AttackRadius)
                {
                    m_isFastMove = true;
                }
            }
        } // if(null == Owner.Target)
    } // RandomMovePos

    //Pursue check
    bool checkPursueMovePos()
    {
        // ray dir
        Vector3 tRayDir = Vector3.left;
        if (Locomotion.GetDirection() == MSDirection.Right)
        {
            tRayDir = Vector3.right;
        }

        float tSpeed = EnemyData.Info.MoveSpeed;

        Ray tRay = new Ray(Owner.Center.position, tRayDir);
        RaycastHit tHitInfo;
        // A ray from the center along the movement direction, as long as CharacterHeight, tests
        // only the SectorBlock layer.
        if (Physics.Raycast(tRay.origin, tRay.direction, out tHitInfo, Locomotion.CharacterHeight, 1 << LayerMask.NameToLayer("SectorBlock")) == true)
        {
            // When the ray hits a CameraBlock-tagged collider, the destination is mirrored through
            // the owner's x and the walk restarts that way. For example, at x 100 moving left
            // toward 40, the new destination becomes 160. It reports not arrived.
            if(tHitInfo.collider.CompareTag("CameraBlock"))
            {
                // cal rPos
                if(Locomotion.GetDirection() == MSDirection.Left)
                {
                    m_randomMovePos.x = Owner.Center.position.x + (Owner.Center.position.x - m_randomMovePos.x);
                }
                else if(Locomotion.GetDirection() == MSDirection.Right)
                {
                    m_randomMovePos.x = Owner.Center.position.x - (m_randomMovePos.x - Owner.Center.position.x);
                }

                PursueRandomMoveDir();
                return false;
            }
        }

        // Arrival means the owner has passed the destination in the travel direction. The
        // comparison is strict, so standing exactly on it does not count.
        if (Locomotion.GetDirection() == MSDirection.Left)
        {
            if ((Owner.Center.position.x) < (m_randomMovePos.x))
            {
                return true;
            }
        }

        if (Locomotion.GetDirection() == MSDirection.Right)
        {
            if ((Owner.Center.position.x) > (m_randomMovePos.x))
            {
                return true;
            }
        }

        return false;


    } // checkPursueMovePos

    /// <summary>
    /// Clears the fast-move flag, forces the ranged weapon active and melee inactive, then walks
    /// toward m_randomMovePos at base speed and updates facing. On equal x it keeps the current
    /// direction.
    /// </summary>
    void PursueRandomMoveDir()
    {
        float tSpeed = EnemyData.Info.MoveSpeed;

        // 일정 거리 이상 떨어져 있는 상태에서 만난 경우인지 판별
        if (m_isFastMove)
        {
            m_isFastMove = false;
        }
        
        m_rangedWeapon.gameObject.SetActive(true);

        if(m_meleeWeapon != null)
            m_meleeWeapon.gameObject.SetActive(false);

        // 캐릭터 방향
        if (m_randomMovePos.x < Owner.Center.position.x)
        {
            Locomotion.Move(MSDirection.Left, tSpeed);
            MSEnemyController.UpdateDirection(Owner, MSDirection.Left);
        }
        else if (Owner.Center.position.x < m_randomMovePos.x)
        {
            Locomotion.Move(MSDirection.Right, tSpeed);
            MSEnemyController.UpdateDirection(Owner, MSDirection.Right);
        }
        else
        {
            Locomotion.Move(Owner.CurDirection, tSpeed);
            MSEnemyController.UpdateDirection(Owner, Owner.CurDirection);
        }

        SetBaseState(StateType.Move); 
    } // PursueRandomMoveDir

    //return true if nearly enough to target x
    bool IsSamePosOnXAxis()
    {
        // Inclusive band of CharacterRadius around the owner. For example, with the owner at 100
        // and radius 20, a target at 120 counts and one at 121 does not.
        if ((Owner.Center.position.x - Locomotion.CharacterRadius <= Owner.Target.Center.position.x) &&
            (Owner.Target.Center.position.x <= Owner.Center.position.x + Locomotion.CharacterRadius))
        {
            return true;
        }

        return false;
    } // IsSamePosOnXAxis

    void CacheWeapons()
    {
        // A ranged check takes precedence, and AttackType 2 marks melee. A later match overwrites
        // an earlier one, and weapons matching neither are ignored.
        MSWeapon[] tWeapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
        for (int i = 0; i < tWeapons.Length; ++i)
        {
            if (MSUtil.IsRangedWeapon(tWeapons[i]))
            {
                m_rangedWeapon = tWeapons[i];
            }
            else if (tWeapons[i].Property.AttackType == 2)
			{
                m_meleeWeapon = tWeapons[i];
			}
        }
    } // CacheWeapons
} // end of SmartController class
