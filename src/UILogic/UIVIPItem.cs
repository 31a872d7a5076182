/*
 * One VIP privilege page. FillData writes the level and, for levels above zero, the cumulative
 * recharge text, then lays description lines onto a fixed array of VIPTextGO slots. The base,
 * upgrade and new description fields are each split on newlines and written in order, and one
 * empty slot is skipped before the second and third groups. All slots are hidden first, so unused
 * slots stay hidden. When few slots are used, they are moved to x = 0 to center them.
 */
using UnityEngine;

namespace UILogic
{
    public class UIVIPItem : UIItemBase
    {
        private const uint cTextGOSumCount = 28;
        private const char cStrSepar = '\n';
        public UILabel VIPLvlLabel;
        public UILabel AddUpRechargeLabel;
        public VIPTextGO[] TextGOArray;

        public override void CheckWidgets()
        {
            foreach (VIPTextGO item in TextGOArray)
            {
            }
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

        public void FillData(Config.VIPInfo info)
        {
            // Level 0 shows no cumulative recharge text.
            if(info.Lvl > 0)
            {
                Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                AddUpRechargeLabel.text = string.Format(singleInfo.AddUpRechargeTips , info.TotalRechargeCoin);
            }
            else
            {
                AddUpRechargeLabel.text = string.Empty;
            }

            VIPLvlLabel.text = info.Lvl.ToString();
            SetDescInfo(info);
        }

        //从左到右，从上到下依次填充
        private void SetDescInfo(Config.VIPInfo info)
        {
            //初始化
            foreach (VIPTextGO item in TextGOArray)
            {
                Common.BitUnity.SetActiveSelf(item.gameObject, false);
            }

            // Index of the next free slot; each group after the first starts one slot later,
            // leaving a gap between groups.
            int curTextGOIndex = 0;
            //基础描述
            if (info.baseDesc != "null")
            {
                string[] baseDescStrArr = info.baseDesc.Split(cStrSepar);
                foreach (string baseDesc in baseDescStrArr)
                {
                    TextGOArray[curTextGOIndex++].SetText(EVIPDescType.BaseDesc, baseDesc);
                }
            }

            //一级描述
            if (info.upDesc != "null")
            {
                curTextGOIndex++;
                string[] upDescStrArr = info.upDesc.Split(cStrSepar);
                foreach (string upDesc in upDescStrArr)
                {
                    TextGOArray[curTextGOIndex++].SetText(EVIPDescType.UpDesc, upDesc);
                }
            }

            //二级当前级描述
            if (info.newDesc != "null")
            {
                curTextGOIndex++;
                string[] newDescStrArr = info.newDesc.Split(cStrSepar);
                foreach (string newDesc in newDescStrArr)
                {
                    TextGOArray[curTextGOIndex++].SetText(EVIPDescType.NewDesc, newDesc);
                }
            }

            ///居中
            SetDescCenter(--curTextGOIndex);
        }

        /// <summary>
        /// showDescCount is the index of the last filled slot. When it is below 14, slots 0 through
        /// that index are moved to x = 0 and keep their y and z.
        /// </summary>
        private void SetDescCenter(int showDescCount)
        {
            uint fourDescCount = 14;
            if (showDescCount < fourDescCount)
            {
                ///调整居中
                for (int index=0; index <= showDescCount; ++index)
                {
                    VIPTextGO textGo = TextGOArray[index];
                    Vector3 pos = textGo.transform.localPosition;
                    textGo.transform.localPosition = new Vector3(0 , pos.y , pos.z);
                }
            }
        }
    }
}
