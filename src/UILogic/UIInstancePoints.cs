/*
 * Shows the points of one guild instance. FillData sets the title and gives each item a
 * consecutive point id. It stores the instance index, then updates the small icons, which are
 * hidden once the instance's last point is complete. PointsDataChange refills only the item with
 * the changed id, then refreshes the icons.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using LitJson;

namespace UILogic
{
    public class UIInstancePoints : UIBase
    {
        public UILabel m_titleLabel;
        public UIButton m_closeButton;
        public UISprite[] m_smallIconArray;
        public UIInstancePointsItem[] m_itemArray;

        private uint m_instanceIndex;

        private List<UIInstancePointsItem> m_itemList = new List<UIInstancePointsItem>();

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            for (uint i = 0; i < m_itemArray.Length; ++i)
            {
                UIInstancePointsItem item = m_itemArray[i];
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                m_itemList.Add(item);
            }
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }      

        public void FillData(uint instanceIndex)
        {
            Config.InstanceInfo instanceInfo = Singleton<Config.ConfigManager>.Instance.InstanceConfig.GetInfo(instanceIndex);
            m_titleLabel.text = string.Format("{0}", instanceInfo.Name);
            // First id of the block: with 5 points per instance, index 2 starts at 11, and items
            // get 11, 12, and so on in array order.
            uint beginPointsID = instanceIndex * Data.GuildInstanceData.s_pointsCount + 1;
            for (int i = 0; i < m_itemList.Count; ++i)
            {
                uint pointsID = beginPointsID + (uint)i;
                m_itemList[i].FillData(pointsID);
            }

            // Stored before SetSmallIcon, which reads it; PointsDataChange also relies on it
            // later.
            m_instanceIndex = instanceIndex;
            SetSmallIcon();
        }

        private void SetSmallIcon()
        {
            // Last point id of the block, e.g. 15 for index 2 with 5 points; only its completion
            // hides the icons.
            uint endPointsID = m_instanceIndex * Data.GuildInstanceData.s_pointsCount + Data.GuildInstanceData.s_pointsCount;
            Data.GuildInstancePointsData data = Singleton<Data.RoleGuildData>.Instance.InstanceData.GetPointsData(endPointsID);
            Config.InstanceInfo instanceInfo = Singleton<Config.ConfigManager>.Instance.InstanceConfig.GetInfo(m_instanceIndex);
            // SmallIcon is parsed as a JSON array of sprite names, read by position, so it needs
            // at least as many entries as there are icon sprites.
            List<string> iconSpriteName = JsonMapper.ToObject<List<string>>(instanceInfo.SmallIcon);
            for (int i = 0; i < m_smallIconArray.Length;++i )
            {
                UISprite smallIcon = m_smallIconArray[i];
                // A point with no data is treated as not complete, so the icons stay visible.
                if (data != null && data.Complete)
                {
                    BitUnity.SetActiveSelf(smallIcon.gameObject, false);
                }
                else
                {
                    smallIcon.atlas = AllAtlas.Instance.GetAtlas(iconSpriteName[i]);
                    smallIcon.spriteName = iconSpriteName[i];
                    BitUnity.SetActiveSelf(smallIcon.gameObject, true);
                }
            }
        }

        private void OnClickClose(GameObject go)
        {
            // Closing returns to the instance list.
            Singleton<UIManager>.Instance.ShowUI(UIType.InstanceList);
        }

        public void PointsDataChange(uint pointsID)
        {
            foreach (UIInstancePointsItem item in m_itemList)
            {
                // Only the item whose id matches is refilled.
                if (item.PointsID == pointsID)
                {
                    item.FillData(pointsID);
                }
            }
            SetSmallIcon();
        }
    }
}
