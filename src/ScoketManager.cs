/*
 * Keeps one shared ScoketManager: the first instance to wake becomes it, later ones destroy their
 * own GameObject, and destroying one clears the reference.
 */
using UnityEngine;
using System;

public class ScoketManager : MonoBehaviour {
	
	const string url = "http://test";
	private static ScoketManager instance;
	
	void SocketOpened (object sender, System.EventArgs e){

	}
	
	/// <summary>
	/// Looks for an existing component in the scene before creating a new GameObject to host one.
	/// </summary>
	public static ScoketManager GetInstance
	{
	    get
	    {
	        if(instance == null)
	        {
				instance = FindObjectOfType(typeof(ScoketManager)) as ScoketManager;
	        }
	 
	        if(instance == null)
	        {
				GameObject go = new GameObject("ScoketManager");
				instance = go.AddComponent<ScoketManager>();
	        }
	 
	        return instance;
	    }
	}

	#region Monobehaviour Functions

	public void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else if(this != instance)
		{
			Destroy(gameObject);
		}
	}
	
	void OnDestroy()
	{
	    instance = null;
	}
	
	void OnDisable()
	{
	}

	#endregion
}
