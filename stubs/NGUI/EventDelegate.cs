// Stand-in for NGUI: EventDelegate, a callback kept in the List<EventDelegate> lists of buttons,
// toggles, sliders and tweens, with the static helpers that add to, set, remove from and run
// such a list. A one-shot delegate is dropped from its list after it has run once.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback ();

	Callback mCallback;

	public bool oneShot = false;

	public EventDelegate () { }

	public EventDelegate (Callback call) { mCallback = call; }

	public bool isValid { get { return mCallback != null; } }

	public bool Execute ()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	public override bool Equals (object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback) return mCallback != null && mCallback.Equals(obj);
		EventDelegate del = obj as EventDelegate;
		if (del != null) return ReferenceEquals(this, del) || (mCallback != null && mCallback.Equals(del.mCallback));
		return false;
	}

	public override int GetHashCode () { return mCallback != null ? mCallback.GetHashCode() : 0; }

	/// <summary>
	/// Runs every delegate of the list in order. A delegate may change the list while it runs;
	/// the walk then goes on from where it was, and one-shot delegates leave the list.
	/// </summary>
	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { ++i; continue; }
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) list.RemoveAt(i);
			else ++i;
		}
	}

	public static EventDelegate Set (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set (List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	/// <summary>
	/// Adds the callback unless the list already holds it; gives back the list's entry.
	/// </summary>
	public static EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(callback)) return d;
		}
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add (List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

	public static void Add (List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(ev)) return;
		}
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	public static bool Remove (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(callback)) { list.RemoveAt(i); return true; }
		}
		return false;
	}

	public static bool Remove (List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(ev)) { list.RemoveAt(i); return true; }
		}
		return false;
	}
}
