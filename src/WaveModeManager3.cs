/*
 * Scrolls paired background layers vertically each frame by Speed × deltaTime. When a copy's y
 * reaches -HSize or below it snaps to +HSize with its overshoot dropped, so with HSize 10 a copy
 * at -10.2 restarts at exactly 10.
 */
using UnityEngine;

public class WaveModeManager3 : MonoBehaviour {

	public static WaveModeManager3 _instance;
	
	[System.Serializable]
	public class MoveBackgorund
	{
		public GameObject ob1;
		public GameObject ob2;
		public float Speed;
		public float height;
		
		public Transform tras1;
		public Transform tras2;
		public float HSize;
	}
	public MoveBackgorund[] Background;
	
	// Use this for initialization
	void Start () {
		// Only the last instance to run Start is kept in _instance.
		_instance = this;
		
		for(int i = 0; i < Background.Length; i++ )
	 	{
			Background[i].tras1 = Background[i].ob1.transform;
	 		Background[i].tras2 = Background[i].ob2.transform;
	 	}
	}
	
	// Update is called once per frame
	void Update () {
		
		for(int i = 0; i < Background.Length; i++ )
		{
			Background[i].tras1.transform.Translate( 0, Background[i].Speed * Time.deltaTime, 0 );
			Background[i].tras2.transform.Translate( 0, Background[i].Speed * Time.deltaTime, 0 );
			
		 	if(Background[i].tras1.transform.position.y <= -Background[i].HSize){
		 		Background[i].tras1.transform.position = new Vector3(Background[i].tras1.transform.position.x, Background[i].HSize, Background[i].tras1.transform.position.z);
		 	} 
		 	if(Background[i].tras2.transform.position.y <= -Background[i].HSize){
		 		Background[i].tras2.transform.position = new Vector3(Background[i].tras2.transform.position.x, Background[i].HSize, Background[i].tras2.transform.position.z);
		 	} 
		}
	}
}
