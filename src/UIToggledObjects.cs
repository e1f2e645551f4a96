using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script allows you to enable or disable a list of game objects depending on whether the toggle is active or not.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Toggled Objects")]
public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate;
	public List<GameObject> deactivate;

	[HideInInspector][SerializeField] GameObject target;
	[HideInInspector][SerializeField] bool inverse = false;

	void Awake ()
	{
		if (target != null)
		{
			// The hidden target is used only when both lists are empty. Otherwise it is cleared.
			if (activate.Count == 0 && deactivate.Count == 0)
			{
				if (inverse) deactivate.Add(target);
				else activate.Add(target);
			}
			else
			{
				target = null;
			}
		}

		UIToggle toggle = GetComponent<UIToggle>();
		EventDelegate.Add(toggle.onChange, Toggle);
	}

	public void Toggle ()
	{
		// The state comes from the toggle raising onChange.
		bool state = UIToggle.current.value;
		if (enabled)
		{
			for (int i = 0; i < activate.Count; ++i)
				Set(activate[i], state);

			for (int i = 0; i < deactivate.Count; ++i)
				Set(deactivate[i], !state);
		}
	}

	void Set (GameObject go, bool state)
	{
		// Null entries are skipped.
		if (go != null) NGUITools.SetActive(go, state);
	}
}
