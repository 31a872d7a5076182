/*
 * Shows one depot log line. FillData looks up a format string by log type in LegionDepotLogConfig,
 * fills it with the entry's parameters, then shows the date and the row. IsIdle is true after
 * Reset and false after FillData.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIGuildDepotLogItem : UIItemBase
    {
        public UILabel LogLabel;
        public UILabel DateLabel;
        private bool mIsIdle = true;

        public override void BindingEvent()
        {
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(DepotLogData logData)
        {
            this.mIsIdle = false;
            LegionDepotLogInfo info = Singleton<ConfigManager>.Instance.LegionDepotLogConfig.GetInfo((uint) logData.LogType);
            string format = info.LogStr;
            List<string> paramList = logData.GetParamList();
            // Receive uses two parameters, Add one, and Agree and Refuse three; the list must hold
            // at least that many or the indexing throws. Unknown types log an error and leave the
            // label's previous text.
            switch (logData.LogType)
            {
                case EDepotLogType.Receive:
                    this.LogLabel.text = string.Format(format, paramList[0], paramList[1]);
                    break;

                case EDepotLogType.Add:
                    this.LogLabel.text = string.Format(format, paramList[0]);
                    break;

                case EDepotLogType.Agree:
                case EDepotLogType.Refuse:
                    this.LogLabel.text = string.Format(format, paramList[0], paramList[1], paramList[2]);
                    break;

                default:
                    Output.Error(string.Format("UIGuildDepotLogItem.FillData(), logData.LogType={0} is error", (uint) logData.LogType));
                    break;
            }
            // The date is set and the row shown even when the type was unknown.
            this.DateLabel.text = Global.ToDateMdHm(logData.Date);
            base.gameObject.SetActive(true);
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
            this.mIsIdle = true;
            base.gameObject.SetActive(false);
        }

        public bool IsIdle
        {
            get
            {
                return this.mIsIdle;
            }
        }
    }
}
