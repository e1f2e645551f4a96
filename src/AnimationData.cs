using UnityEngine;

/// <summary>
/// Animation的数据
/// </summary>
public class AnimationData : ScriptableObject {

	/// <summary>
	/// Empty; a ScriptableObject does not get Start or Update calls.
	/// </summary>
	void Start () {
	
	}
	
	void Update () {
	
	}
	
}
