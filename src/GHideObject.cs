/*
 * Fades an object out and then despawns it through GObjectDespawner. Hide disables the
 * CharacterController and the MSGameObject, starts the GDuration, and either stops particle
 * looping or records each particle system's _TintColor. Update then lowers the tint alpha and the
 * Spine skeleton alpha by the duration factor and despawns once FactorAuto passes 0.9999.
 * OnDisable restores alpha, tint and looping if the object is disabled while still hiding. Init
 * must run before Hide for any particle systems to be affected.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;

public class GHideObject : MonoBehaviour
{
	#region Variable
	[SerializeField]
	private GDuration						_duration			= new GDuration();
	[SerializeField]
	private bool							_callPaticalStopLoopFunction;

	/// <summary>
	/// Tint colors captured at Hide, indexed in parallel with _particleSystems.
	/// </summary>
	private Color[]							_orignalColors;
	private MSGameObject					_msGameObject;
	private CharacterController 			_controller;
	private GObjectDespawner 				_despawner;
	private List<ParticleSystem>			_particleSystems	= new List<ParticleSystem>();
	private SkeletonAnimation[]				_skeletonAnimations;
	private bool							_isHiding;
	private bool							_isHid;
	#endregion

	public float Duration
	{
		get {
			return _duration.Duration;
		}
		set {
			_duration.Duration						= value;
		}
	}

	public bool IsHid
	{
		get {
			return _isHid;
		}
	}

	public bool IsHiding
	{
		get {
			return _isHiding;
		}
	}

	private void Awake() {
		_msGameObject							= GetComponent<MSGameObject>();
		_controller 							= GetComponent<CharacterController>();
		_despawner 								= GetComponent<GObjectDespawner>();
	}

	public void Init() {
		var ps 									= GetComponentsInChildren<ParticleSystem>(true);
		foreach(var item in ps) {
			// Non-looping systems are skipped in stop-loop mode because they end on their own.
			if(item.loop || !_callPaticalStopLoopFunction) {
				_particleSystems.Add(item);
			}
		}

		if(_particleSystems != null && _particleSystems.Count > 0) {
			_orignalColors							= new Color[_particleSystems.Count];
		}

        _skeletonAnimations                     = GetComponentsInChildren<SkeletonAnimation>(true);
	}

	void OnEnable()
	{
		if(_controller != null) 
		{
			_controller.enabled 					= true;
		}

		if(_msGameObject != null) 
		{
			_msGameObject.enabled 					= true;
		}

		_isHiding 									= false;
		_isHid 										= false;
	}

	void OnDisable() {
		// Restores visuals only if a fade was in progress, so a pooled object reappears opaque and
		// looping.
		if(_isHiding) {
            if (_skeletonAnimations != null) {
                foreach (var item in _skeletonAnimations) {
                    if (item.skeleton != null) {
                        item.skeleton.A = 1f;
                    }
                }
            }

			if(_callPaticalStopLoopFunction) {
				for (int i = 0; i < _particleSystems.Count; i++) {
					var item 						= _particleSystems[i];
					item.loop 						= true;
				}
			} else if(_particleSystems != null) {
				for (int i = 0; i < _particleSystems.Count; i++) {
					var item 						= _particleSystems[i];
					if(item.renderer.material.HasProperty("_TintColor")) {
						item.renderer.material.SetColor("_TintColor", _orignalColors[i]);
					}
				}
			}
		}
	}

	public void HideDirect() {
		_despawner.Despawn();
	}

	public void Hide()
	{
		// Ignores repeat calls while a fade is running, and calls on inactive objects.
		if(_isHiding || !this.gameObject.activeSelf)
			return;
		_isHiding 									= true;
		if(_controller != null) 
		{
			_controller.enabled 					= false;
		}

		if(_msGameObject != null) 
		{
			_msGameObject.enabled 					= false;
		}

		// Restarts the timer that Update reads Factor and FactorAuto from.
		_duration.Start(_duration.Duration);

		if(_callPaticalStopLoopFunction) {
			for (int i = 0; i < _particleSystems.Count; i++) {
				var item 							= _particleSystems[i];
				item.loop 							= false;
			}
		}  else if(_particleSystems != null) {
			for (int i = 0; i < _particleSystems.Count; i++) {
				var item 							= _particleSystems[i];
				if(item.renderer.material.HasProperty("_TintColor")) {
					_orignalColors[i]				= item.renderer.material.GetColor("_TintColor");
				}
			}
		}
	}

	private void Update()
	{
		if(_isHiding){
			if(!_callPaticalStopLoopFunction && _particleSystems != null) {
				for (int i = 0; i < _particleSystems.Count; i++) {
					var item 						= _particleSystems[i];
					if(item.renderer.material.HasProperty("_TintColor")) {
						var destColor 				= _orignalColors[i];
						// Alpha scales linearly down from the captured value. Example: an original
						// alpha of 0.8 at Factor 0.25 becomes 0.8 - 0.2 = 0.6.
						destColor.a 				= _orignalColors[i].a - _duration.Factor * _orignalColors[i].a;
						item.renderer.material.SetColor("_TintColor", destColor);
					}
					}
			}

            if (_skeletonAnimations != null) {
                foreach (var item in _skeletonAnimations) {
                    if(item.skeleton != null) {
                        item.skeleton.A         = 1f - _duration.Factor;
                    }
                }
            }

			// Despawns once the timer is effectively complete, and _isHid reports that to callers.
			if(_duration.FactorAuto > 0.9999f && gameObject.activeSelf)
			{
				_isHid 								= true;
				_despawner.Despawn();
			}
		}
	}
}
