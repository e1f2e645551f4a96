/*
 * Base for list cell templates whose subclasses override empty hooks. Initialite runs on Awake,
 * and Terminate then OnCellDestroyed run on destroy. Setting data calls OnDataChange; setting
 * selected calls OnSelectChange only when the value actually changes.
 */
using UnityEngine;

public class UITemplate : MonoBehaviour {

	private object mData;
	/// <summary>
	/// When false, assigning the same reference again skips OnDataChange. By default, every
	/// assignment triggers it.
	/// </summary>
	[HideInInspector]
	public bool onDataChangeWhenSame = true;
	
	private bool mSelected = false;

	void Awake() 
	{
		Initialite();
	}

	void OnDestroy()
	{
		Terminate();		
		OnCellDestroyed();
	}

	protected virtual void OnCellDestroyed()
	{

	}

	protected virtual void Initialite()
	{
	}
	
	protected virtual void Terminate()
	{
	}
	protected virtual void ButtonClickHandler(GameObject go)
	{
	}
	
	
	protected virtual void OnContentUpdate(UILoopDraggablePanel panel, GameObject go, object data) {
		// The three-argument form falls back to the two-argument hook, so subclasses may override
		// either one.
		OnContentUpdate(panel, go);
	}
	
	protected virtual void OnContentUpdate(UILoopDraggablePanel panel, GameObject go){}

	protected virtual void OnContentSelected(UILoopDraggablePanel panel, GameObject go, bool isSelected){}

	protected virtual void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target){}

	public virtual object data
	{
		get{
			return mData;
		}
		set{
			// == on object compares references, so an equal value boxed separately still counts as
			// a change.
			if(!onDataChangeWhenSame && mData == value)
				return;
			mData = value;
			OnDataChange(value);
		}
	}

	public virtual bool selected
	{
		get {
			return mSelected;
		}
		set {
			if( mSelected == value)
				return;
			mSelected = value;
			OnSelectChange(value);
		}
	}

	protected virtual void OnDataChange(object data){}
    

	protected virtual void OnSelectChange(bool selected) {

	}
}
