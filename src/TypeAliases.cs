// Names the code uses for enums that exist under another name (GAPS E.0); same members and
// values, so the name is an alias of the existing enum.
global using BossWarState = packet.PBBossActState;
global using EDepotLogType = packet.PBStoreLogParam.LogType;
global using MoveBaseCostType = packet.CSPointMove.CostType;
global using TroopType = packet.SCTroopChange.TroopType;
global using EBattlefieldType = Scene.SceneType;
global using ESupplyType = UILogic.EResStoreType;
global using ETankType = packet.PBTankType;
global using AttrType = packet.SCTroopsAddChange.AttrType;
