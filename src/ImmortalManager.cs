/*
 * Keeps one persistent Immotal object across scene loads. ImmortalManager instantiates its prefab
 * as a child when no object named Immotal exists, then persists itself and loads scene index 1.
 * Through the static count, each Immotal after the first one woken destroys itself.
 */
using UnityEngine;
using PathologicalGames;

public class Immotal : MonoBehaviour
{
	private int index = 0;

	static int count = 0;

	void Awake()
	{
		index = count;
		count ++;
		if(index == 0)
			DontDestroyOnLoad(this.gameObject);
		else
			Destroy(this.gameObject);
	}
}

public class ImmortalManager : MonoBehaviour 
{
	public GameObject immotal;
	private void Awake()
	{
		GameObject immotal = GameObject.Find ("Immotal");

		if(immotal)
		{
		}
		else
		{
			GameObject gob = Instantiate(this.immotal)as GameObject;
			gob.transform.parent = transform;			
		}
		DontDestroyOnLoad(gameObject);

        Application.LoadLevel (1);
	}

	void Start()
	{
	}
	
	void Update()
	{		
	}
}
