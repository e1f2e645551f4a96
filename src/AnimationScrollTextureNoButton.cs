/*
 * Scrolls the main texture offset each physics step, with an optional pause per axis after each
 * wrap. The code has no button check.
 */
using UnityEngine;
using System.Collections;

public class AnimationScrollTextureNoButton : MonoBehaviour {

	public float Speed_X;
	public float Speed_Y;
	public bool IsDelayX;
	public float DelayTimeX;
	public bool IsDelayY;
	public float DelayTimeY;
	

	private float currentTime = 0;
	private bool _delaingX = false;
	private bool _delaingY = false;
	
	
	private bool StopAni = false;

	/// <summary>
	/// Clearing the flags drops any pause left over from before the disable.
	/// </summary>
	void OnEnable(){
		_delaingX = false;
		_delaingY = false;
		
	}
	
	void FixedUpdate () {
		currentTime += Time.time;
		Vector2 offset = this.renderer.material.mainTextureOffset;
		if(IsDelayX == true) {
			// Reached only when Speed_X is negative, since the offset grows by -Speed_X per
			// second; the axis is then reset to 0 and held there until DelayX clears the flag.
			if(offset.x >= 1) {
				_delaingX = true;
				offset.x = 0;
				StartCoroutine(DelayX());
			} else {
				if(_delaingX == false) {
					offset.x += Time.deltaTime * -Speed_X;
				}
			}
		} else {
			offset.x += Time.deltaTime * -Speed_X;
		}
		
		if(IsDelayY == true) {
			if(offset.y >= 1) {
				_delaingY = true;
				offset.y = 0;
				StartCoroutine(DelayY());
			} else {
				if(_delaingY == false) {
					offset.y += Time.deltaTime * -Speed_Y;
				}
			}
		} else {
			offset.y += Time.deltaTime * -Speed_Y;
		}
		
		
		
		this.renderer.material.mainTextureOffset = offset;
	}
	
	/// <summary>
	/// After DelayTimeX seconds the X axis scrolls again from 0.
	/// </summary>
	IEnumerator DelayX() {
		yield return new WaitForSeconds(DelayTimeX);
		_delaingX = false;
	}
	
	IEnumerator DelayY() {
		yield return new WaitForSeconds(DelayTimeY);
		_delaingY = false;
	}

}
