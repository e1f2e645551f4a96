/*
 * Lays out GUISortItem objects in a row along local x, each step advancing by the item's Size.x
 * plus Margin, starting from a point Axis picks around the group's own local x. Items keep
 * insertion order; adding or removing re-sorts by default, while Clear only empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GUISortConstant
{
	[Serializable]
	public enum HorizontalAxis { Left, Right, Center }
}


public class GUISortHorizontalGroup : MonoBehaviour 
{
	public GUISortConstant.HorizontalAxis Axis = GUISortConstant.HorizontalAxis.Center;
	public float Margin = 1f;
	private List<GUISortItem> _items = new List<GUISortItem> ();
	
	/// <summary>
	/// Example with widths 2 and 4 and Margin 1: 6 plus two margins is 8, minus 8/2 leaves 4, so
	/// Center starts at x - 2 and Right at x - 4. With no items it computes 0/0 and returns NaN.
	/// </summary>
	public float StartPosition
	{
		get
		{
			float width = 0;
			foreach (GUISortItem item in _items)
			{
				width += item.Size.x;
			}

			width += _items.Count * Margin;
			width -= width / _items.Count;

			Vector3 pos = this.transform.localPosition;

			if (Axis == GUISortConstant.HorizontalAxis.Center)
				return pos.x - width / 2;
			else if (Axis == GUISortConstant.HorizontalAxis.Left)
				return pos.x ;
			else
				return pos.x - width;
		}
	}

	public void Sort()
	{
		Vector3 pos = this.transform.localPosition;
		// Each item gets the group's local z, a y of 0 and its computed x.
		pos.y = 0;
		float start = StartPosition;

		foreach (GUISortItem item in _items)
		{
			Vector3 newPosition = pos;
			newPosition.x = start;
			item.transform.localPosition = newPosition;

			start += item.Size.x + Margin;
		}
	}

	public void AddItem (GameObject item, bool sort = true)
	{
		// Objects with no GUISortItem component are ignored.
		GUISortItem sortItem = item.GetComponent<GUISortItem> ();
		if (sortItem != null)
		{
			AddItem (sortItem, sort);
		}
	}

	public void RemoveItem (GameObject item, bool sort = true)
	{
		GUISortItem sortItem = item.GetComponent<GUISortItem> ();
		if (sortItem != null)
		{
			RemoveItem (sortItem, sort);
		}
	}

	public void AddItem (GUISortItem item, bool sort = true)
	{
		_items.Add (item);
		if (sort) Sort ();
	}

	public void RemoveItem (GUISortItem item, bool sort = true)
	{
		_items.Remove (item);
		if (sort) Sort ();
	}

	public void Clear ()
	{
		_items.Clear ();
	}
}
