/*
 * Tracks the latest GameObject sent with the ChangeSlug message, listening only between MSOnEnable
 * and MSOnDisable; subclasses can override OnSlugChange and should keep storing the value.
 */
using UnityEngine;

public class GSlugSkill : GSkill 
{
	GameObject _activeSlug;

	public GameObject ActiveSlug
	{
		get
		{
			return _activeSlug;
		}
	}

	protected override void MSOnEnable ()
	{
		base.MSOnEnable ();
		GMessenger<GameObject>.AddListener(GMessageType.ChangeSlug, OnSlugChange);
	}

	protected override void MSOnDisable ()
	{
		base.MSOnDisable ();
		GMessenger<GameObject>.RemoveListener(GMessageType.ChangeSlug, OnSlugChange);
	}

	protected virtual void OnSlugChange (GameObject active)
	{
		_activeSlug = active;
	}
}
