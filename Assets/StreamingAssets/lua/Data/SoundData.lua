-- SoundData: which of MasterAudio's sound groups (the groups of the game's sound object) the
-- SoundController plays, in its plainest working form.
return {
	-- the music: the bus its groups are on, the stage's, a boss's entrance and a boss fight's
	bgmBus = "BGM",
	stageBgm = "bgm_ingame",
	bossStart = "e_big_warning",
	bossBgm = "boss_bgm",
	-- a unit's sounds, by its name (the skeleton path): per animation, its groups in the order of
	-- the animation's numbers, e.g. ["Hero/Marco"] = { Die = { "e_pc_men_death" } }
	units = {},
	-- a unit's event sounds, by its name: per event, its group, e.g. ["NPC/Prisoner"] = { Enable = "v_Prisoner_rescue" }
	events = {},
}
