// Stand-in for NGUI: the widget classes. UIRect is the base of widgets and panels (an alpha and
// cached transform); UIWidget keeps colour, alpha, depth, size and draw region and gives its
// world corners (the widget is centred on its transform); UIBasicSprite adds the sprite type,
// fill and flip; UISprite names a sprite of a UIAtlas, UITexture shows a texture. Nothing is
// drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	public GameObject cachedGameObject { get { return gameObject; } }

	public Transform cachedTransform { get { return transform; } }

	/// <summary>
	/// The nearest widget or panel above this one in the hierarchy.
	/// </summary>
	public UIRect parent { get { return transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent) : null; } }
}

public class UIWidget : UIRect
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	/// <summary>
	/// Part of the widget that is drawn, as fractions of its rectangle: left, bottom, right, top.
	/// </summary>
	public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(minWidth, value); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(minHeight, value); }
	}

	/// <summary>
	/// Smallest size the widget takes.
	/// </summary>
	public virtual int minWidth { get { return 2; } }

	public virtual int minHeight { get { return 2; } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>
	/// Corners in world space: bottom-left, top-left, top-right, bottom-right.
	/// </summary>
	public Vector3[] worldCorners
	{
		get
		{
			float x = mWidth * 0.5f, y = mHeight * 0.5f;
			Transform t = transform;
			return new Vector3[]
			{
				t.TransformPoint(new Vector3(-x, -y, 0f)),
				t.TransformPoint(new Vector3(-x, y, 0f)),
				t.TransformPoint(new Vector3(x, y, 0f)),
				t.TransformPoint(new Vector3(x, -y, 0f)),
			};
		}
	}

	public virtual Texture mainTexture { get { return null; } set { } }

	public virtual Vector4 border { get { return Vector4.zero; } }

	/// <summary>
	/// Sizes the widget to its content; a plain widget has none.
	/// </summary>
	public virtual void MakePixelPerfect () { }

	public virtual void MarkAsChanged () { }
}

public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected bool mInvert = false;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public Type type { get { return mType; } set { mType = value; } }

	public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; } }

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	public bool invert { get { return mInvert; } set { mInvert = value; } }

	public Flip flip { get { return mFlip; } set { mFlip = value; } }
}

/// <summary>
/// Size and border of one sprite of an atlas.
/// </summary>
public class UISpriteData
{
	public string name;
	public int width;
	public int height;
	public Vector4 border;
}

public class UIAtlas : MonoBehaviour
{
	public System.Collections.Generic.List<UISpriteData> spriteList = new System.Collections.Generic.List<UISpriteData>();

	public UISpriteData GetSprite (string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; ++i)
			if (spriteList[i] != null && spriteList[i].name == name) return spriteList[i];
		return null;
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	UISpriteData sprite { get { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; } }

	public override Vector4 border
	{
		get
		{
			UISpriteData sp = sprite;
			return sp != null ? sp.border : Vector4.zero;
		}
	}

	/// <summary>
	/// Takes the sprite's size from the atlas (sliced and tiled sprites keep theirs).
	/// </summary>
	public override void MakePixelPerfect ()
	{
		UISpriteData sp = sprite;
		if (sp == null || mType == Type.Sliced || mType == Type.Tiled) return;
		width = sp.width;
		height = sp.height;
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	/// <summary>
	/// Part of the texture shown, in UV space.
	/// </summary>
	public Rect uvRect { get { return mRect; } set { mRect = value; } }

	/// <summary>
	/// Takes the size of the shown part of the texture.
	/// </summary>
	public override void MakePixelPerfect ()
	{
		if (mTexture == null) return;
		width = Mathf.RoundToInt(mTexture.width * Mathf.Abs(mRect.width));
		height = Mathf.RoundToInt(mTexture.height * Mathf.Abs(mRect.height));
	}
}
