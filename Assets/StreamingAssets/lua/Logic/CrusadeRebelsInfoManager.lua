-- CrusadeRebelsInfoManager: the game's crusade (rebels) module, as far as the C# asks it how the
-- rebel fight in progress began.
CrusadeRebelsInfoManager = {}

-- The rebel fight in progress, as the game server gives it when the player takes it on; its
-- battleType is 0 attacking from behind, 1 ambushed by the rebels, 2 face to face.
CrusadeRebelsInfoManager.battleInfo = nil

function CrusadeRebelsInfoManager.GetCrusadeRebelBattleType()
	return CrusadeRebelsInfoManager.battleInfo.battleType
end
