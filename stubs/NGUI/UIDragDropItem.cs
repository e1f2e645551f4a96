// Stand-in for NGUI: UIDragDropItem, an item dragged by the UI events UICamera sends
// (OnDragStart, OnDrag, OnDragEnd). While dragged its button and collider are off and it
// follows the pointer; on release it is turned back on where it was dropped. With cloneOnDrag
// a copy is dragged and the original stays.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public bool cloneOnDrag = false;

	protected Transform mTrans;
	protected Collider mCollider;
	protected UIButton mButton;
	protected bool mDragging = false;

	protected virtual void Start ()
	{
		mTrans = transform;
		mCollider = GetComponent<Collider>();
		mButton = GetComponent<UIButton>();
	}

	protected virtual void OnDragStart ()
	{
		if (!enabled) return;
		StartDragging();
	}

	protected virtual void OnDrag (Vector2 delta)
	{
		if (!mDragging || !enabled) return;
		OnDragDropMove(delta * UIRoot.GetPixelSizeAdjustment(gameObject));
	}

	protected virtual void OnDragEnd ()
	{
		if (!enabled) return;
		StopDragging(UICamera.hoveredObject);
	}

	/// <summary>
	/// Starts dragging this item, or a copy of it beside it when cloneOnDrag is set; the copy
	/// then receives the rest of the drag.
	/// </summary>
	protected virtual void StartDragging ()
	{
		if (mDragging) return;
		if (cloneOnDrag)
		{
			GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			if (UICamera.currentTouch != null) UICamera.currentTouch.dragged = clone;
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			if (item != null)
			{
				item.mDragging = true;
				item.Start();
				item.OnDragDropStart();
			}
		}
		else
		{
			mDragging = true;
			OnDragDropStart();
		}
	}

	public void StopDragging (GameObject go)
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(go);
	}

	protected virtual void OnDragDropStart ()
	{
		if (mButton != null) mButton.isEnabled = false;
		if (mCollider != null) mCollider.enabled = false;
	}

	protected virtual void OnDragDropMove (Vector2 delta)
	{
		mTrans.localPosition += (Vector3)delta;
	}

	/// <summary>
	/// Ends the drag over surface (the object under the pointer, or null): the item is enabled
	/// again, or, being a copy, removed.
	/// </summary>
	protected virtual void OnDragDropRelease (GameObject surface)
	{
		if (!cloneOnDrag)
		{
			if (mCollider != null) mCollider.enabled = true;
			if (mButton != null) mButton.isEnabled = true;
		}
		else NGUITools.Destroy(gameObject);
		OnDragDropEnd();
	}

	protected virtual void OnDragDropEnd () { }
}
