-- GGameManager: the game's object factory, the Lua half of the C# MSObjectGenerator, which hands
-- each creation to MSObjectGenerator.<Method> here and casts what comes back (a GameObject; a
-- Transform for CreateGameObject and the pool/path shape of GenerateMSObjectNew).
-- Every object is spawned from the PoolManager pool the C# despawns it into: units in
-- "MSGameObject", weapons in "MSWeapon", hero skills in "MSSkill", bullets in "MSBullet", effects
-- in "MSEffect". A unit's prefab is the one its table row names, under its kind's folder.
--
-- The "New" generators make the battle's units (MonsterObject, HeroObject, SlugObject, NPCObject,
-- LiftObject, ItemObject, FixedObject, AssistantObject): the info from the unit's table row, the
-- object's Init, then InitializeAfterLoadData. The others make the MSGameObject characters the
-- older scripts read (TestmapLoad, SpawnType, AliveModeManager, ...): a base prefab of the kind
-- whose data component takes its info from the same table row, its weapons, then the
-- MSGameObject's InitializeAfterLoadData.
local Csv = require "Logic/Csv"

MSObjectGenerator = {}

-- The team number of the player's side in PVP; any other team is the rival's.
local BLUE_TEAM = 1

local PATH_ENEMY = "BasePrefabs/Enemy/"
local PATH_HERO = "BasePrefabs/Hero/"
local PATH_SLUG = "BasePrefabs/Slug/"
local PATH_NPC = "BasePrefabs/NPC/"
local PATH_LIFT = "BasePrefabs/Lift/"
local PATH_ITEM = "BasePrefabs/Item/"
local PATH_OBJECT = "BasePrefabs/Object/"
local PATH_TRAP = "BasePrefabs/Trap/"
local PATH_ASSISTANT = "BasePrefabs/Assistant/"
local PATH_WEAPON = "BasePrefabs/Weapon/"
local PATH_SKILL = "BasePrefabs/Skill/"
local PATH_UI = "BasePrefabs/UI/"
local PATH_BULLET = "Bullet/"
local PATH_EFFECT = "Effect/"

-- The base prefabs of the MSGameObject characters, and of weapons by their owner: each weapon's
-- MSWeapon loads its row from the weapon table of its owner's kind when it is enabled.
local BASE_ENEMY = "MSEnemy"
local BASE_HERO = "MSHero"
local BASE_SLUG = "MSSlug"
local BASE_NPC = "MSNPC"
local BASE_LIFT = "MSLift"
local BASE_UI = "MSUIObject"
local WEAPON_HERO = "MSHeroWeapon"
local WEAPON_ENEMY = "MSEnemyWeapon"
local WEAPON_SLUG = "MSSlugWeapon"

-- Spawns basePrefabName from the pool poolName, loading defaultPath .. basePrefabName the first
-- time, as the C# MSObjectGenerator.CreateGameObjectNew does; outside play it instantiates the
-- prefab. Gives the Transform, or nil when there is no such prefab.
function MSObjectGenerator.CreateGameObject(poolName, defaultPath, basePrefabName, loadAsset)
	local trans = nil
	if AppUtil.isPlaying then
		local pool = PathologicalGames.PoolManager.GetPool(poolName)
		if pool == nil then
			pool = PathologicalGames.PoolManager.Create(poolName)
			if poolName == "MSWeapon" then
				pool.defaultObjectActive = false
			elseif poolName == "MSEffect" or poolName == "MSBullet" or poolName == "UI" then
				pool.preloadPrefabRecycle = false
			end
		end
		if pool:HasPrefab(basePrefabName) then
			trans = pool:Spawn(basePrefabName)
		else
			local prefab = Util.ResourceLoad(defaultPath .. basePrefabName)
			if prefab == nil then
				return nil
			end
			trans = pool:Spawn(prefab.transform)
		end
	else
		local prefab = Resource.Load(defaultPath .. basePrefabName)
		if prefab == nil then
			return nil
		end
		trans = Object.Instantiate(prefab).transform
	end
	if trans ~= nil then
		Util.CheckResource(trans)
	end
	return trans
end

