-- GameDataManager: the game's data module, as far as the C# asks it for texts. No wrap reaches the
-- C# GameDataManager, so the texts come from the same string table file it reads
-- (Table/Text/StringDB: StringIndex, String_chs, String_en), loaded on first use.
local Csv = require "Logic/Csv"

GameDataManager = {}

local strings = nil

local function load()
	strings = {}
	local text = tostring(Resources.Load("Table/Text/StringDB"))
	local index, column
	for line in string.gmatch(text, "[^\r\n]+") do
		local row = Csv.cells(line, true)
		if index == nil then
			for i, name in ipairs(row) do
				if name == "StringIndex" then index = i end
				if name == "String_chs" then column = i end
			end
		else
			strings[tonumber(row[index])] = row[column]
		end
	end
end

-- The text numbered id, "" when the table has none; it reads the String_chs column, the one the C#
-- GetStringDBInfo reads for the game's default language, and a written "\n" becomes a line break.
function GameDataManager.GetStringDBInfo(id)
	if strings == nil then load() end
	return (string.gsub(strings[id] or "", "\\n", "\n"))
end
