-- PvpTeam: the player's arena team, as the game server hands it at sign-in and the lobby's team
-- screen sets it up: the fight team in its order on the floors (MemberGID, IsHero), the hero's
-- card by attribute name (BattleTeamManager.GetHeroAttr) and the slugs' cards by gId
-- (GoodsInfoManager.GetBagSlugInfo).
return {
	fightTeam = {
		{ MemberGID = 1, IsHero = true },
		{ MemberGID = 2, IsHero = false },
	},
	hero = { cardId = 1, configId = 101001, level = 1, hp = 600, damage = 100, defence = 0, crit = 0, critRate = 0,
		damageAddition = 0, damageDerate = 0 },
	slugs = {
		[2] = { gId = 2, configId = 102001, level = 1, exp = 0, breakLevel = 0,
			cardAttr = { hp = 1200, damage = 100, defence = 0, crit = 0, power = 0, critRate = 0, damageAddition = 0, damageDerate = 0 } },
	},
}