-- The GameObject spawned, or nil when there is no such prefab (the callers handle that).
local function spawn(poolName, path, prefabName)
	if prefabName == nil or prefabName == "" then
		return nil
	end
	local trans = MSObjectGenerator.CreateGameObject(poolName, path, prefabName)
	if trans == nil then
		return nil
	end
	return trans.gameObject
end

local function spawnUnit(path, prefabName)
	return spawn("MSGameObject", path, prefabName)
end

-- The unit of a table row, spawned from the prefab the row names (its BasePrefabName, or the
-- column prefabField) under path; nil when there is no row or no such prefab.
local function spawnRow(row, path, prefabField)
	if row == nil then
		return nil
	end
	return spawnUnit(path, row[prefabField or "BasePrefabName"])
end

-- Init(info) reached as the engine's message (for a unit class with no wrap of its own), then
-- the unit's InitializeAfterLoadData.
local function initByMessage(go, info)
	go:SendMessage("Init", info)
	go:GetComponent(MSUnitObject.GetClassType()):InitializeAfterLoadData()
	return go
end

-- The name of an enum value, as the TempUtil setters parse it.
local function enumName(value)
	return value:ToString()
end

-- Turns the unit's skeletons on or off (off: the unit waits unseen until it is released).
local function enableModels(unit, enable)
	TempUtil.EnableSkeletonAnimationNew(unit, enable ~= false)
end

-- The row whose column key holds id, as { column = text }, from a table's CSV text (the NPC, lift,
-- object and assistant tables, whose rows have no wrap of their own); nil when there is none.
local function tableRow(text, key, id)
	if text == nil then
		return nil
	end
	local header = nil
	for line in string.gmatch(text, "[^\r\n]+") do
		local cells = Csv.cells(line)
		if header == nil then
			header = {}
			for i, name in ipairs(cells) do
				header[string.gsub(name, "^%s*(.-)%s*$", "%1")] = i
			end
		elseif header[key] ~= nil and tonumber(cells[header[key]]) == id then
			local row = {}
			for name, i in pairs(header) do
				row[name] = cells[i] or ""
			end
			return row
		end
	end
	return nil
end

---------------------------------------------------------------------------------------------------
-- Bullets and effects

function MSObjectGenerator.GenerateBullet(name)
	return spawn("MSBullet", PATH_BULLET, name)
end

function MSObjectGenerator.GenerateEffect(name)
	return spawn("MSEffect", PATH_EFFECT, name)
end

---------------------------------------------------------------------------------------------------
-- Weapons and skill objects

-- A weapon from the "MSWeapon" pool (spawned inactive), set to the row weaponIndex of its
-- owner's weapon table, which its MSWeapon loads when it is enabled.
local function weapon(prefabName, weaponIndex)
	local go = spawn("MSWeapon", PATH_WEAPON, prefabName)
	if go == nil then
		return nil
	end
	local info = MSWeaponInfo.New()
	info.WeaponIndex = weaponIndex
	go:GetComponent("MSWeapon").Property = info
	return go
end

-- Puts a weapon or skill object on its owner and enables it, in front of the owner as the C#
-- MSObjectGenerator.AttachWeapon does.
local function attach(go, subject)
	if go == nil then
		return nil
	end
	go.transform.parent = subject
	go.transform.localPosition = { x = 0, y = 0, z = -3 }
	go.transform.localScale = { x = 1, y = 1, z = 1 }
	go:SetActive(true)
	return go
end

function MSObjectGenerator.GenerateMsWeapon(id)
	return weapon(WEAPON_HERO, id)
end

function MSObjectGenerator.GenerateEnemyWeapon(id)
	return weapon(WEAPON_ENEMY, id)
end

function MSObjectGenerator.GenerateSlugWeapon(id, objectType)
	local go = weapon(WEAPON_SLUG, id)
	if go ~= nil then
		go:GetComponent("MSWeapon").MSObjectType = objectType
	end
	return go
end

function MSObjectGenerator.AttachWeaponToHero(subject, weaponIndex)
	return attach(MSObjectGenerator.GenerateMsWeapon(weaponIndex), subject)
