using UnityEngine;

/// <summary>
/// paticle system
/// </summary>
public class TimeScaleIndependentParticleSystem : TimeScaleIndependentUpdate
{
	void OnEnable()
	{
		// Resets the baseline so the first delta after re-enabling excludes the time spent
		// disabled.
		previousTimeSinceStartup = Time.realtimeSinceStartup;
		
		// Restarts the system at time zero.
		particleSystem.Simulate(0);
	}
	
	// Update is called once per frame
	protected override void Update () 
	{
		base.Update();
		
		// Advances by real time without restarting, children included.
		particleSystem.Simulate(deltaTime, true, false);
	}
}
