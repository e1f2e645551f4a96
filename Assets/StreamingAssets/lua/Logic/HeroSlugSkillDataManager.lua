-- HeroSlugSkillDataManager: the game's module of the heroes' and slugs' skills, as far as the C#
-- asks it a skill's level; the skills are those of the player's cards in GoodsInfoManager's bag.
HeroSlugSkillDataManager = {}

-- The level the player has for the skill skillIndex (the highest, if several cards have it);
-- nothing when no card has it.
function HeroSlugSkillDataManager.GetSkillLevel(skillIndex)
	local level = nil
	for _, card in pairs(GoodsInfoManager.bag) do
		for _, skill in pairs(card.skills or {}) do
			if skill.id == skillIndex and (level == nil or skill.level > level) then
				level = skill.level
			end
		end
	end
	if level ~= nil then
		return level
	end
end
