/*
 * Keeps two lists of player names, a mask list and a contacts list. Each list is persisted in
 * PlayerPrefs as one URL-escaped string and mirrored as item widgets in a grid. Init reads both
 * strings and builds one item per name. The add and remove methods edit the string, save it, and
 * create or destroy the matching item, while keeping a size counter that drives the cap and the
 * empty-list tips that Show refreshes. ShowTab picks the visible tab and records where
 * FillRoleName sends a picked name: the mail form or private chat.
 */
using Common;
using Config;
using Data;
using UnityEngine;
using System.Collections.Generic;

namespace UILogic
{
    public class PopupContacts : PopupBase
    {
        /// <summary>
        /// FormatName wraps every stored name in this separator on both sides, so each name is
        /// delimited within the joined string and a whole name can be found with Contains.
        /// </summary>
        private const char cSeparSymbol = '\n';
        private const string cAllMaskNameKey = "PopupContacts_mAllMaskName";
        private const string cAllContactsNameKey = "PopupContacts_mAllContactsName";

        public UIButton mCloseButton;
        public UILabel mMaskTipsLabel;
        public UILabel mContactsTipsLabel;
        public UIGrid mMaskGrid; 
        public UIGrid mContactsGrid;
        public UIToggleEx mMaskToggle;
        public UIToggleEx mContactsToggle;
        public UISprite mMaskContentSprite;
        public UISprite mContactsContentSprite;

        /// <summary>
        /// Unescaped, joined copies of the PlayerPrefs values; every membership check runs against
        /// these strings, not the item lists.
        /// </summary>
        private string mAllMaskName = string.Empty;
        private string mAllContactsName = string.Empty;
        /// <summary>
        /// Counts of item widgets created. They are checked against the config caps, and a value of
        /// zero or below shows the empty tips.
        /// </summary>
        private int mMaskSize;
        private int mContactsSize;
        private List<UIMaskItem> mMaskItemList = new List<UIMaskItem>();
        private List<UIContactsItem> mContactsItemList = new List<UIContactsItem>();
        /// <summary>
        /// Set by ShowTab and read by FillRoleName; defaults to the mail form.
        /// </summary>
        private EFillNameType mFillNameType = EFillNameType.WriteMail;

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // Tip texts are set before the items load; Show later decides whether the tips are
            // visible.
            Config.SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mMaskTipsLabel.text = info.notAddMask;
            mContactsTipsLabel.text = info.notAddContacts;
            FillMaskData();
            FillContactsData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        public override void Show()
        {
            SetMaskTips();
            SetContactsTips();
            base.Show();
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// The fill type is stored before the popup opens, so a name picked here reaches the
        /// caller's form. The Mask tab sets the contacts items' buttons to add false and remove
        /// true; the Contacts tab sets the reverse. Any other tab value leaves the toggles and
        /// buttons untouched.
        /// </summary>
        public void ShowTab(EContactsTab tab, EFillNameType type = EFillNameType.WriteMail)
        {
            mFillNameType = type;
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Contacts);
            switch (tab)
            {
                case EContactsTab.Mask:
                    SetTabSelectedState(true, false);
                    SetContactsButtonVisible(false, true);
                    break;
                case EContactsTab.Contacts:
                    SetTabSelectedState(false, true);
                    SetContactsButtonVisible(true, false);
                    break;
            }
        }
        
        private void SetTabSelectedState(bool mask, bool contacts)
        {
            mMaskToggle.value = mask;
            mContactsToggle.value = contacts;

            mMaskContentSprite.gameObject.SetActive(mask);
            mContactsContentSprite.gameObject.SetActive(contacts);
        }

        private void SetMaskTips()
        {
            bool active = (mMaskSize <= 0);
            mMaskTipsLabel.gameObject.SetActive(active);
        }

        private void SetContactsTips()
        {
            bool active = (mContactsSize <= 0);
            mContactsTipsLabel.gameObject.SetActive(active);
        }

