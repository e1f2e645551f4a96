/*
 * Acts as a weapon on a character. When enabled it clears its passive bullet state and can reload
 * its weapon data from the hero, slug or enemy table. A coroutine then waits for an owning state
 * in the parents, derives target tags from it and runs InitWeapon. Fire spawns a bullet through
 * the object generator, places it with the weapon as its info source, and adds sound, fire effect
 * and hit effect. SetAutoLook builds the search condition that EnableAttack and the AttackRadius
 * setter later use, and the properties hand weapon data, owner stats and damage to bullets through
 * the implemented interfaces.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class MSWeapon : MonoBehaviour, IGSetPositionInfo, IGTargetInfo, IGDircetionMoveInfo, IGTargetMoveInfo, IGObjectTriggerInfo, IGObjectHitTriggerInfo, IGKeepAttack, IGAreaAttackInfo {
	[SerializeField]
	[EnumFlags]
	private EObjectTags _autoInitProperty;

	[SerializeField]
	private MSWeaponInfo _property;
	
	[SerializeField]
	[EnumFlags]
	private EObjectTags _targetTags;

	[SerializeField]
	private EObjectTags _sourceTargetTags;

	[SerializeField]
	private bool _isKeepDefaultAngle;

	protected Transform _cachedTrans;
	[HideInInspector]

	protected IGBaseicState _state;

	public WeaponReloadIcon HUD;
	
	protected MSDirection _currentDirection;
	
	protected Vector3 _startPosition = Vector3.zero;
	protected Quaternion _startRotation = Quaternion.identity;
	protected Transform _targetTrans = null;
	protected Vector3 _targetPosition = Vector3.zero;
	
	protected bool _isEnableFire = true;

	//무기 풀링을 위해 InstanceHero와 AddEnemy, AddUnique에서 각각 분리된 SpawnManager에서 따로 무기를 관리함
	//무기를 끄고 킬때 생성은 SpawnManager에서 해야되기 때문에 예외케이스 처리가 따로 필요하다
	public bool isSpawnManager = true;	
	private int _msObjectType;
	
	private	float	_attackRadius;

	private GSearchConditionDistance _searchCondition;

	private	bool	isSearchTarget = false;
	private	bool	isPassiveBullet = false;
	private	string	passiveBulletName = string.Empty;
	
	public	bool	IsInit
	{
		get	{
			// True only after the Init coroutine has found an owning state. It stays false if the
			// search gave up.
			return null != _state;
		}
	}
	
	public MSWeaponInfo Property 
	{
		get { return _property; }
		set
		{
			_property = value;
			// Assigning null keeps the previous FireRate and attack radius.
			if( _property == null)
			{
				return ;
			}
			FireRate = _property.FireRate;
			_attackRadius = _property.AttackRadius;
		}	
	}

	public	float	DamageRadius
	{
		get	{
			return _property.DamageRadius;
		}
	}
	
	public	float	AttackRadius
	{
		get	{
			return _attackRadius;
		}
		set	{
			_attackRadius = value;
		
			// Keeps an existing search condition in step, so a changed radius applies to later
			// searches without rebuilding the condition.
			if ( null != _searchCondition )
			{
				_searchCondition.SearchDistance = _attackRadius;
			}
		}
	}	
   	
	public  bool    IsSearchTarget
	{
		get { return isSearchTarget; }
		set { isSearchTarget = value; }
	}

	public	bool	IsPassiveBullet
	{
		get { return isPassiveBullet; }
		set { isPassiveBullet = value; }
	}

	public float FireRate { get; set; }
	
	public  float ReloadTime { get { return _property.reloadTime; } }
	public  int Magazine { get { return _property.Magazine; } }
	
	
	
	public  float BulletSpeed { get { return _property.BulletSpeed; } }
	
	public int MinDamagePercent { get { return _property.MinDamage; } }
	public int MaxDamagePercent { get { return _property.MaxDamage; } }
	public float CriticalDamagePercent { get { return _property.CriticalDamage; } }

	public int SkillPower { get { return 0; } }
	public int DebuffStatus { get { return _property.DebuffStatus; } }

	public	int				MSObjectType { get { return _msObjectType; } set { _msObjectType = value; } }
	
	public int AttackerLevel
	{
		get
		{
			if(_state != null)
			{
				return _state.Level;
			}
			return 1;
		}
	}
	
	public int	ReducePercent
	{
	  get	{
		    // Without an owner state or its data, both ReducePercent and Critical fall back to 0.
		    if( _state != null && _state.Owner.GameObjectData != null )
		    {
				return _state.Owner.GameObjectData.ReducePercent;
			}

			return 0;
		}
	}

	public int	Critical
	{
	  get	{
		    if( _state != null && _state.Owner.GameObjectData != null )
		    {
				return _state.Owner.GameObjectData.Critical ;
			}
			
			return 0;
		}
	}
	
	// 개별 무기 조정 값
	public int WeaponDamageCorrect { get { return _property.DamageCorrect; } }
	public int WeaponDamage { get { return 0; } }
	/// <summary>
	/// ObscuredInt from the anti-cheat library keeps the stored value encoded in memory, and
	/// OwnerDamage converts it back on read.
	/// </summary>
	private ObscuredInt _ownerDamage = 0;
	
	public	int	OwnerDamage { get { return (int)_ownerDamage ; } set { _ownerDamage = value; } }

	public float MinAttackRadius { get { return _property.MinAttackRadius; } }

	public virtual Transform TargetingTransform { get { return null; } }

	protected virtual Vector3 FireEffectPosition {
		get {
			return _weaponPosition;
		}

	}
	
	public virtual  bool    IsReloading { get { return false; } }
    
    public bool IsEnableFire { get { return _isEnableFire; } }
	
	public	string	BulletName { 
			get { 
				// A passive bullet name replaces the weapon data's bullet only while passive mode
				// is on and the name is not empty.
				if ( isPassiveBullet && false == string.IsNullOrEmpty( passiveBulletName ) )
					return passiveBulletName; 
					
				return _property.BulletName; 
			} 
		}
	
	private float _revisionDepth = 10f;
	public Vector3 _weaponPosition = Vector3.zero;
	
	public	void	OpenPassiveBullet(string _bulletName , bool _isSearchTarget)
	{
		passiveBulletName = _bulletName;
		isSearchTarget = _isSearchTarget;
		isPassiveBullet = true;
	}
	
	public	void	ClosePassiveBullet()
	{
		passiveBulletName = string.Empty;	
		isPassiveBullet = false;
		isSearchTarget = false;
	}

	private void Awake()
	{
		_cachedTrans = transform;	
		isPassiveBullet = false;
		passiveBulletName = string.Empty;
	}

	protected virtual void OnEnable()
	{
		ClosePassiveBullet();
		// Resets per-use state so a pooled weapon does not carry over the previous passive bullet
		// or owner damage.
		_ownerDamage = 0;

		if (_autoInitProperty != EObjectTags.NULL)
		{
			MSWeaponInfo weaponInfo = null;
			// Hero is checked before Slug, and any other flag set falls to the enemy table. The
			// lookup key is the WeaponIndex of the serialized data, so _property must be assigned
			// before enabling.
			if (_autoInitProperty.HasValue(EObjectTags.Hero))
			{
				weaponInfo = MSHeroWeaponInfoTable.Get(_property.WeaponIndex);
			}

			else if (_autoInitProperty.HasValue(EObjectTags.Slug))
			{
				weaponInfo = MSSlugWeaponInfoTable.Get(_property.WeaponIndex);
			}

			else
			{
				weaponInfo = MSEnemyWeaponInfoTable.Get(_property.WeaponIndex);
			}

			// If the table has no entry, the serialized weapon data stays in use.
			if (weaponInfo != null)
			{
				Property = weaponInfo;
			}
		}

		StartCoroutine(Init());
	}

	private IEnumerator Init() {
		int count = 0;
		IGBaseicState state = null;
		// Searches up to 10 times and yields to the end of the frame after each try. InitWeapon
		// therefore always runs at least one frame after OnEnable, and runs with a null state if
		// nothing was found.
		while (state == null && count < 10) {
			state = GComponentUtil.GetInterfaceInParent<IGBaseicState>(_cachedTrans);
			count++;
			yield return new WaitForEndOfFrame();
		}

		if (state != null) {
			// Target tags are derived from the owner's tag, while the source tags keep the owner's
			// own tag.
			_targetTags = EObjectTagsExtensions.GetTargetTag(state.ObjectTag);
			_sourceTargetTags = state.ObjectTag;
		}

		_state = state;

		InitWeapon();
	}

	protected	virtual	void	InitWeapon()
	{
		if( null == _property ) return;

		// The default angle is only applied to an unrotated weapon. A DefaultAngle of 0 or less
		// leaves it at identity.
		if( false == _isKeepDefaultAngle && _cachedTrans.localRotation == Quaternion.identity ) {
			_cachedTrans.localRotation = (_property.DefaultAngle > 0) ? Quaternion.Euler(new Vector3(0f, 0f, _property.DefaultAngle)) : Quaternion.identity;
		}
		
		// Lets other components on this object finish their setup now that the weapon data and
		// owner are known.
		SendMessage("InitComponent", SendMessageOptions.DontRequireReceiver);	

		SetFollowBone(Property.FirePointName);
		
		if ( null != _state && _state.ObjectTag.HasValue(EObjectTags.Slug) )
		{
			GLog.LogEditor("slug damage {0}", new object[] { Damage });
		}
	}

	protected	void	SetFollowBone(string	boneName)
	{
		GFollowBone lv_follow = GetComponent<GFollowBone>();

		if( null != lv_follow )
		{
			lv_follow.FindBone( boneName );
		}
	}

	public virtual void EnableFire() {
		_isEnableFire = true;  
	}
	
	public virtual void DisableFire() {
		_isEnableFire = false;  
	}
    
	public	virtual	GameObject Fire()
	{
		// Fires from the position refreshed in Update, using the current local rotation.
		return Fire(_weaponPosition, _cachedTrans.localRotation);
	}

	public	virtual	GameObject Fire(Vector3 position)
	{
		return Fire(position , _cachedTrans.localRotation);
	}
	
	public	virtual	GameObject Fire( MSDirection	direction )
	{
		// Recording the direction lets the shake jitter in Fire(Vector3, Quaternion) pick which
		// axis to randomize.
		_currentDirection = direction;
		return Fire(_weaponPosition, MSUtil.GetRotateFromDirection(direction));
	}
	
	public	virtual	Vector3	GetStartPosition()
	{
		return _weaponPosition;

	}

	public	virtual	void Fire(Vector3	position, MSDirection	direction)
	{
		Fire(position, MSUtil.GetRotateFromDirection(direction));
	}
	
	public	virtual	GameObject Fire( Vector3 position, Quaternion rotate )
	{
		GameObject	bullet;
		
		_startPosition = position;
		_startRotation = rotate;
		// The weapon itself is turned to the firing rotation before the bullet is spawned.
		_cachedTrans.localRotation = rotate;

		bullet = MSObjectGenerator.Instance.GenerateBullet( BulletName ) ;
		
		if ( null != bullet )
		{

			Bullet _bullet = bullet.GetComponent<Bullet>();
			if(_bullet != null && _bullet.IsShake)
			{
				// Shaking bullets get a random offset of up to 10 units across the firing line:
				// vertical when firing left or right, horizontal when firing up or down.
				if(_currentDirection == MSDirection.Left || _currentDirection == MSDirection.Right)
				{
					_startPosition.y += Random.Range(-10f, 10f);
				}
				else if(_currentDirection == MSDirection.Down || _currentDirection == MSDirection.Up)
				{
					_startPosition.x += Random.Range(-10f, 10f);
				}
			}

			Vector3  tempvec = _startRotation.eulerAngles;			
			// Adds the parent's world z rotation so the bullet's rotation is in world space. For
			// example, a 30 degree shot under a parent at 180 degrees gives 210. This step assumes
			// the weapon has a parent.
			tempvec.z += this._cachedTrans.parent.rotation.eulerAngles.z;
			
			_startRotation = Quaternion.Euler(tempvec);
			              
			// StartPosition returns the possibly jittered _startPosition, which the fire effect
			// also uses.
			GPositionSetter.SetPosition<MSWeapon>( bullet, this, StartPosition, _startRotation);

			if ( false == string.IsNullOrEmpty(_property.SoundName) )
			{
				MasterAudio.PlaySound( _property.SoundName );
			}

			ShowFireEffect();

			SetHitEffect( bullet );
		}
	  
	  return bullet;
	}
	
	protected virtual void Update()
	{
		UpdateWeaponPosition();
	}
	
	public	void	UpdateWeaponPosition() 
	{
		this._weaponPosition = this._cachedTrans.position;
		// Tests the y component of the world rotation quaternion, not an angle. A positive value
		// pushes the fire point 10 units up in z, otherwise 10 down, so an unrotated weapon gets
		// its z minus 10.
		if(_cachedTrans.rotation.y > 0)
		{
			_weaponPosition.z += this._revisionDepth;
		}
		else
		{
			_weaponPosition.z -= this._revisionDepth;
		}
	}

	private void ShowFireEffect()
	{
		if ( false == string.IsNullOrEmpty(_property.FireEffectName) )
		{
			GameObject	fireEffect ;
			
			fireEffect = MSObjectGenerator.Instance.GenerateEffect( _property.FireEffectName );
			if ( null != fireEffect )
			{
				GComponentUtil.AddComponentIfNotContain<SpinePlayer>(fireEffect);

				fireEffect.SetActive(true);
				GPositionSetter.SetPosition<MSWeapon>( fireEffect, this, _startPosition, _startRotation );

			}
		}
	}

	private void SetHitEffect(GameObject bullet)
	{
		var triggerTargetPositionEffect = bullet.GetComponent<TriggerTargetPositionEffect>();
		// A bullet that already carries a target position effect just gets the hit effect name.
		// Any other bullet gets a TriggerEffect added if it has none.
		if (triggerTargetPositionEffect != null)
		{
			triggerTargetPositionEffect.EffectName = _property.HitEffectName;
		}

		else
		{
			var triggerEffect = GComponentUtil.AddComponentIfNotContain<TriggerEffect>(bullet);
			triggerEffect.EffectName = _property.HitEffectName;
		}
	}
	
	public	virtual void FireTarget(Transform target)
	{
		_targetTrans = target;

		// A null target clears the transform but keeps the last target position.
		if ( null != target ) { 
			_targetPosition = target.position;
		}
	}

	public	virtual void FireTarget(Vector3 target)
	{
		_targetPosition = target;
	}
	
	public	SearchTarget	SetAutoLook()
	{
		if( null == _state ) return null;
		// No automatic target search is set up in PVP or before the owner state is known.
		if(InstanceManager.GetInstance.GameState == GameStateType.GamePVP) return null;
		
		SearchTarget	searchTarget = null;
		IGDirectionChangeProvider dir = null;
		// A 360 degree fire angle searches for the nearest target in every direction within
		// AttackRadius.
		if(Property.FireAngle == 360){
			SearchNearestTarget lv_nearestTarget = GComponentUtil.AddComponentIfNotContain<SearchNearestTarget>( gameObject );
			lv_nearestTarget.SearchCondition.State = _state;
			lv_nearestTarget.SearchCondition.SearchDistance = AttackRadius;
			searchTarget = lv_nearestTarget ;
			this._searchCondition = lv_nearestTarget.SearchCondition;
		}
		else{
			
			GSearchConditionLeftRightAngle lv_leftright = new GSearchConditionLeftRightAngle();
			
			lv_leftright.State = _state;
			lv_leftright.TargetAngle = _property.FireAngle;
			lv_leftright.SearchDistance = AttackRadius;
			lv_leftright.SearchTrans = _state.Owner.Center;
			// The condition is stored in both branches, so EnableAttack and the AttackRadius
			// setter work even when this method returns null.
			this._searchCondition = lv_leftright;
			
			GObjectLookAtDirection lv_dir = GetComponent<GObjectLookAtDirection>();
			
			// 방향이 좌우가 바뀌었을때 바라보는 방향이 바뀌는 기믹에 타겟을 설정해준다.
			if ( null != lv_dir )
			{

				// With a direction-looking component, only direction changes are wired and no
				// SearchTarget is created, so the method returns null.
				dir = GComponentUtil.GetInterfaceInParent< IGDirectionChangeProvider >( transform );
				dir.DirectionProvider.Subscribe(lv_dir);

			}
			else if(_state.ObjectTag == EObjectTags.Slug || _state.ObjectTag == EObjectTags.BlueTeam || _state.ObjectTag == EObjectTags.RedTeam)
			{
				// The tag comparison is exact, so only an owner tagged exactly Slug, BlueTeam or
				// RedTeam gets a nearest-target search limited by the left-right angle condition.
				// Other owners get no search.
				SearchNearestTarget lv_nearestTarget = GComponentUtil.AddComponentIfNotContain<SearchNearestTarget>( gameObject );
				lv_nearestTarget.SearchCondition = lv_leftright;
				
				// 방향이 좌우가 바뀌었을때 바라보는 방향이 바뀌는 기믹에 타겟을 설정해준다.
				dir = GComponentUtil.GetInterfaceInParent< IGDirectionChangeProvider >( transform );
				dir.DirectionProvider.Subscribe( lv_leftright );
				searchTarget = lv_nearestTarget ;
			}
		}

		if ( null != searchTarget )
		{
			// Restricts the search to the tags derived from the owner in Init.
			searchTarget.SearchTag = TargetTags;



			GObjectLookAtTarget lv_setter = GetComponent<GObjectLookAtTarget>();
			if( null != lv_setter )
			{
				lv_setter.SubscribeSearchTarget( searchTarget.SearchTargetProvider );
				// 무기 회전시 방향이 변경되더라도 회전하는 방향은 SearchTargetProvider.DirectionProvider와 다를 수 있다.
				if(dir != null)
					lv_setter.SubscribeDirection(dir.DirectionProvider );
			}

			GBoneLookAtTarget lv_setterBone = GetComponent<GBoneLookAtTarget>();
			if ( null != lv_setterBone )
			{
				lv_setterBone.SubscribeSearchTarget( searchTarget.SearchTargetProvider );
			}

		}

		return searchTarget;
	}

	public	virtual	bool	EnableAttack( GameObject target )
	{
		if( null == target || null == _searchCondition) return false;

		// Uses horizontal distance only. With a MinAttackRadius of 50, a target 30 units away in x
		// is refused even if it is far away in y.
		if ( Mathf.Abs(this.transform.position.x - target.transform.position.x) < this._property.MinAttackRadius )
		{
			return false;
		}

		// A non-null result from Catch means the stored condition accepts the target.
		return _searchCondition.Catch( target , false ) != null;
	}
	
	public	virtual	void HideDefaultEffect( MSDirection dir ) {}

	public virtual void CheckMagzine( bool playSound = true ) { }

	// --- Speed Getter
	public float Speed { get { return _property.BulletSpeed; } }

	// --- StartPosition
	public Vector3 StartPosition { get { return _startPosition; } set { _startPosition = value; } }

	// --- StartRotation
	public Quaternion StartRotation { get { return _startRotation; } set { _startRotation = value; } }

	// --- TargetTrans
	public Transform TargetTrans { get { return _targetTrans; } }

	// --- TargetPosition
	public Vector3 TargetPosition { get { return _targetPosition; } set { _targetPosition = value; } }

	// --- IGKeepAttack
	public int KeepAttackDamage { get { return _property.Damage; } }

	// --- IGTargetInfo
	public EObjectTags TargetTags { get { return _targetTags; } set { _targetTags = value; } }

	public int CurrentFloor { get { return _state == null ? 0 : _state.CurrentFloor; } }

	public IGBaseicState SourceObject { get { return _state; } }

	public EWeaponAttackTypes AttackType { get { return (EWeaponAttackTypes)_property.AttackType; } }

	public string WeaponDieSkeleton { get { return _property.WeaponDieSkeleton; } }
	public string WeaponDieAni { get { return _property.WeaponDieAni; } }
	public string WeaponDieEffect { get { return _property.WeaponDieEffect; } }

	public EObjectTags SourceTargetTags { get { return _sourceTargetTags; } set{ _sourceTargetTags = value; } }

	public int Damage {
		get {
			// Hero, Slug and team owners use only the owner's damage. Any other owner adds
			// OwnerDamage, so 100 plus 20 gives 120. With no owner the result is OwnerDamage
			// alone, since WeaponDamage is 0.
			if (_state != null) {
				if ( _state.ObjectTag.HasValue(EObjectTags.Hero) ) {
					return _state.Damage;
				}
				else if ( _state.ObjectTag.HasValue(EObjectTags.Slug) || _state.ObjectTag.HasValue(EObjectTags.BlueTeam) || _state.ObjectTag.HasValue(EObjectTags.RedTeam) ) {
					return _state.Damage;
				}
				else {
					return WeaponDamage + OwnerDamage + _state.Damage;
				}
			}
			return WeaponDamage + OwnerDamage;
		}
	}

	public int DebuffPercent { get { return _property.DebuffPercent; } }

	public Transform StartTrans { get { return _cachedTrans; } set { _cachedTrans = value; } }

	public float KeepAttackTime { get { return _property.KeepAttackTime; } }

	public int AreaSize { get { return _property.DamageRadius; } }
}
