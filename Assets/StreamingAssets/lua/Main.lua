-- The Lua bundle's entry: LuaScriptMgr.Start runs this file and then Main().
-- The game's modules that the C# calls by name, loaded once with the bundle.
require "Logic/ViewEvent"
require "Logic/Network"
require "Logic/SoundController"
require "Logic/GameConstants"
require "Logic/GameDataManager"
require "Logic/BattleTeamManager"
require "Logic/InstanceDataManager"
require "Logic/InstanceManager"
require "Logic/StageLoadManager"
require "Logic/HeroSlugSkillDataManager"
require "Logic/GoodsInfoManager"
require "Logic/CrusadeRebelsInfoManager"
require "Logic/BraveTowerInfoManager"
require "Logic/PVPInfoManager"
require "Logic/ClassTypeManager"
require "Logic/BundleLoader"
require "View/UIPopupManager"
require "View/UIPopupPVPBattle"
require "View/BattleUIManager"
require "Logic/GamePlay"
require "Logic/PvpPlay"
require "Logic/SurvivalPlay"
require "Logic/GGameManager"

function Main()
	Debugger.Log("Lua Main")
end
