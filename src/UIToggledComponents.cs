using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script allows you to enable or disable components on an object based on whether the current toggle is active.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Toggled Components")]
[ExecuteInEditMode]
[RequireComponent(typeof(UIToggle))]
public class UIToggledComponents : MonoBehaviour
{
	public List<MonoBehaviour> activate;
	public List<MonoBehaviour> deactivate;

	[SerializeField] [HideInInspector] MonoBehaviour target;
	[SerializeField] [HideInInspector] bool inverse = false;

	void Awake ()
	{
		if (target != null)
		{
			// The hidden single target moves into a list only when both lists are empty. Otherwise
			// it is dropped.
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
		// While disabled, this script ignores toggle changes.
		if (enabled)
		{
			for (int i = 0; i < activate.Count; ++i)
			{
				MonoBehaviour comp = activate[i];
				// UIToggle.current is the toggle raising onChange.
				comp.enabled = UIToggle.current.value;
			}

			for (int i = 0; i < deactivate.Count; ++i)
			{
				MonoBehaviour comp = deactivate[i];
				comp.enabled = !UIToggle.current.value;
			}
		}
	}
}
