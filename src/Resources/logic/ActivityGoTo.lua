-- ActivityGoTo: ActivityGoTo.<GoToFunction>(activityID) of the activity config opens the activity's
-- screen of that name (UILogic.UIType), in the base.
ActivityGoTo = {}

local Logic = LuaScript.ToLuaMethodLogic
local SceneBase = 1 -- Scene.SceneType.Base

local screens = { SevenDaysAward = 35, SignIn = 36, Recharge = 37, VIP = 38, FirstRechargeDouble = 56,
    FirstRechargeGift = 57, TankSlot = 59, GrowthPlan = 60, KeepPossy = 61, KafkaTreasure = 62,
    VIPWelfare = 65, Lottery = 66, LimitBuy = 67, RechargeReward = 68, BossWar = 73, ArmyWar = 78 }
for name, uiType in pairs(screens) do
    ActivityGoTo[name] = function(activityID)
        Logic.ChangeScene(SceneBase, true, uiType)
    end
end
