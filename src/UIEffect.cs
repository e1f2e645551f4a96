/*
 * Base UI effect whose Show overloads switch its game object on and whose Hide switches it off.
 */
using UnityEngine;

public class UIEffect : MonoBehaviour {


	public virtual void Show(object data) {
		this.gameObject.SetActive(true);
	}

	public virtual void Show(params object[] data)
	{
		this.gameObject.SetActive(true);
	}

	public virtual void Hide() {
		this.gameObject.SetActive(false);
	}
}
