/*
 * Shows one position report from the mail list. ShowReport stores the report index, opens the
 * panel and parses the JSON; any parse or formatting failure is replaced by a data-error text and
 * a disabled goto button. The outer JSON carries a type and an inner JSON string: type 1 is read
 * as a base report, and any other type as a resource report. Each kind fills the title, the
 * content and the target coordinates. Goto travels to those coordinates, switching to the world
 * scene first when needed, and delete sends the removal and drops the item from the mail list.
 */
using System;
using UnityEngine;
using Network;

namespace UILogic
{
    /// <summary>
    /// Outer wrapper: Type selects the report kind, and Info holds the nested JSON that FillReport
    /// parses a second time.
    /// </summary>
    public struct OtherReportJson
    {
        public int Type { get; set; }
        public string Info { get; set; }
    }

    public struct PositionBaseReportJson
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public uint X { get; set; }
        public uint Y { get; set; }
        public string Date { get; set; }
    }

    /// <summary>
    /// Ok says whether the resource report succeeded; it enables the goto button and picks the
    /// success or failure text.
    /// </summary>
    public struct PositionResReportJson
    {
        public bool Ok { get; set; }
        public string Name { get; set; }
        public string ID { get; set; }
        public string ResName { get; set; }
        public string ResLvl { get; set; }
        public uint X { get; set; }
        public uint Y { get; set; }
        public string Date { get; set; }
    }

    public class UIPositionReport : UIBase
    {
        public enum PositionReportType
        {
            Base = 1,       // 基地
            Res = 2,        // 资源
        }

        public UIButton CloseButton;
        public UILabel TitleLabel;
        public UILabel ContentLabel;
        public UIButtonEx GotoButton;
        public UIButtonEx DeleteButton;

        /// <summary>
        /// Report index used by delete, and target coordinates that FillReport sets and
        /// GotoTargetPosEx uses.
        /// </summary>
        private uint mIndex = 0;
        private uint mTargetX = 0;
        private uint mTargetY = 0;

        #region Public
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickCloseButton;
            UIEventListenerEx.Get(GotoButton.gameObject).onClick = OnClickPositionButton;
            UIEventListenerEx.Get(DeleteButton.gameObject).onClick = OnClickDeleteButton;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
        }
        #endregion

        #region Event
        void OnClickCloseButton(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Mail);
        }

        void OnClickPositionButton(GameObject go)
        {
            GotoTargetPos();
        }

        void OnClickDeleteButton(GameObject go)
        {
            NetworkClient.Instance.SendMsgReportDel(mIndex);
            UIManager.Instance.MailUI.RemoveReportItem(mIndex);
            UIManager.Instance.ShowUI(UIType.Mail);
        }

        public void GotoTargetPos()
        {
            // Global decides whether travel to the world is allowed at all.
            if (!Global.CanGotoWorld())
            {
                return;
            }

            if (Scene.SceneManager.Instance.CurrSceneType != Scene.SceneType.World)
            {
                // Outside the world scene, the change-scene popup runs GotoTargetPosEx as its
                // continuation.
                PopupManager.Instance.ChangeScenePopup.ShowChange(Scene.SceneType.World, GotoTargetPosEx, true);
            }
            else
            {
                GotoTargetPosEx();
            }
        }

        void GotoTargetPosEx()
        {
            UIManager.Instance.ShowUI(UIType.Main);
            // The area manager takes the coordinates as int, and world-map positioning takes them
            // unsigned.
            Common.Singleton<MapAreaManager>.Instance.ViewCoord((int)mTargetX, (int)mTargetY);
            Logic.WorldMap.Instance.Positioning(mTargetX, mTargetY);
        }
        #endregion

        /// <summary>
        /// Any type other than Base yields the resource item's name; the dictionary indexer throws
        /// on a missing id, and ShowReport's catch turns that into the error text.
        /// </summary>
        string GetPositionPropName(int reportType)
        {
            var clientFormula = Config.ConfigManager.Instance.ClientFormulaConfig.GetInfo();
            var itemConfig = Config.ConfigManager.Instance.ItemConfig.GetInfoDict();
            if (reportType == (int)PositionReportType.Base)
            {
                return itemConfig[clientFormula.PositionBasePropID].Name;
            }
            else
            {
                return itemConfig[clientFormula.PositionResPropID].Name;
            }
        }

        void FillReport(string reportJson)
        {
            OtherReportJson info = LitJson.JsonMapper.ToObject<OtherReportJson>(reportJson);
            var singleConfig = Config.ConfigManager.Instance.SingleConfig.GetInfo();
            string prop = GetPositionPropName(info.Type);
            if (info.Type == (int)PositionReportType.Base)
            {
                TitleLabel.text = singleConfig.PositionBaseTitle;
                PositionBaseReportJson infoEx = LitJson.JsonMapper.ToObject<PositionBaseReportJson>(info.Info);
                mTargetX = infoEx.X;
                mTargetY = infoEx.Y;
                GotoButton.isEnabled = true;
                // Coordinates are shown one-based, so a stored X of 0 is displayed as 1.
                ContentLabel.text = string.Format(singleConfig.PositionBaseReport, prop, infoEx.Name, infoEx.ID, infoEx.Date, infoEx.X + 1, infoEx.Y + 1);
            }
            else
            {
                TitleLabel.text = singleConfig.PositionResTitle;
                PositionResReportJson infoEx = LitJson.JsonMapper.ToObject<PositionResReportJson>(info.Info);
                mTargetX = infoEx.X;
                mTargetY = infoEx.Y;
                // A failed resource report has no usable spot, so goto follows Ok.
                GotoButton.isEnabled = infoEx.Ok;
                if (infoEx.Ok)
                {
                    ContentLabel.text = string.Format(singleConfig.PositionResSuccessReport, prop, infoEx.Name, infoEx.ID, infoEx.Date, infoEx.ResName, infoEx.ResLvl, infoEx.X + 1, infoEx.Y + 1);
                }
                else
                {
                    ContentLabel.text = string.Format(singleConfig.PositionResFailReport, prop, infoEx.Name, infoEx.ID, infoEx.Date);
                }
            }

        }

        public void ShowReport(uint index, string reportJson)
        {
            mIndex = index;
            // The panel opens before parsing, so a failed parse still leaves it open with the
            // error text.
            UIManager.Instance.ShowUI(UIType.PositionReport);

            try
            {
                FillReport(reportJson);
            }
            catch (System.Exception)
            {
                // Any exception from parsing, a config lookup or formatting ends here; goto is
                // disabled so stale coordinates from an earlier report are not used.
                var singleConfig = Config.ConfigManager.Instance.SingleConfig.GetInfo();
                ContentLabel.text = singleConfig.DataErrorTips;
                GotoButton.isEnabled = false;
            }
        }
    }
}
