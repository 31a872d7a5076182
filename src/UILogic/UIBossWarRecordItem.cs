/*
 * Displays one fight record row by copying the record's time and description into two labels, and
 * shows or hides itself through SetVisible as part of the pool in UIBossWar.
 */
using UnityEngine;
using Common;
using Data;

namespace UILogic
{
    public class UIBossWarRecordItem : UIItemBase
    {
        public UILabel m_timeLabel;         // 时间
        public UILabel m_descLabel;         // 描述

        #region 基类方法

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }
        #endregion

        #region public方法

        public void FillData(FightRecordData data)
        {
            m_timeLabel.text = data.Time;
            m_descLabel.text = data.Desc;
        }

        public void SetVisible(bool isVisible)
		{
			BitUnity.SetActiveSelf(gameObject, isVisible);
        }
        #endregion
    }
}
