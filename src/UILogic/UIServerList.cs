/*
 * Builds and runs the server selection screen: three grids of UIServerItem entries (recently used,
 * recommended, all servers), a manual IP and port connect form, and the record of which server is
 * selected. Init records two background sprite positions, fills the three grids from the server
 * list config and highlights the current server. The selected ID lives in CurSelectServerID, whose
 * setter keeps the previous value so NeedRebuildConnect can tell whether the choice changed;
 * ResetPreSelectServerID removes that difference. Recent logins persist in PlayerPrefs: an int for
 * the last server and a newline-delimited string of IDs for the recent grid.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using Data;
using System;

namespace UILogic
{
    public class UIServerList : UIBase
    {
        public UIServerList()
        {
        }

        /// <summary>
        /// 依赖于NGUI控件功能，与游戏功能无关
        /// </summary>
        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// 游戏功能的初始
        /// </summary>
        public override void Init()
        {
            BindingEvent();
            // Both positions must be captured before FillRecentLoginData runs, because it calls
            // SetGroundPos, which may move the all-servers background onto the recent one's spot.
            mRecentGroundPos = mRecentGroundSprite.transform.localPosition;
            mAllGroundPos = mAllGroundSprite.transform.localPosition;
            mBGSpriteName = mFullScreenSprite.spriteName;
            FillRecentLoginData();
            FillRecommendData();
            FillAllData();
            SetSelectCurServerItem();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mConnectButton.gameObject).onClick = OnClickConnect;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            // The layout is recomputed on every show because the recent grid can gain or lose
            // entries between shows.
            SetGroundPos();
            base.Show();
            // The all-servers scroll bar is reset to value 0 each time the screen opens.
            mAllScrollView.verticalScrollBar.value = 0;
        }

        private void OnClickClose(GameObject go)
        {
            // Closing returns to the screen the list was opened from: the main UI in game, the
            // login UI otherwise. Any other show type does nothing.
            switch (mShowType)
            {
                case EServerListShowType.InGame:
                    UIManager.Instance.ShowUI(UIType.Main);
                    break;

                case EServerListShowType.NotInGame:
                    UIManager.Instance.ShowUI(UIType.Login);
                    break;
            }
        }

        private void OnClickConnect(GameObject go)
        {
            string portStr = mPortLabel.text;
            string ipStr = mIPLabel.text;
            // If either label is empty, the method stops here with a warning and leaves the stored
            // IP, port and custom flag untouched. Port text that is not a valid integer makes
            // Convert.ToInt32 throw before any field is written.
            if(portStr == string.Empty || ipStr == string.Empty)
            {
                FlyTips.ShowWarming("Warning!!! port or ip is Empty!!!");
                return;
            }

            mPort = System.Convert.ToInt32(portStr);
            mIP = ipStr;
            // IsCustomServer, IP and Port are exposed for others to read. Nothing in this class
            // clears the flag once it is set.
            mIsCustomServer = true;

            // 按划区服需求 走登录流程
            UIManager.Instance.ShowUI(UIType.Login);
            Plugin.PlatformProxy.Instance.Login();
        }

        public void ShowList(EServerListShowType type)
        {
            // The show type decides what closing does and how an item click behaves. In game the
            // full-screen background becomes the "Alpha" sprite; outside the game the sprite name
            // saved in Init is restored.
            mShowType = type;
            if(type == EServerListShowType.InGame)
            {
                mFullScreenSprite.spriteName = "Alpha";
            }
            else
            {
                mFullScreenSprite.spriteName = mBGSpriteName;
            }

            UIManager.Instance.ShowUI(UIType.ServerList);
        }

        private void ClearSaveKeyValue()
        {
            // Deletes both the last selected server and the recent list string.
            PlayerPrefs.DeleteKey(cRecentLoginServerKey);
            PlayerPrefs.DeleteKey(cAllLoginServerKey);
        }

        // 因为PlayerPrefs的存储只能使用int,float,string,所以存储serverID时，用string来保存
        private bool IntegerStrIsLegal(string intStr)
        {
            // The digit strings "0" to "9" are built on first use. Every character must be one of
            // them, so a sign, space or separator makes the string illegal. An empty string
            // passes.
            if(mNumberStrList.Count <= 0)
            {
                for (int index = 0; index <= 9; ++index )
                {
                    mNumberStrList.Add(System.Convert.ToString(index));
                }
            }

            foreach (char data in intStr)
            {
                string str = System.Convert.ToString(data);

                if (!mNumberStrList.Contains(str))
                {
                    return false;
                }
            }

            return true;
        }

        private void FillRecentLoginData()
        {
            // A missing key yields 0, which is handled like an ID absent from the config. Each
            // assignment to CurSelectServerID moves the old value into the previous ID, so a
            // fallback below leaves the stored ID as the previous one.
            CurSelectServerID = PlayerPrefs.GetInt(cRecentLoginServerKey, defaultValue: 0);
            Dictionary<int, ServerListInfo> dict = ConfigManager.Instance.ServerListConfig.GetInfoDict();

            if (CurSelectServerID == 0 || !dict.ContainsKey(CurSelectServerID))
            {
                ServerListInfo newInfo = null;
                // Picks a fallback server. Recommended servers beat non-recommended ones, and
                // within the same group the higher Id wins. For example, with 1 (recommended), 5
                // (not recommended) and 3 (recommended), the result is 3 in any order.
                foreach (var tempInfo in dict.Values)
                {
                    // 优先推荐列表
                    // 优先服务器ID号
                    if (newInfo == null)
                    {
                        newInfo = tempInfo;
                    }
                    else if (tempInfo.Recommend && !newInfo.Recommend)
                    {
                        newInfo = tempInfo;
                    }
                    else if (tempInfo.Recommend && newInfo.Recommend && tempInfo.Id > newInfo.Id)
                    {
                        newInfo = tempInfo;
                    }
                    else if (!tempInfo.Recommend && !newInfo.Recommend && tempInfo.Id > newInfo.Id)
                    {
                        newInfo = tempInfo;
                    }
                }

                CurSelectServerID = newInfo.Id;
            }

            mAllLoginServerID = PlayerPrefs.GetString(cAllLoginServerKey, defaultValue: string.Empty);
            if (mAllLoginServerID != string.Empty)
            {
                // Stored IDs are wrapped in newline separators, e.g. "\n7\n". Splitting with
                // RemoveEmptyEntries drops the empty pieces between adjacent separators, leaving
                // "7". IDs no longer in the config are skipped.
                string[] splitArr = mAllLoginServerID.Split(new char[] { cSeparSymbol }, StringSplitOptions.RemoveEmptyEntries);
                bool hasAdd = false;
                foreach (var element in splitArr)
                {
                    if (element != string.Empty)
                    {
                        int serverID = ServerIDToInt(element);
                        ServerListInfo info = null;
                        if (dict.TryGetValue(serverID, out info))
                        {
                            AddItem(mRecentGrid, mRecentServerItemList, info);
                            hasAdd = true;
                        }
                    }
                }

                // If the saved string named servers but none of them exist in the config any more,
                // both saved keys are deleted and the in-memory string is emptied.
                if (splitArr.Length > 0 && !hasAdd)
                {
                    ClearSaveKeyValue();
                    mAllLoginServerID = string.Empty;
                }
            }

            SetGroundPos();
        }

        private void FillRecommendData()
        {
            Dictionary<int, ServerListInfo> dict = ConfigManager.Instance.ServerListConfig.GetInfoDict();
            foreach (var info in dict.Values)
            {
                if (info.Recommend)
                {
                    AddItem(mRecommendGrid, mRecommendServerItemList, info);
                }
            }
        }

        private void FillAllData()
        {
            Dictionary<int, ServerListInfo> dict = ConfigManager.Instance.ServerListConfig.GetInfoDict();
            foreach (var info in dict.Values)
            {
                AddItem(mAllGrid, mAllServerItemList, info);
            }
        }

        private int ServerIDToInt(string serverIDStr)
        {
            if (IntegerStrIsLegal(serverIDStr))
            {
                return System.Convert.ToInt32(serverIDStr);
            }

            return 0;
        }

        private string ServerIDToStr(int serverID)
        {
            // Wrapping the ID on both sides keeps Contains and Replace exact: "\n1\n" does not
            // match inside "\n12\n".
            return cSeparSymbol.ToString() + serverID + cSeparSymbol;
        }

        private void AddRecentLoginData(int serverID)
        {
            string serverIDStr = ServerIDToStr(serverID);
            // An ID already in the string is neither added again nor reordered.
            if (!mAllLoginServerID.Contains(serverIDStr))
            {
                mAllLoginServerID += serverIDStr;

                // cMostSaveLoginCount is 1, so the recent grid keeps a single entry. With server 2
                // listed and 7 added, the string goes from "\n2\n" to "\n2\n\n7\n". Removing the
                // first entry's part then leaves "\n7\n", and the item for 2 is destroyed.
                if (mRecentServerItemList.Count >= cMostSaveLoginCount)
                {
                    UIServerItem firstItem = mRecentServerItemList[0];
                    string firstServerStr = ServerIDToStr(firstItem.ServerID);
                    mAllLoginServerID = mAllLoginServerID.Replace(firstServerStr, string.Empty);
                    // The item leaves the list at once; Unity destroys its GameObject at the end
                    // of the frame.
                    GameObject.Destroy(firstItem.gameObject);
                    mRecentServerItemList.Remove(firstItem);
                }

                // Only the string is written here; SaveRecentLoginServer calls PlayerPrefs.Save
                // afterwards.
                PlayerPrefs.SetString(cAllLoginServerKey, mAllLoginServerID);

                ServerListInfo info = ConfigManager.Instance.ServerListConfig.GetInfo(serverID);
                AddItem(mRecentGrid, mRecentServerItemList, info);
            }
        }

        private void AddItem(UIGrid grid, List<UIServerItem> list, ServerListInfo info)
        {
            UIItemPrefabInfo uiItemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // Each entry is a new child of the grid, built from the configured prefab. It goes
            // through CheckWidgets, Init, BindingEvent and Reset in that order before FillData.
            // repositionNow asks the grid to lay out the new child.
            GameObject go = NGUITools.AddChild(grid.gameObject, Common.ResourcesManager.LoadPrefab(uiItemPrefabInfo.ServerItem));
            UIServerItem item = go.GetComponent<UIServerItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(info);
            list.Add(item);
            grid.repositionNow = true;
        }

        public void SaveRecentLoginServer()
        {
            // The last selected ID is stored first and the recent string second; then both are
            // written to disk in one Save.
            PlayerPrefs.SetInt(cRecentLoginServerKey, CurSelectServerID);
            AddRecentLoginData(CurSelectServerID);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Walks all three grids, so a server that appears in several lists is highlighted in each,
        /// and every other entry is set back to unselected.
        /// </summary>
        public void SetSelectCurServerItem()
        {
            foreach (var item in mRecentServerItemList)
            {
                if (CurSelectServerID == item.ServerID)
                {
                    item.SetItemSelectedState(flag: true);
                }
                else
                {
                    item.SetItemSelectedState(flag: false);
                }
            }

            foreach (var item in mRecommendServerItemList)
            {
                if (CurSelectServerID == item.ServerID)
                {
                    item.SetItemSelectedState(flag: true);
                }
                else
                {
                    item.SetItemSelectedState(flag: false);
                }
            }

            foreach (var item in mAllServerItemList)
            {
                if (CurSelectServerID == item.ServerID)
                {
                    item.SetItemSelectedState(flag: true);
                }
                else
                {
                    item.SetItemSelectedState(flag: false);
                }
            }
        }

        private void SetGroundPos()
        {
            // With no recent entries, the recent background is hidden and the all-servers
            // background moves into its place. Otherwise both return to the positions recorded in
            // Init.
            bool flag = mRecentServerItemList.Count > 0;
            mRecentGroundSprite.gameObject.SetActive(flag);
            if(flag)
            {
                mRecentGroundSprite.transform.localPosition = mRecentGroundPos;
                mAllGroundSprite.transform.localPosition = mAllGroundPos;
            }
            else
            {
                mAllGroundSprite.transform.localPosition = mRecentGroundPos;
            }
        }

        public void ResetPreSelectServerID()
        {
            // After this call NeedRebuildConnect reports false until CurSelectServerID is assigned
            // a different value.
            mPreSelectServerID = mCurSelectServerID;
        }

        const int cMostSaveLoginCount = 1;
        const char cSeparSymbol = '\n';

        const string cRecentLoginServerKey = "UIServerList_RecentLoginServerKey";
        const string cAllLoginServerKey = "UIServerList_AllLoginServerKey";

        public UIButton mCloseButton;
        public UIGrid mRecentGrid;
        public UIGrid mRecommendGrid;
        public UIGrid mAllGrid;
        public UIScrollView mAllScrollView;
        public UISprite mRecentGroundSprite;
        public UISprite mAllGroundSprite;
        public UILabel mPortLabel;
        public UILabel mIPLabel;
        public UIButton mConnectButton;

        Vector3 mRecentGroundPos = Vector3.zero;
        Vector3 mAllGroundPos = Vector3.zero;

        #region 背景图片
        string mBGSpriteName = string.Empty;
        #endregion

        #region 服务器Item列表
        List<UIServerItem> mRecentServerItemList = new List<UIServerItem>();
        List<UIServerItem> mRecommendServerItemList = new List<UIServerItem>();
        List<UIServerItem> mAllServerItemList = new List<UIServerItem>();
        #endregion

        #region 手动输入服务器地址
        bool mIsCustomServer = false;
        public bool IsCustomServer { get { return mIsCustomServer; } }

        int mPort = 0;
        public int Port { get { return mPort; } }

        string mIP = string.Empty;
        public string IP { get { return mIP; } }
        #endregion

        EServerListShowType mShowType = EServerListShowType.InGame;
        public EServerListShowType ShowType { get { return mShowType; } }

        int mPreSelectServerID = 0;
        int mCurSelectServerID = 0;

        /// <summary>
        /// Newline-separated recent server IDs, mirrored to PlayerPrefs under cAllLoginServerKey.
        /// </summary>
        string mAllLoginServerID = string.Empty;

        List<string> mNumberStrList = new List<string>();

        public int CurSelectServerID
        {
            get
            {
                return mCurSelectServerID;
            }

            set
            {
                mPreSelectServerID = mCurSelectServerID;
                mCurSelectServerID = value;
            }
        }

        /// <summary>
        /// False when there is no earlier selection (previous ID 0); otherwise true only if the
        /// current ID differs from the previous one. For example, assigning 3 and then 5 makes it
        /// true, and ResetPreSelectServerID makes it false again.
        /// </summary>
        public bool NeedRebuildConnect
        {
            get
            {
                if (mPreSelectServerID == 0)
                {
                    return false;
                }

                if (mCurSelectServerID != mPreSelectServerID)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
