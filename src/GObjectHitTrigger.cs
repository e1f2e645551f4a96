/*
 * Base for hit objects: OnSetInfo copies attack data from an IGObjectHitTriggerInfo into fields
 * that subclasses pass to ActionDamage.Hit. The first OnEnable collects the GTriggerAction
 * components on the object, and subclasses detect contacts and call ExecuteTriggerAction or
 * DoAction to run them. When _hitDelayTime is positive, OnSetInfo disables the own collider. After
 * the delay, EnableCollider spawns a separate bullet that inherits the remaining lifetime and box
 * shape and forwards its contacts to OnTriggerMeaasge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(GObjectDespawner))]
public class GObjectHitTrigger : MonoBehaviour
{
	/// <summary>
	/// Tags that subclasses reject even when they are in _targetHitTags.
	/// </summary>
	[SerializeField]
	[EnumFlagsAttribute]
	protected EObjectHitTags _excludeHitTags;
	/// <summary>固定有效的碰撞点.</summary>
	[EnumFlagsAttribute]
	[SerializeField]
	protected EObjectHitTags _fixedHitTags;
	/// <summary>延时多少秒后爆炸,用于地裂斩.</summary>
	[SerializeField]
	protected float _hitDelayTime = 0f;
	
	protected EWeaponAttackTypes _weaponType;
	/// <summary>攻击结束,武器死亡动作.</summary>
	protected string _weaponDieSkeleton;
	/// <summary>武器死亡攻击动作.</summary>
	protected string _weaponDieAni;
	/// <summary>武器死亡播放的粒子特效.</summary>
	protected string _weaponDieEffect;
	/// <summary>有效的撞击对象,用于控制碰撞层级.</summary>
	[EnumFlagsAttribute]
	[SerializeField]
	protected EObjectTags _targetTags;
	/// <summary>武器撞击对象的标记.</summary>
	[SerializeField]
	protected EObjectTags _sourceTargetTags;
	/// <summary>有效的撞击对象,特别指在敌我碰撞发生撞击.</summary>
	[SerializeField]
	protected bool _isBulletCollision = false;


	/// <summary>
	/// Replaced on every OnSetInfo with TargetTags.ConvertHitTags(), just as _targetTags is
	/// replaced by the incoming tags.
	/// </summary>
	[SerializeField]
	[EnumFlagsAttribute]
	protected EObjectHitTags _targetHitTags;
	protected int _damage = 0;

	protected float _criticalDamagePercent = 0f;
	protected int _minDamagePercent = 0;
	protected int _maxDamagePercent = 0;
	protected int _debuffStatus = 0;	// 状态解除的话 乘以-1

	protected int _msObjectType = 0;

	protected int _attackerLevel;	// 当前使用者的等级

	protected float _fireRate;	// 武器的攻击速率 	
	protected int _weaponDamageCorrect;	// 武器伤害修正
	protected int _skillPower = 0;	// 技能威力
	protected int _criticalChance;	// 暴击率
	protected int _reducePercent;	// 减伤率

	protected GObjectDespawner _despawner;
	/// <summary>
	/// Floor of the shooter at OnSetInfo; subclasses skip targets on any other floor.
	/// </summary>
	protected int _currentFloor;

	/// <summary>
	/// Time of the last OnSetInfo, used by EnableCollider to work out how much lifetime is left.
	/// </summary>
	private float _startTime;

	private IGBaseicState _sourceObject;
	/// <summary>子弹是否可以被攻击.</summary>
	[SerializeField]
	protected bool _isAttack = true;
	/// <summary>触发元素后是否消失.</summary>
	[SerializeField]
	protected bool _isDespawn = true;

	protected List<GTriggerAction> _defaultTriggerActions = new List<GTriggerAction>();
	/// <summary>
	/// Limits the GetComponents scan to the first enable, so pooled objects do not rescan when
	/// re-enabled.
	/// </summary>
	private bool _actionsLookedUp;

	public bool IsDelayHit
	{
		get
		{
			// Any delay above this tolerance turns on delayed-hit mode; the default 0 does not.
			return _hitDelayTime > 0.000001f;
		}
	}

	public IGBaseicState SourceObject
	{
		get {return _sourceObject; }
	}
	public EWeaponAttackTypes WeaponType
	{
		get { return _weaponType; }
	}
	public string WeaponDieSkeleton
	{
		get { return _weaponDieSkeleton; }
	}
	public string WeaponDieAni
	{
		get { return _weaponDieAni; }
	}
	public string WeaponDieEffect
	{
		get { return _weaponDieEffect; }
	}
	public EObjectTags SourceTargetTags
	{
		get { return _sourceTargetTags; }
	}
	public bool IsDespawn
	{
		get { return _isDespawn; }
	}
	public GObjectDespawner Despawner
	{
		get { return _despawner; }
	}
	void OnEnable()
	{
		if (_despawner == null)
			_despawner = GetComponent<GObjectDespawner>();
		// Merged with actions that AddTriggerAction registered from their Awake before this.
		if( !_actionsLookedUp )
		{
			_actionsLookedUp = true;
			foreach (GTriggerAction action in GetComponents<GTriggerAction>())
				AddTriggerAction(action);
		}
	}

	public void AddTriggerAction( GTriggerAction action )
	{
		// Duplicates are ignored, so an action registered both by itself and by the OnEnable scan
		// runs once per call.
		if(_defaultTriggerActions.Contains(action) == false)
			_defaultTriggerActions.Add(action);
	}

	/// <summary>在这初始化基本信息.</summary>
	protected virtual void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		_startTime = Time.time;

		_sourceObject = info.SourceObject;

		_weaponDieSkeleton = info.WeaponDieSkeleton;
		_weaponDieAni = info.WeaponDieAni;
		_weaponDieEffect = info.WeaponDieEffect;

		_weaponType = info.AttackType;

		_targetTags = info.TargetTags;
		_sourceTargetTags = info.SourceTargetTags;

		_damage = info.Damage;

		_criticalDamagePercent = info.CriticalDamagePercent;
		_minDamagePercent = info.MinDamagePercent;
		_maxDamagePercent = info.MaxDamagePercent;

		_targetHitTags = info.TargetTags.ConvertHitTags();
		_currentFloor = info.CurrentFloor;

		_debuffStatus = info.DebuffStatus;

		_msObjectType = info.MSObjectType;

		_attackerLevel = info.AttackerLevel;

		_fireRate = info.FireRate;
		_weaponDamageCorrect = info.WeaponDamageCorrect;
		_skillPower = info.SkillPower;
		_reducePercent = info.ReducePercent;
		_criticalChance = info.Critical;

		if (IsDelayHit)
		{
			// Needs a Collider on this object; EnableCollider does not turn it back on but spawns
			// a bullet that does the hitting instead.
			GetComponent<Collider>().enabled = false;
			StartCoroutine(EnableCollider());
		}
    }

	public void ExecuteTriggerAction( Collider other, IGBaseicState targetState, bool executeCheck )
	{
		EObjectHitTags tag = _targetHitTags.ConvertTag( other.tag );

		// With a target, actions run only while it accepts hits; without one, as for ground or
		// bullet clashes, they always run.
		if(targetState != null)
		{
			if(targetState.EnableHit && _defaultTriggerActions != null)
			{
				DoAction(other.transform, tag, executeCheck);
			}
		}
		else
		{
			DoAction(other.transform, tag, executeCheck);
		}
	}

	protected void DoAction(Transform other)
	{
		// Runs each action that has not fired yet, ignoring Tags; hitters that set PreDespawnEvent
		// call it at despawn so leftover actions fire once.
		foreach (GTriggerAction action in _defaultTriggerActions)
		{
			if (!action.IsExecuted)
				action.DoAction(other);
		}
	}
	protected void DoAction(Transform other, EObjectHitTags tag, bool executeCheck)
	{
		foreach (GTriggerAction action in _defaultTriggerActions)
		{
			// With executeCheck true, only unexecuted actions whose Tags include tag run. For
			// example, an action tagged only for ground skips an enemy hit and can still fire
			// later through the unfiltered overload. With executeCheck false, every action runs,
			// even one already executed.
			if (executeCheck && !action.IsExecuted)
			{ 
				if(action.Tags.HasValue(tag))
					action.DoAction(other);
			}
			else if(!executeCheck)
			{
				action.DoAction(other);
			}
		}
	}
	/// <summary>
	/// Empty here; it receives contacts forwarded from the delayed-hit bullet, so only subclasses
	/// that override it react to them.
	/// </summary>
	protected virtual void OnTriggerMeaasge(Collider other)
	{ 
	}

	IEnumerator EnableCollider()
	{
		yield return new WaitForSeconds(_hitDelayTime);
		GameObject go = MSObjectGenerator.Instance.GenerateBullet("Bullet_DelayAreaAttack");
		// If no bullet is spawned, the coroutine ends with this object's collider still off.
		if (go == null)
			yield break;
		go.transform.position = transform.position;

		GObjectAutoDespawner thisDespawn = GetComponent<GObjectAutoDespawner>();
		if (thisDespawn != null)
		{
			GObjectAutoDespawner despawn = go.GetComponent<GObjectAutoDespawner>();
			if (despawn != null)
			{
				// Remaining lifetime: with DespawTime 3, OnSetInfo at 1.0 s and now 2.5 s, the new
				// bullet gets 1.5 s; a negative result is raised to 0.1 s.
				despawn.DespawTime = thisDespawn.DespawTime - (Time.time - _startTime);
				if (despawn.DespawTime < 0f)
					despawn.DespawTime = 0.1f;
				// The timer started on enable with the old lifetime; start it again with the new one.
				despawn.StopAllCoroutines();
				despawn.Despawn(despawn.DespawTime);
			}
		}


		// 使用box 中属性赋予新表饿box
		BoxCollider thisBox = GetComponent<BoxCollider>();
		if (thisBox != null)
		{
			BoxCollider box = go.GetComponent<BoxCollider>();
			if (box != null)
			{
				box.center = thisBox.center;
				box.size = thisBox.size;
			}
		}

		DelayHitTriggerMessge message = go.GetComponent<DelayHitTriggerMessge>();
		// From here on the spawned bullet's contacts run this object's OnTriggerMeaasge.
		message.TriggerMeaasge = OnTriggerMeaasge;
	}

	public int Damage
	{
		get { return _damage; }
	}
}
