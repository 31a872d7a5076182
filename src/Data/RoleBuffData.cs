/*
 * Tracks the role's active buffs as a list of effect IDs with remaining seconds. AddBuffData
 * rejects an effect ID already present, and BuffChanged and RemoveBuffData log an error when the
 * ID is missing. A per-second Countdown lowers each running buff's time and pushes it to the depot
 * store and buff info UIs. It also tracks the smallest remaining time for the main UI. Two lazily
 * cached config values identify the quicken produce item and its mall goods index.
 */
using System;
using System.Collections.Generic;
using Common;
using UILogic;
using Config;

namespace Data
{
    public class BuffData
    {
        public BuffData()
        {            
        }

        public uint EffectID
        {
            get;
            set;
        }

        public long SurplusTime
        {
            get;
            set;
        }
    }

    public class RoleBuffData : Singleton<RoleBuffData>
    {
        public RoleBuffData()
        {            
        }

        /// <summary>
        /// Read from ClientFormulaConfig while the cache is 0 and kept afterwards.
        /// </summary>
        public uint QuickenProduceID
        {
            get
            {
                if (mQuickenProduceID == 0)
                {
                    mQuickenProduceID = ConfigManager.Instance.ClientFormulaConfig.GetInfo().QuickenProduceID;
                }
                return mQuickenProduceID;
            }
        }

        /// <summary>
        /// Scans MallGoodsConfig for an entry whose ItemID equals QuickenProduceID and caches its
        /// Index. If none matches, the value stays 0 and the scan repeats on the next read.
        /// </summary>
        public uint QuickenProduceIndex
        {
            get
            {
                if (mQuickenProduceIndex == 0)
                {
                    Dictionary<uint, MallGoodsInfo> dict = ConfigManager.Instance.MallGoodsConfig.GetInfoDict();
                    foreach (MallGoodsInfo info in dict.Values)
                    {
                        if (QuickenProduceID == info.ItemID)
                        {
                            mQuickenProduceIndex = info.Index;
                            break;
                        }
                    }
                }
                return mQuickenProduceIndex;
            }
        }

        public List<BuffData> GetBuffList()
        {
            return mBuffList;
        }

        public void ClearBuffData()
        {
            mBuffList.Clear();
        }

        /// <summary>
        /// A duplicate effect ID is logged and ignored, leaving the existing remaining time
        /// unchanged. BuffChanged is the path that updates an existing buff's time.
        /// </summary>
        public void AddBuffData(uint effectID, long surplusTime)
        {
            BuffData vo = new BuffData();
            vo.EffectID = effectID;
            vo.SurplusTime = surplusTime;
            if (mBuffList.Exists(b => b.EffectID == effectID))
            {
                Output.Error(string.Format("RoleBuffData.AddBuffData(), effectID={0} already exist mBuffList", effectID));
                return;
            }
            mBuffList.Add(vo);
        }

        public void BuffChanged(uint effectID, long surplusTime)
        {
            foreach (BuffData vo in mBuffList)
            {
                if (effectID == vo.EffectID)
                {
                    vo.SurplusTime = surplusTime;
                    return;
                }
            }
            Output.Error(string.Format("RoleBuffData.BuffChanged(), effectID={0} is error", effectID));
        }

        /// <summary>
        /// Returns right after Remove, so the foreach does not continue over the list it just
        /// changed, which would throw.
        /// </summary>
        public void RemoveBuffData(uint effectID)
        {
            foreach (BuffData vo in mBuffList)
            {
                if (effectID == vo.EffectID)
                {
                    mBuffList.Remove(vo);
                    return;
                }
            }
            Output.Error(string.Format("RoleBuffData.RemoveBuffData(), effectID={0} is error", effectID));
        }

        public void BeginCountdown()
        {
            Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
        }

        public void StopCountdown()
        {
            Singleton<TimerManager>.Instance.KillTimer(Countdown);
        }

        /// <summary>
        /// The minimum is reset to long.MaxValue on every tick and only buffs with time left take
        /// part, so an expired buff does not keep it at 0. A buff that reaches 0 on this tick still
        /// counts. For example, buffs at 10 and 3 with a delta of 1 give a minimum of 2.
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            mMinBuffTime = long.MaxValue;
            foreach (BuffData vo in mBuffList)
            {
                if (vo.SurplusTime > 0)
                {
                    vo.SurplusTime -= deltaSeconds;
                    if (vo.SurplusTime < 0)
                    {
                        vo.SurplusTime = 0;
                    }
                    if (vo.SurplusTime < mMinBuffTime)
                    {
                        mMinBuffTime = vo.SurplusTime;
                    }
                    Singleton<UIManager>.Instance.DepotStoreUI.SetBuffTime(vo.EffectID, vo.SurplusTime);
                    Singleton<UIManager>.Instance.BuffInfoUI.SetBuffTime(vo.EffectID, vo.SurplusTime);
                }
                else
                {
                    // Expired buffs stay in the list, so StopBuff is sent to both UIs on every
                    // tick until RemoveBuffData takes them out.
                    Singleton<UIManager>.Instance.DepotStoreUI.StopBuff(vo.EffectID);
                    Singleton<UIManager>.Instance.BuffInfoUI.StopBuff(vo.EffectID);
                }
            }

            // The main UI is updated when it is shown, or when a buff has just run out. If no buff
            // was running, long.MaxValue is sent as 0.
            if(Singleton<UIManager>.Instance.IsShow(UIType.Main) || mMinBuffTime == 0)
            {
                if (mMinBuffTime == long.MaxValue) mMinBuffTime = 0;
                Singleton<UIManager>.Instance.MainUI.SetBuffTime(mMinBuffTime);
            }
        }

        private long mMinBuffTime;
        private uint mQuickenProduceID;
        private uint mQuickenProduceIndex;
        List<BuffData> mBuffList = new List<BuffData>();
    }
}
