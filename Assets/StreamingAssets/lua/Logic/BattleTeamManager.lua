-- BattleTeamManager: the fight team the player set up and its hero's card, as the C# reads them
-- (BattleTeamManager.FightTeam, MSHeroData.HeroInfo, GoodsInfoManager.GetMyHeroInfo).
-- In demo mode (DemoData.useDemoData, set by GameDemo) both come from the demo data.
BattleTeamManager = {
	-- The team set up in the lobby: { { MemberGID = gid, IsHero = true|false }, ... }.
	fightTeam = {},
	-- The team's hero card by attribute name (cardId, configId, level, breakLevel, hp, ...).
	heroInfo = {},
}

-- The hero's attributes that GameDemo puts in DemoData, by the names the callers ask for.
local demoHeroFields = {
	configId = "HeroConfigId",
	hp = "HeroHp",
	damage = "HeroDamage",
	defence = "HeroDefence",
	crit = "HeroCrit",
	critRate = "HeroCritRate",
}

function BattleTeamManager.GetFightTeam()
	if not DemoData.useDemoData then
		return BattleTeamManager.fightTeam
	end
	-- The team as GameDemo builds it: the hero as member 0, then one member per demo slug,
	-- numbered from 1 as DemoData.GetSlugInfo reads them.
	local team = { { MemberGID = 0, IsHero = true } }
	local slugs = DemoData.DemoSlugData
	if slugs ~= nil then
		for i = 1, #slugs do
			table.insert(team, { MemberGID = i, IsHero = false })
		end
	end
	return team
end

-- One attribute of the team's hero; an attribute the card doesn't hold gives no result, so the
-- caller keeps its default.
function BattleTeamManager.GetHeroAttr(name)
	local value = nil
	if not DemoData.useDemoData then
		value = BattleTeamManager.heroInfo[name]
	elseif name == "cardId" then
		for _, member in ipairs(BattleTeamManager.GetFightTeam()) do
			if member.IsHero then
				value = member.MemberGID
			end
		end
	elseif demoHeroFields[name] ~= nil then
		value = DemoData[demoHeroFields[name]]
	end
	if value ~= nil then
		return value
	end
end
