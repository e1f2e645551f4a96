/*
 * Caches the MSEnemyData component on the same object when the component starts.
 */
using UnityEngine;

public class MiddleBossHpAppear : MonoBehaviour {

	private MSEnemyData emData;



	void Start (){
		emData = transform.GetComponent<MSEnemyData> ();
	}
}
