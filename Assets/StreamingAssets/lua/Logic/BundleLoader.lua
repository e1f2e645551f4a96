-- BundleLoader: the game's asset loader, as far as the C# hands it what a battle must load.
BundleLoader = {}

-- The assistants to load (their ResAssistant rows) by assistant id.
BundleLoader.assistants = {}

-- Adds an assistant that a skin's buffs call up to those to load, once each.
function BundleLoader.CollectAssistant(res)
	local info = AssistantInfo.New()
	info.Res = res
	BundleLoader.assistants[info.TemplateID] = res
end
