// Stand-in for the Unity engine: Resources, the assets shipped with the player. Text files under
// the checkout's Assets/Resources load as TextAssets; prefabs and other assets, which are not
// written as files, are registered by path by the host or the tests (RegisterPrefab/RegisterAsset).
// A registered prefab is kept out of the scene: its scripts never run and Find does not see it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, List<Object>> s_Assets = new Dictionary<string, List<Object>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, TextAsset> s_TextCache = new Dictionary<string, TextAsset>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt", ".lua" };

		static string Key(string path) { return path.Replace('\\', '/').Trim('/'); }

		// registers a prefab under a Resources path (without extension); the object leaves the scene
		public static GameObject RegisterPrefab(string path, GameObject prefab)
		{
			Transform t = prefab.transform;
			if (t.parent != null) t.SetParentSilently(null, true);
			bool wasAsset = prefab.m_IsAsset;
			prefab.m_IsAsset = true;
			if (!wasAsset) EngineLoop.RefreshActivation(prefab);
			RegisterAsset(path, prefab);
			return prefab;
		}

		// a new empty prefab registered under a path; components added to it don't run
		public static GameObject NewPrefab(string path, params Type[] components)
		{
			GameObject go = new GameObject(Path.GetFileName(path));
			RegisterPrefab(path, go);
			foreach (Type c in components) go.AddComponent(c);
			return go;
		}

		// registers any asset (texture, audio clip, ScriptableObject, ...) under a Resources path
		public static void RegisterAsset(string path, Object asset)
		{
			string key = Key(path);
			List<Object> list;
			if (!s_Assets.TryGetValue(key, out list)) s_Assets[key] = list = new List<Object>();
			list.RemoveAll(o => o == null || o.GetType() == asset.GetType());
			list.Add(asset);
			if (string.IsNullOrEmpty(asset.name)) asset.name = Path.GetFileName(key);
		}

		public static void UnregisterAll() { s_Assets.Clear(); s_TextCache.Clear(); }

		static string ResourcesDir { get { return Path.Combine(Application.dataPath, "Resources"); } }

		static TextAsset LoadText(string key)
		{
			TextAsset ta;
			if (s_TextCache.TryGetValue(key, out ta)) return ta;
			foreach (string ext in s_TextExtensions)
			{
				string file = Path.Combine(ResourcesDir, key + ext);
				if (!File.Exists(file)) continue;
				ta = new TextAsset(File.ReadAllBytes(file));
				ta.name = Path.GetFileName(key);
				s_TextCache[key] = ta;
				return ta;
			}
			return null;
		}

		static Object Match(Object o, Type type)
		{
			if (o == null) return null;
			if (type.IsInstanceOfType(o)) return o;
			GameObject go = o as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return null;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			string key = Key(path);
			List<Object> list;
			if (s_Assets.TryGetValue(key, out list))
				foreach (Object o in list)
				{
					Object m = Match(o, systemTypeInstance);
					if (m != null) return m;
				}
			return Match(LoadText(key), systemTypeInstance);
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			T[] r = new T[all.Length];
			for (int i = 0; i < r.Length; i++) r[i] = (T)all[i];
			return r;
		}
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string key = Key(path);
			List<Object> r = new List<Object>();
			List<string> keys = new List<string>(s_Assets.Keys);
			keys.Sort(StringComparer.Ordinal);
			foreach (string k in keys)
				if (key.Length == 0 || k.Equals(key, StringComparison.OrdinalIgnoreCase) || k.StartsWith(key + "/", StringComparison.OrdinalIgnoreCase))
					foreach (Object o in s_Assets[k])
					{
						Object m = Match(o, systemTypeInstance);
						if (m != null) r.Add(m);
					}
			string dir = Path.Combine(ResourcesDir, key);
			if (Directory.Exists(dir) && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
				files.Sort(StringComparer.Ordinal);
				foreach (string f in files)
				{
					if (Array.IndexOf(s_TextExtensions, Path.GetExtension(f).ToLowerInvariant()) < 0) continue;
					string rel = Path.GetRelativePath(ResourcesDir, f).Replace('\\', '/');
					TextAsset ta = LoadText(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length));
					if (ta != null && !r.Contains(ta)) r.Add(ta);
				}
			}
			return r.ToArray();
		}

		// editor path ("Assets/Resources/a/b.txt"): looked up as a Resources path
		public static T LoadAssetAtPath<T>(string assetPath) where T : Object { return (T)LoadAssetAtPath(assetPath, typeof(T)); }
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			if (assetPath == null) return null;
			string p = assetPath.Replace('\\', '/');
			int i = p.IndexOf("Resources/", StringComparison.OrdinalIgnoreCase);
			if (i >= 0) p = p.Substring(i + "Resources/".Length);
			string ext = Path.GetExtension(p);
			if (ext.Length > 0) p = p.Substring(0, p.Length - ext.Length);
			return Load(p, type);
		}

		/// <summary>
		/// Does nothing here, whereas Unity releases the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets()
		{
			// Finished at once in this stub, unlike Unity, where unloading runs over later frames
			// and the operation completes then.
			AsyncOperation op = new AsyncOperation();
			op.m_Progress = 1f;
			op.m_IsDone = true;
			return op;
		}
	}

	// a text or binary file asset
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		string m_Text;

		public TextAsset() : this(new byte[0]) { }
		public TextAsset(string text)
		{
			m_Text = text ?? "";
			m_Bytes = System.Text.Encoding.UTF8.GetBytes(m_Text);
		}
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public string text
		{
			get
			{
				if (m_Text == null)
				{
					int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
					m_Text = System.Text.Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
				}
				return m_Text;
			}
		}
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	// a data asset script; CreateInstance makes one outside the scene
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			EngineLoop.s_OtherObjects.Add(so);
			return so;
		}
		public static ScriptableObject CreateInstance(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className);
				if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
			}
			return null;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
