/*
 * Static helpers that load lists of T rows in two ways. CSV text goes through a CsvSerializer with
 * text qualifiers on and line numbers off. .bytes files are written and read with BinaryFormatter.
 * The CSV source can be a Resources text asset, a raw string, or text passed to DeserializeHash,
 * and a null or missing source returns null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Csv;
using Csv.Serialization;
using System.IO;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ionic.Zlib;

public class TableLoader<T> where T : class, new()
{
    private const string _binaryFilePath = "Assets/AssetDatabase/Table/Binary/";

    public static List<T> Load(string path, string name)
    {
        // The path and name are joined directly, so a non-empty path must end with '/'. A missing
        // asset gives null.
        TextAsset textAsset = (TextAsset)Resources.Load(path + name);

        if (textAsset != null)
        {
            var serial = new CsvSerializer<T>(false)
            {
                UseTextQualifier = true,
                UseLineNumbers = false,
                IgnoreReferenceTypesExceptString = false,
            };

            return (List<T>)serial.Deserialize(textAsset.text);
        }

        return null;
    }

    public static List<T> LoadFromText(string txt)
    {
        if (txt == null) return null;
        var serial = new CsvSerializer<T>(false)
        {
            UseTextQualifier = true,
            UseLineNumbers = false,
            IgnoreReferenceTypesExceptString = false,
        };

        return (List<T>)serial.DeserializeStream(txt);
    }

    public static void SaveData(string filename, List<T> list)
    {
        // Keeps only the file name, without directory or extension, and writes it as .bytes under
        // the fixed binary folder, replacing any existing file.
        FileStream fileStream = File.Open(_binaryFilePath + Path.GetFileNameWithoutExtension(filename) + ".bytes", FileMode.Create);
        BinaryFormatter binaryFormatter = new BinaryFormatter();

        try
        {
            List<T> data = list;
            binaryFormatter.Serialize(fileStream, data);
        }
        catch (SerializationException)
        {
            throw;
        }
        finally
        {
            // The stream is closed in finally whether or not serialization throws.
            fileStream.Close();
        }
    }

    public static List<T> LoadData(string path, string filename)
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        string textPath = path + filename + ".bytes";
        // Reads from path + filename + ".bytes". The result is null when the stream holds
        // something other than a List<T>.
        WWW www = new WWW(textPath);
        MemoryStream fileStream = new MemoryStream(www.bytes);

        try
        {
            return binaryFormatter.Deserialize(fileStream) as List<T>;
        }
        catch (SerializationException)
        {
            throw;
        }
        finally
        {
            fileStream.Close();
        }
    }

	public static List<T> LoadFromHash(string txt)
	{
		if (txt == null) return null;
		var serial = new CsvSerializer<T>(false)
		{
			UseTextQualifier = true,
			UseLineNumbers = false,
			IgnoreReferenceTypesExceptString = false,
		};
		
		return (List<T>)serial.DeserializeHash(txt);
	}
}
