-- SoundController: the game's sounds, for the C# SoundController. They play through MasterAudio's
-- sound groups named in Data/SoundData: the music of the stage and of a boss on the music bus,
-- the sounds of a unit's animations and events, and the player's sound setting.
local SoundData = require "Data/SoundData"

-- bgm: the music group last started (nil once the music is off)
SoundController = {}

-- the player's effect setting, read by SetSound: a unit's sounds play only with effects on
local effectOn = true

-- Stops the music on the music bus and plays the group instead.
local function playBgm(group)
	MasterAudio.StopBus(SoundData.bgmBus)
	MasterAudio.PlaySound(group, 1, nil, 0, nil, false, false)
	SoundController.bgm = group
end

-- Plays the group, if effects are on; gives the group if it played.
local function playEffect(group)
	if group == nil or not effectOn then
		return nil
	end
	if MasterAudio.PlaySound(group, 1, nil, 0, nil, false, false) == nil then
		return nil
	end
	return group
end

-- The groups of a unit's animation, or nil.
local function unitGroups(obName, aniName)
	local unit = SoundData.units[obName]
	return unit and unit[aniName]
end

-- Plays the sound of the unit's animation: the group of that number (1 first), the first for 0.
-- Gives the group played.
function SoundController.Get(obName, aniName, aniNumber)
	local groups = unitGroups(obName, aniName)
	if groups == nil then
		return nil
	end
	return playEffect(groups[aniNumber] or groups[1])
end

-- Fills the pools of the animation's groups before they play.
function SoundController.Preload(obName, aniName, aniNumber)
	local groups = unitGroups(obName, aniName) or {}
	for i = 1, #groups do
		TempUtil.PreloadSound(groups[i])
	end
end

-- Plays the sound of the unit's event; gives the group played.
function SoundController.GetEvent(obName, aniName)
	local unit = SoundData.events[obName]
	return playEffect(unit and unit[aniName])
end

function SoundController.GameBgmStart()
	playBgm(SoundData.stageBgm)
end

function SoundController.StartBossSound()
	playBgm(SoundData.bossStart)
end

function SoundController.BossBattleBGM()
	playBgm(SoundData.bossBgm)
end

function SoundController.BgmOff()
	MasterAudio.StopBus(SoundData.bgmBus)
	SoundController.bgm = nil
end

-- The player's setting: the music bus muted with music off; with effects off no unit sound plays
-- and the screens' sounds are silent.
function SoundController.SetSound()
	if TempUtil.SettingsDataHandler_GetBGMState() then
		MasterAudio.UnmuteBus(SoundData.bgmBus)
	else
		MasterAudio.MuteBus(SoundData.bgmBus)
	end
	effectOn = TempUtil.SettingsDataHandler_GetEffectState()
	NGUITools.soundVolume = effectOn and 1 or 0
end
