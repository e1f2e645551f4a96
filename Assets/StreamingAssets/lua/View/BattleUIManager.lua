-- BattleUIManager: the game's battle screen, bound to the battle, and its popups shown through
-- UIPopupManager.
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

-- The battle screen (the object tagged InGameUI) as each mode binds it: the jump and fire
-- buttons call the input connector's handlers while they are held. Gives a finder of the
-- screen's objects by name, the connector, and hold, which binds another button so.
function BattleUIManager.BindControls()
	local screen = GameObject.FindGameObjectWithTag("InGameUI").transform
	local function child(name)
		return Util.FindChildDeep(screen, name).gameObject
	end
	local connector = child("UIInputConnector")
	local function hold(name, press, release)
		Util.AddPressWithData(child(name), function(_, pressed)
			if pressed then
				press(connector)
			else
				release(connector)
			end
		end, nil)
	end
	hold("BtnJump", Util.InBattleOnJumpBtnPress, Util.InBattleOnJumpBtnRelease)
	hold("BtnFire", Util.InBattleOnShootBtnPress, Util.InBattleOnShootBtnRelease)
	return child, connector, hold
end

-- The battle screen bound to the battle, as the game binds it: the jump, fire and skill buttons
-- to the input connector's handlers while they are held, the slug button boarding and leaving
-- the team's slug (its GameObject), the slug's skill slots, and the hero's HP bar following its HP.
function BattleUIManager.ShowBattleUI(hero, slugGo)
	local child, connector, hold = BattleUIManager.BindControls()
	hold("BtnSkill", Util.InBattleOnSubShootBtnPress, Util.InBattleOnSubShootBtnRelease)

	-- The skill slots (SkillButtonNew), each casting its skill when clicked; they show the
	-- boarded slug's skills (slots 0-2 of its skill list) and hide once the hero gets off.
	local slots = {}
	for i = 0, 2 do
		local slot = child("SkillSlot" .. i):GetComponent(SkillButtonNew.GetClassType())
		Util.AddClick(slot.gameObject, function() slot:Click() end)
		slots[i] = slot
	end
	local function showSlots(slug)
		for i = 0, 2 do
			if slug ~= nil then
				slots[i].Skill = Util.GetSkillByIndex(i, slug)
			else
				slots[i].gameObject:SetActive(false)
			end
		end
	end

	-- The slug button: the hero climbs into the team's slug, which then takes the stick and the
	-- buttons and the camera; pressed again, the hero gets off and takes them back. The boarding
	-- itself (Util.BoardSlugGetOn / GetOff) ends in the hero's AI, which is told to board.
	Util.AddClick(child("BtnSlug"), function()
		local slug = slugGo:GetComponent(MSUnitObject.GetClassType())
		if Battle.Instance.CurSlug == nil then
			Util.BoardSlugGetOn(hero.gameObject, function()
				hero.gameObject:SetActive(false)
				Battle.Instance.CurSlug = slug
				Util.SetUIInputConnectorTargetController(connector, slug.Controller)
				Util.SetCameraControllerTargetTrans(slug.transform)
				showSlots(slug)
			end)
		else
			hero.transform.position = slug.transform.position
			hero.gameObject:SetActive(true)
			hero:StartAI()
			showSlots(nil)
			Util.BoardSlugGetOff(slug, function()
				Battle.Instance.CurSlug = nil
				Util.SetUIInputConnectorTargetController(connector, hero.Controller)
				Util.SetCameraControllerTargetTrans(hero.transform)
			end, hero)
		end
		hero.AITree:SendEvent("Boarding")
	end)

	local hp = child("HeroHP")
	Util.RegisterDelegateMSUnitObjectSetHP(hero, function(_, progress)
		Util.SetProgressValue(hp, progress)
	end, nil)
end
