-- GoodsInfoManager: the game's bag module, as far as the C# reads the player's cards from it.
GoodsInfoManager = {}

-- The player's cards (heroes and slugs) by gId, each as the game server sends it: gId, configId,
-- level, exp, breakLevel, castingHp/castingDamage/castingDefence/castingCrit, cardAttr (hp, damage,
-- defence, crit, power, critRate, damageAddition, damageDerate) and skills ({id, level, exp} each).
GoodsInfoManager.bag = {}

-- The card numbered gId (the C# asks for slugs); nothing (not nil) when the bag has none, so
-- InventoryManager.GetSlugInfo answers null.
function GoodsInfoManager.GetBagSlugInfo(gId)
	local card = GoodsInfoManager.bag[gId]
	if card ~= nil then
		return card
	end
end
