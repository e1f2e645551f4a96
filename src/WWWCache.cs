using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps downloaded images on disk under persistentDataPath/WWWCache, one file per link named by
/// the link's MD5, so GPhotoShop loads a photo it has fetched before from the file instead of the
/// network.
/// </summary>
public class WWWCache
{
	const string CacheFolder = "WWWCache";

	string CachePath(string url)
	{
		StringBuilder name = new StringBuilder();
		using (MD5 md5 = MD5.Create())
		{
			foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(url)))
			{
				name.Append(b.ToString("x2"));
			}
		}
		return Path.Combine(Path.Combine(Application.persistentDataPath, CacheFolder), name.ToString());
	}

	/// <summary>
	/// The file:// URL of the cached copy of url, or null when there is none.
	/// </summary>
	public string CacheUrl(string url)
	{
		if (!HasCache(url))
		{
			return null;
		}
		return "file://" + CachePath(url);
	}

	public bool HasCache(string url)
	{
		if (string.IsNullOrEmpty(url))
		{
			return false;
		}
		return File.Exists(CachePath(url));
	}

	/// <summary>
	/// Stores what www downloaded under its URL. A failed or empty download is not stored.
	/// </summary>
	public void WriteCache(WWW www)
	{
		if (www == null || !string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.url))
		{
			return;
		}
		byte[] bytes = www.bytes;
		if (bytes == null || bytes.Length == 0)
		{
			return;
		}
		string path = CachePath(www.url);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, bytes);
	}

	public void RemoveCahce(string url)
	{
		if (HasCache(url))
		{
			File.Delete(CachePath(url));
		}
	}
}