end

function MSObjectGenerator.AttachWeaponToEnemy(subject, weaponIndex)
	return attach(MSObjectGenerator.GenerateEnemyWeapon(weaponIndex), subject)
end

-- A skill object (MSSkill) from the "MSSkill" pool on its owner; its prefab is named by the skill
-- index and holds the skill's info.
function MSObjectGenerator.GenerateSkill(id, msGameObjectTrans)
	return attach(spawn("MSSkill", PATH_SKILL, tostring(id)), msGameObjectTrans)
end

function MSObjectGenerator.AttachSkillToHero(subject, skillIndex)
	return MSObjectGenerator.GenerateSkill(skillIndex, subject)
end

---------------------------------------------------------------------------------------------------
-- The battle's units

-- A monster of the stage's MonsterTable row id, numbered by it as the stage's spawners and waves
-- know it, in the battle (faction B) and in its current sector until the caller places it, with its
-- targets (the battle's live list of its enemies); enableComponent false leaves its skeletons off.
function MSObjectGenerator.GenerateMSEnemyNew(id, isStageMode, enableComponent)
	local res = MonsterTable.Get(id)
	local go = spawnRow(res, PATH_ENEMY)
	if go == nil then
		return nil
	end
	local monster = go:GetComponent("MonsterObject")
	local info = MonsterInfo.New()
	info:Init(res, id)
	monster:Init(info)
	monster.SectorID = Battle.Instance.SectorID
	Battle.Instance:AddUnit(monster)
	monster.Targets = Battle.Instance:GetEnemyTargets(monster)
	monster:InitializeAfterLoadData()
	enableModels(monster, enableComponent)
	return go
end

-- A hero of the HeroTable row id in the skin skinName; a PVP rival takes faction B.
function MSObjectGenerator.GenerateMSHeroNew(id, skinName, isPVPEnemy)
	local res = HeroTable.Get(id)
	local go = spawnRow(res, PATH_HERO)
	if go == nil then
		return nil
	end
	local hero = go:GetComponent("HeroObject")
	hero.SkinName = skinName or ""
	local info = HeroInfo.New()
	info:Init(res, -1, isPVPEnemy == true)
	hero:Init(info)
	hero:InitializeAfterLoadData()
	return go
end

function MSObjectGenerator.GeneratePVPHeroNew(id, skinName, teamID)
	return MSObjectGenerator.GenerateMSHeroNew(id, skinName, teamID ~= BLUE_TEAM)
end

-- A slug of the SlugTable row id, numbered by its slug index (as Util.GetSlugByID finds it).
-- SlugObject has no wrap of its own: its Init(SlugInfo) is reached as the engine's message.
function MSObjectGenerator.GenerateMSSlugNew(id, isPVPEnemy)
	local res = SlugTable.Get(id)
	local go = spawnRow(res, PATH_SLUG)
	if go == nil then
		return nil
	end
	local info = SlugInfo.New()
	info:Init(res, res.SlugIndex, isPVPEnemy == true)
	return initByMessage(go, info)
end

function MSObjectGenerator.GeneratePVPSlugNew(id, teamID)
	return MSObjectGenerator.GenerateMSSlugNew(id, teamID ~= BLUE_TEAM)
end

-- A unit whose script (the component named component) reads its own row in its Init(id): spawned
-- from the prefab in the column prefabField of the row of the table text whose column key holds
-- id, in sector sector (1 when none is given); nil when there is no row or prefab or Init fails.
local function rowUnit(text, key, id, path, prefabField, component, sector)
	local go = spawnRow(tableRow(text, key, id), path, prefabField)
	if go == nil then
		return nil
	end
	local unit = go:GetComponent(component)
	unit.SectorID = sector or 1
	if not unit:Init(id) then
		return nil
	end
	unit:InitializeAfterLoadData()
	return go
end

-- An NPC of the NPCObjectTable row id in sector sectorID (a prisoner joins the battle in its
-- Init).
function MSObjectGenerator.GenerateMSNPCNew(id, isStageMode, sectorID)
	return rowUnit(NPCObjectTable.CSVText, "Id", id, PATH_NPC, "BasePrefabName", "NPCObject", sectorID)
end

-- A lift of the LiftObjectTable row id in sector sector.
function MSObjectGenerator.GenerateMSLiftNew(id, sector)
	return rowUnit(LiftObjectTable.CSVText, "id", id, PATH_LIFT, "basePrefabName", "LiftObject", sector)
end

-- An item of the item table row id (its Start hands it to the battle); enableComponent false
-- leaves its skeleton off.
function MSObjectGenerator.GenerateMSItemNew(id, isStageMode, enableComponent)
	local res = ItemInfoTable.Get(id)
	local go = spawnRow(res, PATH_ITEM)
	if go == nil then
		return nil
	end
	local item = go:GetComponent("ItemObject")
	local info = ItemInfo.New()
	info:Init(res, id)
	item:Init(info)
	item:InitializeAfterLoadData()
	enableModels(item, enableComponent)
	return go
end

-- An assistant of the AssistantTable row id beside its owner (a slug): as the C#
-- MSObjectGenerator.GenerateMSAssistantNew builds it; AssistantObject has no wrap of its own,
-- its Init(AssistantInfo) is reached as the engine's message.
function MSObjectGenerator.GenerateMSAssistantNew(id, owner)
	local res = AssistantTable.Get(id)
	local row = tableRow(AssistantTable.CSVText, "ID", id)
	if res == nil or row == nil then
		return nil
	end
	local trans = MSObjectGenerator.CreateGameObject("MSGameObject", PATH_ASSISTANT, row.BasePrefabName)
	if trans == nil then
		return nil
	end
	local go = trans.gameObject
	if go:GetComponent("AssistantObject") == nil then
		go:AddComponent("AssistantObject")
	end
	local info = AssistantInfo.New()
	info:Init(res, owner, id)
	return initByMessage(go, info)
end

---------------------------------------------------------------------------------------------------
-- Objects: rows of the object table (FixedObjectTable)

-- With a number: the fixed object of that row, initialised. With (poolName, defaultPath,
-- basePrefabName, loadAsset): the prefab spawned from that pool, as a Transform.
function MSObjectGenerator.GenerateMSObjectNew(id, defaultPath, basePrefabName, loadAsset)
	if type(id) ~= "number" then
		return MSObjectGenerator.CreateGameObject(id, defaultPath, basePrefabName, loadAsset)
	end
	local go = spawnRow(tableRow(FixedObjectTable.CSVText, "ID", id), PATH_OBJECT)
	if go == nil then
		return nil
	end
	local object = go:GetComponent("FixedObject")
	if object == nil or not object:Init(id) then
		return nil
	end
	object:InitializeAfterLoadData()
	return go
end

-- The MSGameObject object of that row (the parachute 50101 that drops carry down, ...).
function MSObjectGenerator.GenerateMSObject(id)
	local go = spawnRow(tableRow(FixedObjectTable.CSVText, "ID", id), PATH_OBJECT)
	if go == nil then
		return nil
	end
	local owner = go:GetComponent("MSGameObject")
	owner.ID = id
	owner:InitializeAfterLoadData()
	return go
end

---------------------------------------------------------------------------------------------------
-- The MSGameObject characters

-- Spawns the base prefab of a kind and hands its data component dataName the info filled from
-- the row's fields (TempUtil.CopyDataFrom; setup(info) sets what it can't copy), through the
-- data's Info setter. isStageMode: the character moves as in a stage (Locomotion.IsStage).
local function character(path, baseName, dataName, fields, setup, isStageMode)
	local go = spawnUnit(path, baseName)
	if go == nil then
		return nil
	end
	local data = go:GetComponent(dataName)
	local info = data.Info
	TempUtil.CopyDataFrom(fields, info)
	if setup ~= nil then
		setup(info, data)
	end
	data.Info = info
	local locomotion = go:GetComponent("Locomotion")
	if locomotion ~= nil and isStageMode ~= nil then
		locomotion.IsStage = isStageMode
	end
	return go
