-- GameConstants: the game's constants by English name (damage and critical formulas, arena and
-- rebel factors), read from the constants table that GameConstantsTable reads too
-- (Resources/Table/Text/GameConstantsData.csv: a header line Id,EnName,Value,Desc, one row each).
local Csv = require "Logic/Csv"

GameConstants = {}

local infos = nil

-- Reads the table once; each row is kept by its EnName, its columns named as GameConstantInfo's
-- fields (id, enName, value, desc) and its value kept as text, which the callers parse.
local function Load()
	infos = {}
	local file = assert(io.open(Application.dataPath .. "/Resources/Table/Text/GameConstantsData.csv", "r"))
	local header = nil
	for line in file:lines() do
		line = line:gsub("\r$", "")
		if line ~= "" then
			local cells = Csv.cells(line, true)
			if header == nil then
				header = cells
			else
				local info = {}
				for i, name in ipairs(header) do
					info[name:sub(1, 1):lower() .. name:sub(2)] = cells[i]
				end
				-- As GameConstantsTable.GetInfoByName, the first row of a name is the one found.
				if infos[info.enName] == nil then
					infos[info.enName] = info
				end
			end
		end
	end
	file:close()
end

-- The constant's row ({ value = "50", ... }), or nil for a name the table doesn't hold.
function GameConstants.GetInfoByName(name)
	if infos == nil then
		Load()
	end
	return infos[name]
end
