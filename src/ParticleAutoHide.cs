/*
 * Times a sibling ParticlePlayer: counting from the first frame it reports playing, after
 * particlePlayTime seconds it stops the player, calls ParticlePlayFinishFunc and deactivates the
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleAutoHide : MonoBehaviour {
	private ParticlePlayer player;
	private float startPlayTime = -1.0f;
	private List<ParticleSystem> particles;
	
	[SerializeField]
	private float particlePlayTime = -1.0f;
	
	public delegate void ParticlePlayFinished();
	public ParticlePlayFinished ParticlePlayFinishFunc;
	
	void Awake()
	{
		player = GetComponent<ParticlePlayer>();
		particles = MSUtil.FindComponentsInChildrenAndParent<ParticleSystem>(gameObject, false);
		// The duration is derived from the particle systems only when none was set; if it stays at
		// zero or below, the object never hides itself.
		if(particles != null && particles.Count > 0 && particlePlayTime <= 0)
		{
			particlePlayTime = MSUtil.GetParticleSystemDuration(transform);
		}
	}
	
	void OnEnable()
	{
		// Clearing the start time on enable and disable makes each activation time from scratch.
		// Example: if playing is first seen at 10.0 with a duration of 2, the object hides on the
		// first frame after 12.0.
		startPlayTime = -1.0f;	
		
	}
	
	void OnDisable()
	{
		startPlayTime = -1.0f;		
	}
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(player != null && player.IsPlaying)
		{
			if(startPlayTime < 0)
				startPlayTime = Time.time;
			
			if(particlePlayTime > 0 &&  Time.time - startPlayTime > particlePlayTime)
			{
				player.Stop();
				
				if(ParticlePlayFinishFunc != null)
					ParticlePlayFinishFunc();
				
				gameObject.active = false;
			}
		}
	}
}
