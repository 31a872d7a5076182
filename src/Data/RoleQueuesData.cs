/*
 * Holds the role's five work queues as lists owned by one singleton: science research, two tank
 * factories, a refit factory and item production. Lookups, removals and completion handlers all
 * scan these lists linearly. Science and item entries are matched by Id, and tank entries by
 * QData.Index. Completion handlers remove the entry and show a floating tip built from configured
 * names. BeginCountdown registers a repeating timer whose Countdown lowers each running entry's
 * remaining time and pushes it to the main UI and, in the base scene, to building progress bars;
 * StopCountdown unregisters the same handler.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using DataModel;
using Logic;
using Scene;
using UILogic;
using UnityEngine;
using Protocol;

namespace Data
{
    // 角色队列信息
    // 包括:科技研究队列/生产队列1/生产队列2/道具生产队列
    public class RoleQueuesData : Singleton<RoleQueuesData>
    {
        
        public RoleQueuesData()
        {
        }

        /// <summary>
        /// These getters return the live lists, not copies, so a caller that adds or removes
        /// entries changes the queue state directly.
        /// </summary>
        public List<ScienceQueueData> GetScienceList()
        {
            return mScienceList;
        }

        public List<ProductionTankData> GetProductionList1()
        {
            return mProductionList1;
        }

        public List<ProductionTankData> GetProductionList2()
        {
            return mProductionList2;
        }

        public List<ProductionTankData> GetRefitList()
        {
            return mRefitList;
        }

        public List<QueueData> GetCreatePropList()
        {
            return mCreatePropList;
        }
        public void AddScienceData(ScienceQueueData data)
        {
            mScienceList.Add(data);
        }

        /// <summary>
        /// Finds the stored entry with the same Id and copies only the remaining time into it. In
        /// the other direction it fills the incoming object's AllTime and State from the stored
        /// entry, so the caller's object ends up complete. If no Id matches, nothing changes and no
        /// error is logged.
        /// </summary>
        public void UpdateScienceData(ScienceQueueData data)
        {
            foreach(var k in mScienceList)
            {
                if(data.Id == k.Id)
                {
                    k.SurplusTime = data.SurplusTime;
                    data.AllTime = k.AllTime;
                    data.State = k.State;
                    break;
                }
            }
        }

        /// <summary>
        /// Removing inside the foreach works only because the method returns right after;
        /// continuing the loop over the modified list would throw. An unknown id is logged as an
        /// error.
        /// </summary>
        public void RemoveScienceData(uint id)
        {
            foreach (var k in mScienceList)
            {
                if (id == k.Id)
                {
                    mScienceList.Remove(k);
                    return;
                }
            }

            Output.Error(string.Format("RoleQueueData.RemoveScienceData(), id={0} is error", id));
        }

        /// <summary>
        /// A miss is logged and yields null, so callers must check the result.
        /// </summary>
        public ScienceQueueData GetScienceData(uint id)
        {
            foreach (var k in mScienceList)
            {
                if (id == k.Id)
                {
                    return k;
                }
            }

            Output.Error(string.Format("RoleQueueData.GetScienceData(), id={0} is error", id));
            return null;
        }

        public uint GetScienceQueueCount()
        {
            return (uint)mScienceList.Count;
        }

        /// <summary>
        /// Returns true when no queued entry has this id; the entries' State is not consulted.
        /// </summary>
        public bool ScienceIsIdle(uint id)
        {
            foreach (var k in mScienceList)
            {
                if (id == k.Id)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only factory queues 1 and 2 are checked, so refit entries do not count. An entry counts
        /// only while its state is Doing.
        /// </summary>
        public bool HaveProductionTank()
        {
            foreach (var k in mProductionList1)
            {
                if (k.QData.State == ProduceState.Doing)
                {
                    return true;
                }
            }

            foreach (var k in mProductionList2)
            {
                if (k.QData.State == ProduceState.Doing)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Factory 1 is searched before factory 2, so if both held the same index the factory 1
        /// entry is returned. Refit entries are looked up separately through GetRefitTankData.
        /// </summary>
        public ProductionTankData GetProduceTankData(uint produceNum)
        {
            foreach (var k in mProductionList1)
            {
                if (produceNum == k.QData.Index)
                {
                    return k;
                }
            }

            foreach (var k in mProductionList2)
            {
                if (produceNum == k.QData.Index)
                {
                    return k;
                }
            }

            Output.Error(string.Format("RoleQueuesData.GetProduceTankData(), produceNum={0} is error", produceNum));
            return null;
        }

        public ProductionTankData GetRefitTankData(uint produceNum)
        {
            foreach (var k in mRefitList)
            {
                if (produceNum == k.QData.Index)
                {
                    return k;
                }
            }

            Output.Error(string.Format("RoleQueuesData.GetRefitTankData(), produceNum={0} is error", produceNum));
            return null;
        }

        public ProductionTankData GetMinTimeTankData()
        {
            long st = Int64.MaxValue;
            ProductionTankData pt = null;

            foreach (var k in mProductionList1)
            {
                if (k.QData.State == ProduceState.Doing && k.QData.SurplusTime <= st)
                {
                    st = k.QData.SurplusTime;
                    pt = k;
                    break;
                }
            }

            foreach (var k in mProductionList2)
            {
                if (k.QData.State == ProduceState.Doing && k.QData.SurplusTime <= st)
                {
                    pt = k;
                    break;
                }
            }
            return pt;
        }

        /// <summary>
        /// Counts busy factories rather than busy tanks. Each list adds at most 1 because its loop
        /// breaks on the first Doing entry, so the result is 0, 1 or 2; for example, three running
        /// tanks all in factory 1 give 1.
        /// </summary>
        public int GetBusyTankFactCount()
        {
            int count = 0;
            foreach (var k in mProductionList1)
            {
                if (k.QData.State == ProduceState.Doing)
                {
                    count++;
                    break;
                }
            }

            foreach (var k in mProductionList2)
            {
                if (k.QData.State == ProduceState.Doing)
                {
                    count++;
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// Tries factory 1 first, then factory 2. The return after Remove keeps the foreach from
        /// continuing over the changed list.
        /// </summary>
        public void RemoveProduceTankData(uint produceNum)
        {
            foreach (var k in mProductionList1)
            {
                if(produceNum == k.QData.Index)
                {
                    mProductionList1.Remove(k);
                    return;
                }
            }

            foreach (var k in mProductionList2)
            {
                if (produceNum == k.QData.Index)
                {
                    mProductionList2.Remove(k);
                    return;
                }
            }

            Output.Error(string.Format("RoleQueuesData.RemoveProduceTankData(), produceNum={0} is error", produceNum));
        }

        public void RemoveRefitTankData(uint produceNum)
        {
            foreach (var k in mRefitList)
            {
                if (produceNum == k.QData.Index)
                {
                    mRefitList.Remove(k);
                    return;
                }
            }

            Output.Error(string.Format("RoleQueueData.RemoveRefitTankData(), produceNum={0} is error", produceNum));
        }

        /// <summary>
        /// Removes the finished tank from whichever factory list holds the index and reports that
        /// factory, or Unknown if neither list does. Both loops run, so if the index appeared in
        /// both lists the factory 2 entry decides the result. instanceID doubles as a found flag:
        /// the tip is shown only when a matching entry had a nonzero Id.
        /// </summary>
        public EBuildingIndex ProduceTankSuccess(uint produceNum)
        {
            uint instanceID = 0;
            EBuildingIndex fact = EBuildingIndex.Unknown;

            foreach (var k in mProductionList1)
            {
                if (produceNum == k.QData.Index)
                {
                    instanceID = k.QData.Id;
                    mProductionList1.Remove(k);
                    fact = EBuildingIndex.TankFact1;
                    break;
                }
            }

            foreach (var k in mProductionList2)
            {
                if (produceNum == k.QData.Index)
                {
                    instanceID = k.QData.Id;
                    mProductionList2.Remove(k);
                    fact = EBuildingIndex.TankFact2;
                    break;
                }
            }

            if(instanceID != 0)
            {
                ShowProduceTankSuccess(instanceID);
            }

            return fact;
        }

        /// <summary>
        /// The tip is shown before removal while k is still at hand, and the break ends the loop so
        /// the modified list is not enumerated further. A missing index is ignored without logging.
        /// </summary>
        public void RefitTankSuccess(uint produceNum)
        {
            foreach(var k in mRefitList)
            {
                if (produceNum == k.QData.Index)
                {
                    ShowProduceTankSuccess(k.QData.Id);
                    mRefitList.Remove(k);
                    break;
                }
            }
        }

        /// <summary>
        /// Formats the configured produceSuccess text with the tank's configured Name as its
        /// argument. tankID is the queue entry's Id, used here as the tank attribute config key.
        /// </summary>
        private void ShowProduceTankSuccess(uint tankID)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            string name = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID).Name;

            FlyTips.ShowSingle(string.Format(info.produceSuccess, name));
        }

        /// <summary>
        /// Maps each factory enum value to its list's length. Any other value is logged and treated
        /// as an empty queue.
        /// </summary>
        public int GetTankQueueCount(ETankFactIndex factIndex)
        {
            switch (factIndex)
            {
                case ETankFactIndex.Fact1:
                    return mProductionList1.Count;
                case ETankFactIndex.Fact2:
                    return mProductionList2.Count;
                case ETankFactIndex.RefitFact:
                    return mRefitList.Count;
                default:
                {
                    Output.Error(string.Format("RoleQueueData.GetTankQueueCount(), factIndex={0} is error", factIndex));
                    return 0;
                }
            }
        }

        public QueueData GetProductionPropData(uint produceNum)
        {
            foreach (var k in mCreatePropList)
            {
                if (produceNum == k.Id)
                {
                    return k;
                }
            }

            Output.Error(string.Format("RoleQueueData.GetProductionPropData(), produceNum={0} is error", produceNum));
            return null;
        }

        public void RemoveProductionPropData(uint produceNum)
        {
            foreach (var k in mCreatePropList)
            {
                if (produceNum == k.Id)
                {
                    mCreatePropList.Remove(k);
                    return;
                }
            }

            Output.Error(string.Format("RoleQueueData.RemoveProductionPropData(), produceNum={0} is error", produceNum));
        }

        /// <summary>
        /// The entry is matched by its Id, but its Index is the key into the produce-prop config,
        /// whose ItemID then selects the item name for the tip. The entry is removed first, and the
        /// return right after keeps the foreach valid.
        /// </summary>
        public void ProducePropSuccess(uint produceNum)
        {
            foreach (var k in mCreatePropList)
            {
                if (produceNum == k.Id)
                {
                    mCreatePropList.Remove(k);

                    SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                    uint itemID = ConfigManager.Instance.ProducePropConfig.GetInfo(k.Index).ItemID;
                    string name = ConfigManager.Instance.ItemConfig.GetInfo(itemID).Name;

                    FlyTips.ShowSingle(String.Format(info.produceSuccess, name));
                    return;
                }
            }

            Output.Error(string.Format("RoleQueueData.ProducePropSuccess(), produceNum={0} is error", produceNum));
        }

        /// <summary>
        /// True only when the item queue has no entries at all, whatever their state.
        /// </summary>
        public bool ProducePropListIsEmpty()
        {
            if (mCreatePropList.Count > 0)
            {
                return false;
            }

            return true;
        }

        public uint GetPropQueueCount()
        {
            return (uint)mCreatePropList.Count;
        }

        /// <summary>
        /// Empties all five queues. A running countdown timer is not touched; it simply finds
        /// nothing to tick afterwards.
        /// </summary>
        public void ClearQueuesData()
        {
            mScienceList.Clear();
            mProductionList1.Clear();
            mProductionList2.Clear();
            mRefitList.Clear();
            mCreatePropList.Clear();
        }

        /// <summary>
        /// Registers Countdown with TimerManager. StopCountdown passes the same method so the
        /// manager can find the timer to kill.
        /// </summary>
        public void BeginCountdown()
        {
            TimerManager.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
        }

        public void StopCountdown()
        {
            TimerManager.Instance.KillTimer(Countdown);
        }

        /// <summary>
        /// deltaSeconds is the elapsed time that the timer reports. Every entry that is running and
        /// still has time left loses that much, clamped at 0. For example, SurplusTime 3 with
        /// deltaSeconds 5 gives -2, which is stored as 0, so the &gt; 0 test skips that entry on
        /// later ticks.
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            foreach (var k in mScienceList)
            {
                if (k.State == ScienceState.Doing && k.SurplusTime > 0)
                {
                    k.SurplusTime -= deltaSeconds;
                    if (k.SurplusTime < 0)
                        k.SurplusTime = 0;

                    // This is called once per running science entry, so with several entries the
                    // main UI receives each value in turn.
                    UIManager.Instance.MainUI.SetResearchScienceState(k.SurplusTime);

                    // Building progress is refreshed only in the base scene. Elsewhere the
                    // remaining time still decreases, but no progress is pushed.
                    if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                    {
                        BaseBuildingManager.Instance.RefreshProgress(EBuildingIndex.ScienceCenter, k.SurplusTime, k.AllTime);
                    }
                }
            }

            foreach (var k in mProductionList1)
            {
                if (k.QData.State == ProduceState.Doing && k.QData.SurplusTime > 0)
                {
                    k.QData.SurplusTime -= deltaSeconds;
                    if (k.QData.SurplusTime < 0)
                        k.QData.SurplusTime = 0;

                    // Only entries flagged ShowInMainShortcut drive the main UI tank shortcut.
                    // Every running entry still updates factory progress in the base scene.
                    if (k.ShowInMainShortcut)
                    {
                        UIManager.Instance.MainUI.SetProductionTankState(k.QData.SurplusTime);
                    }

                    if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                    {
                        BaseBuildingManager.Instance.RefreshProgress(EBuildingIndex.TankFact1, k.QData.SurplusTime,
                            k.QData.AllTime);
                    }
                }
            }

            foreach (var k in mProductionList2)
            {
                if (k.QData.State == ProduceState.Doing && k.QData.SurplusTime > 0)
                {
                    k.QData.SurplusTime -= deltaSeconds;
                    if (k.QData.SurplusTime < 0)
                        k.QData.SurplusTime = 0;

                    if (k.ShowInMainShortcut)
                    {
                        UIManager.Instance.MainUI.SetProductionTankState(k.QData.SurplusTime);
                    }

                    if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                    {
                        BaseBuildingManager.Instance.RefreshProgress(EBuildingIndex.TankFact2, k.QData.SurplusTime,
                            k.QData.AllTime);
                    }
                }
            }

            // Refit entries tick like factory entries but never update the main UI.
            foreach (var k in mRefitList)
            {
                if (k.QData.State == ProduceState.Doing && k.QData.SurplusTime > 0)
                {
                    k.QData.SurplusTime -= deltaSeconds;
                    if (k.QData.SurplusTime < 0)
                        k.QData.SurplusTime = 0;

                    if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                    {
                        BaseBuildingManager.Instance.RefreshProgress(EBuildingIndex.RefitFactory, k.QData.SurplusTime,
                            k.QData.AllTime);
                    }
                }
            }

            // Item entries keep their timing fields directly on QueueData rather than on a QData
            // member.
            foreach (var k in mCreatePropList)
            {
                if (k.State == ProduceState.Doing && k.SurplusTime > 0)
                {
                    k.SurplusTime -= deltaSeconds;
                    if (k.SurplusTime < 0)
                        k.SurplusTime = 0;

                    UIManager.Instance.MainUI.SetCreateItemsState(k.SurplusTime);

                    if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                    {
                        BaseBuildingManager.Instance.RefreshProgress(EBuildingIndex.DeviceWorkshop, k.SurplusTime,
                            k.AllTime);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of an idle, built tank factory, or 0. If factory 1's queue is empty,
        /// the answer depends only on factory 1: 1 when its level is above 0, otherwise 0, and
        /// factory 2 is not checked. Factory 2 is considered only when factory 1 has entries, the
        /// role has exactly two tank factories and factory 2 is built; for example, list1 with one
        /// entry, an empty list2, a count of 2 and level 3 give 2.
        /// </summary>
        public int HaveIdleTankFact()
        {
            if (mProductionList1.Count <= 0)
            {
                uint lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact1);
                return lvl <= 0 ? 0 : 1;
            }
            if (mProductionList2.Count <= 0)
            {
                int factCount = RoleBuildsData.Instance.GetBuildTankFactCount();
                if(factCount == 2)
                {
                    uint lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact2);
                    return lvl <= 0 ? 0 : 2;
                }
            }

            return 0;
        }

        /// <summary>
        /// Idle means the item queue is empty and the workshop has been built, with its level not
        /// 0.
        /// </summary>
        public bool DeviceFactIsIdle()
        {
            uint lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.DeviceWorkshop);

            return (mCreatePropList.Count <= 0 && lvl != 0);
        }

        /// <summary>
        /// Research can start only when no science is queued at all and RoleSciencesData reports at
        /// least one science below its top level.
        /// </summary>
        public bool CanResearchScience()
        {
            return GetScienceQueueCount() <= 0 && RoleSciencesData.Instance.ScienceNotReachHighestLvl();
        }

        /// <summary>
        /// Science queue; entries are identified by Id and timed through their own SurplusTime and
        /// AllTime.
        /// </summary>
        private List<ScienceQueueData> mScienceList = new List<ScienceQueueData>();

        /// <summary>
        /// Queue of tank factory 1; each entry carries its Id, Index, State and timing in QData.
        /// </summary>
        private List<ProductionTankData> mProductionList1 = new List<ProductionTankData>();

        private List<ProductionTankData> mProductionList2 = new List<ProductionTankData>();

        private List<ProductionTankData> mRefitList = new List<ProductionTankData>();

        /// <summary>
        /// Item production queue; its entries are QueueData objects that are matched by Id.
        /// </summary>
        private List<QueueData> mCreatePropList = new List<QueueData>();
    }
}
