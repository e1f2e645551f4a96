-- GamePlay: the Lua class of the battle scene's LuaGamePlay object (a LuaGameObject, its instance
-- made by ClassTypeManager.New). When the scene starts, with the stage's map loaded by TestmapLoad,
-- its Start sets the battle going as the game's stage loader does once the player has picked a
-- stage: the units of the stage's waves into the spawners of their (sector, wave), the team's
-- hero through the object factory and its slugs beside it, the main hero and the battle's start,
-- the enemy spawner's start (Battle.StartSpawn: the stage's spawner tree, when the stage has one),
-- the stage-loaded messages, the battle screen, the stage's music and the mission's start.
GamePlay = {}

-- The stage's sectors, in their order.
local function stageSectors()
	local list = {}
	for _, s in ipairs(Object.FindObjectsOfType(Sector.GetClassType())) do
		table.insert(list, s)
	end
	table.sort(list, function(a, b) return a.sector < b.sector end)
	return list
end

-- The unit of a wave: the stage's monster of that id, or else the NPC of that id.
local function waveUnit(wave, sector)
	local go = MSObjectGenerator.GenerateMSEnemyNew(wave, true, true)
	if go == nil then
		go = MSObjectGenerator.GenerateMSNPCNew(wave, true, sector)
	end
	return go
end

-- Each wave a spawner of the stage lets out: its unit waits where the spawner stands, in the
-- spawner's sector and out of the battle, in the battle's spawner of its (sector, wave) until the
-- spawner lets the wave out.
local function fillSpawners()
	for _, spawner in ipairs(Object.FindObjectsOfType(SpawnType.GetClassType())) do
		for _, wave in ipairs(spawner.SpawnEnemyIndex) do
			local go = waveUnit(wave, spawner.sector)
			local unit = go:GetComponent(MSUnitObject.GetClassType())
			Battle.Instance:RemoveUnit(unit)
			unit.SectorID = spawner.sector
			go.transform.parent = spawner.transform.parent
			go.transform.position = spawner.transform.position
			go:SetActive(false)
			Battle.Instance:AddAISpawnerUnit(spawner.sector, wave, unit.TemplateID, unit)
		end
	end
end

-- The team at the first sector's left trigger, where the player comes in: the hero, and its
-- slugs ready beside it (in demo mode GameDemo has made them from its demo slugs; otherwise they
-- are the bag's cards).
local function spawnTeam(first)
	local start = first.TriggerL.transform.position
	local hero = nil
	for _, member in ipairs(BattleTeamManager.GetFightTeam()) do
		if member.IsHero then
			local go = MSObjectGenerator.GenerateMSHeroNew(BattleTeamManager.GetHeroAttr("configId"), "default", false)
			go.transform.position = start
			hero = go:GetComponent("HeroObject")
		elseif not DemoData.useDemoData then
			TempUtil.AddSlug(MSObjectGenerator.GenerateMSSlugNew(GoodsInfoManager.GetBagSlugInfo(member.MemberGID).configId, false))
		end
	end
	local slugs = {}
	for _, go in ipairs(GameObject.FindGameObjectsWithTag("Slug")) do
		if go:GetComponent(MSUnitObject.GetClassType()) ~= nil then
			go.transform.position = start
			table.insert(slugs, go)
		end
	end
	return hero, slugs[1]
end

function GamePlay:Start()
	local sectors = stageSectors()
	if #sectors == 0 then
		Debugger.LogError("GamePlay: no stage is loaded")
		return
	end
	fillSpawners()
	local hero, slug = spawnTeam(sectors[1])
	Util.BroadcastEvent("OnStageLoadedExceptHeroSlugs")
	Battle.Instance.MainHero = hero
	hero:StartAI()
	Battle.Instance:Start()
	Battle.Instance:StartSpawn()
	Util.BroadcastEvent("OnStageLoaded")
	TempUtil.StartCamController()
	BattleUIManager.ShowBattleUI(hero, slug)
	SoundController.GameBgmStart()
	Util.BroadcastEvent("MissionStart")
end
