/*
 * On an NGUI click, checks whether the hit point on this object's UILabel lies on a link and, if
 * so, runs the onClick delegates.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenURLOnClick : MonoBehaviour 
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{	
		UILabel label = GetComponent<UILabel> ();
		if (label != null)
		{
			string url = label.GetUrlAtPosition (UICamera.lastWorldPosition);
			if (! string.IsNullOrEmpty (url))
			{
				EventDelegate.Execute (onClick);
			}
		}
	}
}
