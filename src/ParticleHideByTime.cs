/*
 * Deactivates the object PlayTime seconds after its first Update following enable, stopping a
 * playing ParticlePlayer first; a PlayTime of zero or less turns this off.
 */
using UnityEngine;

public class ParticleHideByTime : ParticleAutoHide {
	
	private ParticlePlayer _player;
	private float startTime = -1.0f;
	
	public float PlayTime;
	
	void Awake()
	{
		_player = GetComponent<ParticlePlayer>();
	}
	
	void OnEnable()
	{
		startTime = -1.0f;	
	}
	
	void OnDisable()
	{
		startTime = -1.0f;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(startTime < 0)
			startTime = Time.time;
		
		if(PlayTime > 0 &&  Time.time - startTime > PlayTime)
		{
			if(_player != null && _player.IsPlaying)
			{
				_player.Stop();
			}
			gameObject.SetActive(false);
		}
		
	}

}
