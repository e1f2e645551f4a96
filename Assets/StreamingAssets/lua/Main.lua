-- The Lua bundle's entry: LuaScriptMgr.Start runs this file and then Main().
function Main()
	Debugger.Log("Lua Main")
end
