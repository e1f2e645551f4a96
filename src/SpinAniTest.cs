/*
 * Test harness that lists the skeleton's animation names at start and draws one IMGUI button per
 * name to play it once on track 0, plus a button that messages a boss object.
 */
using UnityEngine;
using Spine;
public class SpinAniTest: MonoBehaviour {

	string[] animationList;
	public SkeletonAnimation skeletonAnim;
	public string Func;
	public string Func2;
	public GameObject bossSendMessage;

	void Start () {
		if (skeletonAnim.GetComponent<SkeletonAnimation>()) {
			var skeleData = skeletonAnim.skeleton.data;
			var anims = skeleData.animations;
			// One entry per skeleton animation, in the data's order.
			this.animationList = new string[anims.Count];
			for (int i = 0; i < anims.Count; i++)
				this.animationList[i] = anims[i].name;
		}
	}

	void Update () {
	
	}

	void OnGUI () {
		for (int i = 0; i < animationList.Length; i++) {
			// Buttons stack 50 pixels apart, so entry 2 sits at y = 100.
			if (GUI.Button(new Rect(0, i * 50, 200, 50), animationList[i]))
				skeletonAnim.state.SetAnimation(0, animationList[i], false);
		}
		
		if (GUI.Button(new Rect(200, 100, 100, 100), "Start Boss")){
			// Calls the method named by Func on bossSendMessage and its components.
			bossSendMessage.SendMessage(Func);
		}
		
	}

}
