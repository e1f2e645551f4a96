/*
 * Scrolls paired background layers horizontally in a wrapping loop and can slow them to a stop.
 * Start caches transforms and computes each layer's speed change per second as Speed / StopTime.
 * Once StopCan is set, each layer not yet stopped changes speed by that rate every physics step
 * until it reaches StopSpeed.
 */
using UnityEngine;

public class WaveModeManager : MonoBehaviour {
	
	public static WaveModeManager _instance;
	
	[System.Serializable]
	public class MoveBackgorund
	{
		public GameObject ob1;
		public GameObject ob2;
		public float Speed;
		public float StopSpeed;
		public float height;
		
		public Transform tras1;
		public Transform tras2;
		
		public float WSize;
		
		public float ReduceSpeed;
		public bool StopNo =false;
	}
	public MoveBackgorund[] Background;
	
	public float StopTime;
	public bool StopCan;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		
		for(int i = 0; i < Background.Length; i++ )
	 	{
			Background[i].tras1 = Background[i].ob1.transform;
	 		Background[i].tras2 = Background[i].ob2.transform;
			
			// Example: Speed -10 and StopTime 2 give ReduceSpeed -5, so each 0.02 s step raises
			// Speed by 0.1 toward StopSpeed.
			Background[i].ReduceSpeed = Background[i].Speed / StopTime;
	 	}
	}
	
	void FixedUpdate () {
		
		for(int i = 0; i < Background.Length; i++ )
		{
			if(StopCan == true && Background[i].StopNo ==false){
				
				// Reaching StopSpeed pins the speed and flags the layer; the break ends the loop,
				// so this and later layers do not move in that step.
				if(Background[i].Speed >= Background[i].StopSpeed){
						Background[i].Speed = Background[i].StopSpeed;
					Background[i].StopNo = true;
					break;
				}
				
				float LessSpeed = Background[i].ReduceSpeed * Time.fixedDeltaTime;
				Background[i].Speed -= LessSpeed;
				StopTime += LessSpeed;
			}
			
			
			Background[i].tras1.transform.Translate( Background[i].Speed *  Time.fixedDeltaTime,0,0 );
			Background[i].tras2.transform.Translate( Background[i].Speed *  Time.fixedDeltaTime,0,0 );
			
		 	// A copy at or past -WSize moves forward 2 × WSize, keeping its overshoot: WSize 20
		 	// and x -20.3 give 19.7.
		 	if(Background[i].tras1.transform.position.x <= -Background[i].WSize){
		 		Background[i].tras1.transform.position = new Vector3(Background[i].tras1.transform.position.x + 2f * Background[i].WSize, Background[i].tras1.transform.position.y, Background[i].tras1.transform.position.z);
				
		 	} 
		 	if(Background[i].tras2.transform.position.x <= -Background[i].WSize){
		 		Background[i].tras2.transform.position = new Vector3(Background[i].tras2.transform.position.x + 2f * Background[i].WSize, Background[i].tras2.transform.position.y, Background[i].tras2.transform.position.z);
				
		 	} 
		}
	}
	
	public void SpeedStop(){
	}
	
}
