/*
 * Holds the stage the player selected and exposes it as an InstanceInfo. Outside demo mode, every
 * read of SelectInstanceInfo calls Lua InstanceDataManager.GetSelectInstanceInfo and copies each
 * key into one cached object, so the value always mirrors Lua. In demo mode, the getter just
 * returns whatever was last assigned. GetSelectInstance wraps that getter and builds an object
 * itself only when the getter returns null.
 */
using UnityEngine;
using LuaInterface;

public class InstanceDataManager {
	private InstanceInfo selectInstanceInfo;
	public int stageStarCount;
	public int stageLastStarCount;

	private int commnaderExp;
	private int commanderGold;
	public int CommanderExp {
		get { return commnaderExp; }
	}
	public int CommanderGold {
		get { return commanderGold; }
	}

	public InstanceDataManager() {}
	private static InstanceDataManager instanceDataManager = null;
	/// <summary>
	/// Demo mode bypasses Lua, so SelectInstanceInfo must have been set first or this returns null.
	/// </summary>
	public InstanceInfo SelectInstanceInfo {
		get {
			if(DemoData.useDemoData) {
				return selectInstanceInfo;
			}
			// The first result must be a LuaTable holding every key read below; a missing key
			// makes ToString throw, and a non-numeric value makes Parse throw.
			object[] rets = Util.CallMethod("InstanceDataManager", "GetSelectInstanceInfo"); 
			LuaTable t = rets[0] as LuaTable;
			// The object is created once and then overwritten in place, so references handed out
			// earlier see the new values after the next read.
			if(selectInstanceInfo == null)
				selectInstanceInfo = new InstanceInfo();
			selectInstanceInfo.id = int.Parse(t["id"].ToString());
			selectInstanceInfo.chapterId = int.Parse(t["chapterId"].ToString());
			selectInstanceInfo.type = int.Parse(t["type"].ToString());
			selectInstanceInfo.index = int.Parse(t["index"].ToString());
			selectInstanceInfo.name = t["name"].ToString();
			selectInstanceInfo.needLevel = int.Parse(t["needLevel"].ToString());
			selectInstanceInfo.frontId1 = int.Parse(t["frontId1"].ToString());
			selectInstanceInfo.frontId2 = int.Parse(t["frontId2"].ToString());
			selectInstanceInfo.passCount = int.Parse(t["passCount"].ToString());
			selectInstanceInfo.needEnergy = int.Parse(t["needEnergy"].ToString());
			selectInstanceInfo.userExp = float.Parse(t["userExp"].ToString());
			selectInstanceInfo.gold = float.Parse(t["gold"].ToString());
			selectInstanceInfo.teamExp = int.Parse(t["teamExp"].ToString());
			selectInstanceInfo.reward = t["reward"].ToString();
			selectInstanceInfo.reward2 = t["reward2"].ToString();
			selectInstanceInfo.first_reward = t["first_reward"].ToString();
			selectInstanceInfo.sweep_reward = t["sweep_reward"].ToString();
			selectInstanceInfo.starTask1 = int.Parse(t["starTask1"].ToString());
			selectInstanceInfo.starTask2 = int.Parse(t["starTask2"].ToString());
			selectInstanceInfo.starTask3 = int.Parse(t["starTask3"].ToString());
			selectInstanceInfo.stageIndex = t["stageIndex"].ToString();
			selectInstanceInfo.dialogueIndex1 = int.Parse(t["dialogueIndex1"].ToString());
			selectInstanceInfo.dialogueIndex2 = int.Parse(t["dialogueIndex2"].ToString());
			selectInstanceInfo.bossModeIndex = int.Parse(t["bossModeIndex"].ToString());
			return selectInstanceInfo;
		}
		// Outside demo mode the assigned object is kept, but its fields are overwritten from Lua
		// on the next get.
		set {
			selectInstanceInfo = value;
		}
	}

	/// <summary>
	/// Created on first access and reused afterwards.
	/// </summary>
	public static InstanceDataManager GetInstance {
		get { 
			if(instanceDataManager == null) {
				instanceDataManager = new InstanceDataManager();
			}
			return instanceDataManager;
		}
	}
	public InstanceInfo GetSelectInstance() {
		// Outside demo mode the getter never returns null, so this branch runs only in demo mode
		// before anything was assigned. Each assignment below then goes back through the getter,
		// which returns the object just stored.
		if(SelectInstanceInfo == null) {
			object[] rets = Util.CallMethod("InstanceDataManager", "GetSelectInstanceInfo"); 
			LuaTable t = rets[0] as LuaTable;
			SelectInstanceInfo = new InstanceInfo();
			SelectInstanceInfo.id = int.Parse(t["id"].ToString());
			SelectInstanceInfo.chapterId = int.Parse(t["chapterId"].ToString());
			SelectInstanceInfo.type = int.Parse(t["type"].ToString());
			SelectInstanceInfo.index = int.Parse(t["index"].ToString());
			SelectInstanceInfo.name = t["name"].ToString();
			SelectInstanceInfo.needLevel = int.Parse(t["needLevel"].ToString());
			SelectInstanceInfo.frontId1 = int.Parse(t["frontId1"].ToString());
			SelectInstanceInfo.frontId2 = int.Parse(t["frontId2"].ToString());
			SelectInstanceInfo.passCount = int.Parse(t["passCount"].ToString());
			SelectInstanceInfo.needEnergy = int.Parse(t["needEnergy"].ToString());
			SelectInstanceInfo.userExp = float.Parse(t["userExp"].ToString());
			SelectInstanceInfo.gold = float.Parse(t["gold"].ToString());
			SelectInstanceInfo.teamExp = int.Parse(t["teamExp"].ToString());
			SelectInstanceInfo.reward = t["reward"].ToString();
			SelectInstanceInfo.reward2 = t["reward2"].ToString();
			SelectInstanceInfo.first_reward = t["first_reward"].ToString();
			SelectInstanceInfo.starTask1 = int.Parse(t["starTask1"].ToString());
			SelectInstanceInfo.starTask2 = int.Parse(t["starTask2"].ToString());
			SelectInstanceInfo.starTask3 = int.Parse(t["starTask3"].ToString());
			SelectInstanceInfo.stageIndex = t["stageIndex"].ToString();
			SelectInstanceInfo.dialogueIndex1 = int.Parse(t["dialogueIndex1"].ToString());
			SelectInstanceInfo.dialogueIndex2 = int.Parse(t["dialogueIndex2"].ToString());
			SelectInstanceInfo.bossModeIndex = int.Parse(t["bossModeIndex"].ToString());
		}
		return SelectInstanceInfo;
	}
}
