using UnityEngine;
using System.Collections;

public class ObjectTriggerJump : MonoBehaviour {
	//점프 높이
	private float jumpHeight;

	void Awake()
	{
		// The jump height follows the capsule's height, so resizing the collider changes it.
		jumpHeight = gameObject.GetComponent<CapsuleCollider>().height;
	}

	void OnTriggerEnter(Collider other) {
	}

	IEnumerator jump(Locomotion loc)
	{

		// Waits for the end of the frame; only forward motion (moveSpeed > 0) jumps.
		yield return new WaitForEndOfFrame();
		// 방향에 따라 점프 변경
		// 앞으로 가고 있으면
		if(loc.moveSpeed > 0)
		{
			loc.FrontJump();
		}
	}	
}
