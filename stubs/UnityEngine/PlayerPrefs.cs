// Stand-in for the Unity engine: PlayerPrefs, small saved settings, kept in a file under
// Application.persistentDataPath (written by Save and when the application quits).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static string s_File;

		/// <summary>
		/// Unity keeps PlayerPrefs in the registry on Windows and in a plist on macOS, while this
		/// stub keeps them in a text file under persistentDataPath.
		/// </summary>
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		// one line per key: type letter, key and value, the strings in base64
		static Dictionary<string, object> Values
		{
			get
			{
				string file = FilePath;
				if (s_Values != null && s_File == file) return s_Values;
				s_File = file;
				s_Values = new Dictionary<string, object>();
				if (!File.Exists(file)) return s_Values;
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Decode(p[1]);
					switch (p[0])
					{
						case "i": s_Values[key] = int.Parse(p[2]); break;
						case "f": s_Values[key] = float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture); break;
						case "s": s_Values[key] = Decode(p[2]); break;
					}
				}
				return s_Values;
			}
		}

		static string Encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }
		static string Decode(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				if (kv.Value is int) sb.Append("i\t").Append(Encode(kv.Key)).Append('\t').Append((int)kv.Value);
				else if (kv.Value is float) sb.Append("f\t").Append(Encode(kv.Key)).Append('\t').Append(((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture));
				else sb.Append("s\t").Append(Encode(kv.Key)).Append('\t').Append(Encode((string)kv.Value));
				sb.Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(s_File));
			File.WriteAllText(s_File, sb.ToString());
		}
	}
}
