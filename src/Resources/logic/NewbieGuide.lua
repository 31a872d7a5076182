-- NewbieGuide: what C# tells the newbie guide (CallLuaMethod). Entering the game takes the player to
-- the base and its main screen; the guide itself shows no steps.
NewbieGuide = {}

local Logic = LuaScript.ToLuaMethodLogic
local SceneBase = 1         -- Scene.SceneType.Base
local UIMain = 4            -- UILogic.UIType.Main
local PopupNewbieGuide = 28 -- UILogic.PopupType.NewbieGuide

-- GameStateGame: no C# line switches to the base scene or the main screen after login.
function NewbieGuide.OnEnterGame()
    Logic.ChangeScene(SceneBase, false, UIMain)
end

function NewbieGuide.OnShowUI(uiType)
end

function NewbieGuide.OnClickDlg(dlgName)
    Logic.HideNewbieGuideDlg(dlgName)
end

function NewbieGuide.OnClickPoint(pointName)
    Logic.HideNewbieGuidePoint(pointName)
end

function NewbieGuide.OnEndBattle()
end

function NewbieGuide.OnSkipNewbieGuide()
    Logic.HidePopup(PopupNewbieGuide)
    Logic.ChangeScene(SceneBase, false, UIMain)
end

function NewbieGuide.OnCmdCenterUpBack()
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
