-- AllWelfare: the growth plan's buyer count and buy state that C# reports; no screen in Lua shows them.
AllWelfare = {}

function AllWelfare.SetBuyGrowthPlanCount()
end

function AllWelfare.SetBuyGrowthPlanState(alreadyBuy)
end
