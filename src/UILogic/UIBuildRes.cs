/*
 * Hosts the resource-building picker. Init creates four build items: three base resources in the
 * base grid and one special resource in the special grid. ShowBuildRes chooses which group is
 * visible and opens the screen. The resource cell ID passed to ShowBuildRes is kept, so build
 * items can read it through ResCellID when they send a create request.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIBuildRes : UIBase
    {
        #region Cache Widgets

        public UIButton					mCloseButton;
        public UISprite					mBaseResContent;
        public UISprite					mSpecialResContent;
        public UIGrid					mBaseResGrid;
        public UIGrid					mSpecialResGrid;
        #endregion

        #region Member
        /// <summary>
        /// Set by each ShowBuildRes call, and 0 when the caller omits it.
        /// </summary>
        private uint					mResCellID;
        private List<UIBuildResItem>	mBuildResItemList = new List<UIBuildResItem>();
        private ECreateResType          mCurCreateResType = ECreateResType.BaseRes;
        #endregion

        #region Property

        public uint ResCellID { get { return mResCellID; } }

        #endregion

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // Insertion order fixes the list indices for GetBuildResItem: 0 Iron, 1 HeavyOil, 2
            // Nickel, 3 DU.
            AddItem(EResBuildingType.Iron, mBaseResGrid);
            AddItem(EResBuildingType.HeavyOil, mBaseResGrid);
            AddItem(EResBuildingType.Nickel, mBaseResGrid);
            AddItem(EResBuildingType.DU, mSpecialResGrid);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void AddItem(EResBuildingType resBuildingType, UIGrid grid)
        {
			UIItemPrefabInfo uiItem = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
			GameObject itemObject = NGUITools.AddChild(grid.gameObject, ResourcesManager.LoadPrefab(uiItem.BuildResItem));
			UIBuildResItem item = itemObject.GetComponent<UIBuildResItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData( resBuildingType );
			// The grid is flagged to reposition after each added child, so the final layout covers
			// every item.
			grid.repositionNow = true;

            mBuildResItemList.Add(item);

            Global.DeleteNormalGuidePanelComponent(item.NewbieHighlightBuild);
        }
        
        public void ShowBuildRes( ECreateResType type, uint resCellID = 0 )
        {
            mCurCreateResType = type;
            mResCellID = resCellID;
            // Only BaseRes and SpecialRes toggle the panels. Any other value leaves the panels as
            // they were, but still stores the values and opens the screen.
            switch( type )
            {
                case ECreateResType.BaseRes:
                    {
                        Common.BitUnity.SetActiveSelf(mBaseResContent.gameObject, true);
                        Common.BitUnity.SetActiveSelf(mSpecialResContent.gameObject, false);
                    }
                    break;
                case ECreateResType.SpecialRes:
                    {
                        Common.BitUnity.SetActiveSelf(mBaseResContent.gameObject, false);
                        Common.BitUnity.SetActiveSelf(mSpecialResContent.gameObject, true);
                    }
                    break;
            }            
            Singleton<UIManager>.Instance.ShowUI(UIType.BuildRes);
        }

        public UIBuildResItem GetBuildResItem(int index)
        {
            // An out-of-range index is logged and returns null, so callers must check the result.
            if ( index < 0 || index >= mBuildResItemList.Count )
            {
                Output.Error(string.Format("UIBuildRes.GetBuildResItem(), index={0} is error", index));
                return null;
            }

            return mBuildResItemList[index];
        }
    }
}