        /// <summary>
        /// Guards direct callers against empty names. The item runs CheckWidgets, Init,
        /// BindingEvent and Reset before FillData. repositionNow makes the grid lay out its
        /// children again.
        /// </summary>
        private void AddMaskItem(string roleName)
        {
            if (string.IsNullOrEmpty(roleName))
            {
                return;
            }

            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject obj = NGUITools.AddChild(mMaskGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.MaskItem));
            UIMaskItem item = obj.GetComponent<UIMaskItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(roleName);
            mMaskItemList.Add(item);
            mMaskGrid.repositionNow = true;
            ++mMaskSize;
        }

        private void FillMaskData()
        {
            // The stored value is URL-escaped, so it is unescaped before splitting.
            // RemoveEmptyEntries drops the empty piece between two adjacent separators, so
            // "\nAnn\n\nBob\n" yields Ann and Bob.
            mAllMaskName = PlayerPrefs.GetString(cAllMaskNameKey, string.Empty);
            mAllMaskName = WWW.UnEscapeURL(mAllMaskName);
            if (mAllMaskName != string.Empty)
            {
                string[] roleNameAry = mAllMaskName.Split(new char[] { cSeparSymbol }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string roleName in roleNameAry)
                {
                    AddMaskItem(roleName);
                }
            }
        }

        /// <summary>
        /// A name already stored is skipped without a tip, because the whole-name Contains check
        /// matches it. At the cap a tip is shown and nothing is stored. Otherwise the wrapped name
        /// is appended and saved before the widget is built; for example, adding Cid to "\nAnn\n"
        /// stores "\nAnn\n\nCid\n".
        /// </summary>
        public void AddMaskData(string roleName)
        {
            if (roleName != string.Empty)
            {
                string FormatRoleName = FormatName(roleName);
                if (!mAllMaskName.Contains(FormatRoleName))
                {
                    uint MaxMaskNum = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().MaxMaskSize;
                    if (mMaskSize >= MaxMaskNum)
                    {
                        string str = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().maskReachMax;
                        FlyTips.ShowSingle(str);
                        return;
                    }

                    mAllMaskName += FormatRoleName;
                    PlayerPrefs.SetString(cAllMaskNameKey, WWW.EscapeURL(mAllMaskName));
                    PlayerPrefs.Save();
                    AddMaskItem(roleName);
                }
            }
        }

        /// <summary>
        /// Removes the wrapped name from the joined string: Ann from "\nAnn\n\nCid\n" leaves
        /// "\nCid\n". The widget is found by matching its label text. Returning right after
        /// List.Remove stops the foreach before it reads the changed list again. A name not in the
        /// string only logs an error.
        /// </summary>
        public void RemoveMaskData(string roleName)
        {
            string FormatRoleName = FormatName(roleName);
            if (mAllMaskName.Contains(FormatRoleName))
            {                
                mAllMaskName = mAllMaskName.Replace(FormatRoleName, string.Empty);
                PlayerPrefs.SetString(cAllMaskNameKey, WWW.EscapeURL(mAllMaskName));
                PlayerPrefs.Save();
                --mMaskSize;

                foreach (UIMaskItem item in mMaskItemList)
                {
                    if (roleName == item.mRoleNameLabel.text)
                    {
                        Object.Destroy(item.gameObject);
                        mMaskItemList.Remove(item);
                        mMaskGrid.repositionNow = true;
                        SetMaskTips();
                        return;
                    }
                }
            }
            else
            {
                Common.Output.Error(string.Format("PopupContacts.RemoveMaskData(), roleName={0} not exist [{1}]", roleName, mAllMaskName));
            }
        }


