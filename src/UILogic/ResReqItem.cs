/*
 * Shows one requirement row: a resource amount or a command-center level that is needed, compared
 * with what the player owns. The row shows a hook or fork mark and a button to obtain what is
 * missing. Init must run first: it records the resource type and level flag that the button
 * handler reads later, binds the click, fills the icon and name from config, and sets the counts.
 * SetResRequireNum can be called again on its own to refresh the numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;

namespace UILogic
{
    public class ResReqItem : MonoBehaviour
    {
        #region Members

        public UISprite m_ResIcon;
        public UILabel m_ResName;
        public UILabel m_RequireNum;
        public UILabel m_OwnNum;
        public UISprite m_NotEnoughSprite;
        public UIButton m_GetRequireButton;

        private EResStoreType m_ResStoreType;

        /// <summary>
        /// Building type that SetResIconAndName treats as the command-center level row.
        /// </summary>
        private static uint CenterLvlType;

        private bool m_IsResEnough;
        private bool m_IsReqCenterLvl;
        /// <summary>
        /// Result of the last SetResRequireNum call; false until that has run.
        /// </summary>
        public bool IsResEnough
        {
            get { return m_IsResEnough; }
        }
        #endregion Members

        #region MainEvent

        // Use this for initialization
        void Start()
        {
            CheckWidgets();
        }

        public void Init(Data.EResBuildingType resBuildingType, EResStoreType resStoreType, ulong reqNum, ulong ownNum, bool isLvl = false)
        {
            m_ResStoreType = resStoreType;
            m_IsReqCenterLvl = isLvl;
            BindingEvent();
            SetResIconAndName((uint)resBuildingType);
            SetResRequireNum(reqNum, ownNum, isLvl);
        }

        public void SetResRequireNum(ulong reqNum, ulong ownNum, bool isLvl = false)
        {
            // Equal counts are enough: 500 required with 500 owned passes.
            m_IsResEnough = reqNum <= ownNum;

            string ownNumString = Global.ResToUpString(ownNum);
            string reqNumString = Global.ResToUpString(reqNum);

            // Level mode shows both numbers as levels, for example Lv.10 against Lv.8.
            if (isLvl)
            {
                reqNumString = "Lv." + reqNumString;
                ownNumString = "Lv." + ownNumString;
            }

            if (m_IsResEnough)
            {
                m_NotEnoughSprite.spriteName = "Hook";
            }
            else
            {
                m_NotEnoughSprite.spriteName = "Fork";
                // Only the owned number gets the colour tag when short; the required number keeps
                // its normal colour.
                ownNumString = "[ff0000]" + ownNumString;
            }

            m_OwnNum.text = ownNumString;
            m_RequireNum.text = reqNumString;
            // The obtain button is visible only while the requirement is unmet.
            m_GetRequireButton.gameObject.SetActive(!m_IsResEnough);
        }

        void BindingEvent()
        {
            // Assigns the handler rather than adding it, so calling Init again does not stack
            // click handlers.
            UIEventListenerEx.Get(m_GetRequireButton.gameObject).onClick = OnClickGetRequireButton;
        }



        void OnClickGetRequireButton(GameObject go)
        {
            if (m_IsReqCenterLvl)
            {
                Global.ShowBuildingUI(Data.EBuildingIndex.CmdCenter);
            }
            else
            {
                // The popup is filled with the stored resource type before it is shown.
                PopupManager.Instance.UpdateBuyRes.FillData(m_ResStoreType);
                PopupManager.Instance.ShowPopup(PopupType.UpdateBuyRes);
            }
        }
        #endregion MainEvent

        #region MainFunction

        private void CheckWidgets()
        {
        }

        private void SetResIconAndName(uint restype)
        {
            if (restype == CenterLvlType)
            {
                // The level row takes its name from building config entry 5 and keeps whatever
                // icon the prefab already shows.
                BuildingSumInfo buildLevelInfo = ConfigManager.Instance.BuildingSumConfig.GetInfo(5);
                m_ResName.text = buildLevelInfo.name;
            }
            else
            {
                Dictionary<uint, ResBuildingSumInfo> cfg = ConfigManager.Instance.ResBuildingSumConfig.GetInfoDict();
                // The dictionary indexer throws KeyNotFoundException if the config has no entry
                // for this building type.
                ResBuildingSumInfo info = cfg[restype];

                m_ResIcon.atlas = AllAtlas.Instance.GetAtlas(info.resIcon);
                m_ResIcon.spriteName = info.resIcon;
                m_ResName.text = info.resName;
            }
        }

        #endregion MainFunction
    }
}
