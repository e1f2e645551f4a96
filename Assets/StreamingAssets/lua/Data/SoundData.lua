-- SoundData: which of MasterAudio's sound groups (the groups of the game's sound object) the
-- SoundController plays, in its plainest working form.
return {
	-- the music: the bus its groups are on, the stage's, a boss's entrance and a boss fight's
	bgmBus = "BGM",
	stageBgm = "bgm_ingame",
	bossStart = "e_big_warning",
	bossBgm = "boss_bgm",
	-- a unit's sounds, by its name (its table row's SkeletonAnimationPath): per animation, its
	-- groups in the order of the animation's numbers
	units = {
		Marco = { Die = { "e_pc_men_death" }, Fail = { "e_Mission_failed" } },
		SV001 = { Die = { "e_Dead_Slug" } },
		Rebel = { Die = { "e_death_01" } },
		RebelBazooka = { Die = { "e_death_01" } },
		Item_H = { Die = { "b_get" } },
	},
	-- a unit's event sounds, by its name: per event, its group
	events = {
		Prisoner = { Enable = "v_Prisoner_rescue" },
	},
}
