/*
 * Lists guild members other than the local role in a grid and reuses row items across openings.
 * ShowPopup opens the popup and then calls CreateItem. CreateItem hides every pooled row and
 * creates only as many new rows as the member count exceeds the pool. It then fills and activates
 * one row per member, except the row for the player's own entry. The close and send buttons both
 * only hide the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;

namespace UILogic
{
    public class PopupGuildMemberDefence : PopupBase
    {
       public UIButton mCLoseButton;
       public UIButton mSendButton;
       public UIButton mAllSelectButton;

       public UIToggle mToggle;



       public UIGrid mGrid;

       /// <summary>
       /// Pool of row items. It grows to the largest member count seen and never shrinks, and row i
       /// shows member i.
       /// </summary>
       List<UIDefenceMemberItem> m_Item = new List<UIDefenceMemberItem>();
        #region Inherit

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mCLoseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(this.mSendButton.gameObject).onClick = OnClickSend;
            UIEventListenerEx.Get(this.mAllSelectButton.gameObject).onClick = OnClickSelectAll;

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        #endregion

        private void OnClickClose(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.GuildMemberDefence);
        }


        private void OnClickSend(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.GuildMemberDefence);
        }

        private void OnClickSelectAll(GameObject go)
        {
        }

       public  void ShowPopup()
       {
           PopupManager.Instance.ShowPopup(PopupType.GuildMemberDefence);

           CreateItem();
       }

       private void  CreateItem()
       {
           UIItemPrefabInfo mPrefab = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
           List<Data.GuildMemberData> mList = Data.RoleGuildData.Instance.GetMemberList();
           int Count =  mList.Count;
           int _Count = m_Item.Count;

           // Hiding every row first leaves rows beyond the current member count, and the player's
           // own row, inactive.
           foreach (UIDefenceMemberItem item in m_Item)
           {
               item.gameObject.SetActive(false);
           }

           // Example: with 3 pooled rows and 5 members, 2 rows are created. With 6 pooled rows and
           // 4 members, none are created and rows 4 and 5 stay hidden.
           if (_Count < Count)
           {
               for (int i = _Count; i < Count; ++i)
               {
                   GameObject go = NGUITools.AddChild(mGrid.gameObject, ResourcesManager.LoadPrefab(mPrefab.DefenceMemberItem));
                   UIDefenceMemberItem item = go.GetComponent<UIDefenceMemberItem>();
                   item.CheckWidgets();
                   item.Init();
                   item.BindingEvent();
                   item.Reset();
                   
                   m_Item.Add(item);
               }
           }

           for (int i = 0; i < Count; ++i )
           {
               UIDefenceMemberItem item = m_Item[i];
               Data.GuildMemberData data = mList[i];
               // The player's own entry leaves the row at that index inactive.
               if (!data.ID.Equals(Data.RoleBaseData.Instance.ID))
               {
                   item.FillData(data);
                   item.gameObject.SetActive(true);
               }
           }
       }
    }
}
