using UnityEngine;

/// <summary>
/// Using this script as a marker on an object allows it to accept drag and drop items.
/// </summary>
[AddComponentMenu("NGUI/Master(melnonia)/Drag and Drop Surface")]
public class DragDropSurface : MonoBehaviour
{
	/// <summary>
	/// parent is the surface's own GameObject and child is the dropped instance.
	/// </summary>
	public delegate void OnDropFunc(GameObject parent , GameObject child);

	public OnDropFunc onDropFunc;

	/// <summary>
	/// Called by MasterDragDropItem after the new instance has been parented here.
	/// </summary>
	public void OnDragDrop( GameObject go )
	{
		if( onDropFunc != null )
		{
			onDropFunc(this.gameObject , go );
		}
	}
}
