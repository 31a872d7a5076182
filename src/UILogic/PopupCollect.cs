/*
 * Adds a map cell to the player's collection. FillData names the cell and keeps its coordinates,
 * and the three toggles act as one exclusive choice of target type. Saving builds a CollectData
 * from the label text, coordinates and chosen type, stores it locally, refreshes the collect list,
 * sends it to the server and refreshes the cell's marker on the world map. Each way out hides the
 * popup and calls Reset, so the next opening starts with the first type chosen.
 */
using UnityEngine;
using Common;
using Logic;
using Config;
using Data;
using Network;

namespace UILogic
{
#region PopupCollect -- 添加收藏界面
    public class PopupCollect : PopupBase
    {
        #region 成员变量
        public UILabel m_nameLabel;
        public UIToggleEx m_type1Toggle;
        public UIToggleEx m_type2Toggle;
        public UIToggleEx m_type3Toggle;
        public UIButton m_backButton;
        public UIButton m_saveButton;
        public UIButton m_closeButton;
        /// <summary>
        /// Zero-based cell coordinates kept by FillData; the label shows them one higher.
        /// </summary>
        private uint m_coordX;
        private uint m_coordY;
        #endregion

        #region 基本方法
        // 检查引用的控件合法性
        public override void CheckWidgets()
        {
        }
        public override void Init()
        {
        }
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_backButton.gameObject).onClick = OnClickBack;
            UIEventListenerEx.Get(m_saveButton.gameObject).onClick = OnClickSave;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
            // 这些不是按钮，不能点击弹起
            UIEventListenerEx.Get(m_type1Toggle.gameObject).onClick = OnClickToggle;
            UIEventListenerEx.Get(m_type2Toggle.gameObject).onClick = OnClickToggle;
            UIEventListenerEx.Get(m_type3Toggle.gameObject).onClick = OnClickToggle;
        }
        void OnClickToggle(GameObject go)
        {
            // Clearing all three first and then setting the clicked one makes the toggles act as a
            // radio group. The clicked object is matched by name, so a click on an object matching
            // none of the three names leaves all of them off.
            m_type1Toggle.value = false;
            m_type2Toggle.value = false;
            m_type3Toggle.value = false;
            if (go.name.Equals(m_type1Toggle.gameObject.name))
            {
                m_type1Toggle.value = true;
            }
            else if (go.name.Equals(m_type2Toggle.gameObject.name))
            {
                m_type2Toggle.value = true;
            }
            else if (go.name.Equals(m_type3Toggle.gameObject.name))
            {
                m_type3Toggle.value = true;
            }
        }
        // 重置界面数据
        public override void Reset()
        {
            // 初始化 进攻类型
            m_type1Toggle.value = true;
            m_type2Toggle.value = false;
            m_type3Toggle.value = false;
        }

        // 注册消息监听器
        public override void RegisterEvent()
        {
        }
        #endregion

        public void FillData(uint coordX, uint coordY)
        {
            CellStaticData staticData = ConfigManager.Instance.MapConfig.GetCellStaticData(coordX, coordY);
            // Function stations are named from config by level and name whether or not the cell
            // has been scouted, for example "lv.3" before the name for a level 3 building.
            if (staticData.CellType == (uint)CellType.CELL_TYPE_FUNCTION_STATION)
            {
                // 功能建筑
                WorldBuildingInfo info = ConfigManager.Instance.WorldBuildingConfig.GetInfo(staticData.BuildingID);
                m_nameLabel.text = string.Format("lv.{0} {1}", info.level, info.name);
            }
            else
            {
                // 可能已经被侦察到,也可能还没有被侦察到
                if (MapAreaData.Instance.ContainsData(coordX, coordY))
                {
                    // 已经被侦察到
                    CellDynamicData dynamicData = MapAreaData.Instance.GetCellDynamicData(coordX, coordY);
                    if (dynamicData.CellType != (uint)MapCellType.MAP_CELL_TYPE_PLAYER)
                    {
                        // 收藏列表里面通过数据来添加收藏,此代码理论上不会执行
                        Output.Error("PopupCollect.FillData() data error!");
                        // On either error return, the label and the stored coordinates keep the
                        // values from the previous call.
                        return;
                    }
                    PlayerData playerData = dynamicData.PlayerData;
                    if (playerData == null)
                    {
                        Output.Error("PopupCollect.FillData() data error!");
                        return;
                    }
                    // Coordinates are shown one-based: cell (9, 4) is displayed as "(10,5)".
                    m_nameLabel.text = string.Format("{0}({1},{2})", playerData.Name, coordX + 1, coordY + 1);
                }
                else
                {
                    // 没有被侦察到
                    SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    m_nameLabel.text = string.Format("{0}({1},{2})", singleInfo.EmptyGroundName, coordX + 1, coordY + 1);
                }
            }
            m_coordX = coordX;
            m_coordY = coordY;
        }

        void OnClickBack(GameObject go)
        {
            this.Hide();
            Reset();
        }

        void OnClickSave(GameObject go)
        {
            // 判断是否已满,如果已满不添加
            if (RoleCollectData.Instance.IsFull())
            {
                // 没有添加成功的提示
                string tips = ConfigManager.Instance.SingleConfig.GetInfo().collectLimitTips;
                // When the list is full, a tip is shown and the popup closes without adding
                // anything or contacting the server.
                PopupManager.Instance.ComfirmPopup.ShowTips(tips);
                this.Hide();
                Reset();
                return;
            }
            // 没有满的情况下添加
            uint toggle1 = m_type1Toggle.value ? (uint)CollectTarget.PLAYER : 0;
            uint toggle2 = m_type2Toggle.value ? (uint)CollectTarget.ROBOT : 0;
            uint toggle3 = m_type3Toggle.value ? (uint)CollectTarget.GUARD : 0;
            CollectData collectData = new CollectData();
            collectData.Name = m_nameLabel.text;
            collectData.CoordX = m_coordX;
            collectData.CoordY = m_coordY;
            // Each checked toggle contributes its target flag, and the flags are combined with OR.
            // With the toggles kept exclusive this is normally one flag, and 0 when none is
            // checked.
            collectData.Type = toggle1 | toggle2 | toggle3;
            // The entry is added locally and the collect list redrawn before the server request,
            // so the UI shows it without waiting for a reply.
            RoleCollectData.Instance.AddCollectData(collectData);
            UIManager.Instance.CollectListUI.FillData();
     

            /*向服务器发送当前收藏的配置*/
            NetworkClient.Instance.SendMsgCollectAdd(collectData);
            // 刷新收藏标识
            Logic.WorldMap.Instance.RefurbishBuildingState(m_coordX, m_coordY);
            // Closing resets the toggles so the next cell starts with the first type chosen.
            this.Hide();
            Reset();
        }

        void OnClickClose(GameObject go)
        {
            this.Hide();
            Reset();
        }
    }
#endregion
}
