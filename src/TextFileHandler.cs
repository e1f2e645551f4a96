/*
 * Reads and writes text and XML files in a per-platform data folder: persistentDataPath/Data on
 * iPhone and Android, and a Data folder beside the Assets folder elsewhere. A lazily created
 * single instance serves all callers. Every read and write resolves its file through GetPath,
 * except LoadXmlUrl, which opens the given path as it is.
 */
using System;
using System.IO;
using UnityEngine;
using System.Xml.Serialization;

///<summary>
/// 데이터파일 핸들링
///</summary>
public class TextFileHandler
{
	private static TextFileHandler instance = null;
	public static TextFileHandler Instance{ 
		get{
			if(instance == null)
				instance = new TextFileHandler();
            return instance;
		}
	}
	
	///<summary>
	/// txt타입으로 저장된 파일 읽기
	///</summary>
	public string Read(string filename)
	{
		string readStr = null;
		string path = GetPath(filename);
		
		// A missing file gives null rather than an empty string.
		if (File.Exists(path))
		{
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(fs);
			readStr = sr.ReadToEnd();
			
			sr.Close(); fs.Close();
		}

		return readStr;
	}

    ///<summary>
    /// txt타입으로 파일 저장
    ///</summary>
    public void Write(string str, string fileName) {
        string path = GetPath(fileName);

        // FileMode.Create truncates an existing file, and WriteLine adds a line break after the
        // text. The folder is not created here, so writing into a missing folder throws.
        FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);

        sw.WriteLine(str);
        sw.Close();
        fs.Close();
    }

    ///<summary>
    /// XML 저장
    ///</summary>
    public void WriteXml<T>(T data,string fileName)
    {
        string dir = GetPathDirectory();

        //디렉토리명{/폴더명}/파일명
        if (fileName.Contains("/"))
        {
            string[] names = fileName.Split('/');
            for (int i = 0; i < names.Length - 1; i++)
            {
                dir = dir + "/" + names[i];
            }
        }

        if (!Directory.Exists(dir)) {
            Directory.CreateDirectory(dir);
        }

        string path = GetPath(fileName);           
        TextWriter writer = new StreamWriter(path);  
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        serializer.Serialize(writer, data);
        writer.Close();

    }

    ///<summary>
    /// XML 읽기
    ///</summary>
    public T LoadXml<T>(string fileName)
    {
        string path = GetPath(fileName);
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        T data = default(T);
        // A missing file or any deserialization error returns default(T), which is null for
        // reference types, so callers cannot tell the two apart.
        if (File.Exists(path))
        {
            TextReader reader = new StreamReader(path);
            try
            {
                data = (T)serializer.Deserialize(reader);
            }
            catch (Exception)
            {
            }
            finally
            {
                reader.Close();
            }
        }

        return data;
    }

    ///<summary>
    /// XML 읽기
    ///</summary>
    public T LoadXmlUrl<T>(string fileName)
    {      
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        T data = default(T);
        // The reader is opened outside the try, so a missing file throws here instead of returning
        // default.
        TextReader reader = new StreamReader(fileName);
        try
        {
            data = (T)serializer.Deserialize(reader);
        }
        catch (Exception)
        {
        }
        finally
        {
            reader.Close();
        }

        return data;
    }

    public string GetPathDirectory() {
        string filePath = string.Empty;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
			filePath = Path.Combine(Application.persistentDataPath, "Data");
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            filePath = Path.Combine(Application.persistentDataPath, "Data");
        }
        else
        {
            // On other platforms, such as the editor, the folder sits one level above
            // Application.dataPath.
            filePath = Path.Combine(Application.dataPath, "../Data");
        }

        return filePath;
    }

    ///<summary>
    /// 파일의 경로 얻어오기 (플랫폼별로 다름)
    ///</summary>
    public string GetPath(string fileName)
    {
        string filePath = null;
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
			filePath = Path.Combine(Application.persistentDataPath, "Data");
			filePath = Path.Combine(filePath, fileName);
        }
        else if (Application.platform == RuntimePlatform.Android) {
			filePath = Path.Combine(Application.persistentDataPath, "Data");
			filePath = Path.Combine(filePath, fileName);
        }
        else
        {
            filePath = Path.Combine(Application.dataPath, "../Data");
            filePath = Path.Combine(filePath, fileName);    
        }
        return filePath;
    }

    ///<summary>
    /// 폴더 삭제
    ///</summary>
    public void RemoveFolderData() {
        string filePath = GetPathDirectory();

        // Deletes the whole data folder recursively; Directory.Delete throws if the folder does
        // not exist.
        if (!string.IsNullOrEmpty(filePath))
            Directory.Delete(filePath, true);
    }
}
