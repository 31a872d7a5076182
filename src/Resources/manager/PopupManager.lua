-- PopupManager: the Lua side of UILogic.PopupManager. LuaScript.UIManagerScript on the PopupManager
-- object runs this script, then PopupManager.Init. No popup is made in Lua.
PopupManager = {}

function PopupManager.Init()
end
