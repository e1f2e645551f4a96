-- UIPopupManager: shows and hides the game's popups, by their PopupStyle number (88 BossAppear,
-- 184 BattleMain, ...). It keeps which are shown; where the battle screen (the object tagged
-- InGameUI) is built, the popup is its child "UIPopup" .. the style's name, shown or hidden too.
UIPopupManager = {}

-- style number -> true while that popup is shown
UIPopupManager.shown = {}

-- The popup's object on the battle screen, or nil.
local function popupObject(style)
	local screen = GameObject.FindGameObjectWithTag("InGameUI")
	if screen == nil then
		return nil
	end
	-- PopupStyle's numbers run from 0 without gaps: its names in that order
	local name = Enum.GetNames("PopupStyle")[style + 1]
	local popup = name and Util.FindChildDeep(screen.transform, "UIPopup" .. name)
	return popup and popup.gameObject
end

local function setShown(style, shown)
	UIPopupManager.shown[style] = shown or nil
	local popup = popupObject(style)
	if popup ~= nil then
		popup:SetActive(shown)
	end
	Debugger.Log("UIPopupManager: popup " .. style .. (shown and " shown" or " hidden"))
end

function UIPopupManager.ShowPopup(style)
	setShown(style, true)
end

function UIPopupManager.HidePopup(style)
	setShown(style, false)
end
