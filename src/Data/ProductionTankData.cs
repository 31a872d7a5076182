/*
 * Pairs a unit production queue entry with a shortcut display flag, and looks up the unit icon
 * from TankAttrConfig by the queue's unit id on first read. The icon is kept once the lookup gives
 * a non-empty string.
 */
using Common;
using Config;
using UnityEngine;

namespace Data
{
    public class ProductionTankData
    {
        private bool mShowInMainShortcut = false;
        public bool ShowInMainShortcut
        {
            get { return mShowInMainShortcut; }
            set { mShowInMainShortcut = value; }
        }

        private QueueData mQData = new QueueData();
        /// <summary>
        /// 兵种队列数据。
        /// </summary>
        public QueueData QData
        {
            get
            {
                return mQData;
            }
            set
            {
                mQData = value;
            }
        }

        private string mTankIcon = string.Empty;
        public string TankIcon
        {
            get
            {
                // With Id 0 no lookup is made and the empty string is returned; an empty Icon from
                // config means a new lookup on the next read, and changing QData after a non-empty
                // icon is cached does not refresh it.
                if (mTankIcon == string.Empty && mQData.Id != 0)
                {
                    mTankIcon = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(mQData.Id).Icon;
                }
                return mTankIcon;
            }
        }
    }
}
