/*
 * Holds two helpers. GAlarm is a timer that reads no clock itself: the caller arms it with
 * SetAlarm or Start and passes the current time to Update, which fires a delegate once or
 * repeatedly. GBezier holds pure static curve functions with no shared state.
 */
using UnityEngine;

public class GAlarm
{
	public enum EMode
	{
		Once,
		Repeat
	}
	
	public delegate void GoalEventDelegate();
	
    private float mStartTime = 0;
	private float mGoalTime = 0;
	private GoalEventDelegate mGoalEvent = null;

	private bool mStop = false;
	private EMode mMode = EMode.Repeat;
	
	
	public float GoalTime
	{
		get { return mGoalTime; }
		set { mGoalTime = value; }
	}
	
	public float StartTime
	{
		get { return mStartTime; }
		// Setting StartTime also clears Stop, which re-arms an alarm that a Once run has halted.
		set { mStop = false; mStartTime = value; }
	}
	
	public GoalEventDelegate GoalEvent
	{
		get { return mGoalEvent; }
		set { mGoalEvent = value; }
	}
	
	public EMode Mode
	{
		get { return mMode; }
		set { mMode = value; }
	}

	public bool Stop
	{
		get { return mStop; }
		set { mStop = value; }
	}
	
	public void SetAlarm(GoalEventDelegate goalEventFunc, float goalTime, float startTime)
	{
		mGoalEvent = goalEventFunc;
		mGoalTime = goalTime;
		mStartTime = startTime;
	}

	/// <summary>
	/// Unlike Start and the StartTime setter, this leaves Stop untouched, so a halted alarm stays
	/// halted.
	/// </summary>
	public void SetAlarm(float goalTime, float startTime)
	{
		mGoalTime = goalTime;
		mStartTime = startTime;
	}
	
	public void Start(float goalTime, float startTime)
	{
	    SetAlarm(goalTime, startTime);
		mStop = false;
	}

	public void Update(float time)
	{
		if(mStop == true)
			return;
		
		// Fires only when strictly more than GoalTime has passed. With StartTime 2 and GoalTime 3
		// it fires at 5.5 but not at 5, and Repeat then counts again from 5.5.
		if(time - mStartTime > mGoalTime)
		{
			if(mMode == EMode.Repeat)
			{
				mStartTime = time;
			}
			else
			{
				mStop = true;
			}
		    
			// The state changes before the callback runs, so a handler that calls Start to re-arm
			// a Once alarm is not undone afterwards.
			if(mGoalEvent != null)
				mGoalEvent();
		}
	}
}

/// 베지어 커브 수식.
public class GBezier
{
	
	// a1 : start position
	// a2 : end position
	// c1 : tangent vector
	// c2 : tangent vector
	// t : percentage
	//B(t) = ((1 - t)^3) · P0 + 3 · ((1 - t)^2) · t · P1 + 3 · (1 - t) · (t^2) · P2 + (t^3) · P3
	public static Vector3 CubicBezier(Vector3 a1, Vector3 a2, Vector3 c1, Vector3 c2, float t)
	{
		float cx1 = c1.x;
		float cy1 = c1.y;
		int cz1 = (int)c1.z;
		
		float cx2 = c2.x;
		float cy2 = c2.y;
		int cz2 = (int)c2.z;
		
		float ax1 = a1.x;
		float ay1 = a1.y;
		int az1 = (int)a1.z;
		
		float ax2 = a2.x;
		float ay2 = a2.y;
		int az2 = (int)a2.z;

		Vector3 b = new Vector3();
		
		// Expanded power form of the formula above, with P0 = a1, P1 = c1, P2 = c2 and P3 = a2. t
		// = 0 gives a1 and t = 1 gives a2. Example: a1 (0,0), c1 (0,4), c2 (4,4) and a2 (4,0) at t
		// = 0.5 give (2,3).
		b.x = Mathf.Pow(t, 3) * (ax2 + (3 * (cx1 - cx2)) - ax1) + 3 * Mathf.Pow(t, 2) * (ax1 - (2 * cx1) + cx2) + 3 * t * (cx1 - ax1) + ax1;
		b.y = Mathf.Pow(t, 3) * (ay2 + (3 * (cy1 - cy2)) - ay1) + 3 * Mathf.Pow(t, 2) * (ay1 - (2 * cy1) + cy2) + 3 * t * (cy1 - ay1) + ay1;
		b.z = Mathf.Pow(t, 3) * (az2 + (3 * (cz1 - cz2)) - az1) + 3 * Mathf.Pow(t, 2) * (az1 - (2 * cz1) + cz2) + 3 * t * (cz1 - az1) + az1;
		
		return b;

	}// CubicBezier().

	public static Vector3 CubicBezier2D(Vector3 a1, Vector3 a2, Vector3 c1, Vector3 c2, float t)
	{
		float cx1 = c1.x;
		float cy1 = c1.y;
		
		float cx2 = c2.x;
		float cy2 = c2.y;
		
		float ax1 = a1.x;
		float ay1 = a1.y;
		
		float ax2 = a2.x;
		float ay2 = a2.y;
		
		Vector3 b = new Vector3();
		
		b.x = Mathf.Pow(t, 3) * (ax2 + (3 * (cx1 - cx2)) - ax1) + 3 * Mathf.Pow(t, 2) * (ax1 - (2 * cx1) + cx2) + 3 * t * (cx1 - ax1) + ax1;
		b.y = Mathf.Pow(t, 3) * (ay2 + (3 * (cy1 - cy2)) - ay1) + 3 * Mathf.Pow(t, 2) * (ay1 - (2 * cy1) + cy2) + 3 * t * (cy1 - ay1) + ay1;
		// Same x and y curve as CubicBezier, with z always 0.
		b.z = 0;
		
		return b;
	}
	
	
	// 선에 nonuniform을 건다,
	// 포물선을 만드는 베지어.
	// yn = y0 - H * (n/(N-1)-1)^2
	public static Vector3 CubicBezier1D(Vector3 a1, Vector3 a2, Vector3 c1, Vector3 c2, float t)
	{
		float cx1 = c1.x;
		float cy1 = c1.y;
		
		float cx2 = c2.x;
		float cy2 = c2.y;
		
		float ax1 = a1.x;
		float ay1 = a1.y;
		
		float ax2 = a2.x;
		float ay2 = a2.y;
		
		float H = 1000; // 베지어의 최고 각도.
		Vector3 b = new Vector3();
        // y is the peak height. b.y is a parabola through (0, ay1) and (x1 + x2, ay2) that peaks
        // at y when t = x1, so t runs from 0 to x1 + x2 rather than 0 to 1. Example: ay1 = ay2 = 0
        // and cy2 - cy1 = 250 give y = 250 and x1 = x2 = 0.5, so t = 0.5 hits the peak midway in
        // x. If y is below either endpoint, Sqrt returns NaN.
        float y = (cy2 - cy1 + Mathf.Max(ay1, ay2)); // 베지어의 기본 각도..
		
		// cx1 - x1 = cx2 - x2;
		float x1 = Mathf.Sqrt((y - ay1) / H);
        float x2 = Mathf.Sqrt((y - ay2) / H);
		
		b.x = t / (x1 + x2) * (ax2 - ax1) + ax1;
		b.y = y - H * (x1 - t) * (x1 - t);
		b.z = 0;
        
		return b;
	}// CubicBezier().
}
