/*
 * Lists one upgradeable boss war buff for each buff config entry and keeps their displayed levels
 * current. Init builds the items once through FillData and indexes them by buff Index.
 * SyncBuffData applies a whole set of levels from a role info packet, while UpgradeBuffSuccess
 * updates a single buff. Both ignore indexes that have no built item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using packet;

namespace UILogic
{
	/// <summary>
	/// <Configuration>
	/// <AutoGenerateBindings>True</AutoGenerateBindings>
	/// <GenerateCBinding>False</GenerateCBinding>
	/// <GenerateLuaBinding>True</GenerateLuaBinding>
	/// <GenerateJSBinding>False</GenerateJSBinding>
	/// <GenerateJSBindingD>False</GenerateJSBindingD>
	/// <SaveBindingsPath>GameRes/scripts/Logic/</SaveBindingsPath>
	/// <OverWriteExistingFiles>True</OverWriteExistingFiles>
	/// </Configuration>
	/// </summary>
	public class PopupBossWarUpBuff : PopupBase
	{
        public UIButton m_closeButton;
        //buff
        public UIGrid m_grid;

        /// <summary>
        /// Maps buff Index to the item that shows it. Only FillData fills it, so lookups before
        /// Init find nothing.
        /// </summary>
        Dictionary<uint, UIBossWarBuffItem> m_buffItemDict  = new Dictionary<uint, UIBossWarBuffItem>();

		//构造函数
		public PopupBossWarUpBuff()
		{}
		public override void CheckWidgets()
		{}

		public override void Init()
		{
		    FillData();
		}

		public override void BindingEvent()
		{
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
		}

        public void UpgradeBuffSuccess(uint index, uint level)
		{
            if (m_buffItemDict.ContainsKey(index))
            {
                m_buffItemDict[index].SetLevel(level);
            }
		}

		void FillData()
		{
            UIItemPrefabInfo uiItemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            List<BossWarBuffInfo> infoList = Singleton<ConfigManager>.Instance.BossWarBuffConfig.GetInfoList();
            // Each item is created under the grid and taken through CheckWidgets, Init,
            // BindingEvent and Reset before FillData receives its config row.
            foreach (BossWarBuffInfo info in infoList)
            {                
                GameObject itemGo = NGUITools.AddChild(m_grid.gameObject, Common.ResourcesManager.LoadPrefab(uiItemPrefabInfo.BossWarBuffItem));
                UIBossWarBuffItem itemScript    = itemGo.GetComponent<UIBossWarBuffItem>();
                itemScript.CheckWidgets();
                itemScript.Init();
                itemScript.BindingEvent();
                itemScript.Reset();
                itemScript.FillData(info);

                // Indexer assignment means a repeated Index replaces the earlier dictionary entry,
                // though both items stay under the grid.
                m_buffItemDict[info.Index] = itemScript;
            }
		}

        public void SyncBuffData(List<SCGetBossRoleInfoBack.ExParam> buffDataList)
        {
            foreach (SCGetBossRoleInfoBack.ExParam param in buffDataList)
            {
                // Packet values are cast to uint to match the dictionary key and SetLevel.
                uint index  = (uint)param.Idx;
                uint level  = (uint)param.Lvl;

                if (m_buffItemDict.ContainsKey(index))
                {
                    m_buffItemDict[index].SetLevel(level);
                }
            }
        }

        void OnClickClose(UnityEngine.GameObject go)
        {
            Hide();
        }
	}
}
