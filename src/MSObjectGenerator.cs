/*
 * A singleton, created on first use, that builds game objects. Most methods forward the request to
 * a function in the Lua MSObjectGenerator table and cast the first returned value to GameObject or
 * Transform, so a null Lua result or a failed cast gives null rather than an exception. The Lua
 * manager is itself created and started on first use. A few methods work in C# alone: AttachWeapon
 * parents a generated weapon, GenerateMSAssistantNew builds and initializes an assistant, and
 * CreateGameObjectNew spawns from a PathologicalGames pool in play mode or instantiates a resource
 * in the editor.
 */
using UnityEngine;
using PathologicalGames;

public class MSObjectGenerator
{
	/// <summary>
	/// Created on first access and reused afterwards.
	/// </summary>
	public static MSObjectGenerator Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new MSObjectGenerator();

            return m_instance;
        }
    }

    private static MSObjectGenerator m_instance = null;

    public string CurEditorStageID;
    public bool canClearList = true;

    /// <summary>
    /// Shadows the global LuaScriptMgr type. If no global instance exists yet, it registers a new
    /// one with GFacade, starts it and runs the Logic/GGameManager script, then returns the global
    /// instance.
    /// </summary>
    private LuaScriptMgr LuaScriptMgr
    {
        get
        {
            if (global::LuaScriptMgr.Instance == null)
            {
                // Registered under the name LuaScriptMgr, then fetched back from GFacade so it can
                // be started.
                GFacade.Instance.AddManager("LuaScriptMgr", new LuaScriptMgr());

                LuaScriptMgr scriptManager = GFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
                scriptManager.Start();
                scriptManager.DoFile("Logic/GGameManager");
            }

            return global::LuaScriptMgr.Instance;
        }
    }

    /// <summary>
    /// Returns the first value the Lua function gives back, or null when the call returns no array.
    /// Every Lua-backed method in this class goes through here.
    /// </summary>
    private object CallLuaFunc(string name, params object[] args)
    {
        object[] objs = this.LuaScriptMgr.CallLuaFunction(name, args);

        if (objs != null)
            return objs[0];

        return null;
    }

    /// <summary>
    /// Forwards the stage id to Lua and returns nothing.
    /// </summary>
    public void LoadEnemySetting(string stage)
    {
        CallLuaFunc("MSObjectGenerator.LoadEnemySetting", stage);
    }

	public GameObject GenerateMSHero(int _id, string _skinName, int _weapon1Index, int _weapon2Index, int _weapon3Index = 20021101)
	{
        object obj = CallLuaFunc("MSObjectGenerator.GenerateMSHero",
            _id, _skinName, _weapon1Index, _weapon2Index, _weapon3Index);

        return obj as GameObject;
    } // end function GenerateMSHero

	public GameObject GenerateMSDummyEnemy()
	{
		// Loads the prefab straight from resources and instantiates a fresh copy, bypassing both
		// Lua and pooling.
		UnityEngine.Object ob = Resource.Load ("BasePrefabs/Enemy/MSEnemy");

		return Object.Instantiate(ob) as GameObject;
	}

    public GameObject GenerateMSEnemy(int _id, bool _isStageMode = true, bool _enableComponent = true)
    {
        object obj = CallLuaFunc("MSObjectGenerator.GenerateMSEnemy",
            _id, _isStageMode, _enableComponent);

        return obj as GameObject;
	} // end function GenerateMSEnemy

	public GameObject GenerateMSEnemyNew(int _id, bool _isStageMode = true, bool _enableComponent = true)
	{
		object obj = CallLuaFunc("MSObjectGenerator.GenerateMSEnemyNew",
		                         _id, _isStageMode, _enableComponent);
		
		return obj as GameObject;
	} // end function GenerateMSEnemyNew

    public GameObject AttachWeaponToHero(Transform _subject, int _weaponIndex)
    {
        object obj = CallLuaFunc("MSObjectGenerator.AttachWeaponToHero",
            _subject, _weaponIndex);

        return obj as GameObject;
    } // end function AttachWeaponToHero

    public GameObject AttachSkillToHero(Transform _subject, int _skillIndex)
    {
        object obj = CallLuaFunc("MSObjectGenerator.AttachSkillToHero",
            _subject, _skillIndex);

        return obj as GameObject;
    } // end function AttachSkillToHero

    public GameObject AttachWeaponToEnemy(Transform _subject, int _weaponIndex)
    {
        object obj = CallLuaFunc("MSObjectGenerator.AttachWeaponToEnemy",
            _subject, _weaponIndex);

        return obj as GameObject;
    } // end function AttachWeaponToEnemy

    public GameObject GenerateMSHeroUI(int _id, string _skinName)
    {
        object obj = CallLuaFunc("MSObjectGenerator.GenerateMSHeroUI",
            _id, _skinName);

        return obj as GameObject;

    } // end function GenerateMSHeroUI

    public GameObject GenerateMSSlugSkeletonData(int _id)
    {
        object obj = CallLuaFunc("MSObjectGenerator.GenerateMSSlugSkeletonData", _id);

        return obj as GameObject;

    } // end function GenerateMSSlugSkeletonData

	public GameObject GeneratePVPSlug(int id,  int teamID)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GeneratePVPSlug",
		                         id, teamID);

		return obj as GameObject;
	}
	public GameObject GeneratePVPSlugNew(int id,  int teamID)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GeneratePVPSlugNew",
		                          id, teamID);
		
		return obj as GameObject;
	}

	public GameObject GeneratePVPHeroNew( int _id, string _skinName, int teamID)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GeneratePVPHeroNew",
		                         _id, _skinName, teamID);
		
		return obj as GameObject;
	}


	
	public GameObject GenerateMSSlug(int id)
	{
		object obj = CallLuaFunc("MSObjectGenerator.GenerateMSSlug",
		                         id);
		
		return obj as GameObject;
	}

	public GameObject GenerateMSHeroNew( int _id, string _skinName, bool isPVPEnemy = false)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateMSHeroNew",
		                         _id, _skinName, isPVPEnemy);
		
		return obj as GameObject;
	}


	public GameObject GenerateMSSlugNew(int id, bool isPVPEnemy = false)
	{
		object obj = CallLuaFunc("MSObjectGenerator.GenerateMSSlugNew",
		                         id, isPVPEnemy);
		
		return obj as GameObject;
	}

	/// <summary>
	/// Index 0 means no weapon and returns null, and so does a null result from GenerateSlugWeapon.
	/// </summary>
	public GameObject AttachWeapon(int index, Transform msGameObjectTrans,int objectType)
	{
		//reset Weapon
		if(index != 0)
		{
			GameObject msWeaponTrans = GenerateSlugWeapon(index, objectType);
			
			if(msWeaponTrans != null)
			{
				// The weapon becomes a child of the given transform, placed at its local origin
				// with z set to -3 and at unit scale.
				msWeaponTrans.transform.parent = msGameObjectTrans;
				msWeaponTrans.SetActive(true);
				
				Vector3 pos = Vector3.zero;
				pos.z = -3;
				
				msWeaponTrans.transform.localPosition = pos;
				msWeaponTrans.transform.localScale = Vector3.one;
			
                return msWeaponTrans;
			}
		}

        return null;
	}

    
	public GameObject GenerateMSTrap(int trapIndex, bool _isStateMode = true, bool _enableComponent = true)
	{
        object obj = CallLuaFunc("MSObjectGenerator.GenerateMSTrap",
            trapIndex, _isStateMode, _enableComponent);

        return obj as GameObject;
    } // end function GenerateMSTrap

    public GameObject GenerateMSObject(int _id)
    {
		object obj = CallLuaFunc("MSObjectGenerator.GenerateMSObject", _id);
        return obj as GameObject;
    }

	public GameObject GenerateMSObjectNew(int _id)
	{
		
		object obj = CallLuaFunc("MSObjectGenerator.GenerateMSObjectNew", _id);
		
		return obj as GameObject;
	}

    public GameObject GenerateMSNPC(int _id, bool _isStageMode = true)
    {
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateMSNPC",
		                          _id, _isStageMode);

        return obj as GameObject;
    } // end function GenerateMSNPC

	public GameObject GenerateMSNPCNew(int _id, bool _isStageMode = true, int sectorID = 1)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateMSNPCNew",
		                          _id, _isStageMode, sectorID);
		
		return obj as GameObject;
	} // end function GenerateMSNPCNew
    
	public GameObject GenerateMsWeapon(int id)
    {
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateMsWeapon",
		                          id);
		
		return obj as GameObject;
    } // end function GenerateMsWeapon


	public GameObject GenerateEnemyWeapon(int id)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateEnemyWeapon",
		                          id);
		
		return obj as GameObject;
	} // end function GenerateEnemyWeapon

	public GameObject GenerateSlugWeapon(int id, int objectType)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateSlugWeapon",
		                          id, objectType);
		
		return obj as GameObject;
	} // end function GenerateSlugWeapon



	public GameObject GenerateSkill(int id, Transform msGameObjectTrans)
    {
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateSkill",
		                          id, msGameObjectTrans);
		
		return obj as GameObject;
    } // end function GenerateSkill

	public GameObject GenerateBullet(string name)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateBullet",
		                          name);
		
		return obj as GameObject;
	} // end function GenerateBullet

	public GameObject GenerateEffect(string name)
	{
		object obj = CallLuaFunc ("MSObjectGenerator.GenerateEffect",
		                          name);
		
		return obj as GameObject;
	} // end function GenerateEffect

	/**
     * generate Lift Object
     **/
	public GameObject GenerateMSLift(int _id)
    {
		object obj = Instance.CallLuaFunc ("MSObjectGenerator.GenerateMSLift",
		                          _id);
		
		return obj as GameObject;
	} // end function GenerateMSLift
	public GameObject GenerateMSLiftNew(int _id, int sector)
	{
		object obj = Instance.CallLuaFunc ("MSObjectGenerator.GenerateMSLiftNew",
		                                   _id, sector);
		
		return obj as GameObject;
	} // end function GenerateMSLiftNew

	public GameObject GenerateMSItem(int _id, bool _isStageMode = true, bool _enableComponent = true)
    {
		object obj = Instance.CallLuaFunc ("MSObjectGenerator.GenerateMSItemNew",
		                          _id, _isStageMode, _enableComponent);
		
		return obj as GameObject;
	} // end function GenerateMSItem

    public GameObject GenerateUI(string _PrefabName)
    {
		// Builds from the UI/InGame/ folder in the pool named UI.
		Transform _trans = CreateGameObject ("UI", "UI/InGame/",_PrefabName);
		return _trans.gameObject;
    }
	
	/// <summary>
	/// Passes the pool name, folder and prefab name to Lua and expects a Transform back. The result
	/// is null if Lua returns anything else.
	/// </summary>
	private static Transform CreateGameObject(string poolName,
                                                string defaultPath,
                                                string basePrefabName,
                                                bool loadAsset = false)
    {
		object obj = Instance.CallLuaFunc ("MSObjectGenerator.GenerateMSObjectNew",
		                          poolName, defaultPath, basePrefabName, loadAsset);
		
		return obj as Transform;
	}



    /// <summary>
    /// Generate Assistant
    /// </summary>
    /// <param name="id"> The ID of assistant. </param>
    public GameObject GenerateMSAssistantNew(int id, MSUnitObject owner)
    {
        // An id missing from AssistantTable gives null and creates nothing.
        ResAssistant resAssistant = AssistantTable.Get(id);
        if (resAssistant != null)
        {
            // Spawned through Lua into the MSGameObject pool from BasePrefabs/Assistant/, and the
            // first returned value is taken as a Transform.
            object obj = global::LuaScriptMgr.Instance.CallLuaFunction(
                "MSObjectGenerator.CreateGameObject",
                "MSGameObject", "BasePrefabs/Assistant/", resAssistant.BasePrefabName)[0];
            AssistantObject assistant =
                (obj as Transform).gameObject.AddComponent<AssistantObject>();

            AssistantInfo info = new AssistantInfo();
            // The info is built and passed to the component through Init, and only then does
            // InitializeAfterLoadData run.
            info.Init(resAssistant, owner, id);

            assistant.Init(info);
            assistant.InitializeAfterLoadData();
            return assistant.gameObject;
        }

        return null;
    }


	/// <summary>
	/// Returns a Transform for the named prefab. In play mode it comes from the pool named
	/// poolName, and in the editor it is made by instantiating the resource directly. Both paths
	/// end with Util.CheckResource on a non-null result.
	/// </summary>
	public Transform CreateGameObjectNew(string poolName,
	                                        string defaultPath,
	                                        string basePrefabName,
	                                        bool loadAsset = false)
	{
		Transform trans = null;
		
		if(AppUtil.isPlaying)
		{
			SpawnPool pool = PoolManager.GetPool(poolName);

            // Pools are created on demand. MSWeapon pools spawn objects inactive by default, while
            // MSEffect, MSBullet and UI pools turn off preloadPrefabRecycle.
            if (pool == null)
            {
                pool = PoolManager.Create(poolName);

                if (poolName == "MSWeapon")
                    pool.defaultObjectActive = false;
                else if (poolName == "MSEffect" ||
                         poolName == "MSBullet" ||
                         poolName == "UI")
                    pool.preloadPrefabRecycle = false;
            }

			// When the pool does not yet hold the prefab, it is loaded from defaultPath +
			// basePrefabName and spawned from that loaded object, and later calls find it by name.
			// A failed load returns null at once.
			if(!pool.HasPrefab(basePrefabName))
			{
				GameObject obj = Util.ResourceLoad (defaultPath + basePrefabName) as GameObject;

				if (obj != null)
				{ 
					trans = pool.Spawn(obj.transform);
				}
				else
				{
					return null;
				}
			}
			else
			{
				trans = pool.Spawn(basePrefabName);
			}
		}
		else
		{
			// inEditorMode
			Object ob = Resource.Load (defaultPath + basePrefabName);
			// Outside play mode no pool is used, so each call creates a new, unpooled instance.
			GameObject obj = Object.Instantiate(ob) as GameObject;
			
			trans = obj.transform;
		}
		
		if(trans != null)
			Util.CheckResource(trans);
		
		return trans;
	}

}
