-- GameDataManager: the game's data module, as far as the C# asks it for texts. No wrap reaches the
-- C# GameDataManager, so the texts come from the same string table file it reads
-- (Table/Text/StringDB: StringIndex, String_chs, String_en), loaded on first use.
GameDataManager = {}

local strings = nil

-- The cells of one CSV line; a cell in double quotes may hold commas and doubled quotes.
local function cells(line)
	local list, pos = {}, 1
	while pos <= #line + 1 do
		local cell
		if string.sub(line, pos, pos) == '"' then
			local close = pos + 1
			while true do
				close = string.find(line, '"', close, true)
				if string.sub(line, close + 1, close + 1) ~= '"' then break end
				close = close + 2
			end
			cell = string.gsub(string.sub(line, pos + 1, close - 1), '""', '"')
			pos = (string.find(line, ",", close, true) or #line + 1) + 1
		else
			local comma = string.find(line, ",", pos, true) or #line + 1
			cell = string.match(string.sub(line, pos, comma - 1), "^%s*(.-)%s*$")
			pos = comma + 1
		end
		list[#list + 1] = cell
	end
	return list
end

local function load()
	strings = {}
	local text = tostring(Resources.Load("Table/Text/StringDB"))
	local index, column
	for line in string.gmatch(text, "[^\r\n]+") do
		local row = cells(line)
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

-- The text numbered id, "" when the table has none; both languages read the String_chs column and
-- a written "\n" becomes a line break, as in the C# GetStringDBInfo.
function GameDataManager.GetStringDBInfo(id)
	if strings == nil then load() end
	return (string.gsub(strings[id] or "", "\\n", "\n"))
end
