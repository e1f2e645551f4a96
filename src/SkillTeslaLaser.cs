/*
 * Hovers a laser emitter 200 units above the skill's start and waits DelayTrace seconds.
 * GGameObjectTracer then chases the first target found within 700 units, and a bullet fires every
 * FireRate seconds once the tracer has arrived. Update searches again whenever there is no target
 * state or the target can no longer be hit, and the emitter hides after KeepAttackTime. With
 * OnceTargetAttak set, a search after any shot hides it at once, and shots are spread at random up
 * to 50 units left or right.
 */
using UnityEngine;
using System.Collections;

public class SkillTeslaLaser : SkillInterface {
	public float DelayTrace = 1.5f;
	public float FireRate = 2.0f;
    public float DelayAttackTime = -1;
	public bool OnceTargetAttak = false;

    private GGameObjectTracer _tracer = null;
	private IGBaseicState _targetState = null;

	private float _fireTime = 0.0f;
	private bool _enableAttack = false;
	private bool _isFire;


    /// <summary>
    /// Caches the tracer, then generates one bullet and returns it at once, deactivated or
    /// despawned to the MSBullet pool by the same IsDisableDespawn test.
    /// </summary>
    void Awake()
    {
        _tracer = GetComponent<GGameObjectTracer>();

        //8-21 뿌리는 총알 생성/ 이펙트 문제있음 삭제
        GameObject bullet = MSObjectGenerator.Instance.GenerateBullet(BulletName);
        if (bullet.GetComponent<GObjectAutoDespawner>() && bullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
        {
            bullet.SetActive(false);
        }
        else
        {
            SpawnManager.Despawn(EPoolTypes.MSBullet, bullet.transform);
        }
    }

    /// <summary>
    /// Clears the target and attack flags and starts the KeepAttackTime hide timer. It also copies
    /// the skill speed to the tracer and lifts the emitter 200 units above the start.
    /// </summary>
    protected override void OnSetInfo(MSSkill skill) {
        base.OnSetInfo(skill);
		_targetState = null;
		_enableAttack = false;
		_isFire = false;
		GHideObject hide = GetComponent<GHideObject>();
		if (hide != null) {
			hide.Init();
		}
		StartCoroutine(HideObject(_skill.KeepAttackTime));

		_tracer.Speed = _skill.Speed;
		Vector3 worldPos = skill.StartPosition;
		worldPos.y += 200;
		transform.position = worldPos; 

		StartCoroutine(StartTrace(DelayTrace));
    }

	IEnumerator StartTrace(float delayTrace = 0) {
		if (delayTrace > 0.00001f) {
			yield return new WaitForSeconds(delayTrace);
		}

		DoStartTrace();
	}

	/// <summary>
	/// With no targets, the tracer keeps its old target and _targetState stays null, so Update
	/// calls this again each frame until one appears. _fireTime starts here, so the first shot
	/// comes at least FireRate seconds after tracing begins.
	/// </summary>
	private void DoStartTrace() {
		if (_isFire && OnceTargetAttak == true) {
			StartCoroutine(HideObject(0.0f));
			return;
		}

		var targets = _skill.SearchTarget(700);
        if (targets.Count > 0)
        {
            _tracer.Target = targets[0].MainTransform;
            _targetState = targets[0].MainTransform.GetInterfaceInParent<IGBaseicState>();
        }      

		_enableAttack = true;
		_fireTime = Time.time;
	}

    void Update() {
		if (_enableAttack) {
			if (_targetState == null || _targetState.EnableHit == false) {
				DoStartTrace();
			}
        	else if (_tracer.IsArrived && Time.time - _fireTime > FireRate) {
            	Fire();
				_isFire = true;
			}
		}
    }

    void Fire()
    {
		_fireTime = Time.time;

		GameObject bullet = _skill.GenerateSkillBullet(BulletName);

		Vector3 worldPos = transform.position;
		if(OnceTargetAttak)
			worldPos.x = Random.Range(worldPos.x - 50, worldPos.x + 50);

        GPositionSetter.SetPosition(bullet, this, worldPos, Quaternion.identity);
    }

	/// <summary>
	/// Stops attacks and clears the tracer target before hiding, so Update does nothing more.
	/// </summary>
	IEnumerator HideObject(float time) {
		yield return new WaitForSeconds(time);
		_enableAttack = false;
		_tracer.Target = null;
		GHideObject hide = GetComponent<GHideObject>();
		if (hide != null) {
			hide.Hide();
		}
	}

}
