// Stand-in for NGUI: UIPanel (alpha, depth, render queue and the clip region that scroll views
// move over their content), UIDrawCall (its clipping kinds) and UIRoot (the scale that maps
// screen pixels to UI units). Nothing is drawn; a panel reports a geometry update at the end of
// a frame in which its clip region changed, or at once on Refresh.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping
	{
		None = 0,
		TextureMask = 1,
		SoftClip = 3,
		ConstrainButDontClip = 4,
	}
}

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }

	public delegate void OnGeometryUpdated ();

	public static List<UIPanel> list = new List<UIPanel>();

	public OnGeometryUpdated onGeometryUpdated;

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public bool cullWhileDragging = true;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);

	bool mChanged = false;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { if (mClipping != value) { mClipping = value; mChanged = true; } }
	}

	/// <summary>
	/// Clip rectangle before the offset: centre x, centre y, width, height in the panel's space.
	/// </summary>
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { if (mClipRange != value) { mClipRange = value; mChanged = true; } }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { if (mClipOffset != value) { mClipOffset = value; mChanged = true; } }
	}

	public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }

	/// <summary>
	/// The clip rectangle with its offset applied. An unclipped panel covers the screen, in UI
	/// units, around its offset.
	/// </summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
			{
				float adjust = UIRoot.GetPixelSizeAdjustment(gameObject);
				return new Vector4(mClipOffset.x, mClipOffset.y, Screen.width * adjust, Screen.height * adjust);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public float width { get { return finalClipRegion.z; } }

	public float height { get { return finalClipRegion.w; } }

	/// <summary>
	/// How far content spanning min..max (in the panel's space) must move to sit inside the clip
	/// region (less its soft edge): content smaller than the region is kept within it, content
	/// larger than the region is kept covering it.
	/// </summary>
	public Vector3 CalculateConstrainOffset (Vector2 min, Vector2 max)
	{
		Vector4 clip = finalClipRegion;
		Vector2 soft = mClipping == UIDrawCall.Clipping.SoftClip ? mClipSoftness : Vector2.zero;
		float ox = Constrain(min.x, max.x, clip.x - clip.z * 0.5f + soft.x, clip.x + clip.z * 0.5f - soft.x);
		float oy = Constrain(min.y, max.y, clip.y - clip.w * 0.5f + soft.y, clip.y + clip.w * 0.5f - soft.y);
		return new Vector3(ox, oy, 0f);
	}

	static float Constrain (float min, float max, float areaMin, float areaMax)
	{
		if (max - min <= areaMax - areaMin)
		{
			if (min < areaMin) return areaMin - min;
			if (max > areaMax) return areaMax - max;
		}
		else
		{
			if (min > areaMin) return areaMin - min;
			if (max < areaMax) return areaMax - max;
		}
		return 0f;
	}

	/// <summary>
	/// Rebuilds now: reports the geometry update at once.
	/// </summary>
	public void Refresh ()
	{
		mChanged = false;
		if (onGeometryUpdated != null) onGeometryUpdated();
	}

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	void LateUpdate ()
	{
		if (mChanged) Refresh();
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public static List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Constrained;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	public bool shrinkPortraitUI = false;

	/// <summary>
	/// Height of the screen in UI units: the manual height when constrained (grown by the aspect
	/// on a portrait screen when shrinkPortraitUI is set), else the pixel height kept between
	/// the minimum and maximum.
	/// </summary>
	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.Flexible)
				return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
			if (shrinkPortraitUI && Screen.height > Screen.width && Screen.width > 0)
				return Mathf.RoundToInt(manualHeight * (float)Screen.height / Screen.width);
			return manualHeight;
		}
	}

	public float pixelSizeAdjustment
	{
		get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; }
	}

	public static float GetPixelSizeAdjustment (GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return root != null ? root.pixelSizeAdjustment : 1f;
	}

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	void Start () { UpdateScale(); }

	void Update () { UpdateScale(); }

	/// <summary>
	/// Scales the root so that activeHeight units span the height (2) of a UI camera of
	/// orthographic size 1.
	/// </summary>
	void UpdateScale ()
	{
		int h = activeHeight;
		if (h > 0)
		{
			float s = 2f / h;
			Vector3 ls = transform.localScale;
			if (ls.x != s || ls.y != s || ls.z != s) transform.localScale = new Vector3(s, s, s);
		}
	}
}
