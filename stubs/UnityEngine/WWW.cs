// Stand-in for the Unity engine: WWW downloads, WWWForm, AssetBundle and its requests.
// file:// URLs and plain paths are read from disk at once; http(s):// goes through HttpClient on
// a background task and is done when the answer has come. An asset bundle here is the file
// itself: its mainAsset is a TextAsset of the file's contents.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient();
		readonly string m_Url;
		readonly object m_Lock = new object();
		volatile bool m_Done;
		byte[] m_Bytes;
		string m_Error;
		Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		AssetBundle m_Bundle;
		Texture2D m_Texture;
		string m_CacheFile;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			Start(postData, headers);
		}

		void Start(byte[] postData, Dictionary<string, string> headers)
		{
			string path = LocalPath(m_Url);
			if (path != null)
			{
				try { m_Bytes = File.ReadAllBytes(path); }
				catch (Exception e) { m_Error = "Couldn't open file " + path + ": " + e.Message; }
				m_Done = true;
				return;
			}
			Task.Run(async () =>
			{
				try
				{
					HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, m_Url);
					if (postData != null)
					{
						req.Content = new ByteArrayContent(postData);
						req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					}
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
							{
								req.Content.Headers.Remove(h.Key);
								req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
							}
					using (HttpResponseMessage resp = await s_Http.SendAsync(req))
					{
						byte[] body = await resp.Content.ReadAsByteArrayAsync();
						Dictionary<string, string> hs = new Dictionary<string, string>();
						hs["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
						foreach (var h in resp.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						foreach (var h in resp.Content.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						lock (m_Lock)
						{
							m_Bytes = body;
							m_Headers = hs;
							if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
						}
					}
				}
				catch (Exception e)
				{
					lock (m_Lock) m_Error = e.GetBaseException().Message;
				}
				finally
				{
					lock (m_Lock)
					{
						if (m_Error == null && m_CacheFile != null && m_Bytes != null)
						{
							try { File.WriteAllBytes(m_CacheFile, m_Bytes); } catch (IOException) { }
						}
						m_Done = true;
					}
				}
			});
		}

		// the file path of a file:// URL or a plain path; null for a network URL
		static string LocalPath(string url)
		{
			if (url == null) return "";
			if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				string p = url.Substring(5);
				while (p.StartsWith("//")) p = p.Substring(1);
				if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
				return Uri.UnescapeDataString(p);
			}
			if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) return LocalPath(url.Substring(4));
			if (url.IndexOf("://", StringComparison.Ordinal) > 0) return null;
			return url;
		}

		// a bundle from the cache when it holds this url at this version, otherwise downloaded and kept
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string dir = Path.Combine(Application.temporaryCachePath, "bundles");
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, Convert.ToBase64String(Encoding.UTF8.GetBytes(url)).Replace('/', '_').Replace('+', '-') + "." + version);
			if (File.Exists(file)) return new WWW(file);
			if (LocalPath(url) != null)
			{
				WWW local = new WWW(url);
				if (local.m_Error == null) File.WriteAllBytes(file, local.m_Bytes);
				return local;
			}
			WWW w = new WWW(url, null, null, file);
			return w;
		}

		WWW(string url, byte[] postData, Dictionary<string, string> headers, string cacheFile)
		{
			m_Url = url;
			m_CacheFile = cacheFile;
			Start(postData, headers);
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress here is 0 until the whole answer is in and then 1, and upload progress is the
		/// same; Unity's WWW reports fractions while the transfer runs.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
		public float uploadProgress { get { return m_Done ? 1f : 0f; } }
		public string error { get { lock (m_Lock) return m_Done ? m_Error : null; } }
		public byte[] bytes { get { lock (m_Lock) return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; } }
		public int bytesDownloaded { get { return bytes.Length; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		public Dictionary<string, string> responseHeaders { get { lock (m_Lock) return m_Headers; } }

		public AssetBundle assetBundle
		{
			get
			{
				if (!m_Done || error != null) return null;
				if (m_Bundle == null || m_Bundle.m_Unloaded) m_Bundle = AssetBundle.FromBytes(bytes, Path.GetFileNameWithoutExtension(LocalPath(m_Url) ?? new Uri(m_Url).AbsolutePath));
				return m_Bundle;
			}
		}

		// the image's size is read from a PNG header; its pixels are not decoded
		public Texture2D texture
		{
			get
			{
				if (m_Texture != null) return m_Texture;
				byte[] b = bytes;
				// Any data that is not PNG, JPEG included, gives an 8 by 8 texture here; Unity's
				// texture decodes JPEG as well as PNG.
				int w = 8, h = 8;
				if (b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				{
					w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
					h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				}
				m_Texture = new Texture2D(w, h);
				return m_Texture;
			}
		}

		/// <summary>
		/// Dispose does nothing here, so an unfinished request keeps running; Unity's Dispose stops
		/// a download still in progress.
		/// </summary>
		public void Dispose() { }

		/// <summary>
		/// Uri.EscapeDataString writes a space as %20 with upper-case hex digits; Unity's EscapeURL
		/// writes a space as + and uses lower-case hex.
		/// </summary>
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		/// <summary>
		/// A + stays a plus here, while Unity's UnEscapeURL reads it as a space.
		/// </summary>
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
	}

	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();

		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value ?? ""))); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents)); }
		/// <summary>
		/// fileName and mimeType are dropped and the form stays url-encoded here; Unity's WWWForm
		/// switches to multipart/form-data once binary data is added and sends both with the file.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { AddBinaryData(fieldName, contents); }

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}

		// url-encoded fields: name=value&name=value
		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, byte[]> f in m_Fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(Encoding.UTF8.GetString(f.Value)));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public class AssetBundle : Object
	{
		Object m_MainAsset;
		internal bool m_Unloaded;

		internal static AssetBundle FromBytes(byte[] bytes, string name)
		{
			AssetBundle b = new AssetBundle();
			b.name = name;
			TextAsset ta = new TextAsset(bytes);
			ta.name = name;
			b.m_MainAsset = ta;
			return b;
		}

		public Object mainAsset { get { return m_Unloaded ? null : m_MainAsset; } }

		public bool Contains(string name) { return m_MainAsset != null && m_MainAsset.name == name; }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type) { return Contains(name) && type.IsInstanceOfType(m_MainAsset) ? m_MainAsset : null; }
		public Object LoadAsset(string name) { return Load(name); }
		public Object LoadAsset(string name, Type type) { return Load(name, type); }
		public T LoadAsset<T>(string name) where T : Object { return (T)Load(name, typeof(T)); }
		public Object[] LoadAll() { return LoadAll(typeof(Object)); }
		public Object[] LoadAll(Type type)
		{
			return m_MainAsset != null && !m_Unloaded && type.IsInstanceOfType(m_MainAsset) ? new[] { m_MainAsset } : new Object[0];
		}
		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			// The request is already done with progress 1 when it is returned, and
			// CreateFromMemory does the same; Unity's asynchronous loads finish on later frames.
			AssetBundleRequest r = new AssetBundleRequest();
			r.m_Asset = Load(name, type);
			r.m_Progress = 1f;
			r.m_IsDone = true;
			return r;
		}
		public AssetBundleRequest LoadAssetAsync(string name, Type type) { return LoadAsync(name, type); }

		// unloadAllLoadedObjects also destroys the assets already taken from the bundle
		public void Unload(bool unloadAllLoadedObjects)
		{
			m_Unloaded = true;
			if (unloadAllLoadedObjects && m_MainAsset != null) m_MainAsset.m_Destroyed = true;
		}

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return FromBytes(binary, ""); }
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest r = new AssetBundleCreateRequest();
			r.m_Bundle = FromBytes(binary, "");
			r.m_Progress = 1f;
			r.m_IsDone = true;
			return r;
		}
		public static AssetBundle CreateFromFile(string path)
		{
			return File.Exists(path) ? FromBytes(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path)) : null;
		}
		public static AssetBundle LoadFromFile(string path) { return CreateFromFile(path); }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;
		public AssetBundle assetBundle { get { return m_Bundle; } }
	}
}
