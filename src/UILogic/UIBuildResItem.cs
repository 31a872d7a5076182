/*
 * Displays one buildable resource type and starts its construction. Display data and the tips
 * popup come from the type's level-0 config entry. The build request uses the ID of the level-1
 * entry, together with the cell ID stored on the BuildRes screen.
 */
using Config;
using Common;
using Data;
using Network;
using UnityEngine;
namespace UILogic
{
    public class UIBuildResItem : UIItemBase
    {
        #region Cache Widgets

        public GameObject NewbieHighlightBuild;
        public GameObject NewbieClickBuild;

        public UISprite					mIconSprite;					//图标
		public UILabel					mNameLabel;						//名称
		public UILabel					mDescLabel;						//描述
        public UILabel					mBuildSumTimeLabel;				//建筑总时间
		public UIButton					mTipsButton;					//Tips
		public UIButton					mBuildButton;					//建造
		#endregion

		#region Member
		private uint					mResType;						//资源建筑类型
		#endregion

		public override void CheckWidgets()
		{
			return;
		}

		public override void Init()
		{
		}

		public override void BindingEvent()
		{
			UIEventListenerEx.Get( mTipsButton.gameObject ).onClick = OnClickTips;
			UIEventListenerEx.Get( mBuildButton.gameObject ).onClick = OnClickBuild;
		}

		public override void Reset()
		{
		}
		
		private void OnClickTips(GameObject go)
		{
			BuildingLvlInfo lvlInfo = GetNLvlRes( mResType, 0 );
			Singleton<PopupManager>.Instance.BuildTipsPopup.ShowTipsPopup( true, lvlInfo.ReqCenterLevel, lvlInfo.ReqIron, lvlInfo.ReqOil, lvlInfo.ReqLead );
		}
		
		private void OnClickBuild(GameObject go)
		{
			Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
			// The level-1 entry's ID is what gets built. CreateStart on the resource build area
			// runs before the create request is sent, with the Wait popup already up.
			uint ID = GetNLvlRes(mResType, 1).ID;
			uint cellID = Singleton<UIManager>.Instance.BuildResUI.ResCellID;
			Singleton<UIManager>.Instance.ResBuildAreaUI.CreateStart(ID);
			Singleton<NetworkClient>.Instance.SendMsgResBuildCreate(ID, cellID);
		}
		
		private BuildingLvlInfo GetNLvlRes( uint type, uint resLvl )
		{
            //只需要CmdChenter不为空的,这样避免了Miner有多个等级
			var infoDict = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfoDict();         
			// Returns the first entry, in the dictionary's value order, that matches the type and
			// level and has a positive command-center requirement. Example: an Iron entry at level
			// 0 with ReqCenterLevel 0 is skipped.
			foreach( var info in infoDict.Values )
			{
				if( info.Type == type && info.UpgradedLevel == resLvl && info.ReqCenterLevel > 0 )
				{
					return info;
				}
			}
			
			// No match is logged and returns null.
			Common.Output.Error( string.Format("UIBuildResItem.GetNLvlRes(), resLvl={0} not exits ResBuildingLvlConfig", resLvl) );
			return null;
		}
		
		public void FillData(EResBuildingType resBuildingType)
		{
			mResType = (uint)resBuildingType;		
			BuildingLvlInfo lvlInfo = GetNLvlRes( mResType, 0 );
			ResBuildingSumInfo sumInfo = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo( mResType );

            // The atlas is looked up by the icon name before the sprite name is set.
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(sumInfo.icon);
			mIconSprite.spriteName = sumInfo.icon;
			mNameLabel.text = lvlInfo.Name;
			mDescLabel.text = lvlInfo.desc;
			mBuildSumTimeLabel.text = Global.ToFormatTime(lvlInfo.UpgradeTime);
		}
	}
}
