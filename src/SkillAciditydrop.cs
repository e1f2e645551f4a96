/*
 * Runs a timed acid-drop skill once OnSetInfo activates it. Awake registers Shot and
 * ShowBackgroundEffect on two GAlarm objects and leaves them stopped. OnSetInfo precomputes the
 * bullet positions, restarts both alarms, spawns the bubble effects, schedules despawn and turns
 * on the ripple post-effect. Update then advances both alarms with Time.time. Shot spawns one
 * bullet per call until ShotCount is reached. Each background effect takes the next slot of a
 * random layout that is rebuilt whenever every slot has been used. OnDisable turns the ripple off
 * again.
 */
using UnityEngine;
/// <summary>
/// 드랍의 가장 상위
/// </summary>
public class SkillAciditydrop : SkillInterface
{
	GAlarm mShotAlarm = new GAlarm();
	GAlarm mEffectAlarm = new GAlarm();
	
	int _currentShot = 0;
	int _currentEffect = 0;
	int ShotCount = 7;
	Vector3 _startShotPosition = Vector3.zero;
	public string BackgroundEffectName;
	public string BubbleEffectName;
	PP_Ripple _ripple;
	PP_FoggyScreen _foggy;
	FromCameraPositionUtil _camUtil;
	/// <summary>
	/// Background-effect slots along the top of the view, with z alternating between -10 and 10,
	/// indexed by _currentEffect.
	/// </summary>
	Vector3[] _rendamShotPositions;
	/// <summary>
	/// Bullet spawn points, one per shot, indexed by _currentShot.
	/// </summary>
	Vector3[] _attackShotPositions;
	/// <summary>
	/// Returns the position of the most recently spawned bullet or bubble, so a positioning call
	/// that receives this component sees the current spawn point.
	/// </summary>
	public override Vector3 StartPosition
	{
		get
		{
			return _startShotPosition;
		}
	}

	void Awake()
	{
		GameObject mainCam = GameObject.FindGameObjectWithTag("MainCamera");
		if( mainCam == null )
		{
			GLog.LogError("not found main camera");
			return;		
		}
		_ripple = mainCam.GetComponent<PP_Ripple>();
		_foggy = mainCam.GetComponent<PP_FoggyScreen>();
		_camUtil = mainCam.GetComponent<FromCameraPositionUtil>();
		// The shot alarm takes 0.05f and the effect alarm takes 1.5f, and both are stopped
		// immediately. Only OnSetInfo starts them.
		mShotAlarm.SetAlarm( new GAlarm.GoalEventDelegate(Shot), 0.05f, 0.0f );
		mEffectAlarm.SetAlarm( new GAlarm.GoalEventDelegate(ShowBackgroundEffect), 1.5f, 0.0f );
		mEffectAlarm.Stop = true;
		mShotAlarm.Stop = true;
		
	}
	
	/// <summary>
	/// SourceObject와 skill에서 발사 방향,목표방향을 받아와서 생성
	/// </summary>
	protected override void OnSetInfo( MSSkill skill )
	{
		// bullet 생성
		base.OnSetInfo(skill);
		// Both alarms are restarted against Time.time on every activation, so a reused pooled
		// object starts a fresh sequence.
		mShotAlarm.Start(1f, Time.time);
		mEffectAlarm.Start(1.5f, Time.time);
		_currentEffect = 0;
		_currentShot = 0;
		ShotCount = skill.Property.FireCount;
		// The arrays are reallocated only when FireCount changes; otherwise they are reused and
		// overwritten.
		if( _attackShotPositions == null || _attackShotPositions.Length != ShotCount )
		{
			_rendamShotPositions = new Vector3[ShotCount];
			_attackShotPositions = new Vector3[ShotCount];
		}
		// The bubble layout uses its own positions, and SetBGEffectPosition(true) below
		// fills _rendamShotPositions with the background layout.
		ShowBubble();
		// Asks for only ShotCount-2 top-row positions. The last two slots are built by hand below.
		// FireCount must be at least 3, or index ShotCount-3 falls outside the array.
		_camUtil.GetHorizontalPositions(-1, FromCameraPositionUtil.EPositionAxis.Top, ShotCount-2, ref _attackShotPositions);
		// Example with FireCount 7: slots 0..4 come from the camera utility. Slot 5 becomes slot 4
		// moved up 100 and slot 6 becomes slot 4 moved down 100.
		Vector3 center = _attackShotPositions[ShotCount-3];
		_attackShotPositions[ShotCount-1] = center;
		_attackShotPositions[ShotCount-1].y -= 100;
		_attackShotPositions[ShotCount-2] = center;
		_attackShotPositions[ShotCount-2].y += 100;
		// The shake runs after slots ShotCount-2 and ShotCount-1 are copied, so they come from
		// slot ShotCount-3's position before shuffling.
		GRandom.ArrayShake(ref _attackShotPositions, ShotCount-2);
		
		// Passing reset=true rebuilds the background layout and zeroes _currentEffect no matter
		// how many slots were used.
		SetBGEffectPosition(true);
		GObjectDespawner despawner = GetComponent<GObjectDespawner>();
		despawner.Despawn(10);
		if( _ripple != null )
		{
			_ripple.On();
		}
	}
	
