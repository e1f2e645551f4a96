/*
 * Each time the object is enabled, plays the named animation once, unlooped, on track 0 of the
 * sibling SkeletonAnimation, if both are set.
 */
using UnityEngine;

public class AutoSkeletonAnimation : MonoBehaviour {
	[SerializeField] string _animationName;
	bool _isLoop = false;
	
	SkeletonAnimation _skel;
	
	void Awake () {
		_skel = GetComponent<SkeletonAnimation> ();
	}

	void OnEnable () {
		if (null != _skel && false == string.IsNullOrEmpty (_animationName)) {
			_skel.state.SetAnimation (0, _animationName, _isLoop);
		}
	}
}
