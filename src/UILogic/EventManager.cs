/*
 * Singleton registry of UI callbacks. Two maps hold one upgrade-finished callback and one
 * upgrade-cancelled callback per building index. Lists hold listeners for VIP level, owned
 * resources, command center level, upgrade time and role level changes. Each Add method logs an
 * error and ignores a duplicate. Each Dispatch method calls its listeners from last to first.
 * ClearEvent empties every map and list; only the command center level and role level lists have a
 * remove method.
 */
using System;
using System.Collections.Generic;
using Common;
using Data;

namespace UILogic
{
    public class EventManager : Singleton<EventManager>
    {
        /// <summary>
        /// The lookup casts the raw cell ID to EBuildingIndex, so a cell ID must equal the enum
        /// value of its building.
        /// </summary>
        private Dictionary<EBuildingIndex, UserUintDelegate> mUpBuildBackDic =
            new Dictionary<EBuildingIndex, UserUintDelegate>();

        private Dictionary<EBuildingIndex, UserVoidDelegate> mCancelUpBuildBackDic =
            new Dictionary<EBuildingIndex, UserVoidDelegate>();

        private List<UserVoidDelegate> mVIPLvlChangedList = new List<UserVoidDelegate>();
        private List<UserVoidDelegate> mOwnResChangedList = new List<UserVoidDelegate>();
        private List<UserVoidDelegate> mCmdCenterLvlChangedList = new List<UserVoidDelegate>();
        private List<UserVoidDelegate> mRoleLvlChangedList = new List<UserVoidDelegate>();

        private List<UserVoidDelegate> mUpdateGradeTimeList = new List<UserVoidDelegate>();

        public void ClearEvent()
        {
            // mUpdateGradeTimeList is cleared here too, so its listeners do not outlive ClearEvent.
            mUpdateGradeTimeList.Clear();
            mUpBuildBackDic.Clear();
            mCancelUpBuildBackDic.Clear();
            mVIPLvlChangedList.Clear();
            mOwnResChangedList.Clear();
            mCmdCenterLvlChangedList.Clear();
            mRoleLvlChangedList.Clear();
        }

        #region 升级建筑事件相关

        public void AddUpBuildBack(EBuildingIndex buildingIndex, UserUintDelegate del)
        {
            // A second registration for the same building is rejected and the first callback kept;
            // these maps are emptied only by ClearEvent.
            if (mUpBuildBackDic.ContainsKey(buildingIndex))
            {
                Output.Error(String.Format("EventManager.AddUpBuildBack(), mUpBuildBackDic already ContainsKey buildingIndex={0}", buildingIndex));
                return;
            }

            mUpBuildBackDic.Add(buildingIndex, del);
        }

        public void UpBuildBack(uint cellID)
        {
            UserUintDelegate del;
            // For example, cellID 3 looks up (EBuildingIndex)3, and the callback receives the raw
            // value 3.
            if (mUpBuildBackDic.TryGetValue((EBuildingIndex) cellID, out del))
            {
                del(cellID);
            }
            else
            {
                Output.Error(String.Format("EventManager.UpBuildBack(), cellID={0} is error", cellID));
            }
        }

        public void AddCancelUpBuildBack(EBuildingIndex buildingIndex, UserVoidDelegate del)
        {
            if (mCancelUpBuildBackDic.ContainsKey(buildingIndex))
            {
                Output.Error(String.Format("EventManager.AddCancelUpBuildBack(), mCancelUpBuildBackDic already ContainsKey buildingIndex={0}", buildingIndex));
                return;
            }

            mCancelUpBuildBackDic.Add(buildingIndex, del);
        }

        public void CancelUpBuildBack(uint cellID)
        {
            UserVoidDelegate del;
            // The cancel callback receives no argument; a missing key only logs an error.
            if (mCancelUpBuildBackDic.TryGetValue((EBuildingIndex) cellID, out del))
            {
                del();
            }
            else
            {
                Output.Error(String.Format("EventManager.CancelUpBuildBack(), cellID={0} is error", cellID));
            }
        }

        #endregion

