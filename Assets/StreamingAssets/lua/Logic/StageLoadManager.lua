-- StageLoadManager: the game's stage module, as far as the C# asks it about the loaded stage
-- (its Sector objects, the enemies placed in them) and has it drop items there.
StageLoadManager = {}

-- The object id of the parachute that carries a drop down (the one SpawnType hangs its
-- parachuting enemies under).
local PARACHUTE_OBJECT = 50101

-- The stage's sectors on show: the camera shows the first at the start and each next one as it
-- opens, and hides the others.
local function shownSectors()
	return Object.FindObjectsOfType(Sector.GetClassType())
end

-- How many sectors the camera has opened so far: the number of the furthest sector on show, i.e.
-- the sector the player has reached.
function StageLoadManager.GetSectorCount()
	local count = 0
	for _, s in ipairs(shownSectors()) do
		if s.sector > count then
			count = s.sector
		end
	end
	return count
end

-- The GameObject of the sector numbered sectorID, nil when it is not on show.
function StageLoadManager.GetSector(sectorID)
	local found = nil
	for _, s in ipairs(shownSectors()) do
		if s.sector == sectorID then
			found = s.gameObject
		end
	end
	return found
end

-- The enemies placed in the stage's sectors, those a spawner holds back included.
function StageLoadManager.GetEnemyCount()
	local count = 0
	for _, s in ipairs(shownSectors()) do
		count = count + #s.gameObject:GetComponentsInChildren(MonsterObject.GetClassType(), true)
	end
	return count
end

local function newItem(itemId, position, sectorId)
	local item = MSObjectGenerator.GenerateMSItemNew(itemId, true, true)
	item.transform.position = position
	item:GetComponent("ItemObject").SectorID = sectorId
	item.name = string.gsub(item.name, "%(Clone%)", "")
	return item
end

-- A drop of a unit: the item appears where the unit stands (offsetX to the side) in the unit's
-- parent (its sector), and falls from there.
function StageLoadManager.addDropItem(itemId, unit, sectorId, _, offsetX)
	local p = unit.position
	local item = newItem(itemId, {x = p.x + (offsetX or 0), y = p.y, z = p.z}, sectorId)
	item.transform.parent = unit.parent
end

-- A drop at a given place under parent; with isParachute it hangs under a parachute 50 units
-- above it, as SpawnType's parachuting enemies do, and wakes when it lands.
function StageLoadManager.addParachuteDropItem(itemId, position, sectorId, isParachute, parent)
	local item = newItem(itemId, position, sectorId)
	if isParachute then
		local parachute = MSObjectGenerator.GenerateMSObject(PARACHUTE_OBJECT)
		parachute.transform.position = {x = position.x, y = position.y + 50, z = 5}
		parachute.transform.parent = parent.transform
		item.transform.parent = parachute.transform
		item:GetComponent("ItemObject").HasParachute = true
	else
		item.transform.parent = parent.transform
	end
end
