/*
 * Extends the shared task row for recommended tasks by adding an icon and a goto button. It can
 * also turn the row into a single message saying there are no more recommended tasks.
 */
using Common;
using Config;
using Config.Logic;
using Data;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// 推荐任务
    /// </summary>
    public class UIRecommendTaskItem : UITaskItemBase
    {
        public UISprite IconSprite;
        public UIButton GotoButton;

        public override void CheckWidgets()
        {
            base.CheckWidgets();
        }
        
        public override void BindingEvent()
        {
            base.BindingEvent();
            UIEventListenerEx.Get(GotoButton.gameObject).onClick = OnClickGoto;
        }

        public override string GetProgressNormalColor()
        {
            return "[ffd03f]";
        }

        public override void FillData(uint id)
        {
            base.FillData(id);
            var config = Singleton<ConfigManager>.Instance.TaskConfig;
            var info = config.GetInfo(id);
            var taskData = Singleton<RoleTaskData>.Instance.GetTaskData(id);
            IconSprite.gameObject.SetActive(true);
            //设置图标
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            IconSprite.spriteName = info.icon;

            // Doing shows the goto button and Finish hides it; any other state leaves the button
            // as it was.
            if (taskData.State == TaskState.Doing)
            {
                //设置前往按钮
                GotoButton.gameObject.SetActive(true);
            }
            else if (taskData.State == TaskState.Finish)
            {
                GotoButton.gameObject.SetActive(false);
            }
        }

        public void RecommendTaskOverTips()
        {
            // Activates the row and shows only the name label with the config message. The
            // buttons, the icon and every goods slot are hidden; FillData shows the icon again.
            gameObject.SetActive(true);
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            NameLabel.gameObject.SetActive(true);
            NameLabel.text = info.RecommendTaskOverTips;
            GotoButton.gameObject.SetActive(false);
            AwardButton.gameObject.SetActive(false);
            IconSprite.gameObject.SetActive(false);
            for (int i = 0; i < GoodsArray.Length; ++i)
            {
                GoodsArray[i].gameObject.SetActive(false);
            }
        }
    }
}
