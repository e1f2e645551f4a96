// Stand-in for NGUI: UILabel, a widget holding text with NGUI's inline markup ([rrggbb] colours,
// [-], [b], [url=...] links ...). Nothing is drawn; the printed size is laid out with a plain
// font model: each character is half the font size wide (a full font size for wide CJK
// characters), each line a font size high, and lines wrap at the label's width unless it
// resizes freely.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;

	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			Fit();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Max(1, value); Fit(); }
	}

	public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; Fit(); }
	}

	/// <summary>
	/// Size of the text as laid out, markup left out.
	/// </summary>
	public Vector2 printedSize
	{
		get
		{
			List<Glyph> glyphs = Layout();
			float w = 0f, h = 0f;
			for (int i = 0; i < glyphs.Count; ++i)
			{
				w = Mathf.Max(w, glyphs[i].x + glyphs[i].w);
				h = Mathf.Max(h, (glyphs[i].line + 1) * mFontSize);
			}
			return new Vector2(w, h);
		}
	}

	/// <summary>
	/// The link ([url=...]) under a world position on the label, or null.
	/// </summary>
	public string GetUrlAtPosition (Vector3 worldPos)
	{
		Vector3 p = transform.InverseTransformPoint(worldPos);
		float x = p.x + mWidth * 0.5f;
		float y = mHeight * 0.5f - p.y;
		List<Glyph> glyphs = Layout();
		for (int i = 0; i < glyphs.Count; ++i)
		{
			Glyph g = glyphs[i];
			if (x >= g.x && x < g.x + g.w && y >= g.line * mFontSize && y < (g.line + 1) * mFontSize)
				return g.url;
		}
		return null;
	}

	void Fit ()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		Vector2 size = printedSize;
		if (mOverflow == Overflow.ResizeFreely) width = Mathf.CeilToInt(size.x);
		height = Mathf.Max(mFontSize, Mathf.CeilToInt(size.y));
	}

	struct Glyph
	{
		public float x;
		public float w;
		public int line;
		public string url;
	}

	float CharWidth (char c) { return c >= 0x2E80 ? mFontSize : mFontSize * 0.5f; }

	List<Glyph> Layout ()
	{
		List<Glyph> glyphs = new List<Glyph>();
		string urlNow = null;
		float x = 0f;
		int line = 0;
		bool wrap = mOverflow != Overflow.ResizeFreely;
		string s = mText ?? "";
		for (int i = 0; i < s.Length; ++i)
		{
			char c = s[i];
			if (c == '[')
			{
				int end = s.IndexOf(']', i + 1);
				if (end > i)
				{
					string tag = s.Substring(i + 1, end - i - 1);
					if (IsTag(tag))
					{
						if (tag.StartsWith("url=")) urlNow = tag.Substring(4);
						else if (tag == "/url") urlNow = null;
						i = end;
						continue;
					}
				}
			}
			if (c == '\n') { ++line; x = 0f; continue; }
			float w = CharWidth(c);
			if (wrap && x > 0f && x + w > mWidth) { ++line; x = 0f; }
			Glyph g = new Glyph();
			g.x = x;
			g.w = w;
			g.line = line;
			g.url = urlNow;
			glyphs.Add(g);
			x += w;
		}
		return glyphs;
	}

	static bool IsTag (string tag)
	{
		switch (tag)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return true;
		}
		if (tag.StartsWith("url=")) return true;
		if (tag.Length == 6 || tag.Length == 8)
		{
			for (int i = 0; i < tag.Length; ++i)
				if (!System.Uri.IsHexDigit(tag[i])) return false;
			return true;
		}
		return false;
	}
}
