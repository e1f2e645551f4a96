/*
 * Despawns an object once it is inside a margin at the screen edge and still moving outward.
 * OnEnable turns the edge percentages into viewport bounds. LateUpdate then checks the camera's
 * viewport point against the movement since the last kept position.
 */
using UnityEngine;

public class GObjectScreenDespawner : GObjectDespawner 
{
	public int edgePercentX = 6;			// between 0 to 50
	public int edgePercentY = 12;			// between 0 to 50
	
	private Transform _cachedTrans;
	private Vector3 _lastPos = Vector3.zero;
	private float _left, _right, _top, _bottom;
	float deltaX, deltaY;

    //----------------------------------------------
	protected override void OnEnable()
	{
		base.OnEnable();

		_lastPos = Vector3.zero;
		
		// 6 gives 0.06 and 0.94, and 12 gives 0.12 and 0.88. _top is compared against low viewport
		// Y, where 0 is the bottom of the screen.
		_left = edgePercentX / 100.0f;
		_right = 1.0f - _left;
		
		_top = edgePercentY / 100.0f;
		_bottom = 1.0f - _top;
	}
	
	void Awake()
	{
		_cachedTrans = transform;
        _camera = CameraController._instance.MainCam.GetComponent<Camera>();
	}
    Vector3 viewPoint;
    Camera _camera;

	void LateUpdate()
	{
        if (_camera == null)
        {
            return;
        }

		// Zero marks an unset position, so the first frame after enabling only records it; an
		// object exactly at the world origin is treated the same way.
		if (_lastPos == Vector3.zero)
        {
            _lastPos = _cachedTrans.position;
            return;
        }
		
        viewPoint = _camera.WorldToViewportPoint(_cachedTrans.position);

        deltaX = _cachedTrans.position.x - _lastPos.x;
        deltaY = _cachedTrans.position.y - _lastPos.y;



        // An object inside the margin is kept while it moves inward. For example, at viewport x
        // 0.03 it despawns only if deltaX is negative.
        if ((deltaX < 0 && viewPoint.x < _left)
            || (deltaX > 0 && viewPoint.x > _right)
			|| (deltaY < 0 && viewPoint.y < _top)
			|| (deltaY > 0 && viewPoint.y > _bottom))
        {
			Despawn();
        }
        else
        {
            _lastPos = _cachedTrans.position;
        }
	}
}
