using UnityEngine;

/// <summary>
/// Moves the object's world position from from to to. Missiles, bombers and pads start it with
/// Begin and learn of the end through callWhenFinished or AddOnFinished.
/// </summary>
public class GTweenPosition : GTweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.position = from + (to - from) * factor;
	}

	/// <summary>
	/// Moves from where the object is now to pos.
	/// </summary>
	public static GTweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		return Begin(go, duration, go.transform.position, pos);
	}

	public static GTweenPosition Begin(GameObject go, float duration, Vector3 from, Vector3 to)
	{
		GTweenPosition comp = GTweener.Begin<GTweenPosition>(go, duration);
		comp.from = from;
		comp.to = to;
		comp.transform.position = from;
		return comp;
	}
}
