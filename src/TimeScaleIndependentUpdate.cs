using UnityEngine;
using System.Collections;

/// <summary>
/// 타임 스케일 무시 기반
/// http://forum.unity3d.com/threads/ignore-timescale-in-update-method.170636/
/// http://forum.unity3d.com/threads/ignore-timescale-in-update-method.170636/#post-1268658
/// 각 재생/효과 스크립트에 부모로 설정할것.
/// </summary>
public class TimeScaleIndependentUpdate : MonoBehaviour 
{
	/// <summary>
	/// Real seconds since the previous Update, unaffected by Time.timeScale.
	/// </summary>
	public float deltaTime {get;private set;}
	protected float previousTimeSinceStartup= 0;
	
	// Use this for initialization
	protected virtual void Awake () 
	{
		// Sets the baseline so the first frame's delta covers only the time since Awake.
		previousTimeSinceStartup = Time.realtimeSinceStartup;
	}

    // Update is called once per frame
    protected virtual void Update()
    {
        // Calculate deltaTime
        float currentTimeSinceStartup = Time.realtimeSinceStartup;
        deltaTime = currentTimeSinceStartup - previousTimeSinceStartup;
        previousTimeSinceStartup = currentTimeSinceStartup;

        // Avoid potential negative delta caused by pause/resume
        if (deltaTime < 0)
            deltaTime = 0;
    }
	
    /// <summary>
    /// Adds deltaTime after each yield, so the wait can overrun by up to one frame.
    /// </summary>
    public IEnumerator TimeScaleIndependentWaitForSeconds(float seconds)
    {
        float elapsedTime = 0;
        while (elapsedTime < seconds)
        {
            yield return null;
            elapsedTime += deltaTime;
        }
    }
}
