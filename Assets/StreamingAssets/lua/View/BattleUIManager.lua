-- BattleUIManager: the game's battle screen, its popups shown through UIPopupManager.
BattleUIManager = {}

-- PopupStyle numbers of the battle screen's popups
local BossAppear = 88
local PVPBattle = 196

-- The warning shown while a boss walks in (true), hidden once it fights (false).
function BattleUIManager.showBossAppearUI(show)
	if show then
		UIPopupManager.ShowPopup(BossAppear)
	else
		UIPopupManager.HidePopup(BossAppear)
	end
end

-- An arena fight's screen (UIPopupPVPBattle).
function BattleUIManager.ShowBattlePVPUI()
	UIPopupManager.ShowPopup(PVPBattle)
end
