-- OnDebug: the debug group's notices (scene changes, screens, popups, battles); nothing is logged.
OnDebug = {}

function OnDebug.BeginChangeScene(sceneType)
end

function OnDebug.FinishChangeScene(sceneType)
end

function OnDebug.ShowUI(uiType)
end

function OnDebug.HideUI(uiType)
end

function OnDebug.ShowPopup(popupType)
end

function OnDebug.HidePopup(popupType)
end

function OnDebug.BeginBattle(sceneType)
end

function OnDebug.EndBattle(sceneType)
end
