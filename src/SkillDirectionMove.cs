/*
 * Parents itself to the skill's start transform at a facing-dependent offset and drives the
 * owner's Locomotion along its current direction for maxMoveTime seconds. Speed ramps from
 * m_minSpeed to m_maxSpeed along moveSpeedCurve; when the time runs out the locomotion is stopped
 * and the object despawns.
 */
using UnityEngine;

public class SkillDirectionMove : SkillInterface
{
	public AnimationCurve moveSpeedCurve =  new AnimationCurve(new Keyframe(0.0f,0.0f), new Keyframe(1.0f, 1.0f));
	public bool _checkRotation;
	public Vector3 Offset;
	public float maxMoveTime;
	public float m_minSpeed;
	public float m_maxSpeed;	
	
	private bool isDie;
	private float beginMoveTime;
	private Transform sourceTransform;
	private Locomotion _locomotion;
	
	private GObjectDespawner _despawner;
	void Awake()
	{
	
	}
	void OnEnable() {
		if(_despawner==null){
			_despawner=GetComponent<GObjectDespawner>();
		}
	}
	
	void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		transform.parent = skill.StartTrans;
		Vector3 position = new Vector3();
		position.z = 0.0f;
		if(_checkRotation)
		{
	        // Facing right (rotation y above 0) mirrors the x offset when _checkRotation is set; z
	        // is flipped by facing regardless.
	        if(skill.StartRotation.y > 0.0f)
	            position.x -= Offset.x;
	        else
	            position.x += Offset.x;
		}else
		{
			position.x += Offset.x;
		}
		
        position.y += Offset.y;
	
		if(skill.StartRotation.y > 0.0f)
			position.z += Offset.z;
		else
			position.z -= Offset.z;
			
		transform.localPosition = position;
		isDie = false;
		beginMoveTime = Time.time;
		sourceTransform = skill.State.Owner.transform;
		_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(sourceTransform.gameObject);
	}
	
	protected virtual void FixedUpdate()
	{		
		// Nothing moves when the owner has no Locomotion in its hierarchy, or after the move has
		// stopped.
		if(_locomotion == null || isDie)
			return;
		
		if(Time.time - beginMoveTime > maxMoveTime)
		{
			isDie = true;
			_locomotion.Stop();
			if(_despawner!=null)
				_despawner.Despawn();
			return;
		}
		
		float rate = Mathf.Abs((Time.time - beginMoveTime) / maxMoveTime);
		if(rate>1.0f)
			rate = 1.0f;
		
		rate = moveSpeedCurve.Evaluate(rate);
		
		// With min 100, max 300 and a curve value of 0.5, speed is 100 + 200 × 0.5 = 200.
		float targetMoveSpeed = m_minSpeed + (m_maxSpeed - m_minSpeed) * rate;
		
		if(targetMoveSpeed > m_maxSpeed)
			targetMoveSpeed = m_maxSpeed;
		
		_locomotion.Move(_locomotion.GetDirection(), targetMoveSpeed, null, 1);
	}
	
}