end

local function finish(go)
	go:GetComponent("MSGameObject"):InitializeAfterLoadData()
	return go
end

-- Loads the stage's enemy rows (its MonsterTable rows), once.
function MSObjectGenerator.LoadEnemySetting(stage)
	if stage == nil or stage == "" then
		return
	end
	if MonsterTable.GetLuaTable()[stage] == nil then
		MonsterTable.Load(stage, MonsterTable.GetCSVText(stage))
	end
end

-- An enemy of the stage's MonsterTable row id; nil when the stage has no such row.
function MSObjectGenerator.GenerateMSEnemy(id, isStageMode, enableComponent)
	local res = MonsterTable.Get(id)
	if res == nil then
		return nil
	end
	local fields = {
		Id = res.ID, Name = res.Name, Level = res.Level, Life = math.floor(res.HP), MaxLife = math.floor(res.HP),
		AttackPower = math.floor(res.AttackPower), MoveSpeed = res.MoveSpeed, AlertRadius = res.SeekRange,
		InitialMove = res.InitialMove, SkillID = res.DefaultSkill, Score = res.Score, DropId = res.DropID,
		Height = res.StartHeight, HpNum = res.HpNum, Icon = res.Icon, ReadyAniName = res.ReadyAniName,
		IdleAniName = res.IdleName, BasePrefabName = res.BasePrefabName, SkeletonAnimationPath = res.SkeletonAnimationPath,
		ColliderCenter = res.ColliderCenter, ColliderRadius = res.ColliderRadius, ColliderHeight = res.ColliderHeight,
		ColliderDirection = res.ColliderDirection, DieSkeleton = res.DieSkeleton, DieAni = res.DieAni,
	}
	local go = character(PATH_ENEMY, BASE_ENEMY, "MSEnemyData", fields, function(info)
		TempUtil.SetEnmeyStartDir(info, enumName(res.StartDirection))
	end, isStageMode)
	if go == nil then
		return nil
	end
	TempUtil.SetMSObjectModelList(go:GetComponent("MSGameObject"), enableComponent ~= false)
	return finish(go)
