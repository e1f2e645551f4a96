// Stand-in for the Unity engine: Object, the base of every engine object. Holds the name and
// instance id, clones (Instantiate), destroys at the end of the frame (Destroy) and finds live
// scene objects; a destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public class Object
	{
		static int s_NextId;
		internal bool m_Destroyed;
		readonly int m_InstanceID = --s_NextId;
		string m_Name = "";

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value ?? ""; }
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return m_InstanceID; }

		public override int GetHashCode() { return m_InstanceID; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return this == o;
		}
		public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }
		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }

		// ---- Instantiate ----
		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation, null);
		}
		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.Clone(original, null, null, parent);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Cloner.Clone(original, position, rotation, parent);
		}
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, null, null);
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}
		/// <summary>
		/// Both overloads destroy assets such as registered prefabs like any other object, and
		/// allowDestroyingAssets is ignored; Unity refuses to destroy an asset unless
		/// allowDestroyingAssets is true.
		/// </summary>
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		// ---- Find ----
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// live objects of the scene: active GameObjects and their components (no prefabs), in an
		// array of the asked type, as the engine gives (so "as MSGameObject[]" holds)
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineLoop.s_Objects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			foreach (Object o in EngineLoop.s_OtherObjects)
				if (!o.m_Destroyed && type.IsInstanceOfType(o)) found.Add(o);
			Object[] r = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(r);
			return r;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] r = new T[all.Length];
			for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
			return r;
		}
		/// <summary>
		/// This stub returns only what FindObjectsOfType finds: active scene objects, their
		/// components and the objects in s_OtherObjects. Unity's version also returns inactive
		/// objects and loaded assets such as prefabs.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type) { return FindObjectsOfType(type); }
	}

	// Copies objects for Object.Instantiate: a GameObject with its whole hierarchy and the
	// fields of its components; references into the copied hierarchy point at the copies.
	internal static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<Object, Object>(), true);
				copy.name = original.name + "(Clone)";
				if (copy is ScriptableObject) EngineLoop.s_OtherObjects.Add(copy);
				return copy;
			}
			bool fromAsset = srcGo.IsAsset;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyHierarchy(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			// fields after the whole hierarchy exists so inner references can be remapped
			foreach (KeyValuePair<Object, Object> kv in new List<KeyValuePair<Object, Object>>(map))
				if (kv.Key is Component && !(kv.Key is Transform))
					CopyFields(kv.Key, kv.Value, map, fromAsset);
			Transform t = root.transform;
			if (parent != null) t.SetParentSilently(parent, false);
			if (position.HasValue) t.position = position.Value;
			else if (parent == null) { t.position = srcGo.transform.position; }
			if (rotation.HasValue) t.rotation = rotation.Value;
			else if (parent == null) t.rotation = srcGo.transform.rotation;
			root.m_Building = false;
			MarkBuilt(root);
			EngineLoop.RefreshActivation(root);
			if (original is Component) return map[original];
			return root;
		}

		static void MarkBuilt(GameObject go)
		{
			go.m_Building = false;
			foreach (Transform c in go.transform.m_Children) MarkBuilt(c.gameObject);
		}

		static GameObject CopyHierarchy(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, true);
			go.m_Building = true;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			go.hideFlags = src.hideFlags;
			go.isStatic = src.isStatic;
			map[src] = go;
			Transform st = src.transform, dt = go.transform;
			map[st] = dt;
			dt.m_LocalPosition = st.m_LocalPosition;
			dt.m_LocalRotation = st.m_LocalRotation;
			dt.m_LocalScale = st.m_LocalScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component nc = EngineLoop.NewComponent(c.GetType());
				go.AttachComponent(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.m_Children)
			{
				GameObject cc = CopyHierarchy(child.gameObject, map);
				cc.transform.m_Parent = dt;
				dt.m_Children.Add(cc.transform);
			}
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		static FieldInfo[] FieldsOf(Type t)
		{
			FieldInfo[] r;
			if (s_Fields.TryGetValue(t, out r)) return r;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type b = t; b != null && b != typeof(Object); b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsLiteral) list.Add(f);
			r = list.ToArray();
			s_Fields[t] = r;
			return r;
		}

		// Unity's serialization rule: public or [SerializeField], and not [NonSerialized]
		static bool Serialized(FieldInfo f)
		{
			if (f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		// A field is copied when the engine would serialize it, when the source is a prefab (its
		// fields are as the prefab was set up) or when it belongs to an engine stand-in type.
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool all)
		{
			foreach (FieldInfo f in FieldsOf(src.GetType()))
			{
				if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(Behaviour) || f.DeclaringType == typeof(MonoBehaviour)) continue;
				if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
				bool engine = f.DeclaringType.Namespace != null && f.DeclaringType.Namespace.StartsWith("UnityEngine");
				object v = f.GetValue(src);
				if (!engine)
				{
					// what the engine doesn't serialize keeps the new object's own value, except the
					// plain values of a prefab as it was set up
					bool plain = v == null || v is Object || v is string || v.GetType().IsValueType;
					if (!Serialized(f) && !(all && plain)) continue;
					if (!plain && !(v is Array) && !(v is IList) && !v.GetType().IsDefined(typeof(SerializableAttribute), false)) continue;
				}
				f.SetValue(dst, CopyValue(v, map, 0));
			}
			Behaviour sb = src as Behaviour;
			if (sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || depth > 8) return v;
			Array arr = v as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				if (arr.Rank == 1 && !t.GetElementType().IsPrimitive)
					for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(CopyValue(e, map, depth + 1));
				return list;
			}
			if (t.IsValueType && t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) return v;
			if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object copy = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in FieldsOf(t))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
				return copy;
			}
			return v;
		}
	}
}
