/*
 * Tracks the game state and the lobby return style, and answers questions about the stage.
 * GameState is mirrored into Lua whenever it is set. The stage index comes from demo data or a Lua
 * call, and ISFightFail checks the live characters.
 */
using UnityEngine;
using LuaInterface;

public class InstanceManager {
    private GameStateType gameState;
    private LobbyStateStyle backOpenStyle;

    public LobbyStateStyle BackOpenStyle {
        get {
            return backOpenStyle;
        }
        set {
            // The None assignment is replaced at once, so the property ends up holding value.
            backOpenStyle = LobbyStateStyle.None;
            backOpenStyle = value;
        }
    }
    public InstanceManager() { }
    private static InstanceManager instance = null;
    public GameStateType GameState {
        get {
            return gameState;
        }
        set {
            // Setting the property also pushes the new state to Lua as an int; writing the field
            // directly would skip that.
            gameState = value;
            Util.CallMethod("InstanceManager", "SetGameState", (int)value);
        }
    }
    public static InstanceManager GetInstance {
        get {
            if (instance == null) {
                instance = new InstanceManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// In demo mode the stage GameDemo selected; otherwise the script's answer: an empty string
    /// when the call gives no result, and null if the first result is not a string.
    /// </summary>
    public string GetStageIndex() {
        if(DemoData.useDemoData && InstanceDataManager.GetInstance.SelectInstanceInfo != null) {
            return InstanceDataManager.GetInstance.SelectInstanceInfo.stageIndex;
        }
        object[] rets = LuaScriptMgr.Instance.CallLuaFunction("InstanceManager.GetStageIndex");
        if(rets != null && rets.Length > 0) {
            return rets[0] as string;
        }
        return string.Empty;
    }

    /// <summary>
    /// Defeat only when a Hero-tagged character exists and is dead and no non-null slug is alive.
    /// With no hero found it returns false, and with an empty slug list a dead hero alone means
    /// defeat.
    /// </summary>
    public bool ISFightFail() {
      var hero = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
      if (hero != null && hero.IsDead) {
        foreach (var slug in CharacterManager.Instance.SlugList) {
          if (slug != null && !slug.IsDead) {
            return false;
          }
        }
        return true;
      }else {
        return false;
      }
       
    }

}
