/*
 * Stacks short floating text tips. Each new tip is created under the full-screen sprite after the
 * existing tips are moved up, and the list keeps the newest tip at index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// 界面飘字类
    /// </summary>
    public class PopupSimpleFlyTips : PopupBase
    {
        /// <summary>
        /// The distance each older tip moves up when a new tip arrives.
        /// </summary>
        public float MoveUpLength = 80;              /// 每次向上移动80
        private List<UIFlyTipsItem> mExsitTips = new List<UIFlyTipsItem>();

        /// <summary>
        /// Only activates the panel.
        /// </summary>
        public override void Show()
        {
            SetPanelActive(true);
        }

        /// <summary>
        /// 显示飘字提示
        /// </summary>
        /// <param name="tips"></param>
        /// <param name="showTime"></param>
        public void ShowTips(string tips, float showTime = 0)
        {
            // Finished tips are trimmed from the end of the list, where the oldest sit, before the
            // remaining ones move up.
            RemoveFinishedTips();
            MoveUpExsitTips();

            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // 加载对象
            GameObject go = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.FlyTipsItem));
            UIFlyTipsItem uiFlyTipsItem = go.GetComponent<UIFlyTipsItem>();
            uiFlyTipsItem.CheckWidgets();
            uiFlyTipsItem.Init();
            uiFlyTipsItem.BindingEvent();
            uiFlyTipsItem.Reset();
            uiFlyTipsItem.SetTips(tips);

            Show();

            // Inserted at 0 after the move, so the new tip itself is not moved up.
            mExsitTips.Insert(0, uiFlyTipsItem);
        }

        /// <summary>
        /// 移除已经完成的飘字
        /// </summary>
        private void RemoveFinishedTips()
        {
            // Stops at the first unfinished tip counting from the end, so a finished tip behind it
            // stays. For example, [new, mid unfinished, old finished] drops only old.
            for (int i = mExsitTips.Count - 1; i >= 0; --i)
            {
                if (mExsitTips[i].IsOver)
                {
                    mExsitTips.RemoveAt(i);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 向上移动已存在的飘字
        /// </summary>
        private void MoveUpExsitTips()
        {
            for (int i = mExsitTips.Count - 1; i >= 0; --i)
            {
                mExsitTips[i].MoveUp(MoveUpLength);
            }
        }
    }

}
