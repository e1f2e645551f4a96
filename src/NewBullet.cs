/*
 * Base class for pooled bullets. Init stores the firing skill, team and positions, measures the
 * collider, and starts coroutines for an optional start delay and a timed despawn. FixedUpdate
 * despawns the bullet once it is off screen, and subclasses move it while isDelay is false.
 * OnTriggerEnter splits contacts into unit or block hits sent to Battle.HandleSkill, clashes with
 * opposing player bullets, and NPC contacts passed to Battle.ReleaseNPC. Despawn runs once, raises
 * PreDespawnEvent and returns the object to the MSBullet pool.
 */
using UnityEngine;
using System.Collections;
using System;

public class NewBullet : MonoBehaviour
{
    protected BulletManager manager;
    protected ResBullet res;
    protected Skill skill; // 生成子弹的技能
    protected Transform _cachedTrans;

    protected float speed;
    protected bool isDelay; // 是否正处于延时阶段
    protected Vector3 castPos;
    protected Vector3 targetPos;
    protected bool _isHited;
    protected EObjectTags _sourceTargetTags;
    protected int _currentFloor;
    protected int teamID = -1;
    protected bool _isBulletCollision; // 是否处理子弹碰撞
    protected bool _isDespawn;
    protected float height;
    protected float width;
    protected float _startTime;

    public System.Action PreDespawnEvent;

    public ResBullet Res
    {
        get { return res; }
    }

    // 子弹生成的技能
    public Skill Skill
    {
        get { return skill; }
        set { skill = value; }
    }

    public float Speed
    {
        get { return speed; }
        set { speed = value; }
    }

    public float Height
    {
        get { return height; }
    }

    public float Width
    {
        get { return width; }
    }

    public BulletAttackType BulletAttackType
    {
        get { return Res.BulletAttackType; }
    }

    public int TeamID
    {
        get { return teamID; }
        set { teamID = value; }
    }

    public Vector3 CastPos
    {
        get { return castPos; }
        set { castPos = value; }
    }

    public Vector3 TargetPos
    {
        get { return targetPos; }
        set { targetPos = value; }
    }

    public EObjectTags SourceTargetTags
    {
        get { return _sourceTargetTags; }
    }

    public virtual void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        this.manager = manager;
        this.res = res;
        this.skill = skill;
        this.teamID = teamID;
        this.castPos = castPos;
        this.targetPos = targetPos;
        _cachedTrans = transform;

        // These flags are reset on every Init because pooled objects are reused; a leftover
        // _isDespawn would make Despawn do nothing.
        _isDespawn = false;
        _isHited = false;

        _startTime = Time.time;

        InitBulletSize();

        // Delays of 10 ms or less are ignored. Longer ones hold movement until DelayMove clears
        // isDelay, so 500 waits 0.5 s.
        if (Res.DelayTime > 10)
        {
            isDelay = true;
            StartCoroutine(DelayMove());
        }
        else
        {
            isDelay = false;
        }

        if (Res.IsLookAtTarget)
        {
            float r = MSUtil.GetAngle(_cachedTrans.position, targetPos);
            _cachedTrans.localRotation = Quaternion.Euler(new Vector3(0, 0, r));
        }

