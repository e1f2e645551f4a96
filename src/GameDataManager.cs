/*
 * Holds the game's loaded data tables in public lists and answers lookups by id from some of them.
 * One shared instance is reached through a locked, lazily created getter. The text lookups pick
 * the Chinese or English column according to the current language setting. The generic binary
 * manager writes a list of any serializable type to a file and reads one back from a byte array
 * with BinaryFormatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Csv.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;
using Ionic.Zlib;

public class GameDataManager
{
    private const float _WeaponEquipLevelupValue = 1.8f;

    public List<DialogueInfo> listDialogueInfo = new List<DialogueInfo>();
    public IDictionary<string, List<DialogueInfo>> characterDialogueInfo = new Dictionary<string, List<DialogueInfo>>();

	public List<StringDBInfo> listStringDBInfo = new List<StringDBInfo>();
	public List<StringDBInfo> listStringTermDBInfo = new List<StringDBInfo>();

    public List<MSHeroInfo> msHeroInfoList = new List<MSHeroInfo>();
    public List<MSSlugInfo> slugInfos = new List<MSSlugInfo>();
    public List<MSObjectInfo> msObjectInfoList = new List<MSObjectInfo>();
    public List<MSBossInfo> msBossInfoList = new List<MSBossInfo>();
    public List<MSNPCInfo> msNPCInfoList = new List<MSNPCInfo>();
    public List<MSWeaponInfo> weaponInfos = new List<MSWeaponInfo>();
    public List<MSWeaponInfo> enemyWeaponInfos = new List<MSWeaponInfo>();
    public List<MSWeaponInfo> slugWeaponInfos = new List<MSWeaponInfo>();
    public List<MSWeaponInfo> pvpSlugWeaponInfos = new List<MSWeaponInfo>();
    public List<MSSkillInfo> skillInfos = new List<MSSkillInfo>();
    public List<MSLiftInfo> liftList = new List<MSLiftInfo>();
    public List<MSItemInfo> itemList = new List<MSItemInfo>();
    public List<MSDropInfo> dropList = new List<MSDropInfo>();
    public List<MSCharCenterInfo> charCenterList = new List<MSCharCenterInfo>();
    public List<MSTrapData> TrapDataList = new List<MSTrapData>();
    public List<SlugSetEffectInfo> slugSetEffectList = new List<SlugSetEffectInfo>();
    public enum Langue { CHS, US }

    public LobbyStateStyle lobbyState = LobbyStateStyle.Intro;
    
    public string currentEnemyList = string.Empty;
    public UIPopupMode.Category modeCategory = UIPopupMode.Category.None;
    public int selectEntry = 0;
    public string ClientVersion = "1.0.0";
    
    public Langue lan;
    private int minEnemyIndex = 10001000;
    private int minNpcIndex = 100100;
   
    public int MinEnemyIndex { get { return minEnemyIndex; } }
    public int MinNpcIndex { get { return minNpcIndex; } }
    private int goldBoxReward = -1;
    public int GoldBoxReward { get { return goldBoxReward; } }

    /// <summary>
    /// The private constructor makes GetInstance the only way to obtain an instance.
    /// </summary>
    private GameDataManager()
    {
    }
    
    private static GameDataManager instance = null;
    private static readonly object padlock = new object();
    /// <summary>
    /// Every read takes the lock, so the null check and the creation cannot interleave across
    /// threads, and at most one instance is ever built.
    /// </summary>
    public static GameDataManager GetInstance
    {
        get 
        { 
			lock (padlock) 
			{
				if(instance == null)
				{
					instance = new GameDataManager ();
				}
				return instance;
			}
		}
    }

    /// <summary>
    /// Returns only the increase, not the new total: 200 with 15 percent gives 200 * 0.15 = 30.
    /// </summary>
    public float GetIncreaseValueByPercent(float _originValue, float _percent)
    {
        return _originValue * (_percent / 100.0f);
    }

    /// <summary>
    /// Scans the list in order and returns the first entry whose index matches. A missing id and an
    /// empty entry both yield an empty string. The literal two-character sequence backslash-n in
    /// the data is turned into a real line break.
    /// </summary>
    public string GetStringDBInfo(int id)
    {
		string val = string.Empty;
		foreach (StringDBInfo data in listStringDBInfo) 
		{
			if (data.StringIndex == id)
			{
                switch (lan)
                {
                    case Langue.CHS:
					    val = data.String_chs;
                        break;

                    case Langue.US:
                        val = data.String_en;
                        break;
				}
                return val.Replace("\\n", "\n");
			}
		}
        return string.Empty;
    }

	/// <summary>
	/// Works the same way as GetStringDBInfo but searches the term table instead.
	/// </summary>
	public string GetStringTermDBInfo(int id)
    {
		string val = string.Empty;
		foreach (StringDBInfo data in listStringTermDBInfo) 
		{
			if (data.StringIndex == id)
			{
                switch (lan)
                {
                    case Langue.CHS:
					    val = data.String_chs;
                        break;
                    case Langue.US:
                        val = data.String_en;
                        break;
				}
                return val.Replace("\\n", "\n");
			}
		}
        return string.Empty;
    }

    /// <summary>
    /// Returns the first dialogue whose index matches, or null when none does, so callers must
    /// check for null.
    /// </summary>
    public DialogueInfo GetDialogueInfo(int id)
    {
        foreach (DialogueInfo data in listDialogueInfo)
        {
            if (data.DialogueIndex == id)
            {
                return data;
            }
        }
        return null;
    }
}

/// <summary>
/// Each type argument gets its own closed generic class, so the save and load calls for different
/// element types are independent.
/// </summary>
public static class MSBinaryDataManager<T>
{
    /// <summary>
    /// The output name keeps only the base name and adds a .bytes extension, so "Weapon.csv"
    /// becomes C:\Weapon.bytes. FileMode.Create overwrites any existing file. The finally block
    /// closes the file even when serialization fails, and the exception is rethrown unchanged.
    /// </summary>
    public static void SaveData(string filename, List<T> list)
    {
        FileStream fsFile = File.Open("C:\\" + Path.GetFileNameWithoutExtension(filename) + ".bytes",
                                     FileMode.Create);
        BinaryFormatter bf = new BinaryFormatter();
        try
        {
            List<T> assData = list;
            bf.Serialize(fsFile, assData);
        }
        catch (SerializationException)
        {
            throw;
        }
        finally
        {
            fsFile.Close();
        }

    }

    /// <summary>
    /// The "as" cast returns null if the bytes hold an object of a different type, while
    /// serialization errors reach the caller after the stream is closed.
    /// </summary>
    public static List<T> Deserialize(byte[] data)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream(data);
        try
        {
            return bf.Deserialize(ms) as List<T>;
        }
        catch (SerializationException)
        {
            throw;
        }
        finally
        {
            ms.Close();
        }
    }
}
