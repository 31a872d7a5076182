/*
 * Shows one loss message with a title chosen by report type: the report title for ReportRecord and
 * the practice title for PracticeRecord.
 */
using UnityEngine;
using Logic;
using Common;

namespace UILogic
{
    /// <summary>
    /// 名称：失败信息Item
    /// 描述：
    /// 功能：
    /// </summary>
    public class UILoseInfoItem : UIItemBase
    {
        // = Binding Start =
        public Transform mReportTitleTF;
        public Transform mPracticeTitleTF;
        public UILabel mLoseInfoLabel;
        // = Binding End =

        #region 继承UIItem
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
        #endregion 继承UIItem

        /// <summary>
        /// 填充
        /// </summary>
        public void FillData(EReportType reportType, string loseInfo)
        {
            if(reportType == EReportType.ReportRecord)  // 战报记录
            {
                mReportTitleTF.gameObject.SetActive(true);
                mPracticeTitleTF.gameObject.SetActive(false);
            }
            else if(reportType == EReportType.PracticeRecord)   // 演练记录
            {
                mReportTitleTF.gameObject.SetActive(false);
                mPracticeTitleTF.gameObject.SetActive(true);
            }

            // Any other report type leaves both titles as they were and only sets the text.
            mLoseInfoLabel.text = loseInfo;
        }
    }
}