end

-- A hero of the HeroTable row id in the skin skinName, its knife and gun (hero weapon table rows)
-- and its skill object.
function MSObjectGenerator.GenerateMSHero(id, skinName, weapon1Index, weapon2Index, weapon3Index)
	local res = HeroTable.Get(id)
	if res == nil then
		return nil
	end
	local attr = AttrDataTable.Get(res.AttrDataID)
	local fields = {
		ClassIndex = res.ID, Name = res.Name, EnName = res.NameEn, BasePrefabName = res.BasePrefabName,
		SkeletonAnimationPath = res.SkeletonAnimationPath, ColliderCenter = res.ColliderCenter,
		ColliderRadius = res.ColliderRadius, ColliderHeight = res.ColliderHeight,
		ColliderDirection = res.ColliderDirection, Vox = res.Vox, KnifeIndex = weapon1Index,
		WeaponIndex = weapon2Index, Skill1 = weapon3Index,
	}
	if attr ~= nil then
		fields.HP = attr.HP
		fields.MoveSpeed = attr.MoveSpeed
	end
	local go = character(PATH_HERO, BASE_HERO, "MSHeroData", fields, function(info, data)
		data.SkinName = skinName or ""
	end, nil)
	if go == nil then
		return nil
	end
	local trans = go.transform
	for _, index in ipairs({ weapon1Index, weapon2Index }) do
		if index ~= nil and index ~= 0 then
			MSObjectGenerator.AttachWeaponToHero(trans, index)
		end
	end
	if weapon3Index ~= nil and weapon3Index ~= 0 then
		MSObjectGenerator.AttachSkillToHero(trans, weapon3Index)
	end
	return finish(go)
end

-- A unit's look for the screens (MSUIObject) with the skeleton its LoadSkeletonAnimation(...)
-- loads; the arguments are handed on as they come.
local function look(...)
	local go = spawn("UI", PATH_UI, BASE_UI)
	if go == nil then
		return nil
	end
	local ui = go:GetComponent("MSUIObject")
	ui:LoadSkeletonAnimation(...)
	ui:Init()
	return go
end

