/*
 * Abstract base for components that turn toward a target. It observes an MSDirection provider and
 * a SearchTargetParam provider. Each frame it passes the stored direction and target to the
 * subclass's OnUpdateObserverState, and the Axis setter picks which Euler axis angles are applied
 * to through _rotateInvoke.
 */
using UnityEngine;
using System;

/// <summary>
/// 让对象的旋转角度朝向目标
/// </summary>
public abstract class GLookAtTrget : MonoBehaviour, IGObserver<MSDirection>, IGObserver<SearchTargetParam>
{
	#region Variable
	[SerializeField]
	private Transform 					_targetTrans;
	[SerializeField]
	private bool						_isSettingRotateDefault;
	/// <summary>
	/// The angle-to-rotation function for the chosen axis. It stays null until Axis is set, which
	/// OnEnable does.
	/// </summary>
	protected Func<float, Quaternion>	_rotateInvoke;
	private IDisposable					_unsubscribe;
	protected IDisposable				_directionUnsubscribe;
	protected MSDirection				_direction;
	#endregion

	protected GLookAtTrget(){}

	#region LineInterface
	public EAxis Axis
	{
		get{
			return _axis;
		}
		// Values other than X, Y or Z leave the previous function in place.
		set{
			_axis = value;
			if(_axis == EAxis.X){
				_rotateInvoke = RotationXFromAngle;
			}
			if(_axis == EAxis.Y){
				_rotateInvoke = RotationYFromAngle;
			}
			if(_axis == EAxis.Z){
				_rotateInvoke = RotationZFromAngle;
			}
		}
	}

	public Transform  TargetTrans
	{
		get{
			return _targetTrans;
		}
		// Notifies the subclass at once with only the target filled in. Direction is added by the
		// next Update.
		set{
			_targetTrans							= value;
			OnUpdateObserverState(new SearchTargetParam(){TargetTrans = _targetTrans});
		}
	}
	#endregion

	#region Delegates
	protected virtual void OnEnable() 
	{
		// Reassigns the serialized axis so that _rotateInvoke is rebuilt whenever the component is
		// enabled.
		Axis										= _axis;
	}

	private void Update()
	{
		if(_targetTrans != null){
			OnUpdateObserverState(new SearchTargetParam(){Direction = _direction, TargetTrans = _targetTrans});
		}
		// Runs after the subclass update, so it overrides any rotation that update applied.
		if(_isSettingRotateDefault){
			transform.localRotation					= MSUtil.GetRotateFromDirection(_direction);
		}
	}

	/// <summary>
	/// Releases both subscriptions. Subscribe again after re-enabling to keep receiving updates.
	/// </summary>
	private void OnDisable() 
	{
		if(_unsubscribe != null) {
			_unsubscribe.Dispose();
		}
		if(_directionUnsubscribe != null) {
			_directionUnsubscribe.Dispose();
		}
		_unsubscribe								= null;
		_directionUnsubscribe						= null;
	}

	public abstract void				OnUpdateObserverState(SearchTargetParam observerData);
	public virtual void SubscribeSearchTarget(IGObservable<SearchTargetParam> provider)
	{
		_unsubscribe								= provider.Subscribe(this);
	}

	public virtual void SubscribeDirection(IGObservable<MSDirection> provider)
	{
		_directionUnsubscribe						= provider.Subscribe(this);
	}

	public void OnError(Exception error){}
	public void OnCompleted(){}

	public void OnUpdateObserverState(MSDirection observerData)
	{
		_direction									= observerData;
	}
	#endregion function


	#region private
	private Quaternion RotationZFromAngle(float angle){
		return Quaternion.Euler(new Vector3(0, 0, angle));
	}

	private Quaternion RotationYFromAngle(float angle){
		return Quaternion.Euler(new Vector3(0, angle, 0));
	}

	private Quaternion RotationXFromAngle(float angle){
		return Quaternion.Euler(new Vector3(angle, 0, 0));
	}
	#endregion

	[SerializeField]
	protected EAxis						_axis 									= EAxis.Z;
}
