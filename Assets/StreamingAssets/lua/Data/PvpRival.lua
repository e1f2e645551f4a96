-- PvpRival: the arena rival the player challenges, in the form the game server answers a
-- challenge with and Util.PVPStart reads (PvpInfoManager.SetEnemyTeamData): the rival's boosts
-- (percent values times 10000) and its cards in their order on the floors, each with its card
-- id (101... a hero, 102... a slug), attributes and skills.
return {
	hpAddPercent = 0,
	damageAddPercent = 0,
	defenceAddPercent = 0,
	crtAddPercent = 0,
	damageAddition = 0,
	damageDerate = 0,
	cardList = {
		{ cardId = 101001, cardLevel = 1, cardHp = 400, cardDamage = 100, cardDefence = 0, cardCrit = 0,
		  cardDamageAddition = 0, cardDamageDerate = 0 },
		{ cardId = 102002, cardLevel = 1, cardHp = 1000, cardDamage = 100, cardDefence = 0, cardCrit = 0,
		  cardDamageAddition = 0, cardDamageDerate = 0 },
	},
}
