-- BraveTowerInfoManager: the game's brave tower module, as far as the C# asks it about the tower's
-- boss.
BraveTowerInfoManager = {}

-- The tower run in progress, as the game server gives it when the player starts it: the boss's
-- monster id (bossId), the floor the boss waits on (bossFloor) and the floor the player is on
-- (floor).
BraveTowerInfoManager.towerInfo = nil

function BraveTowerInfoManager.GetBossId()
	return BraveTowerInfoManager.towerInfo.bossId
end

-- Called when the lift has carried the player up a floor: 1 when that floor is the boss's, so the
-- boss shows, else 0.
function BraveTowerInfoManager.ShowBraveBoss()
	local info = BraveTowerInfoManager.towerInfo
	info.floor = info.floor + 1
	if info.floor == info.bossFloor then
		return 1
	end
	return 0
end
