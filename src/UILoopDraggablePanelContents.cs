/*
 * A cell in a looping draggable panel. It forwards press and drag events to that panel, reports
 * clicks through the panel's onContentClick callback, and shows one of three background objects
 * for its visual state. It can also give itself a trigger box collider sized to the grid cell, and
 * it runs in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UILoopDraggablePanelContents : MonoBehaviour
{
	public enum State
	{
		None = 0,
		Normal = 1,
		Selected = 2,
		Disabled = 3,
		Greyed = 4
	}
	
	[HideInInspector]
	public UILoopDraggablePanel draggablePanel;
	
	public GameObject selectedBG;
	
	public GameObject disabledBG;
	
	public GameObject normalBG;
	
	private State mState;
	
	[SerializeField][HideInInspector]
	private UIPanel panel;
	
	public State state
	{
		get
		{
			return mState;
		}
		set
		{
			if (mState != value)
			{
				mState = value;
				// Greyed has no background of its own and reuses the normal one, so normalBG is on
				// for both Normal and Greyed. All three backgrounds are off for None.
				bool useNormalBGWhenGreyed = (mState == State.Greyed);
				if (selectedBG != null)
				{
					NGUITools.SetActive(selectedBG, mState == State.Selected);
				}
				if (disabledBG != null)
				{
					NGUITools.SetActive(disabledBG, mState == State.Disabled);
				}
				if (normalBG != null)
				{
					NGUITools.SetActive(normalBG, useNormalBGWhenGreyed || mState == State.Normal);
				}
			}
		}
	}
	
	private void Awake()
	{
		// The serialized panel reference is used once to find or add the UILoopDraggablePanel, and
		// is then cleared.
		if (panel != null)
		{
			if (draggablePanel == null)
			{
				draggablePanel = panel.GetComponent<UILoopDraggablePanel>();
				if (draggablePanel == null)
				{
					draggablePanel = panel.gameObject.AddComponent<UILoopDraggablePanel>();
				}
			}
			this.panel = null;
		}
	}
	
	public void createBoxCollider()
	{
		if (draggablePanel == null)
		{
			draggablePanel = NGUITools.FindInParents<UILoopDraggablePanel>(gameObject);
		}
		
		// Only the centre of the widget bounds is kept, because the size is replaced by the grid
		// cell size. A 200 by 120 cell gets a 200 by 120 collider with zero depth.
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(base.transform, true);
		Vector3 vec = new Vector3(draggablePanel.Grid.cellWidth, draggablePanel.Grid.cellHeight, 0);
		b.size = vec;
		var boxCollider = GetComponent<BoxCollider>();
		// An existing collider is left as it is; only a newly added one is sized.
		if (boxCollider == null)
		{
			boxCollider = gameObject.AddComponent<BoxCollider>();
			boxCollider.isTrigger = true;
			boxCollider.center = new Vector3(b.center.x, b.center.y, 0);
			boxCollider.size = new Vector3(Mathf.Ceil(b.size.x), Mathf.Ceil(b.size.y), 0);
		}
	}
	
	void OnPress(bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject)
			&& draggablePanel != null)
		{
			draggablePanel.Press(pressed);
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
		{
			draggablePanel.Drag();
		}
	}
	
	void OnClick()
	{
		// draggablePanel must be set before a click arrives. The callback receives the panel's
		// game object, then this cell as both of the remaining arguments.
		if (draggablePanel.onContentClick != null)
		{
			draggablePanel.onContentClick.Invoke(draggablePanel.gameObject, gameObject, gameObject);
		}
	}
}
