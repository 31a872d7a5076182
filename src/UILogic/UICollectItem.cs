/*
 * Shows one saved map bookmark as a list row and handles its search, delete and edit buttons.
 * FillData writes the name, the coordinates shown 1-based, and three marker icons taken from bits
 * of the bookmark type, then keeps the bookmark for the handlers. Search moves the world map to
 * the stored coordinates; delete asks for confirmation, sends the delete request and removes the
 * entry from the list UI, role data and map; edit opens the collect popup for the same
 * coordinates.
 */
using UnityEngine;
using System;
using Data;
using Common;
using Config;

using Network;
using Scene;

namespace UILogic
{
  public class UICollectItem : UIItemBase
  {
    public UIInput  m_nameInput;
    public UILabel  m_coordLabel;
    public UIButton m_searchButton;       // 查找
    public UIButton m_deleteButton;       // 删除
    public UIButton mChangeButton;        // 修改
    public UISprite mFriendIcon;
    public UISprite mEnemyIcon;
    public UISprite mResIcon;

    /// <summary>
    /// Starts as an empty CollectData so the handlers and the property have an object before
    /// FillData runs.
    /// </summary>
    CollectData    m_collectData = new CollectData();

    public CollectData CollectData 
    {
      get
      {
        return m_collectData;
      }
    }

    public override void CheckWidgets()
    {
    }

    public override void Init()
    {
    }


    public override void BindingEvent()
    {
      UIEventListenerEx.Get(m_searchButton.gameObject).onClick = OnClickSearch;
      UIEventListenerEx.Get(m_deleteButton.gameObject).onClick = OnClickDelete;
      UIEventListenerEx.Get(mChangeButton.gameObject).onClick  = OnClickChange;
    }

    public override void Reset()
    {
      mFriendIcon.gameObject.SetActiveSelf(false);
      mEnemyIcon.gameObject.SetActiveSelf(false);
      mResIcon.gameObject.SetActiveSelf(false);
    }

	//填充收集数据
    public void FillData(CollectData collectData)
    {
      m_nameInput.value  = collectData.Name;
      // Stored coordinates are 0-based and the label adds 1, e.g. CoordX 9, CoordY 0 shows (10,1).
      // Type is read as bits below: bit 0 resource, bit 1 enemy, bit 2 friend, so Type 5 shows the
      // resource and friend icons.
      m_coordLabel.text  = string.Format("({0},{1})", collectData.CoordX + 1, collectData.CoordY + 1);

      // 是否是资源点
      mResIcon.gameObject.SetActiveSelf(((collectData.Type) & 1) == 1);
      // 是否是敌人
      mEnemyIcon.gameObject.SetActiveSelf(((collectData.Type >> 1) & 1) == 1);
      // 是否是朋友
      mFriendIcon.gameObject.SetActiveSelf(((collectData.Type >> 2) & 1) == 1);

      // The bookmark is kept after the widgets are filled; every button handler reads it.
      m_collectData      = collectData;
    }

    // 点击查找
    private void OnClickSearch(GameObject go)
    {
	  UIManager.Instance.ShowUI(UIType.Main);
      // The stored coordinates are passed without the +1 used in the label; ViewCoord takes them
      // as ints, Positioning as the uint values.
      MapAreaManager.Instance.ViewCoord((int)m_collectData.CoordX, (int)m_collectData.CoordY);
      Logic.WorldMap.Instance.Positioning(m_collectData.CoordX, m_collectData.CoordY);
    }

    // 删除
    private void OnClickDelete(GameObject go)
    {
      // The confirm handler is bound before the tips are shown; the bookmark name is formatted
      // into the configured deleteCollectTips text.
      PopupManager.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmDelete);
      string commonTips = ConfigManager.Instance.SingleConfig.GetInfo().deleteCollectTips;
      PopupManager.Instance.TwoButtonPopup.ShowTips(string.Format(commonTips, m_collectData.Name), string.Empty);
    }

    // 确认删除
    private void OnClickComfirmDelete(GameObject go)
    {
      PopupManager.Instance.HidePopup(PopupType.TwoButton);

      // Coordinates are copied before the request is sent and serve as the key for the local
      // removals that follow.
      uint x = m_collectData.CoordX;
      uint y = m_collectData.CoordY;

      NetworkClient.Instance.SendMsgCollectDelect(m_collectData);

      // 刷新收藏列表, 大地图
      UIManager.Instance.CollectListUI.DeleteCollect(x, y);
      RoleCollectData.Instance.DeleteCollectData(x, y);
      Logic.WorldMap.Instance.RefurbishBuildingState(x, y);
    }

    // 修改
    void OnClickChange(GameObject go)
    {
      PopupManager.Instance.ShowPopup(PopupType.Collect);
      PopupManager.Instance.CollectPopup.FillData(m_collectData.CoordX, m_collectData.CoordY);
    }
  }
}
