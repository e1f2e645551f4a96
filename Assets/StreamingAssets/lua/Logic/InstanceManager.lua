-- InstanceManager: the picked stage's index and the game state the C# InstanceManager sets.
InstanceManager = {
	-- GameStateType as a number (None 0, GameIntro 1, GameLobby 2, ..., GamePlay 4, ...).
	gameState = 0,
}

-- The picked stage's index ("1-1"), or no result when no stage is picked.
function InstanceManager.GetStageIndex()
	local info = InstanceDataManager.GetSelectInstanceInfo()
	if info ~= nil then
		return info.stageIndex
	end
end

function InstanceManager.SetGameState(state)
	InstanceManager.gameState = state
end