	private void OnDisable()
	{
		if( _ripple != null )
		{
			_ripple.Off();
		}
	}
	
	private void Update()
	{
		mShotAlarm.Update(Time.time);
		mEffectAlarm.Update(Time.time);
	}
	
	void Shot()
	{
		// When every precomputed position has been used, the alarm stops itself. With ShotCount 7
		// the eighth call only stops it.
		if( _currentShot == ShotCount )
		{
			mShotAlarm.Stop = true;
			return;
		}

		// Set before the bullet is positioned, because SetPosition is given this component and
		// StartPosition returns this field.
		_startShotPosition = _attackShotPositions[_currentShot];
		_currentShot++;
		
		GameObject go = _skill.GenerateSkillBullet( BulletName );
		_skill.SetHitEffect( go );
		GPositionSetter.SetPosition<SkillInterface>(go, this, _startShotPosition, Quaternion.identity);
	}
	/// <summary>
	/// 랜덤 위치에 이펙트 셋팅
	/// </summary>
	void ShowBackgroundEffect()
	{
		// The effect is placed only in the download callback. _currentEffect advances only when
		// GenerateEffect returns an object.
		StartCoroutine( AssetManager.Instance.Down( "Effects/" + BackgroundEffectName, 
		                                           ( object res ) =>
		                                           {
			// Called first so that a fully used layout is rebuilt before indexing. For example,
			// with 7 slots the eighth effect gets a new random layout and uses slot 0.
			SetBGEffectPosition();
			GameObject go = MSObjectGenerator.Instance.GenerateEffect( BackgroundEffectName );
			if( go != null )
			{
				go.transform.localPosition = _rendamShotPositions[_currentEffect];
				
				_currentEffect++;
				Resource.UnloadAsset( "Effects/" + BackgroundEffectName );
			}
		} ));
	}
	
	void ShowBubble()
	{
		StartCoroutine( AssetManager.Instance.Down( "Effects/" + BubbleEffectName, 
		                                           ( object res ) =>
		                                           {
			// One bubble per slot, sized from _rendamShotPositions so it matches ShotCount.
			Vector3[] bubblePositions = new Vector3[_rendamShotPositions.Length];
			_camUtil.GetPositions(-1, FromCameraPositionUtil.EPositionAxis.Center, bubblePositions.Length, 
			                      ref bubblePositions);
			float dir = 1;
			for( int i = 0; i < bubblePositions.Length; i++ )
			{
				GameObject go = MSObjectGenerator.Instance.GenerateEffect( BubbleEffectName );
				if( go != null )
				{
					// dir starts at 1, so bubbles get z = -10, 10, -10, … in turn.
					dir = (dir>0) ? -10 : 10;
					bubblePositions[i].z = dir;
					// Integer Random.Range excludes its maximum, so the upward offset is 0–499 and
					// OffsetY below is -50–49.
					bubblePositions[i].y += Random.Range( 0, 500 );
					_startShotPosition = bubblePositions[i];
					go.GetComponent<TriggerEffect>().OffsetY = Random.Range( -50, 50 );
					GPositionSetter.SetPosition<SkillInterface>(go, this, _startShotPosition, Quaternion.identity);
				}
			}
			Resource.UnloadAsset( "Effects/" + BubbleEffectName );
		} ));
	}
	
	void SetBGEffectPosition(bool reset=false)
	{
		// Rebuilds when every slot is used or when forced. Otherwise the current layout and index
		// are kept.
		if(_currentEffect == _rendamShotPositions.Length || reset)
		{
			_currentEffect = 0;
			// Uses the same alternating z pattern as ShowBubble, starting at -10.
			_camUtil.GetRandomHorizontalPositions(-1, FromCameraPositionUtil.EPositionAxis.Top, _rendamShotPositions.Length,
                      ref _rendamShotPositions, 0);
			float dir = 1;
			for( int i = 0; i < _rendamShotPositions.Length; i++ )
			{
				dir = (dir>0) ? -10 : 10;
				_rendamShotPositions[i].z = dir;
			}
		}
	}
}
