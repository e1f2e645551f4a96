/*
 * Sets the sprite to "attribute_" plus the slug type from the nearest MSSlugData, leaving it
 * unchanged if any link is missing or the type is 0.
 */
using UnityEngine;

public class SlugType : MonoBehaviour
{
	public UISprite _slugType;

	void Start()
	{
		if (_slugType != null)
		{
			MSSlugData slugData = MSUtil.FindComponentInChildren_Parent<MSSlugData>(gameObject);
			if (slugData != null)
			{
				if (slugData.Info != null)
				{
					if (slugData.Info.SlugType != 0)
					{
						_slugType.spriteName = "attribute_" + slugData.Info.SlugType;
					}
				}
			}
		}
	}
}