        #region VIP等级改变事件相关

        public void AddVIPLvlChanged(UserVoidDelegate regEv)
        {
            // Delegate equality treats the same method on the same target as a duplicate.
            if (mVIPLvlChangedList.Contains(regEv))
            {
                Output.Error("EventManager.AddVIPLvlChanged(), mVIPLvlChangedList already contains event");
                return;
            }

            mVIPLvlChangedList.Add(regEv);
        }

        public void DispatchVIPLvlChanged()
        {
            // Going from the last entry down means a listener that removes itself during dispatch
            // does not make the others be skipped. Listeners run in reverse order of registration.
            for (int i = mVIPLvlChangedList.Count - 1; i >= 0; i--)
            {
                UserVoidDelegate ev = mVIPLvlChangedList[i];
                ev();
            }
        }

        #endregion

        #region 资源量改变事件相关

        public void AddOwnResChanged(UserVoidDelegate regEv)
        {
            if (mOwnResChangedList.Contains(regEv))
            {
                Output.Error("EventManager.AddOwnResChanged(), mOwnResChangedList already contains event");
                return;
            }

            mOwnResChangedList.Add(regEv);
        }

        public void DispatchOwnResChanged()
        {
            for (int i = mOwnResChangedList.Count - 1; i >= 0; i--)
            {
                UserVoidDelegate ev = mOwnResChangedList[i];
                ev();
            }
        }

        #endregion

        #region 指挥部等级改变事件相关

        public void AddCmdCenterLvlChanged(UserVoidDelegate regEv)
        {
            if (mCmdCenterLvlChangedList.Contains(regEv))
            {
                Output.Error("EventManager.AddCmdCenterLvlChanged(), mCmdCenterLvlChangedList already contains event");
                return;
            }

            mCmdCenterLvlChangedList.Add(regEv);
        }

        public void DispatchCmdCenterLvlChanged()
        {
            for (int i = mCmdCenterLvlChangedList.Count - 1; i >= 0; i--)
            {
                UserVoidDelegate ev = mCmdCenterLvlChangedList[i];
                ev();
            }
        }
        public void AddUpdateUpgradeTimeChanged(UserVoidDelegate regEv)
        {
            // Same duplicate rule as the other listener lists.
            if (mUpdateGradeTimeList.Contains(regEv))
            {
                Output.Error("EventManager.AddUpdateUpgradeTimeChanged(), mUpdateGradeTimeList already contains event");
                return;
            }

            mUpdateGradeTimeList.Add(regEv);
        }

        public void DispatchUpdateUpgradeTimeChanged()
        {
            // Dispatched last to first, like the other lists.
            for (int i = mUpdateGradeTimeList.Count - 1; i >= 0; i--)
            {
                UserVoidDelegate ev = mUpdateGradeTimeList[i];
                ev();
            }
        }

        public void RemoveCmdCenterLvlChanged(UserVoidDelegate regEv)
        {
            // Removing a listener that was never added does nothing and logs nothing.
            if (mCmdCenterLvlChangedList.Contains(regEv))
            {
                mCmdCenterLvlChangedList.Remove(regEv);
            }
        }

        #endregion

        #region 指挥官等级改变事件相关

        public void AddRoleLvlChanged(UserVoidDelegate regEv)
        {
            if (mRoleLvlChangedList.Contains(regEv))
            {
                Output.Error("EventManager.AddRoleLvlChanged(), mRoleLvlChangedList already contains event");
                return;
            }

            mRoleLvlChangedList.Add(regEv);
        }

        public void DispatchRoleLvlChanged()
        {
            for (int i = mRoleLvlChangedList.Count - 1; i >= 0; i--)
            {
                UserVoidDelegate ev = mRoleLvlChangedList[i];
                ev();
            }
        }

        public void RemoveRoleLvlChanged(UserVoidDelegate regEv)
        {
            // Removing a listener that was never added does nothing and logs nothing.
            if (mRoleLvlChangedList.Contains(regEv))
            {
                mRoleLvlChangedList.Remove(regEv);
            }
        }

        #endregion
    }
}