        /// <summary>
        /// Same steps as AddMaskItem, but with the contacts prefab, list, grid and counter.
        /// </summary>
        private void AddContactsItem(string roleName)
        {
            if (string.IsNullOrEmpty(roleName))
            {
                return;
            }

            UIItemPrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject obj = NGUITools.AddChild(mContactsGrid.gameObject, ResourcesManager.LoadPrefab(prefabInfo.ContactsItem));
            UIContactsItem item = obj.GetComponent<UIContactsItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(roleName);
            mContactsItemList.Add(item);
            mContactsGrid.repositionNow = true;
            ++mContactsSize;
        }

        private void FillContactsData()
        {
            mAllContactsName = PlayerPrefs.GetString(cAllContactsNameKey, string.Empty);
            mAllContactsName = WWW.UnEscapeURL(mAllContactsName);
            if (mAllContactsName != string.Empty)
            {
                string[] roleNameAry = mAllContactsName.Split(new char[] { cSeparSymbol }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string roleName in roleNameAry)
                {
                    AddContactsItem(roleName);
                }
            }
        }

        /// <summary>
        /// Mirrors AddMaskData for contacts, with the contacts cap from BaseFormulaConfig and its
        /// own reach-max tip.
        /// </summary>
        public void AddContactsData(string roleName)
        {
            if (roleName != string.Empty)
            {
                string FormatRoleName = FormatName(roleName);
                if (!mAllContactsName.Contains(FormatRoleName))
                {
                    uint MaxMaskNum = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().MaxContactsSize;
                    if (mContactsSize >= MaxMaskNum)
                    {
                        string str = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().contactsReachMax;
                        FlyTips.ShowSingle(str);
                        return;
                    }

                    mAllContactsName += FormatRoleName;
                    PlayerPrefs.SetString(cAllContactsNameKey, WWW.EscapeURL(mAllContactsName));
                    PlayerPrefs.Save();
                    AddContactsItem(roleName);
                }
            }
        }

        /// <summary>
        /// Mirrors RemoveMaskData for the contacts string, item list and grid.
        /// </summary>
        public void RemoveContactsData(string roleName)
        {
            string FormatRoleName = FormatName(roleName);
            if (mAllContactsName.Contains(FormatRoleName))
            {
                mAllContactsName = mAllContactsName.Replace(FormatRoleName, string.Empty);
                PlayerPrefs.SetString(cAllContactsNameKey, WWW.EscapeURL(mAllContactsName));
                PlayerPrefs.Save();
                --mContactsSize;

                foreach (UIContactsItem item in mContactsItemList)
                {
                    if (roleName == item.mRoleNameLabel.text)
                    {
                        Object.Destroy(item.gameObject);
                        mContactsItemList.Remove(item);
                        mContactsGrid.repositionNow = true;
                        SetContactsTips();
                        return;
                    }
                }
            }
            else
            {
                Common.Output.Error(string.Format("PopupContacts.RemoveContactsData(), roleName={0} not exist [{1}]", roleName, mAllContactsName));
            }
        }

        /// <summary>
        /// Any fill type other than these two leaves the name unused.
        /// </summary>
        public void FillRoleName(string roleName)
        {
            switch (mFillNameType)
            {
                case EFillNameType.WriteMail:
                    Singleton<UIManager>.Instance.ReadWriteMailUI.SetRoleName(roleName);
                    break;
                case EFillNameType.Priv:
                    Singleton<UIManager>.Instance.ChatUI.SetPrivateName(roleName);
                    break;
            }
        }

        /// <summary>
        /// Only the items in mContactsItemList at the time of the call are updated.
        /// </summary>
        private void SetContactsButtonVisible(bool add, bool remove)
        {
            foreach (UIContactsItem item in mContactsItemList)
            {
                item.SetButtonVisible(add, remove);
            }
        }

        /// <summary>
        /// True only for a whole stored name, because the lookup uses the wrapped form.
        /// </summary>
        public bool ExistsMaskName(string roleName)
        {
            if (mAllMaskName.Contains(FormatName(roleName)))
            {
                return true;
            }
            return false;
        }

        private string FormatName(string roleName)
        {
            return cSeparSymbol + roleName + cSeparSymbol;
        }
    }
}
