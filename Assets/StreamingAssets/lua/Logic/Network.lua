-- Network: the game's Network module. GNetworkManager hands it what happens on the game server's
-- socket (through its CallMethod); each is logged and handed on to the Lua listeners of the
-- event of the same name ("Network.OnConnect", ...) through ViewEvent, with its values.
Network = {}

function Network.OnConnect(msg)
	Debugger.Log('Lua Network.OnConnect')
	ViewEvent.Brocast('Network.OnConnect', msg)
end

function Network.OnException(msg)
	Debugger.Log('Lua Network.OnException: ' .. msg)
	ViewEvent.Brocast('Network.OnException', msg)
end

function Network.OnDisconnect(msg)
	Debugger.Log('Lua Network.OnDisconnect: ' .. msg)
	ViewEvent.Brocast('Network.OnDisconnect', msg)
end

-- A frame that could not be sent, with the reason.
function Network.SendCallback(buffer, msg)
	Debugger.Log('Lua Network.SendCallback: ' .. msg)
	ViewEvent.Brocast('Network.SendCallback', buffer, msg)
end

-- A frame from the server (msg is empty), or the reason reading stopped.
function Network.RecvCallback(buffer, msg)
	Debugger.Log('Lua Network.RecvCallback: ' .. tostring(buffer))
	ViewEvent.Brocast('Network.RecvCallback', buffer, msg)
end

function Network.Unload()
	Debugger.Log('Lua Network.Unload')
	ViewEvent.Brocast('Network.Unload')
end
