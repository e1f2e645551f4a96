-- SurvivalData: the survival mode as the game's mode list gives it, in its plainest working form:
-- the survival's instance, in the fields of the C# InstanceInfo (its stageIndex names the enemy
-- table its waves spawn from, Table/Text/MSEnemyData/Survival), and the hero card it is played
-- with when the lobby has set no team (the mode started on its own), in the attributes
-- BattleTeamManager.GetHeroAttr answers.
return {
	instance = {
		id = 0, chapterId = 0, type = 0, index = 0, name = "Survival", needLevel = 0,
		frontId1 = 0, frontId2 = 0, passCount = 0, needEnergy = 0, userExp = 0, gold = 0,
		teamExp = 0, reward = "", reward2 = "", first_reward = "", sweep_reward = "",
		starTask1 = 0, starTask2 = 0, starTask3 = 0, stageIndex = "Survival",
		dialogueIndex1 = 0, dialogueIndex2 = 0, bossModeIndex = 0,
	},
	hero = {
		cardId = 1, configId = 101, level = 1, breakLevel = 0,
		hp = 1000, damage = 100, defence = 10, crit = 0, critRate = 0,
	},
}
