// Stand-in for NGUI: NGUITools (adding children and widgets, activation, layers, finding parents
// and cameras, the sound volume setting, the AddMissingComponent extension), BetterList (NGUI's
// list with an open buffer) and RealTime (time that ignores Time.timeScale).
using System;
using System.Collections.Generic;
using UnityEngine;

public class BetterList<T>
{
	public T[] buffer = new T[8];
	public int size = 0;

	public void Add (T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, buffer.Length * 2);
		buffer[size++] = item;
	}

	public bool Remove (T item)
	{
		EqualityComparer<T> comp = EqualityComparer<T>.Default;
		for (int i = 0; i < size; ++i)
		{
			if (comp.Equals(buffer[i], item))
			{
				--size;
				Array.Copy(buffer, i + 1, buffer, i, size - i);
				buffer[size] = default(T);
				return true;
			}
		}
		return false;
	}

	public void Clear () { Array.Clear(buffer, 0, size); size = 0; }
}

public static class RealTime
{
	public static float time { get { return Time.unscaledTime; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public static class NGUITools
{
	static float mSoundVolume = -1f;

	/// <summary>
	/// The volume NGUI plays its sounds at, kept in PlayerPrefs under "Sound" (1 when never set).
	/// </summary>
	public static float soundVolume
	{
		get
		{
			if (mSoundVolume < 0f) mSoundVolume = PlayerPrefs.GetFloat("Sound", 1f);
			return mSoundVolume;
		}
		set
		{
			if (mSoundVolume != value)
			{
				mSoundVolume = value;
				PlayerPrefs.SetFloat("Sound", value);
			}
		}
	}

	public static GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>
	/// Makes a copy of the prefab under the parent, at the parent's origin with no rotation and
	/// unit scale, on the parent's layer.
	/// </summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		if (go != null) go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach (GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>
	/// Adds a child holding a new widget of type T, drawn above the widgets already under go.
	/// </summary>
	public static T AddWidget<T> (GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		return widget;
	}

	public static UISprite AddSprite (GameObject go, UIAtlas atlas, string spriteName)
	{
		UISprite sprite = AddWidget<UISprite>(go);
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sp != null && sp.border != Vector4.zero) sprite.type = UIBasicSprite.Type.Sliced;
		return sprite;
	}

	public static int CalculateNextDepth (GameObject go)
	{
		int depth = -1;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
		for (int i = 0; i < widgets.Length; ++i) depth = Mathf.Max(depth, widgets[i].depth);
		return depth + 1;
	}

	/// <summary>
	/// Destroys the object; a GameObject is taken off its parent at once so it no longer
	/// counts among the parent's children.
	/// </summary>
	public static void Destroy (UnityEngine.Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		UnityEngine.Object.Destroy(obj);
	}

	/// <summary>
	/// The go's component of type T, added first when it has none.
	/// </summary>
	public static T AddMissingComponent<T> (this GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	public static T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		return FindInParents<T>(go.transform);
	}

	public static T FindInParents<T> (Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>
	/// The first enabled camera whose culling mask holds the layer.
	/// </summary>
	public static Camera FindCameraForLayer (int layer)
	{
		int mask = 1 << layer;
		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & mask) != 0) return cam;
		UnityEngine.Object[] cams = UnityEngine.Object.FindObjectsOfType(typeof(Camera));
		for (int i = 0; i < cams.Length; ++i)
		{
			cam = cams[i] as Camera;
			if (cam != null && cam.enabled && (cam.cullingMask & mask) != 0) return cam;
		}
		return null;
	}

	public static bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive (Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static void SetActive (GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static void SetActive (GameObject go, bool state, bool compatibilityMode) { SetActive(go, state); }

	public static void SetLayer (GameObject go, int layer)
	{
		go.layer = layer;
		SetChildLayer(go.transform, layer);
	}

	public static void SetChildLayer (Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}
}
