/*
 * Lays out child objects in a grid of fixed-size cells. When sorted is set, Reposition rebuilds
 * the children: it keeps one template cell, destroys the others, clones the template cellNum-1
 * times with zero-padded names, sorts by name and places the cells line by line. Otherwise it
 * places the existing children in order. offestX and offestY give how many whole cells the grid
 * has moved from its position at Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[ExecuteInEditMode]
public class UILoopGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement;

	public float cellWidth = 200f;

	public float cellHeight = 200f;

	[HideInInspector]
	public bool sorted = true;

	[HideInInspector]
	public bool hideInactive = true;

	public int maxPerLine;

	public bool repositionNow = false;

	public bool boardLimitation = true;

	//分块一共有几个
	public int cellNum;

	[HideInInspector]
	public Vector3 cachePos = Vector3.zero;

	public int offestX
	{
		get{
			// With cellWidth 200, a grid moved left by 450 from the cached position gives
			// Round(450)/200 = 2.25, floored to 2.
			return Mathf.FloorToInt(Mathf.Round(cachePos.x - transform.localPosition.x) / cellWidth);
		}
	}

	public int offestY
	{
		get{
			return Mathf.FloorToInt (Mathf.Round (cachePos.y - transform.localPosition.y) / cellHeight);
		}
	}

	public GameObject DefaultCell;

	bool mStarted = false;

	void Awake()
	{
		mStarted = true;
		cachePos = this.transform.localPosition;
	}

	public static int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }

	public void Reposition()
	{
		// If called before Awake, it only sets repositionNow and returns.
		if(mStarted == false)
		{
			repositionNow = true;
			return;
		}
		// Values below 1 are raised to 1, so cell sizes and the per-line count are never zero or
		// negative.
		cellWidth = Mathf.Max (1, cellWidth);
		cellHeight = Mathf.Max (1, cellHeight);
		maxPerLine = Mathf.Max (1, maxPerLine);

		Transform myTrans = this.transform;
		int x = 0;
		int y = 0;
		if (sorted)
		{
			List<Transform> list = new List<Transform>();
			Transform defaultCell;
			if (DefaultCell == null)
			{
				// If DefaultCell is not set, the first child becomes the template, so the grid
				// needs at least one child.
				defaultCell = myTrans.GetChild(0);
				DefaultCell = defaultCell.gameObject;
			}
			else
				defaultCell = DefaultCell.transform;

			// clearCells must run after DefaultCell is known, because it keeps only that object.
			clearCells();

			if (defaultCell != null)
			{
				list.Add(defaultCell);
			}


			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(defaultCell.transform, true);

			// With boardLimitation, the cell size along the arrangement axis grows to at least the
			// template's bounds, rounded up. It never shrinks.
			if (boardLimitation) {
				if (arrangement == Arrangement.Horizontal) {
					cellWidth = Mathf.Max (Mathf.CeilToInt (b.size.x), cellWidth);	
				}

				if (arrangement == Arrangement.Vertical) {
					cellHeight = Mathf.Max (Mathf.CeilToInt (b.size.y), cellHeight);
				}
			}

			// Names are padded to the digit count of cellNum so that sorting by name matches
			// numeric order. With cellNum 12, the clones are Cell01 to Cell11 and the template is
			// Cell00(default).
			int maxIndexCount = cellNum.ToString ().Length;

			// cellNum-1 clones plus the template make cellNum cells. With cellNum 0 or 1, only the
			// template remains.
			for (int i = 0; i < cellNum - 1; i++) {
				GameObject go = NGUITools.AddChild (gameObject, defaultCell.gameObject);

				go.name = "Cell".PadRight (maxIndexCount - (i + 1).ToString ().Length + "Cell".Length, '0') + (i + 1).ToString ();

				if (go) 
				{
					// When hideInactive is set, inactive clones are left out of the layout. Each
					// listed clone gets a content component so that it forwards input to the
					// panel.
					if(hideInactive == false || NGUITools.GetActive(go))
					{
						list.Add(go.transform);
						if(go.GetComponent<UILoopDraggablePanelContents>() == null)
						{
							go.AddComponent<UILoopDraggablePanelContents>();
						}
					}
				}
			}
			defaultCell.name = "Cell".PadRight (maxIndexCount - 1 + "Cell".Length, '0') + "0(default)";

			list.Sort(SortByName);

			for (int i = 0, imax = list.Count; i < imax; ++i)
			{
				Transform t = list[i];

				if (hideInactive && NGUITools.GetActive(t.gameObject) == false)  
				{
					continue;
				}

				float depth = t.localPosition.z;
				
				// Horizontal fills rows left to right and wraps downward after maxPerLine cells,
				// while Vertical swaps the axes. With maxPerLine 3 and 200x100 cells, the fourth
				// Horizontal cell goes to (0, -100); each cell keeps its z.
				t.localPosition = (arrangement == Arrangement.Horizontal) ? 
					new Vector3(cellWidth * x, -cellHeight * y, depth) :
						new Vector3(cellWidth * y, -cellHeight * x, depth);
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					++y;
				}
			}
		}
		else
		{
			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform t = myTrans.GetChild(i);

				if (hideInactive && NGUITools.GetActive(t.gameObject) == false)
				{
					continue;
				}
				
				float depth = t.localPosition.z;
				
				t.localPosition = (arrangement == Arrangement.Horizontal) ? 
					new Vector3(cellWidth * x, -cellHeight * y, depth) :
						new Vector3(cellWidth * y, -cellHeight * x, depth);
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					++y;
				}
			}
		}

		// If there is a scroll view, it should be updated too
		UILoopDraggablePanel panel = NGUITools.FindInParents<UILoopDraggablePanel>(gameObject);
		if (panel != null) panel.UpdateScrollbars(true);
	}

	void clearCells() {

		// The loop walks backward so indices stay valid while children are removed.
		// DestroyImmediate removes them at once, so the clones added next share the grid only with
		// the template.
		for(int i=transform.childCount-1;i>=0;i--)
		{
			Transform t = transform.GetChild(i);
			
			if (t.gameObject != DefaultCell) {
				DestroyImmediate(t.gameObject);
			}
		}
	}
}
