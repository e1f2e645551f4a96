-- UIPopupPVPBattle: the arena fight's screen. It keeps what the fight hands it: the count-down
-- before the fight, the last tip (a string-table id) and each fighter's side and share of HP.
-- Where the battle screen (the object tagged InGameUI) holds the popup "UIPopupPVPBattle", they
-- show on its children: the labels "CoolDown" and "Tips", and a bar "HP_" .. the fighter's side
-- .. "_" .. its id.
-- coolDown and tip: the last handed
UIPopupPVPBattle = {}

-- The side's name, as the arena tags its fighters: the rival's (red) or the player's.
local function side(red)
	return red and "RedTeam" or "BlueTeam"
end

-- side -> fighter id -> { hp = share of max HP, tag = the tag ActionDamage hands }: the two sides
-- may field fighters of the same id.
UIPopupPVPBattle.fighters = { BlueTeam = {}, RedTeam = {} }

-- The popup's child of that name, or nil.
local function child(name)
	local screen = GameObject.FindGameObjectWithTag("InGameUI")
	local popup = screen and Util.FindChildDeep(screen.transform, "UIPopupPVPBattle")
	local found = popup and Util.FindChildDeep(popup, name)
	return found and found.gameObject
end

local function showHP(team, id)
	local fighter = UIPopupPVPBattle.fighters[team][id]
	local bar = child("HP_" .. team .. "_" .. id)
	if bar ~= nil then
		Util.SetProgressValue(bar, fighter.hp)
	end
	Debugger.Log("UIPopupPVPBattle: " .. team .. " fighter " .. id .. " HP " .. fighter.hp)
end

function UIPopupPVPBattle.UpdateCoolDown(coolDown)
	UIPopupPVPBattle.coolDown = coolDown
	local label = child("CoolDown")
	if label ~= nil then
		Util.SetLabelText(label, tostring(coolDown))
	end
	Debugger.Log("UIPopupPVPBattle: count-down " .. coolDown)
end

-- Tip 0 is one already shown: nothing to show.
function UIPopupPVPBattle.ShowTips(tipId)
	if tipId == 0 then
		return
	end
	UIPopupPVPBattle.tip = tipId
	local label = child("Tips")
	if label ~= nil then
		Util.SetLabelText(label, GameDataManager.GetStringDBInfo(tipId))
	end
	Debugger.Log("UIPopupPVPBattle: tip " .. tipId)
end

-- A fighter entering the floor, on the player's side or the rival's (red); its bar then follows
-- its HP through the unit's HP hook.
function UIPopupPVPBattle.UpdateIconHP(unit, red)
	local id = unit.ID
	local team = side(red)
	UIPopupPVPBattle.fighters[team][id] = { hp = unit:GetHp() / unit:GetMaxHp() }
	showHP(team, id)
	Util.RegisterDelegateMSUnitObjectSetHP(unit, function(_, progress)
		UIPopupPVPBattle.fighters[team][id].hp = progress
		showHP(team, id)
	end, nil)
end

-- A fighter's HP as ActionDamage hands it, with the fighter's tag ("RedTeam" on the rival's side).
function UIPopupPVPBattle.UpdateHP(id, hp, tag)
	local team = side(tag == "RedTeam")
	local fighter = UIPopupPVPBattle.fighters[team][id] or {}
	fighter.hp = hp
	fighter.tag = tag
	UIPopupPVPBattle.fighters[team][id] = fighter
	showHP(team, id)
end
