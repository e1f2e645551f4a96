-- PvpPlay: the arena's loader. A challenge hands the rival's team (Data/PvpRival, as the game
-- server answers a challenge) to Util.PVPStart, with the player's arena team (Data/PvpTeam) in the
-- fight team and the bag it reads; PvpInfoManager then sends "GoToGamePVP", on which the game
-- goes into the arena state and loads the arena scene. That scene's LuaPvpPlay object (a
-- LuaGameObject of this class) sets the fight going when it starts: both teams onto their floors
-- (Util.PVPUnitInit), facing each other, the stage-loaded message, and the arena's count-down
-- (Util.PVPLoaded).
-- PVPFloorManager hands the result to PVPInfoManager.requestChallengeResult.
PvpPlay = {}

-- GameStateType.GamePVP, as the C# InstanceManager numbers its states.
local GAME_PVP = 6
-- MSDirection.Left
local LEFT = 1
-- The arena scene.
local SCENE = "GamePVP"

local team = require "Data/PvpTeam"
local rival = require "Data/PvpRival"

-- The player challenges the rival: the player's arena team (Data/PvpTeam) becomes the fight team,
-- its cards in the bag, and goes into the arena against the rival's (Data/PvpRival).
function PvpPlay.Challenge()
	BattleTeamManager.fightTeam = team.fightTeam
	BattleTeamManager.heroInfo = team.hero
	for gId, card in pairs(team.slugs) do
		GoodsInfoManager.bag[gId] = card
	end
	Util.PVPStart(rival)
end

ViewEvent.AddListener("GoToGamePVP", function()
	TempUtil.SetGameStatus(GAME_PVP)
	Application.LoadLevel(SCENE)
end)

-- The rival's fighters (side B) turn to face the player's side, which faces right from its
-- start: on the left the player's team, on the right the rival's.
local function faceEachOther()
	for _, unit in ipairs(Object.FindObjectsOfType(MSUnitObject.GetClassType())) do
		if unit.FactionType:ToString() == "B" then
			unit:SetModelDirection(LEFT)
		end
	end
end

function PvpPlay:Start()
	Util.PVPUnitInit()
	faceEachOther()
	Util.BroadcastEvent("OnStageLoaded")
	Util.PVPLoaded()
end
