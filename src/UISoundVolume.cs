using UnityEngine;

/// <summary>
/// Attaching this script to a slider will change the sound volume.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Sound Volume")]
[RequireComponent(typeof(UISlider))]
public class UISoundVolume : MonoBehaviour
{
	void Awake ()
	{
		UISlider sc = GetComponent<UISlider>();
		// The slider starts at the current volume before the change handler is attached.
		sc.value = NGUITools.soundVolume;
		EventDelegate.Add(sc.onChange, OnChange);
	}

	void OnChange () { NGUITools.soundVolume = UIProgressBar.current.value; }
}
