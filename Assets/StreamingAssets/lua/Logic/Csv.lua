-- Csv: the cells of one line of a table's CSV text, as the bundle's modules read the game's tables
-- (a quoted cell may hold commas and "" quotes); with trim, each cell without the blanks about it.
local Csv = {}

function Csv.cells(line, trim)
	local cells, cell, quoted, i = {}, {}, false, 1
	while i <= #line do
		local c = string.sub(line, i, i)
		if quoted then
			if c == '"' and string.sub(line, i + 1, i + 1) == '"' then
				table.insert(cell, c)
				i = i + 1
			elseif c == '"' then
				quoted = false
			else
				table.insert(cell, c)
			end
		elseif c == '"' then
			quoted = true
		elseif c == "," then
			table.insert(cells, table.concat(cell))
			cell = {}
		else
			table.insert(cell, c)
		end
		i = i + 1
	end
	table.insert(cells, table.concat(cell))
	if trim then
		for n, text in ipairs(cells) do
			cells[n] = string.match(text, "^%s*(.-)%s*$")
		end
	end
	return cells
end

return Csv
