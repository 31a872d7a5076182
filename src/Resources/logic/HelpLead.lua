-- HelpLead: what the lead screen (UILeadItem) hands to Lua. Its lead for upgrading the resource
-- buildings goes, in the base, to the resource building area.
HelpLead = {}

local Logic = LuaScript.ToLuaMethodLogic
local UIResBuildArea = 40 -- UILogic.UIType.ResBuildArea

function HelpLead.UpNormalRes()
    Logic.ShowUI(UIResBuildArea)
end
