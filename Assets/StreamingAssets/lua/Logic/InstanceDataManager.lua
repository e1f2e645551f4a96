-- InstanceDataManager: the stage the player picked, in the fields the C# InstanceInfo reads
-- (id, chapterId, type, index, name, needLevel, frontId1, frontId2, passCount, needEnergy,
-- userExp, gold, teamExp, reward, reward2, first_reward, sweep_reward, starTask1..3,
-- stageIndex such as "1-1", dialogueIndex1, dialogueIndex2, bossModeIndex), and the mission start.
InstanceDataManager = {
	-- Set when the player picks a stage.
	selectInstanceInfo = nil,
}

function InstanceDataManager.GetSelectInstanceInfo()
	return InstanceDataManager.selectInstanceInfo
end

-- The mission start of the given alarm state (UIPopupMissionAlarm.State: 0 a stage's start,
-- SurvivalStart a survival's): the start is logged as shown, then Util.MissionStart ends it,
-- setting the spawners going and sending OnMissionStartAnimCompleted.
function InstanceDataManager.showMissionStart(state)
	Debugger.Log("Mission start: " .. tostring(state))
	Util.MissionStart()
end
