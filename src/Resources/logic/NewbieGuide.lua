-- NewbieGuide: what C# tells the newbie guide (CallLuaMethod). Entering the game takes the player to
-- the base and its main screen; a commander whose guide is not finished is led from the saved step
-- through the steps below on the guide popup, each step saved when done (CSSetNewbieStep).
NewbieGuide = {}

local Logic = LuaScript.ToLuaMethodLogic
local SceneBase = 1          -- Scene.SceneType.Base
local SceneWorld = 3         -- Scene.SceneType.World
local UIMain = 4             -- UILogic.UIType.Main
local UICmdCenter = 6        -- UILogic.UIType.CmdCenter
local UIDepotStore = 12      -- UILogic.UIType.DepotStore
local UIHelp = 55            -- UILogic.UIType.Help
local PopupNewbieGuide = 28  -- UILogic.PopupType.NewbieGuide
local CmdCenter = 5          -- Data.EBuildingIndex.CmdCenter
local NewRolePacket = 8      -- BaseFormulaInfo.NewRolePacket: the server hands out the newbie gift
local NewbieFinishStep = 100 -- BaseFormulaInfo.NewbieFinishStep
local NewbieGift = 9         -- the newbie gift activity; its client event 901 shows its popup

-- Step n is saved as n once done. Each shows on its screen (ui) a dialog, or a point, on a building
-- (building: tapping it opens the building) or leading to a screen (go); a point with wait moves on
-- from the C# hook named so.
local steps = {
    { ui = UIMain, dlg = "A0201" },
    { ui = UIMain, point = "B1202", building = CmdCenter },
    { ui = UICmdCenter, point = "B1203", wait = "CmdCenterUpBack" },
    { ui = UICmdCenter, point = "B1301", go = UIMain },
    { ui = UIMain, point = "B0902", go = UIDepotStore },
    { ui = UIDepotStore, point = "B1001", go = UIMain },
    { ui = UIMain, point = "B1302", go = UIHelp },
}

-- The level guide (EventListener.RoleLvlUp): at its level a step's point shows until tapped; its step,
-- a RoleLvlGuideStep row, is saved in the high half of the guide step. This one leads to the world.
NewbieGuide.lvlSteps = {
    { level = 3, step = 6001, point = "B6001", scene = SceneWorld },
}

local current = nil -- the step shown or waited for; nil while no guide runs

local function ShowStep()
    local step = steps[current]
    if step == nil or not Logic.GetUIIsShow(step.ui) then
        return
    end
    Logic.ShowPopup(PopupNewbieGuide)
    Logic.SetNewbieGuideSkipVisible(1)
    if step.dlg ~= nil then
        Logic.ShowGuideDlg(step.dlg)
    else
        if step.building ~= nil then
            Logic.GuideClickBuilding(step.building)
        end
        Logic.ShowGuidePoint(step.point)
    end
end

local function Finish()
    current = nil
    Logic.HidePopup(PopupNewbieGuide)
    Logic.SetNewbieGuideStep(NewRolePacket)
    Logic.SetNewbieGuideStep(NewbieFinishStep)
    Logic.OnActivityEvent(NewbieGift, 901, "")
end

-- The current step is done: save it, then show the next one, or end the guide after the last.
local function NextStep()
    Logic.SetNewbieGuideStep(current)
    if current == #steps then
        Finish()
    else
        current = current + 1
        ShowStep()
    end
end

-- GameStateGame: no C# line switches to the base scene or the main screen after login.
function NewbieGuide.OnEnterGame()
    local saved = Logic.GetNewbieGuideStep()
    if saved < #steps then
        current = saved + 1
    else
        current = nil
    end
    Logic.ChangeScene(SceneBase, false, UIMain)
end

function NewbieGuide.OnShowUI(uiType)
    if current ~= nil and steps[current].ui == uiType then
        ShowStep()
    end
end

function NewbieGuide.OnClickDlg(dlgName)
    Logic.HideNewbieGuideDlg(dlgName)
    if current ~= nil and steps[current].dlg == dlgName then
        NextStep()
    end
end

function NewbieGuide.OnClickPoint(pointName)
    Logic.HideNewbieGuidePoint(pointName)
    for _, lvlStep in ipairs(NewbieGuide.lvlSteps) do
        if lvlStep.point == pointName then
            Logic.HidePopup(PopupNewbieGuide)
            Logic.SetNewbieGuideStep(lvlStep.step)
            Logic.ChangeScene(lvlStep.scene, true, UIMain)
            return
        end
    end
    local step = steps[current or 0]
    if step == nil or step.point ~= pointName or step.wait ~= nil then
        return
    end
    NextStep()
    if step.building ~= nil then
        Logic.OnClickBuilding(step.building)
    elseif step.go ~= nil then
        Logic.ShowUI(step.go)
    end
end

function NewbieGuide.OnEndBattle()
end

-- Skip ends the guide: saved as finished, back to the base.
function NewbieGuide.OnSkipNewbieGuide()
    Finish()
    Logic.ChangeScene(SceneBase, false, UIMain)
end

function NewbieGuide.OnCmdCenterUpBack()
    if current ~= nil and steps[current].wait == "CmdCenterUpBack" then
        Logic.HideNewbieGuidePoint(steps[current].point)
        NextStep()
    end
end

-- PopupFightVictory leaves the way back from a guide battle to the guide: back to the base.
function NewbieGuide.CloseFightVictoryPopup()
    Logic.ChangeScene(SceneBase, true, UIMain)
end

function NewbieGuide.ClosePowerSupplyPopup()
end

function NewbieGuide.CloseOnlineRewardPopup()
end

function NewbieGuide.CloseWelcomePopup()
end

function NewbieGuide.ProduceTankBack()
end

function NewbieGuide.ProduceTankFinish()
end
