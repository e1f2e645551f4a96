using UnityEngine;

/// <summary>
/// Horizontal scroll with two copies per layer. A copy that passes -WSize on x jumps forward by
/// 2 × WSize, keeping its overshoot, so the pair loops forever.
/// </summary>
public class WaveMap1 : MonoBehaviour {

	[System.Serializable]
	public class MoveBackgorund
	{
		public GameObject ob1;
		public GameObject ob2;
		public float Speed;
		public float height;
		
		public Transform tras1;
		public Transform tras2;
		
		public float WSize;
	}
	public MoveBackgorund[] Background;

	// Use this for initialization
	void Start () {
			
		 	for(int i = 0; i < Background.Length; i++ )
		 	{
				Background[i].tras1 = Background[i].ob1.transform;
		 		Background[i].tras2 = Background[i].ob2.transform;
		 	}
	}
	
	void FixedUpdate () {
		for(int i = 0; i < Background.Length; i++ )
		{
			// Moves in local space by Speed per physics step; a negative Speed is needed to reach
			// the wrap check on the left.
			Background[i].tras1.transform.Translate( Background[i].Speed *  Time.fixedDeltaTime,0,0 );
			Background[i].tras2.transform.Translate( Background[i].Speed *  Time.fixedDeltaTime,0,0 );
			
		 	if(Background[i].tras1.transform.position.x <= -Background[i].WSize){
		 		Background[i].tras1.transform.position = new Vector3(Background[i].tras1.transform.position.x + 2f * Background[i].WSize, Background[i].tras1.transform.position.y, Background[i].tras1.transform.position.z);
				
		 	} 
		 	if(Background[i].tras2.transform.position.x <= -Background[i].WSize){
		 		Background[i].tras2.transform.position = new Vector3(Background[i].tras2.transform.position.x + 2f * Background[i].WSize, Background[i].tras2.transform.position.y, Background[i].tras2.transform.position.z);
				
		 	} 
		}
	}
}
