using UnityEngine;

[AddComponentMenu("NGUI/Master(melnonia)/MasterDragDropItem")]
public class MasterDragDropItem : UIDragDropItem
{
	public GameObject prefab;

	public delegate void OnDragStartFunc(GameObject go);
	public OnDragStartFunc onDragStart;

	public bool isMultiTouch = false;

	public delegate void OnDragEndFunc(GameObject go);
	public OnDragEndFunc onDragEnd;

	private Vector3 startPos = Vector3.zero;

	private Color disableColor = Color.white;

	/// <summary>
	/// If the item is dropped on an enabled drop surface, a new prefab instance is added to it
	/// and this item is destroyed.
	/// </summary>
	
	protected override void OnDragDropRelease(GameObject surface)
	{
		// test if there is a drop container

		if( surface != null )
		{
			// Only an enabled DragDropSurface accepts the drop. Otherwise the item falls through
			// to the non-surface handling below.
			DragDropSurface container = surface.GetComponent<DragDropSurface >();
			
			if ( container != null && container.enabled)
			{
				var combineItem = NGUITools.AddChild(container.gameObject , prefab);

				Transform newItemTransform = combineItem.transform;
				
				// As we have reparented it, we need to sort out the transform's local scale
				
				newItemTransform.localScale = container.transform.localScale;
				
				// Reset the position of the combine cup...
				
				var localPosition = newItemTransform.localPosition;
				
				// The new instance sits at the surface's local origin, whatever position the
				// prefab had.
				localPosition.x = 0;
				localPosition.y = 0;
				localPosition.z = 0;
				
				newItemTransform.localPosition = localPosition;

				// The surface callback runs after parenting and positioning, so handlers see the
				// final placement.
				container.OnDragDrop(combineItem);

				// End callbacks run before Destroy, while this object still exists.
				OnDragDropEnd();

				NGUITools.Destroy(gameObject);

				return;
			}
		}

		if( !cloneOnDrag )
		{
			base.OnDragDropRelease(surface);
		}
		else
		{
			// A clone that missed a surface is discarded. The original stays where it was.
			OnDragDropEnd();
			NGUITools.Destroy(gameObject);
		}
	}

	protected override void OnDragDropStart()
	{
		// Captured before the base start, so OnDragDropEnd can put a non-cloned item back at its
		// pre-drag position.
		startPos = transform.localPosition;

		base.OnDragDropStart();

		if (mButton != null) 
		{
			// The disabled tint is swapped for white during the drag and restored in
			// OnDragDropEnd.
			disableColor = mButton.disabledColor;

			mButton.disabledColor = Color.white;

			mButton.UpdateColor(true);
		}

		if (onDragStart != null) 
		{
			onDragStart(gameObject);
		}
	}

	protected override void OnDragDropEnd()
	{
		base.OnDragDropEnd();

		if (mButton != null)
		{
			mButton.disabledColor = disableColor;
		}

		if( !cloneOnDrag )
		{
			transform.localPosition = startPos;
		}

		if (onDragEnd != null) 
		{
			onDragEnd(gameObject);
		}
	}
	
	protected override void OnDragDropMove(Vector2 delta)
	{
		base.OnDragDropMove(delta);
	}
	
	protected override void StartDragging()
	{
		// Unless isMultiTouch is set, a drag that starts with more than one finger down is
		// ignored.
		if( !isMultiTouch && Input.touchCount > 1  )
		{
			return;
		}

		if( !mDragging)
		{
			if (cloneOnDrag)
			{
				GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);

				clone.transform.localPosition = transform.localPosition;
				clone.transform.localRotation = transform.localRotation;
				clone.transform.localScale = transform.localScale;
				
				// copy color
				UIButtonColor bc = clone.GetComponent<UIButtonColor>();
				if (bc != null) 
				{
					bc.defaultColor = GetComponent<UIButtonColor>().defaultColor;
				}
				
				// currentTouch.dragged will keep a reference to clone, thus preventing the calling of clone OnPress() function
				// make clone's OnPress() behavior same as the clone drag

				UICamera.currentTouch.dragged = clone;
				
				MasterDragDropItem item = clone.GetComponent<MasterDragDropItem>();
				
				// The clone is marked dragging and started by hand, because the press that began
				// the drag went to this object.
				item.mDragging = true;
				
				item.Start();
				
				// Callbacks are copied so listeners get the same start and end events from the
				// clone.
				item.onDragStart = onDragStart;
				
				item.onDragEnd = onDragEnd;

				item.OnDragDropStart();
			}
			else
			{
				mDragging = true;

				OnDragDropStart();
			}
		}
	}
}
