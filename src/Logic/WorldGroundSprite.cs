/*
 * Handles a tap on the world ground and offers to move the player's base to the tapped cell.
 * OnClick turns the tap point into a cell coordinate, stores it in m_coord and switches the ground
 * click tip. ShowTips reads the same m_coord to build a move-base confirm popup, choosing item or
 * gold cost. The confirm callback then sends the last stored coordinate and cost type to the
 * server. m_coord is shared across these steps, so a later tap changes which cell a pending
 * confirm sends.
 */
using UnityEngine;
using DataCenter;
using Common;
using Config;
using Data;
using UILogic;

namespace Logic
{
    public class WorldGroundSprite : MonoBehaviour
    {
        /// <summary>
        /// Last tapped cell, kept as floats and cast back to int or uint at each use.
        /// </summary>
        private Vector2 m_coord = new Vector2();
        private MoveBaseCostType m_costType = MoveBaseCostType.CostGold;
        private bool m_canClick = true;

        public Vector3 Position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public bool CanClick
        {
            get { return m_canClick; }
        } 

        /// <summary>
        /// Off-map cells and closed cells (CellType 3) hide the tip. On an open cell, a second tap
        /// hides a tip that is already shown. Clicking stays enabled in every case.
        /// </summary>
        public void OnClick(Vector3 clickPoint)
        {
            int areaX = 0;
            int areaY = 0;
            // Converts the tap's x/y into a cell coordinate; the z of the tap is not used.
            MapDataManager.Instance.GetPosCoord(clickPoint.x,clickPoint.y, out areaX, out areaY);
            m_coord.x = areaX;
            m_coord.y = areaY;
            // ValidCoord compares against map sizes that WorldMap.Init sets, so before Init every
            // coordinate is rejected because both sizes are still zero.
            if (!WorldMap.Instance.ValidCoord((int)m_coord.x, (int)m_coord.y))
            {
                MapGroundManager.Instance.HideClickTip();
                return;
            }

            CellStaticData data = ConfigManager.Instance.MapConfig.GetCellStaticData((uint)m_coord.x, (uint)m_coord.y);
            if (data.CellType == 3)
            {
                SingleInfo si = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(si.CellNotOpen);
                MapGroundManager.Instance.HideClickTip();
                return;
            }

            // The tip is placed at the world position of the tapped cell, not at the raw tap
            // point.
            Vector3 pos = (Vector3)MapDataManager.Instance.CalcCellPos((int)m_coord.x, (int)m_coord.y);
            if (!MapGroundManager.Instance.WorldClickTip.IsShowed)
            {
                MapGroundManager.Instance.ShowClickTip(null, pos, WorldTipType.ClickGround );
            }
            else
            {
                MapGroundManager.Instance.HideClickTip();
            }
        }

        private void ShowTips()
        {
            // Cancels any pending Invoke of this method so it does not run a second time.
            CancelInvoke("ShowTips");

            MapGroundManager.Instance.OpenSpace.SetTwinkleEnabled(false);
            MapGroundManager.Instance.OpenSpace.SetVisible(false);

			// Owning at least one move-base item takes priority over paying gold.
			uint count = RoleItemData.Instance.GetCount(RoleItemData.MoveBaseItemID);
            if (count > 0)
            {
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmMoveBase);
                string l_str = ConfigManager.Instance.SingleConfig.GetInfo().useItemMoveBaseDlg;
                // Coordinates are shown 1-based: cell (0,4) appears as 1 and 5.
                PopupManager.Instance.TwoButtonPopup.ShowTips(string.Format(l_str, (uint)m_coord.x + 1, (uint)m_coord.y + 1 ),string.Empty );
                // Recorded so that OnClickComfirmMoveBase later sends the cost type that matches
                // the popup the player saw.
                m_costType = MoveBaseCostType.CostItem;
            }
            else
            {
                Config.MallGoodsInfo mallItem = null;
                var goodsInfoDict = ConfigManager.Instance.MallGoodsConfig.GetInfoDict();
                foreach (var v1 in goodsInfoDict.Values)
                {
                    if (v1.ItemID == RoleItemData.MoveBaseItemID)
                    {
                        mallItem = v1;
                        break;
                    }
                }
                // If gold is not enough, no popup is shown and m_costType keeps its previous
                // value.
                if (Global.GoldEnough(mallItem.Price))
                {
                    PopupManager.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmMoveBase);
                    string str = ConfigManager.Instance.SingleConfig.GetInfo().costGoldMoveBaseDlg;
                    PopupManager.Instance.TwoButtonPopup.ShowTips(string.Format(str, (uint)m_coord.x + 1, (uint)m_coord.y + 1 ), string.Empty);
                    m_costType = MoveBaseCostType.CostGold;
                }
            }

            m_canClick = true;
        }

        private void OnClickComfirmMoveBase(UnityEngine.GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);

            // Sends whatever m_coord holds at confirm time, which is the most recently tapped
            // cell.
            Network.NetworkClient.Instance.SendMsgMoveBase ((uint)m_coord.x, (uint)m_coord.y, m_costType);
        }
    }
}
