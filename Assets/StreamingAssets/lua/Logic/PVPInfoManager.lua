-- PVPInfoManager: the game's arena module, as far as the C# hands it the end of a fight.
PVPInfoManager = {}

-- The result of the last arena fight (1 won, 0 lost), kept for the arena's screens.
PVPInfoManager.challengeResult = nil

-- Keeps the fight's result and reports it to the game server, when connected, as one packet.
function PVPInfoManager.requestChallengeResult(result)
	PVPInfoManager.challengeResult = result
	local net = GNetworkManager.Instance
	if net ~= nil and net.IsConnected then
		net:SendPacket("requestChallengeResult " .. result)
	end
end
