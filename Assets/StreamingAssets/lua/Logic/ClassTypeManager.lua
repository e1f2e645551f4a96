-- ClassTypeManager: the game's Lua classes by type name, for the C# LuaGameObject. A class is the
-- global table of that name; an instance is a table of its own that takes the class's methods and
-- knows the GameObject it belongs to, and the C# calls its methods by name.
ClassTypeManager = {}

-- A new instance of the class named typeName for gameObject.
function ClassTypeManager.New(typeName, gameObject)
	return setmetatable({ gameObject = gameObject }, { __index = _G[typeName] })
end

-- Calls the instance's method named funcName, when it has one, with the arguments after it.
function ClassTypeManager.Invoke(instance, funcName, ...)
	local func = instance[funcName]
	if func ~= nil then
		return func(instance, ...)
	end
end
