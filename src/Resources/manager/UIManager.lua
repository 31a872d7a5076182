-- UIManager: the Lua side of UILogic.UIManager. LuaScript.UIManagerScript on the UIManager object runs
-- this script, then UIManager.Init. It loads the game's Lua logic that C# calls by dotted name
-- (CallLuaMethod) and keeps the screens made in Lua (uiList, by UIType).
require "logic/NewbieGuide"
require "logic/TaskGoTo"
require "logic/ActivityGoTo"
require "logic/EventListener"
require "logic/MessageHandler"
require "logic/AllWelfare"
require "logic/HelpLead"
require "logic/OnDebug"

UIManager = { uiList = {} }

function UIManager.Init()
end

-- CallLuaMethod.ShowLuaUI: shows the screen of that UIType made in Lua, when there is one.
function UIManager.ShowUI(uiType)
    local ui = UIManager.uiList[uiType]
    if ui ~= nil then
        ui:Show()
    end
end

-- A C# screen came up: the screens made in Lua give way.
function UIManager.HideAllUI()
    for _, ui in pairs(UIManager.uiList) do
        ui:Hide()
    end
end
