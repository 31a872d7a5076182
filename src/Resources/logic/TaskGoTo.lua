-- TaskGoTo: TaskGoTo.<goToFunction>(taskID) of the task config opens what its name says.
TaskGoTo = {}

local Logic = LuaScript.ToLuaMethodLogic
local SceneBase = 1 -- Scene.SceneType.Base

-- screens by name (UILogic.UIType), shown in the base
local screens = { CmdCenter = 6, Embattle = 13, Points = 16, Part = 20, Goods = 24, Task = 30,
    TankDepot = 33, Recharge = 37, RankingList = 42, Guild = 44, InstanceList = 46 }
for name, uiType in pairs(screens) do
    TaskGoTo[name] = function(taskID)
        Logic.ChangeScene(SceneBase, true, uiType)
    end
end

-- buildings by name
for _, name in ipairs({ "AmethystFactory", "ScienceCenter", "ArmyGroup", "Depot1", "DeviceWorkshop", "RefitFactory" }) do
    TaskGoTo[name] = function(taskID)
        Logic["Show" .. name]()
    end
end

function TaskGoTo.ProduceTanks(taskID)
    Logic.ChangeSceneToTankFact1(SceneBase, 0)
end

function TaskGoTo.MinPoints(taskID)
    Logic.ChangeSceneToMinPoints(SceneBase, 1)
end

function TaskGoTo.GuildShop(taskID)
    Logic.EnterGuildShop(taskID)
end

function TaskGoTo.GuildCopy(taskID)
    Logic.EnterGuildCopy(taskID)
end

function TaskGoTo.GuildScience(taskID)
    Logic.EnterGuildScience()
end
