// Stand-in for NGUI: scrolling and layout. A UIScrollView sits with a clipping UIPanel on one
// object and moves over its content by shifting its transform while the panel's clip offset
// shifts back, so the clip region stays put on screen; SpringPanel eases such a panel to a
// target position; UICenterOnChild springs a child to the middle of the view; UIGrid and
// UITable lay children out in cells; UIWrapContent recycles a few children as the view scrolls
// over a longer list.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	public bool disableDragIfFits = false;
	public float scrollWheelFactor = 0.25f;

	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }

	public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	/// <summary>
	/// Box around the content, in this object's space.
	/// </summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform); } }

	/// <summary>
	/// Moves the content by rel while the clip region keeps its place on screen.
	/// </summary>
	public void MoveRelative (Vector3 rel)
	{
		transform.localPosition += rel;
		if (panel != null) panel.clipOffset -= new Vector2(rel.x, rel.y);
	}

	/// <summary>
	/// Lines the content's top-left corner up with the clip region's (along the axes it moves).
	/// </summary>
	public void ResetPosition ()
	{
		if (panel == null) return;
		Bounds b = bounds;
		if (b.size.x == 0f && b.size.y == 0f) return;
		Vector4 clip = panel.finalClipRegion;
		Vector2 soft = panel.clipping == UIDrawCall.Clipping.SoftClip ? panel.clipSoftness : Vector2.zero;
		Vector3 rel = Vector3.zero;
		if (canMoveHorizontally) rel.x = (clip.x - clip.z * 0.5f + soft.x) - b.min.x;
		if (canMoveVertically) rel.y = (clip.y + clip.w * 0.5f - soft.y) - b.max.y;
		MoveRelative(rel);
	}

	/// <summary>
	/// Keeps the content over the clip region; gives true when it had to move.
	/// </summary>
	public bool RestrictWithinBounds (bool instant)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
		if (!canMoveHorizontally) constraint.x = 0f;
		if (!canMoveVertically) constraint.y = 0f;
		if (constraint.sqrMagnitude <= 0.1f) return false;
		if (instant) MoveRelative(constraint);
		else SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
		return true;
	}

	/// <summary>
	/// Scrolls by delta times scrollWheelFactor of the clip size; a positive delta moves back
	/// towards the start. The content stays over the clip region.
	/// </summary>
	public void Scroll (float delta)
	{
		if (panel == null || delta == 0f) return;
		if (disableDragIfFits)
		{
			Bounds b = bounds;
			Vector4 c = panel.finalClipRegion;
			if (b.size.x <= c.z && b.size.y <= c.w) return;
		}
		Vector4 clip = panel.finalClipRegion;
		Vector3 rel = Vector3.zero;
		if (canMoveVertically) rel.y = -delta * scrollWheelFactor * clip.w;
		else rel.x = delta * scrollWheelFactor * clip.z;
		MoveRelative(rel);
		RestrictWithinBounds(true);
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	void Start () { mPanel = GetComponent<UIPanel>(); }

	void Update ()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, RealTime.deltaTime);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;

		transform.localPosition = after;
		Vector3 moved = after - before;
		if (mPanel != null) mPanel.clipOffset -= new Vector2(moved.x, moved.y);

		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	/// <summary>
	/// Starts (or retargets) the spring of the panel on go towards a local position.
	/// </summary>
	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback (GameObject centeredObject);

	public float springStrength = 8f;
	public OnCenterCallback onCenter;
	public SpringPanel.OnFinished onFinished;

	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	/// <summary>
	/// Springs the scroll view so that target comes to the middle of its clip region.
	/// </summary>
	public void CenterOn (Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null || target == null) return;
		Transform pt = panel.transform;
		Vector4 clip = panel.finalClipRegion;
		Vector3 offset = pt.InverseTransformPoint(target.position) - new Vector3(clip.x, clip.y, 0f);
		offset.z = 0f;
		UIScrollView sv = panel.GetComponent<UIScrollView>();
		if (sv != null)
		{
			if (!sv.canMoveHorizontally) offset.x = 0f;
			if (!sv.canMoveVertically) offset.y = 0f;
		}
		SpringPanel sp = SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength);
		sp.onFinished = onFinished;
		mCenteredObject = target.gameObject;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow = false;
	public Comparison<Transform> onDoSort;

	void Start () { Reposition(); }

	void Update ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// The children taking part in the layout, sorted by onDoSort when it is set.
	/// </summary>
	public List<Transform> GetChildList ()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (onDoSort != null) list.Sort(onDoSort);
		return list;
	}

	public void AddChild (Transform trans)
	{
		if (trans == null) return;
		trans.parent = transform;
		Reposition();
	}

	/// <summary>
	/// Puts child i in cell (column, row), filling lines of maxPerLine (0: one line) across
	/// for Horizontal or down for Vertical; rows go downwards.
	/// </summary>
	public void Reposition ()
	{
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; ++i)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			int col = arrangement == Arrangement.Horizontal ? along : across;
			int row = arrangement == Arrangement.Horizontal ? across : along;
			Transform t = list[i];
			t.localPosition = new Vector3(col * cellWidth, -row * cellHeight, t.localPosition.z);
		}
	}
}

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public bool repositionNow = false;
	public Comparison<Transform> onDoSort;

	void Start () { Reposition(); }

	void Update ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// Lays the children out in rows of columns cells (0: one row), each column as wide as its
	/// widest child and each row as high as its highest, plus padding round every child; a
	/// child's widgets' top-left corner goes to its cell's top-left corner.
	/// </summary>
	public void Reposition ()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (onDoSort != null) list.Sort(onDoSort);

		int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
		int rows = (list.Count + cols - 1) / cols;
		Bounds[] bounds = new Bounds[list.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[Mathf.Max(1, rows)];
		for (int i = 0; i < list.Count; ++i)
		{
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], !hideInactive);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
		}

		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
			{
				int i = r * cols + c;
				Bounds b = bounds[i];
				Transform t = list[i];
				Vector3 ls = t.localScale;
				t.localPosition = new Vector3(x + padding.x - b.min.x * ls.x, y - padding.y - b.max.y * ls.y, t.localPosition.z);
				x += colWidth[c] * ls.x + padding.x * 2f;
			}
			y -= rowHeight[r] + padding.y * 2f;
		}
	}
}

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem (GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	List<Transform> mChildren = new List<Transform>();

	bool horizontal
	{
		get
		{
			UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
			return sv != null && sv.movement == UIScrollView.Movement.Horizontal;
		}
	}

	void Start () { SortBasedOnScrollMovement(); }

	void LateUpdate () { WrapContent(); }

	/// <summary>
	/// Orders the children along the scroll direction (left to right, or top to bottom) and
	/// lays them out itemSize apart from this object's origin.
	/// </summary>
	public void SortBasedOnScrollMovement ()
	{
		bool h = horizontal;
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; ++i) mChildren.Add(transform.GetChild(i));
		if (h) mChildren.Sort(delegate (Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); });
		else mChildren.Sort(delegate (Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); });

		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = h ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	/// <summary>
	/// Moves children that fell more than half the row's length behind the middle of the clip
	/// region to the other end, as long as the list index they would show lies in
	/// minIndex..maxIndex (any index when the two are equal).
	/// </summary>
	public void WrapContent ()
	{
		if (mChildren.Count == 0 || itemSize <= 0) return;
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Vector4 clip = panel.finalClipRegion;
		Vector3 center = transform.InverseTransformPoint(panel.transform.TransformPoint(new Vector3(clip.x, clip.y, 0f)));
		bool h = horizontal;
		float extents = itemSize * mChildren.Count * 0.5f;

		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			Vector3 pos = t.localPosition;
			float distance = h ? pos.x - center.x : pos.y - center.y;
			float shift = 0f;
			if (distance < -extents) shift = extents * 2f;
			else if (distance > extents) shift = -extents * 2f;
			if (shift == 0f) continue;
			Vector3 next = pos;
			if (h) next.x += shift;
			else next.y += shift;
			int realIndex = RealIndex(next, h);
			if (minIndex != maxIndex && (realIndex < minIndex || realIndex > maxIndex)) continue;
			t.localPosition = next;
			UpdateItem(t, i);
		}
	}

	int RealIndex (Vector3 pos, bool h)
	{
		return h ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(-pos.y / itemSize);
	}

	void UpdateItem (Transform item, int index)
	{
		if (onInitializeItem != null) onInitializeItem(item.gameObject, index, RealIndex(item.localPosition, horizontal));
	}
}
