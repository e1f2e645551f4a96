using UnityEngine;

public class TileObjectCollider : MonoBehaviour {
	
	[SerializeField]
	protected bool					_createBoxCollider = false;                          // use this to create/update floor box collider
	
	public bool CreateBoxCollider
	{
		get { return _createBoxCollider; }
		set 
		{ 
			if (_createBoxCollider != value)
			{
				_createBoxCollider = value;
				// Setting true resizes the collider, and the resize sets it back to false.
				UpdateCollider();
			}
		}
	}
	
	// use this to resize the floor collider
	public void UpdateCollider()
	{
		BoxCollider boxFloor = GetComponentInChildren<BoxCollider>();
		if (boxFloor)
		{
			tk2dTiledSprite childSprite = GetComponent<tk2dTiledSprite>();
			// Width follows the tiled sprite, height is kept, and depth is fixed at 1350.
			boxFloor.size = new Vector3(childSprite.dimensions.x, boxFloor.size.y, 1350f);
		}
		
		// reset the create floor bool
		CreateBoxCollider = false;							
	}
}
