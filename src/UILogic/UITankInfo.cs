/*
 * Shows one tank type's stats, a rotating 3D model and its part slots in a single panel. ShowTank
 * records where Close should return, and FillData then fills the labels from the tank's config and
 * the role's type bonuses. FillData also builds the model under m_tankModel and binds the camera
 * to a RenderTexture shown by m_uiTexture. It then sets m_update so Update orbits the camera each
 * frame. FillData also walks the configured show sequence for the previous and next tank found in
 * the idle troop list, and the arrow buttons feed those ids back into FillData. Part slots are
 * handled by m_TankPartInfo, while RefreshAttr and the RefreshTankPartInfo overloads redraw only
 * affected labels once m_CurTankId is nonzero.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Scene;
using UnityEngine;

namespace UILogic
{
    public class UITankInfo : UIBase
    {
        /// <summary>
        /// NGUI color tag placed between each base value and its "+bonus" text, so the bonus part
        /// of the label is drawn in that color.
        /// </summary>
        private const string cAddColor = "[61f2ff]";
        /// <summary>
        /// Layer number given to the whole 3D show hierarchy in Init; ShowTankModel later copies
        /// m_tankModel's layer onto each new model instance.
        /// </summary>
        private const int c3DTankShowLayer = 31;

        /// <summary>
        /// Panel that OnClickClose reopens in the base scene; every ShowTank call overwrites it,
        /// and it starts as the main panel.
        /// </summary>
        private UIType mCloseReturnUI = UIType.Main;

        //属性显示
        public UILabel m_nameLabel;
        public UILabel m_curCountLabel;
        public UILabel m_descLabel;
        public UILabel m_attackLabel;
        public UILabel m_HPLabel;
        public UILabel m_loadLabel;
        public UILabel m_attackTypeLabel;
        public UISprite m_attackTypeSprite;
        public UILabel m_accurateLabel;
        public UILabel m_critLabel;
        public UILabel m_blastLabel;
        public UILabel m_dodgeLabel;
        public UILabel m_armoringLabel;
        public UILabel m_protectionLabel;

        public UIButton m_closeButton;
        public UIButton m_PreTankButton;
        public UIButton m_NextTankButton;


        //坦克模型显示
        public GameObject m_tank3DShow;
        public GameObject m_tankModel;
        public Camera m_camera;
        public UITexture m_uiTexture;

        /// <summary>
        /// Currently spawned model instance; ShowTankModel destroys it before creating the next, so
        /// one instance is kept at a time.
        /// </summary>
        private GameObject m_tankModelObject = null;
        /// <summary>
        /// Created on the first SetTargetTexture call at m_uiTexture's size at that moment, then
        /// reused for every later tank.
        /// </summary>
        private RenderTexture m_targetTexture = null;
        /// <summary>
        /// Gate for Update's camera orbit: FillData sets it after the model and texture are ready,
        /// ShowTankModel and Hide clear it.
        /// </summary>
        private bool m_update = false;
        /// <summary>
        /// Show settings (scale, rotation speed, pitch, distance) loaded once in ShowTankModel;
        /// Update reads them, which works because m_update only becomes true after ShowTankModel
        /// has run.
        /// </summary>
        private Tank3DShowInfo m_tank3DShowInfo = null;
        /// <summary>
        /// Camera yaw in degrees, reset to 0 for each shown tank and advanced by Update.
        /// </summary>
        private double m_cameraYawAngle;

        //坦克部件信息
        public UITankPartInfo m_TankPartInfo;

        /// <summary>
        /// Zero means no tank has been shown yet; RefreshAttr and both RefreshTankPartInfo
        /// overloads return early in that case.
        /// </summary>
        private uint m_CurTankId = 0;//当前坦克Id
        /// <summary>
        /// Zero when the sequence walk found no later tank in the idle list; the matching arrow
        /// click then does nothing.
        /// </summary>
        private uint m_NextTankId = 0;//下一辆坦克Id
        private uint m_PreTankId = 0;//上一辆坦克Id

        public override void CheckWidgets()
        {
            m_TankPartInfo.CheckWidgets();
        }
        public override void Init()
        {
            NGUITools.SetLayer(m_tank3DShow.gameObject, c3DTankShowLayer);
            m_TankPartInfo.Init();
        }
        //绑定事件
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(m_PreTankButton.gameObject).onClick = OnClickPreTank;
            UIEventListenerEx.Get(m_NextTankButton.gameObject).onClick = OnClickNextTank;
            m_TankPartInfo.BindingEvent();
        }
        //重置界面
        public override void Reset()
        {
            m_nameLabel.text = string.Empty;
            m_curCountLabel.text = string.Empty;
            m_descLabel.text = string.Empty;
            m_attackLabel.text = string.Empty;
            m_HPLabel.text = string.Empty;
            m_loadLabel.text = string.Empty;
            m_attackTypeLabel.text = string.Empty;
            m_attackTypeSprite.spriteName = string.Empty;
            m_accurateLabel.text = string.Empty;
            m_critLabel.text = string.Empty;
            m_blastLabel.text = string.Empty;
            m_dodgeLabel.text = string.Empty;
            m_armoringLabel.text = string.Empty;
            m_protectionLabel.text = string.Empty;
        }
        //注册事件
        public override void RegisterEvent()
        {
            // Each role level change calls RefreshAttr, which recomputes the bonus-dependent
            // labels of the tank on show.
            EventManager.Instance.AddRoleLvlChanged(RefreshAttr);
        }
        //点击关闭
        private void OnClickClose(GameObject go)
        {
            // Close routes by scene: the base scene returns to mCloseReturnUI, the warehouse scene
            // returns to the tank depot, and any other scene shows nothing here.
            if(SceneManager.Instance.CurrSceneType == SceneType.Base)
            {
                switch (mCloseReturnUI)
                {
                    // Reopens the production panel on the produce tab of the building held in the
                    // static UIProduceTanks.sCurBuildingIndex; an unlisted building index shows
                    // the panel without choosing a tab.
                    case UIType.ProduceTanks:
                        if (UIProduceTanks.sCurBuildingIndex == EBuildingIndex.TankFact1)
                        {
                            Common.Singleton<UIManager>.Instance.ProduceTanksUI.ShowFact1Tab(ETankFactTab.Produce);
                        }
                        else if (UIProduceTanks.sCurBuildingIndex == EBuildingIndex.TankFact2)
                        {
                            Common.Singleton<UIManager>.Instance.ProduceTanksUI.ShowFact2Tab(ETankFactTab.Produce);
                        }
                        else if (UIProduceTanks.sCurBuildingIndex == EBuildingIndex.RefitFactory)
                        {
                            Common.Singleton<UIManager>.Instance.ProduceTanksUI.ShowRefitTab(ETankFactTab.Produce);
                        }
                        else
                        {
                            Common.Singleton<UIManager>.Instance.ShowUI(UIType.ProduceTanks);
                        }
                        break;
                    // Every return target other than ProduceTanks goes back to the main panel.
                    default:
                        Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
                        break;
                }
            }
            else if(SceneManager.Instance.CurrSceneType == SceneType.Warehouse)
            {
                Common.Singleton<UIManager>.Instance.ShowUI(UIType.TankDepot);
            }
        }
        //播放上一辆坦克模型
        private void OnClickPreTank(GameObject go)
        {
            if (m_PreTankId != 0)
            {
                FillData(m_PreTankId);
            }
        }
        //播放下一辆坦克模型
        private void OnClickNextTank(GameObject go)
        {
            if (m_NextTankId != 0)
            {
                FillData(m_NextTankId);
            }
        }
        //显示界面
        public void ShowTank(uint tankID,UIType closeReturnUI)
        {
            // Stored before FillData so a later Close click knows where to go; the panel is shown
            // only after its data is filled.
            mCloseReturnUI = closeReturnUI;
            FillData(tankID);
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.TankInfo);
        }
        //填充数据
        private void FillData(uint tankID)
        {
            TankAttrInfo info = Common.Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID);
            // info.Type is cast to ETankType to fetch the role's per-type bonus factors, and is
            // also the key for the attack type name and icon.
            AdditionData tankTypeAdditionData = (Data.RoleTroopData.Instance.GetAdditionData((ETankType)info.Type));
            SingleInfo langue = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();

            m_CurTankId = tankID;
            //基础数据
            m_nameLabel.text = info.Name;
            // CurCount is a format string that receives the number of usable tanks with this id.
            m_curCountLabel.text = string.Format(langue.CurCount, Data.RoleTroopData.Instance.GetUsableTankCount(tankID));
            m_descLabel.text = info.Desc;
            
            //属性信息
            m_attackLabel.text = info.Atk.ToString() + cAddColor + "+" + (tankTypeAdditionData.AddAtk * info.Atk);
            m_HPLabel.text = info.MaxHp.ToString() + cAddColor + "+" + (tankTypeAdditionData.AddHp * info.MaxHp);
            m_loadLabel.text = info.Load.ToString();
            m_attackTypeLabel.text = ConfigManager.Instance.AttackTypeConfig.GetInfo(info.Type).name;
            m_attackTypeSprite.spriteName = ConfigManager.Instance.AttackTypeConfig.GetInfo(info.Type).icon;
            // Rates are fractions shown as percentages: HitRate 0.25 with AddHit 0.5 gives "25%",
            // the color tag, then "+50%".
            m_accurateLabel.text = (info.HitRate * 100).ToString() + "%" + cAddColor + "+" + tankTypeAdditionData.AddHit * 100 + "%";
            m_critLabel.text = (info.CritRate * 100).ToString() + "%" + cAddColor + "+" + tankTypeAdditionData.AddCrit * 100 + "%";
            // Blast and protection show only the type bonus; no base value from the tank record is
            // used for them.
            m_blastLabel.text = tankTypeAdditionData.AddBreak.ToString();
            m_dodgeLabel.text = (info.DodgeRate * 100).ToString() + "%" + cAddColor + "+" + tankTypeAdditionData.AddDodge * 100 + "%";
            m_armoringLabel.text = (info.DefRate * 100).ToString() + "%" + cAddColor + "+" + tankTypeAdditionData.AddArmour * 100 + "%";
            m_protectionLabel.text = tankTypeAdditionData.AddDefense.ToString();

            //坦克3D展示模型
            ShowTankModel(tankID);
            SetTargetTexture();
            m_tank3DShow.SetActive(true);
            m_cameraYawAngle = 0;
            m_update = true;

            //获取上一辆坦克和下一辆坦克
            List<TroopData> troopList = Data.RoleTroopData.Instance.GetTroopList(TroopType.Idle);
            GetSiblingInList(tankID, troopList, out m_PreTankId, out m_NextTankId);
            //设置坦克部件信息
            SetTankPartInfo(tankID);
        }
        //刷新属性数据
        public void RefreshAttr()
        {
            if (m_CurTankId == 0)
                return;
            TankAttrInfo info = Common.Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(m_CurTankId);
            AdditionData tankTypeAdditionData = (Data.RoleTroopData.Instance.GetAdditionData((ETankType)info.Type));
            // Recomputes only the labels that depend on type bonuses; hit, crit, dodge and armour
            // stay as FillData wrote them.
            m_attackLabel.text = info.Atk.ToString() + cAddColor + "+" + (tankTypeAdditionData.AddAtk * info.Atk);
            m_HPLabel.text = info.MaxHp.ToString() + cAddColor + "+" + (tankTypeAdditionData.AddHp * info.MaxHp);
            m_blastLabel.text = tankTypeAdditionData.AddBreak.ToString();
            m_protectionLabel.text = tankTypeAdditionData.AddDefense.ToString();
        }

        //刷新部件信息
        private void SetTankPartInfo(uint tankid)
        {
            // The part grid is keyed by tank type, not tank id, so tanks with the same type show
            // the same part layout.
            TankAttrInfo info = Common.Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankid);
            m_TankPartInfo.FillData(info.Type);
        }

        //从tankTypeid查找坦克在troopList中的上一辆和下一辆
        private void GetSiblingInList(uint tankid, List<TroopData> troopList, out uint pre, out uint next)
        {
            DictConfig<uint, TankShowSequenceInfo> tankmodelshowsequence = Common.Singleton<ConfigManager>.Instance.TankModelShowSequence;
            TankShowSequenceInfo curinfo = Common.Singleton<ConfigManager>.Instance.TankModelShowSequence.GetInfo(tankid);
            TankShowSequenceInfo tmpinfo = curinfo;

            int count;
            pre = next = 0;

            // Follows NextId links from the current tank until the chain comes back to tankid; the
            // first id in the idle list becomes next. The counter ends the walk after 99 steps.
            // For example, with A→B→C→A and only C idle, starting at A checks B, moves on, then
            // checks C and picks it.
            for (count = 100; curinfo.NextId != tankid; curinfo = Common.Singleton<ConfigManager>.Instance.TankModelShowSequence.GetInfo(curinfo.NextId))
            {
                if (--count <= 0)
                    break;
                if (IsListContain(troopList, curinfo.NextId))
                {
                    next = curinfo.NextId;
                    break;
                }
            }

            // Same walk backwards through PreId links, restarted from the current tank's record
            // saved in tmpinfo.
            curinfo = tmpinfo;
            for (count = 100; curinfo.PreId != tankid; curinfo = Common.Singleton<ConfigManager>.Instance.TankModelShowSequence.GetInfo(curinfo.PreId))
            {
                if (--count <= 0)
                    break;
                if (IsListContain(troopList, curinfo.PreId))
                {
                    pre = curinfo.PreId;
                    break;
                }
            }
        }

        /// <summary>
        /// Linear search matching troop ID against the sequence id.
        /// </summary>
        private bool IsListContain(List<TroopData> list, uint targetId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == targetId)
                {
                    return true;
                }
            }
            return false;
        }

        //刷新部件
        public void RefreshTankPartInfo(uint uID)
        {
            // uID is a part instance id; the grid and bonus labels are redrawn only when that uid
            // sits in one of the shown slots.
            if (m_CurTankId == 0)
                return;
            //自己的部件
            if (m_TankPartInfo.IsContainPart(uID))
            {
                TankAttrInfo info = Common.Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(m_CurTankId);
                m_TankPartInfo.FillData(info.Type);
                RefreshAttr();
            }
        }
        //刷新部件
        public void RefreshTankPartInfo(uint itemID, uint uID)
        {
            if (m_CurTankId == 0)
                return;
            //其他坦克的部件
            PartInfo info = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(itemID);
            // Matches the changed item's config tank type against the grid's current type, so any
            // part of this type rebuilds the grid even if it is in no slot.
            if (info.TankType == m_TankPartInfo.TankType)
            {
                m_TankPartInfo.FillData(info.TankType);
                RefreshAttr();
            }
        }

        private void ShowTankModel(uint tankID)
        {
            // Stops the orbit while the old model is swapped out.
            m_update = false;
            if (m_tankModelObject != null)
            {
                UnityEngine.Object.Destroy(m_tankModelObject.gameObject);
            }

            // Prefab comes from the model config keyed by tank id; the instance is parented under
            // m_tankModel and reset to its local origin, identity rotation and the configured
            // uniform scale.
            TankModelInfo info = Common.Singleton<ConfigManager>.Instance.TankModelConfig.GetInfo(tankID);
            GameObject prefab = ResourcesManager.LoadPrefab(info.modelPrefab);
            GameObject ani3DObject = GameObject.Instantiate(prefab) as GameObject;

            if (m_tank3DShowInfo == null)
            {
                m_tank3DShowInfo = Common.Singleton<ConfigManager>.Instance.Tank3DShowConfig.GetInfo();
            }

            float scale = (float)m_tank3DShowInfo.tankScale;
            Transform tran = ani3DObject.transform;

            tran.parent = m_tankModel.transform;

            tran.localPosition = new Vector3(0, 0, 0);
            tran.localRotation = Quaternion.identity;
            tran.localScale = new Vector3(scale, scale, scale);

            // NGUITools.SetLayer applies the layer recursively, so every child of the new model
            // shares m_tankModel's layer.
            NGUITools.SetLayer(ani3DObject.gameObject, m_tankModel.layer);
            m_tankModelObject = ani3DObject;
        }

#region 3d展示
        private void SetTargetTexture()
        {
            if (m_targetTexture == null)
            {
                // Uses a 24-bit depth buffer so the model renders with depth testing; the size is
                // not updated if the UI texture is resized later.
                m_targetTexture = new RenderTexture(m_uiTexture.width, m_uiTexture.height, 24, RenderTextureFormat.ARGB32);
                m_targetTexture.filterMode = FilterMode.Bilinear;
            }

            m_camera.targetTexture = m_targetTexture;
            m_uiTexture.mainTexture = m_targetTexture;
        }
        public override void Hide()
        {
            // Hiding the show and clearing m_update stops the orbit while the panel is hidden;
            // FillData turns both back on.
            m_tank3DShow.SetActive(false);
            m_update = false;
            base.Hide();
        }
        void Update()
        {
            if (!m_update)
                return;

            // Yaw advances by rotateSpeed degrees per second and is pulled back by 360 once it
            // leaves [-360, 360]; at 30 degrees per second it passes 360 after about 12 seconds
            // and then drops near 0.
            m_cameraYawAngle += Time.deltaTime * m_tank3DShowInfo.rotateSpeed;
            if (m_cameraYawAngle < -360)
                m_cameraYawAngle += 360;
            if (m_cameraYawAngle > 360)
                m_cameraYawAngle -= 360;
            Quaternion qnt;
            qnt = new Quaternion();
            qnt.eulerAngles = new Vector3((float)m_tank3DShowInfo.cameraPitchAngle, (float)m_cameraYawAngle, 0);
            m_camera.transform.rotation = qnt;
            // The back vector (0,0,-1) is rotated by the same pitch and yaw and scaled by
            // cameraDistance. This places the camera in world space at that distance from the
            // world origin, with its forward axis pointing at the origin.
            Vector3 vec = new Vector3(0, 0, -1);
            vec = qnt * vec;
            vec.Normalize();
            m_camera.transform.position = vec * (float)(m_tank3DShowInfo.cameraDistance);
        }
        #endregion
    }
}
