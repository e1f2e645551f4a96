/*
 * Plays and stops an effect made of particle systems, legacy Animations, trail renderers and Spine
 * skeletons as one unit. Awake collects them and records each trail's widths. Play restarts
 * everything and Stop silences it, with enable and disable calling them. IsPlaying reflects the
 * last Play or Stop call and is what ParticleAutoHide polls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParticlePlayer : MonoBehaviour
{
	/// <summary>
	/// When set, Play makes particle systems loop, and Stop ends their looping instead of stopping
	/// them outright.
	/// </summary>
	public bool IsParticleLoop;
	
	public List<ParticleSystem> Particles;
	public List<Animation> Animations;
	private List<SkeletonAnimation> _skeletonAni;
	private TrailsInfo[] _trails;
	
	/// <summary>
	/// Turn this off to keep OnEnable from playing automatically; Stop still runs on disable.
	/// </summary>
	private bool isPlayOnEnable = true;

	public bool IsPlayOnEnable {
		get {
			return isPlayOnEnable;
		}
		set {
			isPlayOnEnable = value;
		}
	}
	
	private struct TrailsInfo
	{
		public TrailRenderer Trail;
		public float StartWidth;
		public float EndWidth;
	}

	/// <summary>
	/// Starts true, so IsPlaying reads true before any Play call.
	/// </summary>
	private bool _isPlaying = true;
	
	public bool IsPlaying
	{
		get
		{
			return _isPlaying;
		}
	}
	

	private void Awake()
	{
		
		if(Particles == null || Particles.Count <= 0)
			Particles = MSUtil.FindComponentsInChildrenAndParent<ParticleSystem>(gameObject, false);
		
		// Unlike Particles, Animations is always replaced by this search, so any inspector values
		// are discarded.
		Animations = MSUtil.FindComponentsInChildrenAndParent<Animation>(gameObject, false);
		
		List<TrailRenderer> trails = MSUtil.FindComponentsInChildrenAndParent<TrailRenderer>(gameObject, false);
		if(trails != null && trails.Count > 0)
		{
			// Widths are saved because Stop sets them to zero and Play restores them.
			_trails = new TrailsInfo[trails.Count];
			for(int i = 0; i < trails.Count; i++)
			{
				_trails[i].Trail = trails[i];
				_trails[i].StartWidth = trails[i].startWidth;
				_trails[i].EndWidth = trails[i].endWidth;
			}
		}
		
		_skeletonAni = MSUtil.FindComponentsInChildrenAndParent<SkeletonAnimation>(gameObject, false);
		if(_skeletonAni != null)
		{
			foreach(SkeletonAnimation ske in _skeletonAni)
			{
				ske.Update();
			}
		}
	}
	
	private void OnEnable()
	{
		if(IsPlayOnEnable)
			Play();
	}
	
	private void OnDisable()
	{
		Stop();
	}

	public void Play()
	{
		_isPlaying = true;
		
		if(Particles != null)
		{
			foreach(ParticleSystem particle in Particles)
			{
				if(particle)
				{
					// Rewinds the system and clears old particles so that a replay starts fresh.
					particle.time = 0;
					particle.Emit(0);
					particle.Clear(true);
					particle.enableEmission = true;
					particle.Play(true);
					
					if(IsParticleLoop)
						particle.loop = true;
				}
			}
		}
		
		
		if(Animations != null)
		{
			foreach(Animation ani in Animations)
			{
				ani.Play(PlayMode.StopAll);
			}
		}
		
		// Trail widths come back only after 0.1 s, so for that moment after Play they stay at the
		// zero width Stop left.
		StartCoroutine(TrailsEnumerator());
		
		
		if(_skeletonAni != null)
		{
			foreach(SkeletonAnimation ske in _skeletonAni)
			{
				// Skeletons with no animation name are reinitialized. Named ones have their mesh
				// shown and their animation set on track 0 with their own loop setting.
				if(string.IsNullOrEmpty(ske._animationName))
				{
					ske.Initialize();
				}
				else
				{
					MeshRenderer mr = ske.GetComponent<MeshRenderer>();
					
					if(mr != null)
						mr.enabled = true;
					
					if(ske.state != null)
						ske.state.SetAnimation(0, ske._animationName, ske.loop);
				}
			}
		}
	}
	
	private IEnumerator TrailsEnumerator()
	{
		yield return new WaitForSeconds(0.1F);
		
		if(_trails != null)
		{
			// TrailsInfo is a struct copied on each iteration, but Trail is a renderer reference,
			// so the widths land on the real renderer.
			foreach(TrailsInfo ani in _trails)
			{
				ani.Trail.startWidth = ani.StartWidth;
				ani.Trail.endWidth = ani.EndWidth;
			}
		}
	}
	
	public void Stop()
	{
		_isPlaying = false;
		
		if(Particles != null)
		{
			foreach(ParticleSystem particle in Particles)
			{
				if(particle!=null)
				{
					// Emission stops and existing particles are cleared at once. Looping systems
					// are then only told to stop looping, while the others are stopped together
					// with their children.
					particle.enableEmission = false;
					particle.Emit(0);
					particle.Clear(true);
					if(IsParticleLoop)
					{
						particle.loop = false;
					}
					else
					{
						particle.Stop(true);
					}
				}
			}
		}

		if(Animations != null)
		{
			foreach(Animation ani in Animations)
			{
				ani.Stop();
			}
		}
		
		if(_trails != null)
		{
			foreach(TrailsInfo ani in _trails)
			{
				ani.Trail.startWidth = 0;
				ani.Trail.endWidth = 0;
			}
		}

		
		if(_skeletonAni != null)
		{
			foreach(SkeletonAnimation ske in _skeletonAni)
			{
				if(string.IsNullOrEmpty(ske._animationName))
				{
					ske.Initialize();
				}
				else
				{
					// Named skeletons are hidden by disabling their renderer; their animation
					// state is left as it is.
					MeshRenderer mr = ske.GetComponent<MeshRenderer>();
					
					if(mr != null)
						mr.enabled = false;
				}

			}
		}
		
		
		
	}

	
}
