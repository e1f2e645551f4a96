/*
 * Scrolls this object's main texture offset every physics step unless a UIButton on its parent or
 * grandparent is disabled, in which case the offset is pinned at zero. With a per-axis delay
 * enabled, each wrap past 1 resets that axis to 0 and freezes it until a coroutine clears its
 * delay flag.
 */
using UnityEngine;
using System.Collections;

public class AnimationScrollTexture : MonoBehaviour {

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
	/// Found once per enable, then polled in FixedUpdate, so disabling the button later still stops
	/// the scroll.
	/// </summary>
	private UIButton _button;

	void OnEnable(){
		_delaingX = false;
		_delaingY = false;
		
		// With no parent, StopAni keeps its previous value and _button is not searched for.
		if(transform.parent != null) {
			_button = transform.parent.GetComponent<UIButton>();
			if(_button == null && transform.parent.parent != null) {
				_button = transform.parent.parent.GetComponent<UIButton>();
			}
			
			if(_button != null && _button.isEnabled == false) {
				StopAni = true;
				gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			} else {
				StopAni = false;
			}
		}
	}
	
	void FixedUpdate () {
		// Checked every step so that re-enabling the button resumes scrolling from zero.
		if(null != _button && _button.isEnabled == false) {
			StopAni = true;
			gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
		} else {
			StopAni = false;
		}

		if(StopAni == true) {
			return;
		}
		

		currentTime += Time.time;
		Vector2 offset = this.renderer.material.mainTextureOffset;
		if(IsDelayX == true) {
			// The offset moves by -Speed_X per second, so this wrap branch is reached only with a
			// negative Speed_X; at -0.5 it takes about two seconds to climb from 0 to 1.
			if(offset.x >= 1) {
				_delaingX = true;
				offset.x = 0;
				StartCoroutine(DelayX());
			} else {
				// While paused the offset stays at 0, so the wrap branch cannot start a second
				// DelayX.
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
	/// Clears the X pause after DelayTimeX seconds; scrolling resumes on the next FixedUpdate.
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