-- The hero's look for the screens: its skeleton in the skin skinName.
function MSObjectGenerator.GenerateMSHeroUI(id, skinName)
	local res = HeroTable.Get(id)
	if res == nil then
		return nil
	end
	return look("Hero/", res.SkeletonAnimationPath, skinName or "")
end

-- The slug's skeleton alone (for its appearance).
function MSObjectGenerator.GenerateMSSlugSkeletonData(id)
	local res = SlugTable.Get(id)
	if res == nil then
		return nil
	end
	return look("Slugs/", res.SkeletonAnimationPath)
end

-- A slug of the SlugTable row id (its HP and speed from its attribute row).
function MSObjectGenerator.GenerateMSSlug(id)
	local res = SlugTable.Get(id)
	if res == nil then
		return nil
	end
	local attr = AttrDataTable.Get(res.AttrTemplateID)
	local fields = {
		SlugIndex = res.SlugIndex, Name = res.Name, Desc = res.Desc, Icon = res.Icon, SlugType = res.SlugType,
		Height = res.Height, BasePrefabName = res.BasePrefabName, SkeletonAnimationPath = res.SkeletonAnimationPath,
		MoveSound = res.MoveSound, ColliderCenter = res.ColliderCenter, ColliderRadius = res.ColliderRadius,
		ColliderHeight = res.ColliderHeight, ColliderDirection = res.ColliderDirection, AniScale = res.AniScale,
	}
	if attr ~= nil then
		fields.HP = attr.HP
		fields.MoveSpeed = attr.MoveSpeed
	end
	local go = character(PATH_SLUG, BASE_SLUG, "MSSlugData", fields, nil, nil)
	if go == nil then
		return nil
	end
	go:GetComponent("MSSlugData"):InitSlug()
	return finish(go)
end

function MSObjectGenerator.GeneratePVPSlug(id, teamID)
	local go = MSObjectGenerator.GenerateMSSlug(id)
	if go ~= nil then
		TempUtil.SetObjectTag(go:GetComponent("MSGameObject"), teamID == BLUE_TEAM and "BlueTeam" or "RedTeam")
	end
	return go
end

-- An NPC of the NPCObjectTable row id (its info copied from the row's cells).
function MSObjectGenerator.GenerateMSNPC(id, isStageMode)
	local row = tableRow(NPCObjectTable.CSVText, "Id", id)
	if row == nil then
		return nil
	end
	local go = character(PATH_NPC, BASE_NPC, "MSNPCData", row, function(info)
		TempUtil.SetNPCAIType(info, row.AIType)
		TempUtil.SetNPCStartDir(info, row.StartDirection)
		TempUtil.SetNPCFreeType(info, row.FreeType)
	end, isStageMode)
	if go == nil then
		return nil
	end
	return finish(go)
end

-- A lift of the LiftObjectTable row id (its info copied from the row's cells).
function MSObjectGenerator.GenerateMSLift(id)
	local row = tableRow(LiftObjectTable.CSVText, "id", id)
	if row == nil then
		return nil
	end
	local go = character(PATH_LIFT, BASE_LIFT, "MSLiftData", row, function(info)
		TempUtil.SetLiftIn(info, row.InPutType)
		TempUtil.SetLiftOut(info, row.OutPutType)
	end, nil)
	if go == nil then
		return nil
	end
	TempUtil.SetupLift(go:GetComponent("MSGameObject"), go:GetComponent("MSLiftData"))
	return finish(go)
end

-- A trap: its prefab is named by its trap index, and its GObjectTrap reads its row by the
-- MSGameObject's ID.
function MSObjectGenerator.GenerateMSTrap(trapIndex, isStageMode, enableComponent)
	local go = spawnUnit(PATH_TRAP, tostring(trapIndex))
	if go == nil then
		return nil
	end
	local owner = go:GetComponent("MSGameObject")
	owner.ID = trapIndex
	local locomotion = go:GetComponent("Locomotion")
	if locomotion ~= nil then
		locomotion.IsStage = isStageMode ~= false
	end
	TempUtil.SetMSObjectModelList(owner, enableComponent ~= false)
	return finish(go)
end
