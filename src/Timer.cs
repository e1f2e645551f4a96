/*
 * Countdown clock shown as MM:SS. Duration is set in minutes and stored as seconds in EndTimeSec.
 * While timeStop is false each frame adds elapsed time, and the label is redrawn only when the
 * whole second changes. At the end it shows "00:00" and broadcasts "OnTimeOver" when a mission
 * manager exists and the mission has not failed; at 30 seconds left the label turns red and plays
 * its scale tween.
 */
using UnityEngine;
using System.Text;
using System.Diagnostics;

public class Timer : MonoBehaviour{
	public static Timer _instance;
	public UILabel TimerLabel;
	public UISprite TimerBackground;
	public UISprite TimerBackgroundClock;
	public GameObject ClockAlpha;
	
	public float EndTime;
	private float EndTimeSec;
	private float hasTime;//경과시간
	
	public float warningActionTime = 120f;// 경고음으로 바뀌기 시작할 시간
	
	int Min;
	int Sec;
	float mSec;
	string MinS;
	string SecS;
	string mSecS;	
	
	void Start(){
		
		_instance = this;
		
		if( startOnLoad )
		{
			EndTimeSec = EndTime * 60;
			// With startOnLoad, the inspector's EndTime is used and counting begins one second
			// later.
			Invoke("TimeStart", 1f); }
		
		labelScale = TimerLabel.GetComponent<TweenScale>();
		if( labelScale != null ) labelScale.enabled = false;
		
	}
	
	void OnEnable( )
	{
		GMessenger<UIPopupMissionAlarm.State>.AddListener( "EndGame", GMessenger_OnEndGame );
	}
	
	void OnDisable( )
	{
		TimeStop( );
		GMessenger<UIPopupMissionAlarm.State>.RemoveListener( "EndGame", GMessenger_OnEndGame );
	}
	
	void GMessenger_OnEndGame(UIPopupMissionAlarm.State _state )
	{
		switch( _state )
		{
		case UIPopupMissionAlarm.State.Clear:
		case UIPopupMissionAlarm.State.Failed:
			{
				SetUIVisible(false);
			}
			break;
		}
		
	}
	
	#region properties
	/// <summary>
	/// Value in minutes: 1.5 gives EndTimeSec 90.
	/// </summary>
	public float Duration { set { EndTimeSec = ( EndTime = value ) * 60f; } }
	public float TimeElapsed { get { return hasTime; } }
	#endregion
	
	
	
	StringBuilder sb = new StringBuilder(8,8);
	
	public bool timeStop = true;
	public void Update () {
		if(timeStop) return;
		
		UpdateTime();
	}
	
	void UpdateTime(){
		if(timeStop)
			return;
		
		hasTime +=  Time.deltaTime;
		// Work is done once per whole second: hasTime 3.4 then 3.9 both truncate to 3, so the
		// second frame returns here.
		if( (int)hasTime == secondRecord ) return;
		secondRecord = (int) hasTime;		
		
		if(EndTimeSec <= hasTime ){ 
			timeStop = true;
			TimerLabel.text = "00:00";
			// timeStop is set first, so later frames skip this and the event fires once per run.
			if( MissionManager._instance && MissionManager._instance.IsMissionFail() == false ) GMessenger.Broadcast( "OnTimeOver" );
			return;
		}
		
		float timeleft = EndTimeSec - hasTime;
		
		if((int)timeleft == 30f){
			TimerLabel.color = Color.red;	
			if( labelScale != null ){
				labelScale.enabled = true;
				labelScale.PlayForward();
			}
		}
		
		if(TimerLabel){
			// Multiplying by 1/60 gives minutes; 95.7 seconds left yields 1 and 35, drawn as
			// "01:35".
			_minute = (int)(timeleft * 0.0166666666666666666666666666667f);
			_second = (int)(timeleft % 60);
			_fraction = (int)(timeleft * 100 % 100); 
			
			if(_minute<10){
				sb.Append("0");
			}
			sb.Append(_minute.ToString());
			sb.Append(":");
			if(_second<10){
				sb.Append("0");
			}
			sb.Append(_second.ToString());
			TimerLabel.text = sb.ToString();
			// Empties the shared builder for the next redraw.
			sb.Length = 0;
		}
	}
	
	int secondRecord = -1;
	int _minute, _second, _fraction;
	
	[SerializeField] bool startOnLoad;
	
	TweenScale labelScale;
	Stopwatch sw;
	
	public void SetUIVisible( bool _visible )
	{
		TimerLabel.gameObject.SetActive( _visible );
		TimerBackground.gameObject.SetActive( _visible );
		if( TimerBackgroundClock != null )
		{
			TimerBackgroundClock.gameObject.SetActive( _visible );
		}
		if( ClockAlpha != null)
		{
			ClockAlpha.SetActive(_visible);
		}
	}
	
	public void TimeStart(){
		// Only clears the flag; hasTime is not reset, so counting resumes from the elapsed time.
		timeStop = false;	
	}
	
	public void TimeStop(){
		timeStop = true;	
	}
}
