/*
 * One incoming-attack warning entry. FillData stores the entry's index and arrival time and writes
 * the attacker and position text from config format strings. UpdateReachTime rewrites only the
 * time label from the stored value, so a caller can set ReachTime and call it again to refresh
 * that text without rebuilding the entry.
 */
using UnityEngine;

namespace UILogic
{
    public class UIWarningItem : UIItemBase
    {
        public UILabel mDescLabel;
        public UILabel mPosInfoLabel;
        public UILabel mReachTimeLabel;
        private uint mWarningIndex;
        private long mReachTime;

        public uint WarningIndex
        {
            get { return mWarningIndex; }
        }

        public long ReachTime
        {
            get { return mReachTime; }
            set { mReachTime = value; }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        public void FillData(uint index , string attackerName , uint posX , uint posY , long reachTime)
        {
            mWarningIndex = index;
            mReachTime = reachTime;

            Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            mDescLabel.text = string.Format(singleInfo.WarningAttackDesc , attackerName);
            // Coordinates are shown one-based: posX 0 and posY 4 display as 1 and 5.
            mPosInfoLabel.text = string.Format(singleInfo.WarningAttackPos , posX + 1 , posY + 1);
            UpdateReachTime();
        }

        public void UpdateReachTime()
        {
            Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            // The format receives the stored value after Global.ToFormatTime has turned it into
            // text.
            mReachTimeLabel.text = string.Format(singleInfo.WarningAttackReachTime , Global.ToFormatTime(mReachTime));
        }
    }
}
