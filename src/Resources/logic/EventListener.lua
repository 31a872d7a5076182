-- EventListener: game events C# reports to Lua (CallLuaMethod). A level up shows the level guide's
-- step of that level (NewbieGuide.lvlSteps) not yet done, unless the guide popup is up.
EventListener = {}

local Logic = LuaScript.ToLuaMethodLogic
local PopupNewbieGuide = 28 -- UILogic.PopupType.NewbieGuide

function EventListener.CmdCenterLvlUp()
end

function EventListener.RoleLvlUp()
    if Logic.GetPopupIsShow(PopupNewbieGuide) then
        return
    end
    for _, lvlStep in ipairs(NewbieGuide.lvlSteps) do
        if Logic.GetLevel() >= lvlStep.level and Logic.GetRoleLvlGuideStep() < lvlStep.step then
            Logic.ShowPopup(PopupNewbieGuide)
            Logic.SetNewbieGuideSkipVisible(0)
            Logic.ShowGuidePoint(lvlStep.point)
            return
        end
    end
end

function EventListener.TankFact1UpSuccess()
end

function EventListener.RoleItemChange(id, count)
end
