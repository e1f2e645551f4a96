using UnityEngine;

public class MoveStateTest : MonoBehaviour {
    public CurveMoveState state;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

    }
    void OnGUI()
    {
    }
}