        // 自动销毁
        if (Res.DestroyTime > 0 && !Res.IsHitDestroy)
        {
            // Timed removal applies only to bullets that are not destroyed on hit; DestroyTime is
            // given in milliseconds.
            StartCoroutine(DelayDespawn());
        }
    }

    protected IEnumerator DelayMove()
    {
        yield return new WaitForSeconds(Res.DelayTime / 1000.0f);
        isDelay = false;
    }

    protected IEnumerator DelayDespawn()
    {
        yield return new WaitForSeconds(Res.DestroyTime / 1000.0f);
        Despawn();
    }

    public void Despawn()
    {
        // Calls after the first return at once, so the event and the pool return each happen once
        // per Init.
        if (_isDespawn)
        {
            return;
        }

        if (PreDespawnEvent != null)
            PreDespawnEvent();
        _isDespawn = true;
        SpawnManager.Despawn(EPoolTypes.MSBullet, transform);
    }

    protected virtual void OnTriggerEnter(Collider other)
    {
        // A hit-destroy bullet reacts to one contact only; other bullets keep reacting to further
        // contacts.
        if (_isHited && Res.IsHitDestroy)
        {
            return;
        }

        var otherTrans = other.transform;
        var parentTrans = otherTrans.parent; // 攻击到对象的父级对象
        // The other collider's tag is mapped into the resource's hit-tag flags, and only matching
        // tags count as targets.
        EObjectHitTags colliderTag = Res.hitTags.ConvertTag(other.tag); // 获取对象Tag对应的Tag值

        // 判断该对象的tag是否是可以检测的
        if (Res.hitTags.HasValue(colliderTag))
        {
            if (parentTrans == null)
            {
                return; // 不存在父级对象
            }

            // The unit is looked for on the parent, then on the grandparent. A null target still
            // goes on to HandleSkill, as with a wall.
            var target = parentTrans.gameObject.GetComponent<MSUnitObject>();
            if (target == null && parentTrans.parent != null)
            {
                target = parentTrans.parent.gameObject.GetComponent<MSUnitObject>();
            }

            if (target != null && skill.Owner.FactionType == target.FactionType)
            {
                return; // 不能打和自己相同的阵营
            }

            _isHited = true;

            // Block status depends on the hit tag alone, not on the target.
            bool isHitBlock = IsHitBlock(target, colliderTag);

            HandleSkill(target, isHitBlock);

            if (Res.IsHitDestroy)
            {
                Despawn();
            }

            // 摄像机震动
            if (Res.NeedShake)
            {
                // The shake falls back to range 0.1 and 0.05 s when the resource values are not
                // positive.
                float range = Res.QuakeRange > 0 ? Res.QuakeRange : 0.1f;
                float durationTime = Res.QuakeTime > 0 ? Res.QuakeTime : 0.05f;
                CameraShake._instance.Shake(CameraShake.Axis.Both, range, durationTime);
            }
        }
        else if (_isBulletCollision)
        {
            // Bullet clashes happen only when both colliders carry the PlayerBullet tag.
            if (gameObject.tag != other.tag || gameObject.tag != "PlayerBullet")
            {
                return; // 只判断同阵营的子弹之间的碰撞
            }

            NewBullet bullet = other.gameObject.GetComponent<NewBullet>();
            if (bullet == null)
            {
                return;
            }
            // 跟自己阵营不同的子弹才触发碰撞
            if (skill.Owner.Unit.gameObject.tag == bullet.Skill.Owner.Unit.gameObject.tag)
            {
                // When the owners' unit tags match, their bullets pass through each other.
                return;
            }

            // 处理子弹碰撞

            _isHited = true;

            if (Res.IsHitDestroy)
            {
                Despawn();
            }

            if (bullet.Res.IsHitDestroy)
            {
                bullet.Despawn();
            }
        }
        else if (other.CompareTag("NPC"))
        {
            if (parentTrans == null)
            {
                return; // 不存在父级对象
            }

            var target = parentTrans.gameObject.GetComponent<NPCObject>();

            // An NPC contact needs an NPC-type target of another faction that has unit info. The
            // bullet despawns only if ReleaseNPC returns true and IsHitDestroy is set.
            if (target != null && target.GetUnitInfo() != null && target.UnitType == UnitType.NPC 
                && skill.Owner.FactionType != target.FactionType)  // 不能打和自己相同的阵营
            {
                var add = Battle.Instance.ReleaseNPC(target);
                if (add && Res.IsHitDestroy)
                {
                    Despawn();
                }
            }
        }
    }

    public void HandleSkill(MSUnitObject target, bool isHitBlock)
    {
        bool isYAngle = true;
        Battle.Instance.HandleSkill(skill.Owner.Unit, target, skill, base.transform.position, base.transform.rotation, Vector3.zero, isYAngle, isHitBlock, width, height);
    }

    private bool IsHitBlock(MSUnitObject target, EObjectHitTags hitTag)
    {
        if (hitTag.HasValue(EObjectHitTags.Ground | EObjectHitTags.BreakableFloor | EObjectHitTags.Lift | EObjectHitTags.Wall | EObjectHitTags.Door))
        {
            return true;
        }

        return false;
    }

    public void TimeOutDespawn()
    {
        // Polls for the same expiry as DelayDespawn. A DestroyTime of 0 never expires, while 2000
        // expires 2 s after Init.
        if (res.DestroyTime != 0 && Time.time - _startTime > res.DestroyTime / 1000.0f)
        {
            Despawn();
        }
    }

    public void OutOfRangeDespawn()
    {
        // Despawns once the straight-line distance from the cast point exceeds the skill's maximum
        // base distance.
        if (Vector3.Distance(transform.position, castPos) > skill.GetBaseDistanceMax())
        {
            Despawn();
        }
    }

    public AnimationCurve[] GetAnimCurve()
    {
        ComplexVariable complexVariable = gameObject.GetComponentInChildren<ComplexVariable>();
        if (complexVariable == null)
        {
            return null;
        }

        if (complexVariable.AnimCurve == null || complexVariable.AnimCurve.Length < 1)
        {
            return null;
        }
        return complexVariable.AnimCurve;
    }

    public void InitBulletSize()
    {
        //子弹自身有BoxCollider
        BoxCollider selfComponent = gameObject.GetComponent<BoxCollider>();
        // The size comes from the bullet's own collider, or else the first one found among its
        // children; without either, width and height keep their earlier values.
        if (selfComponent == null)
        {
            selfComponent = gameObject.GetComponentInChildren<BoxCollider>();
        }

        if (selfComponent != null)
        {
            width = selfComponent.size.x;
            height = selfComponent.size.y;
        }
    }

	protected virtual void FixedUpdate()
	{
		// Subclasses that call base.FixedUpdate inherit this off-screen removal on every physics
		// step.
		if (!MSUtil.IsBulletInScreen(_cachedTrans.position)) {
			Despawn();
			return;
		}
	}
}
