// Stand-in for NGUI: UICamera, the component on a UI camera that turns the pointer into UI
// event messages. Each frame the mouse (Input.mousePosition, button 0) and the touches are
// cast through the camera onto colliders; the object hit gets OnHover, OnPress, OnDragStart,
// OnDrag, OnDragEnd, OnDrop and OnClick by SendMessage, as NGUI's widgets, buttons and
// UIEventListener expect. A test or host may also send one of these directly with Notify, e.g.
// UICamera.Notify(button, "OnClick", null).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	/// <summary>
	/// State of one pointer: where it is, what it pressed, what it drags.
	/// </summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public Camera pressedCam;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public float clickTime;
		public ClickNotification clickNotification = ClickNotification.Always;
		public bool pressStarted = false;
		public bool dragStarted = false;
	}

	public delegate void OnScreenResize ();

	public static BetterList<UICamera> list = new BetterList<UICamera>();

	public static OnScreenResize onScreenResize = delegate () { };

	public static MouseOrTouch currentTouch = null;
	public static int currentTouchID = -1;
	public static Camera currentCamera = null;
	public static GameObject hoveredObject;
	public static RaycastHit lastHit;
	public static Vector3 lastWorldPosition = Vector3.zero;

	public bool useMouse = true;
	public bool useTouch = true;
	public bool useKeyboard = true;
	public bool useController = true;
	public LayerMask eventReceiverMask = -1;
	public float mouseDragThreshold = 4f;
	public float mouseClickThreshold = 10f;
	public float touchDragThreshold = 40f;
	public float touchClickThreshold = 40f;
	public float rangeDistance = -1f;

	static MouseOrTouch mMouse = new MouseOrTouch();
	static System.Collections.Generic.Dictionary<int, MouseOrTouch> mTouches = new System.Collections.Generic.Dictionary<int, MouseOrTouch>();
	static int mLastFrame = -1;
	static bool mMouseHeld = false;

	Camera mCam;

	// A reset of the engine's loop (between tests) forgets the pointers.
	static UICamera ()
	{
		EngineLoop.Resetting += delegate ()
		{
			mMouse = new MouseOrTouch();
			mTouches.Clear();
			mLastFrame = -1;
			mMouseHeld = false;
			currentTouch = null;
			hoveredObject = null;
		};
	}

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = GetComponent<Camera>();
			return mCam;
		}
	}

	/// <summary>
	/// The UI camera that draws the given layer.
	/// </summary>
	public static UICamera FindCameraForLayer (int layer)
	{
		int mask = 1 << layer;
		for (int i = 0; i < list.size; ++i)
		{
			UICamera cam = list.buffer[i];
			Camera uc = cam.cachedCamera;
			if (uc != null && (uc.cullingMask & mask) != 0) return cam;
		}
		return null;
	}

	/// <summary>
	/// The object whose collider is under the screen position as seen through cam, or null.
	/// </summary>
	public static GameObject RaycastReturnHitObj (UICamera cam, Vector3 inPos)
	{
		RaycastHit hit;
		if (cam != null && cam.Raycast(inPos, out hit)) return hit.collider.gameObject;
		return null;
	}

	/// <summary>
	/// Casts through this camera at a screen position onto the colliders of its layers.
	/// </summary>
	public bool Raycast (Vector3 screenPos, out RaycastHit hit)
	{
		hit = new RaycastHit();
		Camera cam = cachedCamera;
		if (cam == null || !cam.enabled || !gameObject.activeInHierarchy) return false;
		Rect r = cam.pixelRect;
		if (!r.Contains(new Vector2(screenPos.x, screenPos.y))) return false;
		Ray ray = cam.ScreenPointToRay(screenPos);
		float dist = rangeDistance > 0f ? rangeDistance : cam.farClipPlane - cam.nearClipPlane;
		int mask = cam.cullingMask & eventReceiverMask.value;
		return Physics.Raycast(ray, out hit, dist, mask);
	}

	/// <summary>
	/// Sends a UI event to an active object, with UICamera.currentTouch set during the call.
	/// </summary>
	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (!NGUITools.GetActive(go)) return;
		MouseOrTouch prev = currentTouch;
		if (currentTouch == null)
		{
			currentTouch = mMouse;
			if (mMouse.pressed == null) mMouse.current = go;
		}
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		currentTouch = prev;
	}

	void OnEnable ()
	{
		list.Add(this);
		SortByDepth();
	}

	void OnDisable () { list.Remove(this); }

	static void SortByDepth ()
	{
		for (int i = 1; i < list.size; ++i)
		{
			UICamera c = list.buffer[i];
			int j = i - 1;
			while (j >= 0 && Depth(list.buffer[j]) < Depth(c)) { list.buffer[j + 1] = list.buffer[j]; --j; }
			list.buffer[j + 1] = c;
		}
	}

	static float Depth (UICamera c) { return c.cachedCamera != null ? c.cachedCamera.depth : 0f; }

	/// <summary>
	/// Finds what is under a screen position: the first hit of the UI cameras, the front one
	/// first.
	/// </summary>
	static bool RaycastAll (Vector3 pos, out RaycastHit hit, out UICamera by)
	{
		for (int i = 0; i < list.size; ++i)
		{
			UICamera cam = list.buffer[i];
			if (cam.Raycast(pos, out hit)) { by = cam; return true; }
		}
		hit = new RaycastHit();
		by = null;
		return false;
	}

	void Update ()
	{
		// The first UI camera of a frame handles the pointers for all of them.
		if (mLastFrame == Time.frameCount) return;
		mLastFrame = Time.frameCount;

		if (useMouse)
		{
			// Press and release are read from the held state, so a button set between frames counts.
			bool held = Input.GetMouseButton(0);
			bool down = held && !mMouseHeld;
			bool up = !held && mMouseHeld;
			mMouseHeld = held;
			ProcessPointer(mMouse, -1, Input.mousePosition, down, up, held, mouseDragThreshold, mouseClickThreshold);
		}

		if (useTouch)
		{
			for (int i = 0; i < Input.touchCount; ++i)
			{
				Touch t = Input.GetTouch(i);
				MouseOrTouch touch;
				if (!mTouches.TryGetValue(t.fingerId, out touch))
				{
					touch = new MouseOrTouch();
					touch.pos = t.position;
					mTouches[t.fingerId] = touch;
				}
				bool down = t.phase == TouchPhase.Began;
				bool up = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
				ProcessPointer(touch, t.fingerId, t.position, down, up, !up, touchDragThreshold, touchClickThreshold);
				if (up) mTouches.Remove(t.fingerId);
			}
		}
	}

	static void ProcessPointer (MouseOrTouch touch, int id, Vector2 pos, bool down, bool up, bool held, float dragThreshold, float clickThreshold)
	{
		touch.lastPos = touch.pos;
		touch.pos = pos;
		touch.delta = down ? Vector2.zero : pos - touch.lastPos;

		RaycastHit hit;
		UICamera by;
		GameObject over = null;
		if (RaycastAll(pos, out hit, out by))
		{
			over = hit.collider.gameObject;
			lastHit = hit;
			lastWorldPosition = hit.point;
		}
		touch.last = touch.current;
		touch.current = over;

		currentTouch = touch;
		currentTouchID = id;
		currentCamera = by != null ? by.cachedCamera : null;

		if (id == -1 && touch.pressed == null && touch.last != over)
		{
			if (touch.last != null) Notify(touch.last, "OnHover", false);
			if (over != null) Notify(over, "OnHover", true);
			hoveredObject = over;
		}
		if (id != -1) hoveredObject = over;

		if (down)
		{
			touch.pressed = over;
			touch.dragged = over;
			touch.pressedCam = currentCamera;
			touch.totalDelta = Vector2.zero;
			touch.dragStarted = false;
			touch.pressStarted = true;
			touch.clickNotification = ClickNotification.Always;
			if (over != null) Notify(over, "OnPress", true);
		}
		else if (held && touch.pressed != null && touch.delta != Vector2.zero)
		{
			touch.totalDelta += touch.delta;
			if (!touch.dragStarted && touch.totalDelta.magnitude > dragThreshold)
			{
				touch.dragStarted = true;
				Notify(touch.dragged, "OnDragStart", null);
			}
			if (touch.dragStarted) Notify(touch.dragged, "OnDrag", touch.delta);
			if (touch.clickNotification == ClickNotification.BasedOnDelta && touch.totalDelta.magnitude > clickThreshold)
				touch.clickNotification = ClickNotification.None;
		}

		if (up && touch.pressStarted)
		{
			if (touch.dragStarted)
			{
				if (over != null && over != touch.dragged) Notify(over, "OnDrop", touch.dragged);
				Notify(touch.dragged, "OnDragEnd", null);
			}
			GameObject pressed = touch.pressed;
			if (pressed != null)
			{
				Notify(pressed, "OnPress", false);
				if (over == pressed && touch.clickNotification != ClickNotification.None)
				{
					float time = RealTime.time;
					Notify(pressed, "OnClick", null);
					if (touch.clickTime + 0.35f > time) Notify(pressed, "OnDoubleClick", null);
					touch.clickTime = time;
				}
			}
			touch.pressed = null;
			touch.dragged = null;
			touch.pressStarted = false;
			touch.dragStarted = false;
		}

		currentTouch = null;
	}
}
