/*
 * Shakes every model of a unit sideways for a short time using HOTween. Awake builds shared tween
 * parameters whose step completion pauses all tweens, and the data-load broadcast collects the
 * unit's models as targets. Shake starts one tween per target, but only when no earlier shake is
 * still running. Stop restores each target's saved local position and discards its tween.
 */
using UnityEngine;
using Holoville.HOTween.Core;

public class UnitShake : MonoBehaviour 
{
	/// <summary>
	/// Stored in an array of structs, so fields are written through m_targets[i] directly; a copied
	/// element would not keep the changes.
	/// </summary>
	struct Target
	{
		public Transform trans;
		public Holoville.HOTween.Tweener shakeTweener;
		public Vector3 originLocalPosition;
	};
	
	private MSUnitObject  unit;
	private Target[] m_targets;
	private float time = 0.2f;
	private float range = 10.0f;
	public bool IsShaking
	{
		get
		{
			// Judged from the first target only.
			return m_targets != null && m_targets.Length > 0 && m_targets[0].shakeTweener != null && !m_targets[0].shakeTweener.isPaused;
		}
	}

	private Holoville.HOTween.TweenParms m_shakeTweenParam;

	protected void Awake()
	{
		CreateDefaultShake();
	}

	/// <summary>
	/// Collects targets from the unit's model list. Until it runs, Shake and Stop do nothing.
	/// </summary>
	private void Broadcast_InitializeAfterDataLoad()
	{
		unit = gameObject.GetComponent<MSUnitObject>();
		SetUpTargets();
	}
		
	/// <summary>
	/// Inside this class, Time names this property, not Unity's Time class. Shake reads it as the
	/// tween duration.
	/// </summary>
	public float Time
	{
		get { return time; }
		set 
		{ 
			time = value; 
		}
	}

	public float Range
	{
		get { return range; }
		set 
		{ 
			range = value; 
		}
	}
	
	private void SetUpTargets()
	{
		if (unit == null)
		{
			return;
		}

		SkeletonAnimation[] components = unit.ModelList.ToArray();
		if (components != null)
		{
			m_targets = new Target[components.Length];
			for (int i = 0; i < m_targets.Length; ++i)
			{
				m_targets[i].trans = components[i].gameObject.transform;
			}
		}
		else
		{
			ParticleSystem[] particles = unit.GetComponentsInChildren<ParticleSystem>();
			if (particles != null)
			{
				m_targets = new Target[particles.Length];
				for (int i = 0; i < m_targets.Length; ++i)
				{
					m_targets[i].trans = particles[i].transform;
				}
			}
		}
	}
	
	private void CreateDefaultShake()
	{
		m_shakeTweenParam = new Holoville.HOTween.TweenParms();
		Vector3 pos = gameObject.transform.position;
		// Built at Awake with the default range of 10; Shake later overwrites the position for
		// each target.
		pos.x += Range;
		// AutoKill is off, so finished tweens stay alive and can be paused and checked.
		m_shakeTweenParam.Prop("position", pos).AutoKill(false);
		
		m_shakeTweenParam.OnStepComplete(OnFinishShake);
	}

	private void OnFinishShake()
	{
		Pause();
	}
	
	public void Shake()
	{
		// A shake that is already running is not restarted.
		if (!IsComplete())
		{
			return;
		}

		if (m_targets != null)
		{
			for (int i = 0; i < m_targets.Length; ++i)
			{
				Vector3 pos = m_targets[i].trans.position;
				pos.x += Range;
				m_shakeTweenParam.Prop("position", pos);

				// Saved before the tween starts, so Stop can put the target back.
				m_targets[i].originLocalPosition = m_targets[i].trans.localPosition;
				if (m_targets[i].shakeTweener != null)
				{
					m_targets[i].shakeTweener.Kill();
				}
				m_targets[i].shakeTweener = Holoville.HOTween.HOTween.Shake(m_targets[i].trans, Time, m_shakeTweenParam, 0.1f, 0.12f);
			}
		}
	}

	private void Pause()
	{
		if (m_targets != null)
		{
			for (int i = 0; i < m_targets.Length; ++i)
			{
				m_targets[i].shakeTweener.Pause();
			}
		}
	}
	
	public void Stop()
	{
		if (m_targets != null)
		{
			for (int i = 0; i < m_targets.Length; ++i)
			{
				if (m_targets[i].shakeTweener != null)
				{
					m_targets[i].trans.localPosition = m_targets[i].originLocalPosition;
					m_targets[i].shakeTweener.Kill();
					m_targets[i].shakeTweener = null;
				}
			}
		}
	}

	/// <summary>
	/// True when no target has a tween that is both unfinished and unpaused, including when there
	/// are no targets.
	/// </summary>
	public bool IsComplete()
	{
		if (m_targets != null)
		{
			for (int i = 0; i < m_targets.Length; ++i)
			{
				if (m_targets[i].shakeTweener != null
				    && !m_targets[i].shakeTweener.isComplete 
				    && !m_targets[i].shakeTweener.isPaused)
				{
					return false;
				}
			}
		}

		return true;
	}
}
