-- SurvivalPlay: the Lua class of the survival scene's LuaSurvivalPlay object (a LuaGameObject,
-- its instance made by ClassTypeManager.New). When the scene starts, its Start does the
-- survival's data load, as the game's loader does once the player has picked the mode: the game
-- state, the survival's instance (whose enemy table the waves spawn from) and the team's hero
-- card (the lobby's, or the survival's own when the lobby has set none), the enemy table loaded,
-- then "SurvivalDataLoad", on which AliveModeManager loads the first phase's map and makes the
-- hero (MSObjectGenerator.GenerateMSHero). Then the HUD is bound to that hero: its stick (which
-- finds the input connector itself) and its fire and jump buttons drive the hero's controller.
local SurvivalData = require "Data/SurvivalData"

SurvivalPlay = {}

-- GameStateType.GameSurvival (the C# enum has no wrap)
local GameSurvival = 7

-- The HUD (the object tagged InGameUI) bound to the hero: the fire, jump and grenade buttons call
-- the input connector's handlers while they are held, as on the battle screen
-- (BattleUIManager.BindControls); the connector hands the stick's and the buttons' input to the
-- hero's controller; the HP bar shows the hero's HP, full at the HP of the team's hero card,
-- which the hero's data fetches (BattleTeamManager.GetHeroAttr) when first asked for it.
local function bindHud(hero)
	local child, connector, hold = BattleUIManager.BindControls()
	hold("BtnSkill", Util.InBattleOnSubShootBtnPress, Util.InBattleOnSubShootBtnRelease)
	Util.SetUIInputConnectorTargetController(connector, hero.Controller)

	local hp = child("HeroHP")
	local data = Util.ParseMSGameObjectDataToMSHeroData(hero.GameObjectData)
	if data.HeroInfo ~= nil then
		Util.SetProgressValue(hp, data.HP / data.MaxHP)
	end
	Util.RegisterDelegateMsGameObjectSetHP(hero, function(_, progress)
		Util.SetProgressValue(hp, progress)
	end, nil)
end

function SurvivalPlay:Start()
	TempUtil.SetGameStatus(GameSurvival)
	InstanceDataManager.selectInstanceInfo = SurvivalData.instance
	if BattleTeamManager.heroInfo.configId == nil then
		BattleTeamManager.heroInfo = SurvivalData.hero
	end
	MSObjectGenerator.LoadEnemySetting(SurvivalData.instance.stageIndex)
	Util.BroadcastEvent("SurvivalDataLoad")

	local hero = GameObject.FindGameObjectWithTag("Hero")
	if hero == nil then
		Debugger.LogError("SurvivalPlay: no hero was made")
		return
	end
	bindHud(hero:GetComponent("MSGameObject"))
end
