// Stand-in for NGUI: NGUIMath, the bounds of the widgets under a transform (in world space or
// in another transform's space) and the spring and momentum steps the scroll views move by.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>
	/// World-space box around the corners of every active widget under trans; an empty box at
	/// trans' position when there are none.
	/// </summary>
	public static Bounds CalculateAbsoluteWidgetBounds (Transform trans)
	{
		if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
		bool any = false;
		Bounds b = new Bounds(trans.position, Vector3.zero);
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (!w.enabled) continue;
			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				if (!any) { b = new Bounds(corners[j], Vector3.zero); any = true; }
				else b.Encapsulate(corners[j]);
			}
		}
		return b;
	}

	public static Bounds CalculateRelativeWidgetBounds (Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }

	public static Bounds CalculateRelativeWidgetBounds (Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }

	/// <summary>
	/// The box around the widgets under content, in relativeTo's local space. With
	/// considerInactive, disabled widgets and inactive children count too.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content, bool considerInactive)
	{
		if (relativeTo == null || content == null) return new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
		bool any = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (!considerInactive && !w.enabled) continue;
			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				Vector3 v = relativeTo.InverseTransformPoint(corners[j]);
				if (!any) { b = new Bounds(v, Vector3.zero); any = true; }
				else b.Encapsulate(v);
			}
		}
		return b;
	}

	/// <summary>
	/// Step of a spring towards target: the share of the way covered grows with strength and
	/// time, 1 - e^(-strength * deltaTime).
	/// </summary>
	public static float SpringLerp (float strength, float deltaTime)
	{
		return 1f - Mathf.Exp(-strength * deltaTime);
	}

	public static Vector3 SpringLerp (Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
	}

	/// <summary>
	/// Decays a momentum (units per 1/60 s) by e^(-strength * t) over deltaTime and gives back
	/// the distance it carries the content in that time.
	/// </summary>
	public static Vector3 SpringDampen (ref Vector3 velocity, float strength, float deltaTime)
	{
		if (deltaTime <= 0f) return Vector3.zero;
		if (strength <= 0f)
		{
			return velocity * (60f * deltaTime);
		}
		float keep = Mathf.Exp(-strength * deltaTime);
		Vector3 offset = velocity * (60f * (1f - keep) / strength);
		velocity *= keep;
		return offset;
	}
}
