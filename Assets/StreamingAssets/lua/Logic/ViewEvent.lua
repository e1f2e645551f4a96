-- ViewEvent: the game's event bus from the C# to the Lua views. The C# hands an event, a name and
-- its values, to Brocast; a view hears the events of a name through the listener it registers
-- with AddListener, until it drops it with RemoveListener.
ViewEvent = {}

-- name -> the listeners of that event, in the order they were added
local listeners = {}

function ViewEvent.AddListener(name, listener)
	local list = listeners[name]
	if list == nil then
		list = {}
		listeners[name] = list
	end
	table.insert(list, listener)
end

function ViewEvent.RemoveListener(name, listener)
	local list = listeners[name]
	if list == nil then
		return
	end
	for i = 1, #list do
		if list[i] == listener then
			table.remove(list, i)
			return
		end
	end
end

-- Calls every listener of the event with the event's values. The listeners are taken before the
-- first is called, so one that adds or removes listeners changes the next event, not this one.
function ViewEvent.Brocast(name, ...)
	local list = listeners[name]
	if list == nil then
		return
	end
	local current = { unpack(list) }
	for i = 1, #current do
		current[i](...)
	end
end
