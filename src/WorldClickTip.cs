/*
 * Shows a pop-up of buttons around a clicked world-map cell and runs the action each button
 * starts. Init must run first: it creates the NGUI tip panel under the follow-target UI root and
 * makes a UIFollowTarget track this object's transform. It also records the panel's starting layer
 * and wires the mail and position-share buttons. Show stores the cell coordinates, fills the
 * player or resource panel for the tip type, arranges the four buttons through ShowTip and
 * SetButton, and plays the pop-out animation; Hide plays the reverse. The button handlers act on
 * the stored coordinates, so they always target the cell from the last Show, and most of them
 * close the tip through MapGroundManager.
 */
using UnityEngine;
using Common;
using Config;
using UILogic;

/// <summary>
/// 世界地图上的点击到地面提示
/// </summary>
public class WorldClickTip : MonoBehaviour
{
    // UI
    private UIWorldClickTip m_WorldClickTipUI;
    // 是否显示中
    private bool m_IsShowed;
    // 挂的目标
    private UIFollowTarget m_FollowTarget;
    // 偏移量
    private Vector3 m_Offset = new Vector3(0, 17, 0);
    // 当前格子索引
    private int m_coordX;
    /// <summary>
    /// Both coordinates are kept zero-based, as passed to Show. Every on-screen position and share
    /// message adds 1, so cell (0,0) is shown as x:1,y:1. Config lookups and network messages use
    /// the raw values.
    /// </summary>
    private int m_coordY;
    // 当前显示的类型
    private WorldTipType m_CurShowType;
    // 点击方式切换
    private MoveBaseCostType m_costType = MoveBaseCostType.CostGold;
    // 记录默认层级
    private int m_DefaultLayer;

    /// <summary>
    /// Set by Show for the self, other and alliance tip types, and by FillResourceInfo for resource
    /// clicks. OnClickPos reads it. For ground and legion-point tips it keeps whatever an earlier
    /// Show wrote.
    /// </summary>
    private string m_ShareMessage = string.Empty;

    public int CoordX { get { return m_coordX; } }
    public int CoordY { get { return m_coordY; } }
    /// <summary>
    /// Turns false as soon as Hide is called, before the pop-in animation ends, so callers never
    /// see a tip that is still fading out as shown.
    /// </summary>
    public bool IsShowed { get { return m_IsShowed; } }

    /// <summary>
    /// Must run before any other member. Show, Hide and every button helper dereference the panel
    /// and follow target created here.
    /// </summary>
    public void Init()
    {
        // 固定缩放
        gameObject.transform.position = Vector3.zero;
        gameObject.transform.rotation = Quaternion.identity;
        gameObject.transform.localScale = Vector3.one;

        Config.PrefabInfo prefabInfo = ConfigManager.Instance.PrefabConfig.GetInfo();
        GameObject obj = ResourcesManager.LoadPrefab(prefabInfo.mapClickTipPrefab);
        // The panel is parented to the shared follow-target root, not to this object. Its screen
        // position therefore comes only from the UIFollowTarget tracking this transform.
        GameObject ui = NGUITools.AddChild(Logic.FollowTargetUIRoot.RootObject, obj);
        m_WorldClickTipUI = ui.GetComponent<UIWorldClickTip>();
        m_FollowTarget = m_WorldClickTipUI.gameObject.GetComponent<UIFollowTarget>();
        // The prefab may not carry a UIFollowTarget, so one is added when it is missing.
        if (m_FollowTarget == null)
        {
            m_FollowTarget = m_WorldClickTipUI.gameObject.AddComponent<UIFollowTarget>();
        }
        // Show moves this transform to the clicked position plus m_Offset, and the panel follows
        // it.
        m_FollowTarget.target = this.transform;
        m_IsShowed = false;

        // Show restores this layer on each open, because DelaySetLayer switches the panel to the
        // UI root's layer after every Show.
        m_DefaultLayer = m_WorldClickTipUI.gameObject.layer; // 记录默认层级

        // 显隐动画制作问题，这样做，先播一次动画，然后隐藏
        Invoke("SetTipUnActive", 0.5f);

        // The user and resource position buttons share OnClickPos, which posts m_ShareMessage. The
        // mail button addresses the player named on the panel.
        UIEventListenerEx.Get(m_WorldClickTipUI.m_MailButton.gameObject).onClick = OnClickWriteMail;
        UIEventListenerEx.Get(m_WorldClickTipUI.m_UserPosButton.gameObject).onClick = OnClickPos;
        UIEventListenerEx.Get(m_WorldClickTipUI.m_ResPosButton.gameObject).onClick = OnClickPos;
    }

    /// <summary>
    /// Unity calls this when the component is destroyed. The null check covers destruction before
    /// Init has run.
    /// </summary>
    private void OnDestroy()
    {
        // The tip lives under the follow-target UI root, not under this object, so it is destroyed here.
        if (m_WorldClickTipUI != null)
        {
            GameObject.Destroy(m_WorldClickTipUI.gameObject);
        }
    }

    /// <summary>
    /// 设置pos位置，显示tip
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="coordX"></param>
    /// <param name="coordY"></param>
    public void Show(Vector3 pos, int coordX, int coordY, WorldTipType tipType)
    {
        // The coordinates are stored first because FillResourceInfo, called below, reads them for
        // the position text and the share message.
        m_coordX = coordX;
        m_coordY = coordY;

        // The tip type selects which info panel is filled. Ground and legion-point tips fill
        // neither, so those panels keep their previous contents.
        if(tipType == WorldTipType.ClickResource)
        {
            Config.CellStaticData data = ConfigManager.Instance.MapConfig.GetCellStaticData((uint)m_coordX, (uint)m_coordY);
            // On a missing or non-resource cell the method returns before the tip is laid out,
            // moved or activated.
            if (data == null || data.CellType != (uint)WorldMapCellBuildingType.Resource)
                return; // 正常点击时应该不会失败
            Config.WorldBuildingInfo buildingInfo = ConfigManager.Instance.WorldBuildingConfig.GetInfo(data.BuildingID);
            FillResourceInfo(buildingInfo.name, buildingInfo.level, buildingInfo.output);
        }
        else if (tipType == WorldTipType.ClickSelf)
        {
            // Fills the panel from the local role's own data. Since the ID equals the local role's
            // ID, FillUserInfo also hides the mail button.
            FillUserInfo(Data.RoleBaseData.Instance.ID, Data.RoleBaseData.Instance.Head, Data.RoleBaseData.Instance.RoleName,
                        Data.RoleBaseData.Instance.Level, Data.RoleBaseData.Instance.MilitaryRank,
                        Data.RoleBaseData.Instance.ArmyName, Data.RoleBaseData.Instance.FightingCapacity);

            // The "x:,y:" text on the user panel is one-based, like every other displayed
            // position.
            m_WorldClickTipUI.m_UserPos.text = string.Format("x:{0},y:{1}", m_coordX + 1, m_coordY + 1);

            Config.SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // This reads the name and level labels that FillUserInfo has just written, so it must
            // stay after that call.
            this.m_ShareMessage = string.Format(singleInfo.PositionShareMsgFormat, this.m_WorldClickTipUI.m_UserName.text, this.m_WorldClickTipUI.m_UserLevel.text, this.m_coordX + 1, this.m_coordY + 1);
        }
        else if(tipType == WorldTipType.ClickOther || tipType == WorldTipType.ClickAllian)
        {
            // This branch does not call FillUserInfo. The share message below uses whatever name
            // and level the labels hold when Show runs.
            m_WorldClickTipUI.m_UserPos.text = string.Format("x:{0},y:{1}", m_coordX + 1, m_coordY + 1);

            Config.SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            this.m_ShareMessage = string.Format(singleInfo.PositionShareMsgFormat, this.m_WorldClickTipUI.m_UserName.text, this.m_WorldClickTipUI.m_UserLevel.text 
                , this.m_coordX + 1, this.m_coordY + 1);
        }
           
        // A SetTipUnActive still queued by Init (0.5 s) or Hide (0.13 s) would otherwise switch
        // off the tip that is just being shown.
        CancelInvoke("SetTipUnActive");

        m_CurShowType = tipType; // 当前显示的类型
        // The anchor is raised by m_Offset, which is (0,17,0). A click at (10,0,20) puts it at
        // (10,17,20).
        transform.position = pos + m_Offset;


        m_WorldClickTipUI.gameObject.animation.Stop(); // 先暂停在播放
        // Needed because a DelaySetLayer from an earlier Show may have left the panel on the UI
        // root's layer.
        NGUITools.SetLayer(m_WorldClickTipUI.gameObject, m_DefaultLayer); // 重设层级

        Common.BitUnity.SetActiveSelf(m_WorldClickTipUI.gameObject, true); // 先激活

        // Runs the follow target's Update at once, so the panel is placed at the new anchor in
        // this frame rather than on its next update.
        m_FollowTarget.SendMessage("Update");

        // This label uses capital X/Y, unlike the lower-case text on the info panels. Both are
        // one-based.
        m_WorldClickTipUI.m_PosLabel.text = string.Format("X:{0},Y:{1}", m_coordX + 1, m_coordY + 1);
        ShowTip(tipType); // 按钮排列

        // Set before the animation starts, so ListerLegionEventChange treats the tip as open from
        // here on.
        m_IsShowed = true;


        // 播放动画
        m_WorldClickTipUI.m_TopButton.transform.localScale = new Vector3(1,1,1);
        m_WorldClickTipUI.m_RightButton.transform.localScale = new Vector3(1, 1, 1);
        m_WorldClickTipUI.m_BottomButton.transform.localScale = new Vector3(1, 1, 1);
        m_WorldClickTipUI.m_LeftButton.transform.localScale = new Vector3(1, 1, 1);
        m_WorldClickTipUI.m_Circle.transform.localScale = new Vector3(1, 1, 1);
        // The four buttons and the circle are reset to unit scale just above, so the pop-out
        // starts from a known scale wherever an earlier animation was stopped. A timer then moves
        // the panel to the UI root's layer 0.2 s later.
        m_WorldClickTipUI.gameObject.animation.Play("WorldTipPopOut");

        // 稍微延迟设置layer
        Singleton<TimerManager>.Instance.CreateTimer(DelaySetLayer, 0.2f, 0);
    }

    /// <summary>
    /// 隐藏tip
    /// </summary>    
    public void Hide()
    {
        // Only the pop-in animation starts here. The panel stays active until SetTipUnActive
        // fires.
        m_WorldClickTipUI.gameObject.animation.Play("WorldTipPopIn");
        // The 0.13 s delay lets the pop-in play before deactivation. A Show in between cancels
        // this call.
        Invoke("SetTipUnActive", 0.13f);
        m_IsShowed = false;

    }

    /// <summary>
    /// Called only through Invoke, by the timers in Init and Hide.
    /// </summary>
    private void SetTipUnActive()
    {
        m_WorldClickTipUI.gameObject.animation.Stop();
        Common.BitUnity.SetActiveSelf(m_WorldClickTipUI.gameObject, false);
    }

    /// <summary>
    /// Each case sets the visibility of all four slots, then binds actions to some of them. Any
    /// visible slot it does not bind, such as Right in most cases, keeps the listeners and icon
    /// from its last SetButton. A tip type without a case leaves every button as it was.
    /// </summary>
    public void ShowTip(WorldTipType tiptype)
    {
        switch(tiptype)
        {
            // Empty ground offers Collect on top and Move, which relocates the base, at the
            // bottom.
            case WorldTipType.ClickGround:
                {
                    SetButtonVisible(WorldTipPosType.Left, false);
                    SetButtonVisible(WorldTipPosType.Top, true);
                    SetButtonVisible(WorldTipPosType.Right, false);
                    SetButtonVisible(WorldTipPosType.Bottom, true);

                    SetButton(WorldTipPosType.Top, WorldTipButtonType.Collect);
                    SetButton(WorldTipPosType.Bottom, WorldTipButtonType.Move);
                }
                break;
            // Own city: Buff on the left and ReturnBase on top, with Bottom hidden.
            case WorldTipType.ClickSelf:
                {
                    SetButtonVisible(WorldTipPosType.Left, true);
                    SetButtonVisible(WorldTipPosType.Top, true);
                    SetButtonVisible(WorldTipPosType.Right, true);
                    SetButtonVisible(WorldTipPosType.Bottom, false);

                    SetButton(WorldTipPosType.Left, WorldTipButtonType.Buff);
                    SetButton(WorldTipPosType.Top, WorldTipButtonType.ReturnBase);
                }
                break;
            // Alliance member: the same layout as another player's city, but Bottom offers Support
            // instead of Attack.
            case WorldTipType.ClickAllian:
                {
                    SetButtonVisible(WorldTipPosType.Left, true);
                    SetButtonVisible(WorldTipPosType.Top, true);
                    SetButtonVisible(WorldTipPosType.Right, true);
                    SetButtonVisible(WorldTipPosType.Bottom, true);

                    
                    SetButton(WorldTipPosType.Left, WorldTipButtonType.Scout);
                    SetButton(WorldTipPosType.Top, WorldTipButtonType.Collect);
                    SetButton(WorldTipPosType.Bottom, WorldTipButtonType.Support);
                }
                break;
            // Resource cells and other players' cities share one layout: Scout, Collect and
            // Attack.
            case WorldTipType.ClickResource:
            case WorldTipType.ClickOther:
                {
                    SetButtonVisible(WorldTipPosType.Left, true);
                    SetButtonVisible(WorldTipPosType.Top, true);
                    SetButtonVisible(WorldTipPosType.Right, true);
                    SetButtonVisible(WorldTipPosType.Bottom, true);

                    SetButton(WorldTipPosType.Left, WorldTipButtonType.Scout);
                    SetButton(WorldTipPosType.Top, WorldTipButtonType.Collect);
                    SetButton(WorldTipPosType.Bottom, WorldTipButtonType.Attack);
                }
                break;
            // Legion point: both buttons may come out grayed, because SetButton asks
            // IsLegionButtonEnable for these two types.
            case WorldTipType.ClickLegionPoint:
                {
                    SetButtonVisible(WorldTipPosType.Left, false);
                    SetButtonVisible(WorldTipPosType.Top, true);
                    SetButtonVisible(WorldTipPosType.Right, false);
                    SetButtonVisible(WorldTipPosType.Bottom, true);

                    SetButton(WorldTipPosType.Bottom, WorldTipButtonType.LegionAttack);
                    SetButton(WorldTipPosType.Top, WorldTipButtonType.CheckLegionPointInfo);
                }
                break;
        }
    }

    /// <summary>
    /// 设置按钮是否显示
    /// </summary>
    public void SetButtonVisible(WorldTipPosType pos, bool isVisible)
    {
        // GetButton falls back to the left button for an unknown position, so an unexpected value
        // toggles Left.
        UIButton button = GetButton(pos);
        Common.BitUnity.SetActiveSelf(button.gameObject, isVisible);
    }

    /// <summary>
    /// 写邮件
    /// </summary>
    public void OnClickWriteMail(GameObject obj)
    {
        // The mail is addressed to the name currently shown on the panel.
        Singleton<UIManager>.Instance.ReadWriteMailUI.WriteMail(ECloseRWGoto.Nothing, m_WorldClickTipUI.m_UserName.text, null);
    }

    /// <summary>
    /// 泄露 坐标军团战连接
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickPos(GameObject obj)
    {
        // Posts the text built by the last Show or FillResourceInfo.
        Singleton<PopupManager>.Instance.SendLegionReportPopup.ShowSendSelect(this.m_ShareMessage);
    }

    /// <summary>
    /// 填充用户信息
    /// </summary>
    public void FillUserInfo(ulong roleid, uint head, string name, uint level, uint militaryRank, string legionName, ulong fighting)
    {
        // The head sprite name also picks its atlas, so the icon can come from any atlas that
        // contains that sprite.
        string spriteName = Global.GetHeadSpriteName(head);
        m_WorldClickTipUI.m_UserHead.atlas = AllAtlas.Instance.GetAtlas(spriteName);
        m_WorldClickTipUI.m_UserHead.spriteName = spriteName;

        // The user and resource panels are exclusive. FillResourceInfo does the reverse toggle.
        m_WorldClickTipUI.m_UserInfo.SetActive(true);
        m_WorldClickTipUI.m_ResourceInfo.SetActive(false);
        m_WorldClickTipUI.m_RoleID.text = "ID:" + roleid;

        // When no rank entry matches, the rank sprite keeps the icon from the previous fill.
        Config.RankInfo rankInfo = Common.Singleton<Config.ConfigManager>.Instance.RankConfig.GetInfo(militaryRank);
        if(rankInfo != null)
        {
            m_WorldClickTipUI.m_UserMilitaryRank.spriteName = rankInfo.Icon;
        }

        m_WorldClickTipUI.m_UserName.text = name;
        m_WorldClickTipUI.m_UserLevel.text = "Lv." + level;

        // A null or empty legion name shows the configured placeholder text.
        if(string.IsNullOrEmpty(legionName))
        {
            Config.SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            m_WorldClickTipUI.m_LegionName.text = config.nilStr;
        }
        else
        {
            m_WorldClickTipUI.m_LegionName.text = legionName;
        }
        
        m_WorldClickTipUI.m_Fighting.text = Global.PowerToFormatString(fighting);

        // There is no mailing yourself: the mail button is hidden exactly when the filled role is
        // the local one.
        if(roleid == Data.RoleBaseData.Instance.ID)
        {
            m_WorldClickTipUI.m_MailButton.gameObject.SetActive(false);
        }
        else
        {
            m_WorldClickTipUI.m_MailButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 填充资源信息
    /// </summary>
    public void FillResourceInfo(string name, uint level, uint collectspeed)
    {
        // Switches to the resource panel and writes the one-based position, like the user branch
        // in Show.
        m_WorldClickTipUI.m_UserInfo.SetActive(false);
        m_WorldClickTipUI.m_ResourceInfo.SetActive(true);
        m_WorldClickTipUI.m_ResourceName.text = name;
        m_WorldClickTipUI.m_ResourceLevel.text = "Lv." + level;
        m_WorldClickTipUI.m_ResPos.text = string.Format("x:{0},y:{1}", m_coordX + 1, m_coordY + 1);

        Config.SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
        // Unlike Show, this takes the name and "Lv." level from the arguments, not from the
        // labels.
        this.m_ShareMessage = string.Format(singleInfo.PositionShareMsgFormat, name, "Lv." + level, this.m_coordX + 1, this.m_coordY + 1);

        Config.VIPInfo info = ConfigManager.Instance.VIPConfig.GetInfo(Data.RoleBaseData.Instance.VIP);
        string addStr = string.Empty;
        // The VIP bonus is added only when the VIP level's speed-up factor is positive.
        if (info.WorldResCollectSpeedUp > 0)
        {
            // The bonus per hour is collectspeed × factor × 3600, computed in double. With
            // collectspeed 5 and factor 2 that is 5×2×3600 = 36000, wrapped in NGUI green colour
            // markup.
            addStr = "+[00ff00]" + UILogic.Global.ResToDownString(collectspeed * info.WorldResCollectSpeedUp * 60d * 60d) + "[-]";
        }
        // The per-second output becomes per hour here. Collectspeed 5 gives 5×3600 = 18000, then
        // the optional bonus, then "/h".
        m_WorldClickTipUI.m_Speed.text = UILogic.Global.ResToDownString(collectspeed * 60u * 60u) + addStr + "/h"; // 原本是秒为单位
    }

    /// <summary>
    /// 军团战事件状态改变，相应异常按钮逻辑
    /// </summary>
    public void ListerLegionEventChange()
    {
        // Re-binding the two legion buttons refreshes their normal or gray icon for the new war
        // state. This happens only while a legion-point tip is open.
        if (m_IsShowed && m_CurShowType == WorldTipType.ClickLegionPoint)
        {
            SetButton(WorldTipPosType.Top, WorldTipButtonType.CheckLegionPointInfo);
            SetButton(WorldTipPosType.Bottom, WorldTipButtonType.LegionAttack);
        }
    }

    /// <summary>
    /// 设置按钮显示状态
    /// </summary>
    public void SetButton(WorldTipPosType pos, WorldTipButtonType buttonType)
    {
        // Clearing first stops handlers from an earlier tip type firing as well as the new one.
        UIButton button = GetButton(pos);
        button.onClick.Clear(); // 先清除原有事件

        EventDelegate eventDelegate = null;
        Config.IconInfo iconInfo = ConfigManager.Instance.IconConfig.GetInfo();
        Config.SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
        string btnIcon = string.Empty;
        string btnDesc = string.Empty;
        string btnTips = string.Empty;
        // Stays true for all but the two legion types, whose state comes from
        // IsLegionButtonEnable.
        bool isEnable = true;
        // A button type without a case leaves the delegate null and the icon empty. The button
        // then ends with no listener and unchanged visuals.
        switch (buttonType)
        {
            case WorldTipButtonType.Scout:
                {
                    eventDelegate = new EventDelegate(OnClickScout);
                    btnIcon = iconInfo.WorldTipScout;
                    btnDesc = singleInfo.WorldTipScout;
                }
                break;
            case WorldTipButtonType.Move:
                {
                    eventDelegate = new EventDelegate(OnClickMove);
                    btnIcon = iconInfo.WorldTipMove;
                    btnDesc = singleInfo.WorldTipMove;
                }
                break;
            case WorldTipButtonType.Attack:
                {
                    eventDelegate = new EventDelegate(OnClickAttack);
                    btnIcon = iconInfo.WorldTipAttack;
                    btnDesc = singleInfo.WorldTipAttack;
                }
                break;
            case WorldTipButtonType.CheckLegionPointInfo:
                {
                    eventDelegate = new EventDelegate(OnClickLegionPointInfo);
                    btnIcon = iconInfo.WorldTipCheckInfo;
                    btnDesc = singleInfo.WorldTipCheckInfo;
                    // The CheckInfo icon and text are reused here; only the handler and the enable
                    // check differ.
                    isEnable = IsLegionButtonEnable(WorldTipButtonType.CheckLegionPointInfo, out btnTips);
                }
                break;
            case WorldTipButtonType.LegionAttack:
                {
                    eventDelegate = new EventDelegate(OnClickLegionAttack);
                    btnIcon = iconInfo.WorldTipLegionAttack;
                    btnDesc = singleInfo.WorldTipLegionAttack;
                    isEnable = IsLegionButtonEnable(WorldTipButtonType.LegionAttack, out btnTips);
                }
                break;
            case WorldTipButtonType.ReturnBase:
                {
                    eventDelegate = new EventDelegate(OnClickReturnBase);
                    btnIcon = iconInfo.WorldTipReturnBase;
                    btnDesc = singleInfo.WorldTipReturnBase;
                }
                break;
            case WorldTipButtonType.CheckInfo:
                {
                    eventDelegate = new EventDelegate(OnClickCheckInfo);
                    btnIcon = iconInfo.WorldTipCheckInfo;
                    btnDesc = singleInfo.WorldTipCheckInfo;
                }
                break;
            case WorldTipButtonType.Collect:
                {
                    eventDelegate = new EventDelegate(OnClickCollect);
                    btnIcon = iconInfo.WorldTipCollect;
                    btnDesc = singleInfo.WorldTipCollect;
                }
                break;
            case WorldTipButtonType.Buff:
                {
                    eventDelegate = new EventDelegate(OnClickBuff);
                    btnIcon = iconInfo.WorldTipBuff;
                    btnDesc = singleInfo.WorldTipBuff;
                }
                break;
            case WorldTipButtonType.Support:
                {
                    eventDelegate = new EventDelegate(OnClickSupport);
                    btnIcon = iconInfo.WorldTipSupport;
                    btnDesc = singleInfo.WorldTipSupport;
                }
                break;
        }
        if (eventDelegate != null)
        {
            button.onClick.Add(eventDelegate);
        }
        // Visuals change only when an icon name was chosen.
        if (!string.IsNullOrEmpty(btnIcon))
        {
            UIAtlas atlas = null;
            // A disabled button only gets the gray atlas; its click is still bound. The legion
            // handlers therefore repeat the check when clicked.
            if(isEnable)
            {
                atlas = AllAtlas.Instance.GetAtlas(btnIcon); // 图集
            }
            else
            {
                atlas = AllAtlas.Instance.GetGrayAtlas(btnIcon); 
            }
            
            
            // The icon is the UISprite on the button itself, and the caption is the first UILabel
            // found among its children.
            UISprite icon = button.gameObject.GetComponent<UISprite>();
            UILabel desc = button.gameObject.GetComponentInChildren<UILabel>();
            // normalSprite is set even when no atlas is found, while the sprite itself changes
            // only when both atlas and sprite exist.
            button.normalSprite = btnIcon; // 图片名
            if (atlas != null && icon != null)
            {
                icon.atlas = atlas;
                icon.spriteName = btnIcon;
            }
            if (desc != null && !string.IsNullOrEmpty(btnDesc))
            {
                desc.text = btnDesc;
            }
        }
    }

    /// <summary>
    /// Both legion actions need the war state Begin. LegionAttack also needs a nonzero ArmyID and a
    /// role level at least the configured limit, checked in that order. Each failure sets a tip
    /// text.
    /// </summary>
    private bool IsLegionButtonEnable(WorldTipButtonType buttonType, out string tips)
    {
        tips = string.Empty;
        Config.SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
        if (buttonType == WorldTipButtonType.CheckLegionPointInfo)
        {
            if (Data.ArmyWarData.Instance.State == Data.EArmyWarState.Begin)
            {
                return true;
            }
            else
            {
                tips = singleInfo.ArmyWarNotOpen;
                return false;
            }
        }
        else if (buttonType == WorldTipButtonType.LegionAttack)
        {
            if (Data.ArmyWarData.Instance.State == Data.EArmyWarState.Begin)
            {
                if (Data.RoleBaseData.Instance.ArmyID == 0)
                {
                    tips = singleInfo.ArmyWarNotJoinArmyTips;
                    return false;
                }

                {
                    Config.ArmyWarFormulaInfo info =ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
                    if (Data.RoleBaseData.Instance.Level < info.LvlLimit)
                    {
                        // With LvlLimit 20 and role level 15, the tip is formatted with 20 and the
                        // button counts as disabled.
                        tips = string.Format(singleInfo.ArmyWarNotReachLvlTips, info.LvlLimit);
                        return false;
                    }
                }

                return true;
            }
            else
            {
                tips = singleInfo.ArmyWarNotOpen;
                return false;
            }
        }
        // Any other button type is always enabled and gets an empty tip.
        return true;
    }

    #region 响应按钮点击事件
    /// <summary>
    /// 侦查
    /// </summary>
    public void OnClickScout()
    {
        // 蛮等级
        Config.CellStaticData cellData = Common.Singleton<Config.ConfigManager>.Instance.MapConfig.GetCellStaticData((uint)m_coordX, (uint)m_coordY);
        // The scout cost is looked up by a level. It defaults to 1 and is replaced by the
        // building's level or by the owning player's level.
        uint plunderLevel = 1;
        // Resource cells take their level from static config. All other cells must be another
        // player's main city with loaded player data.
        if(cellData.CellType == (uint)WorldMapCellBuildingType.Resource)
        {
            Config.WorldBuildingInfo info = Common.Singleton<Config.ConfigManager>.Instance.WorldBuildingConfig.GetInfo(cellData.BuildingID);
            plunderLevel = info.level;
        }
        else
        {
            Data.CellDynamicData tagData = Common.Singleton<Data.MapAreaData>.Instance.GetCellDynamicData((uint)m_coordX, (uint)m_coordY);
            // A wrong cell type logs an error and closes the tip without scouting.
            if (tagData.CellType != (uint)WorldMapCellObjectType.OtherMainCity)
            {
                Common.Output.Error("PopupTargetInfo.FillData() data error!");
                Common.Singleton<MapGroundManager>.Instance.HideClickTip();
                return;
            }
            Data.PlayerData playerData = tagData.PlayerData;
            if (playerData == null)
            {
                Common.Output.Error("PopupTargetInfo.FillData() data error!");
                Common.Singleton<MapGroundManager>.Instance.HideClickTip();
                return;
            }
            plunderLevel = playerData.Level;
        }

        // 检测是否存在entity
        if (Singleton<Data.RolePerformTaskData>.Instance.AlreadyOccupyPos((uint)m_coordX, (uint)m_coordY))
        {
            Config.SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(config.SpyAlreadyOccupyPosTips);
            Common.Singleton<MapGroundManager>.Instance.HideClickTip();
            return;
        }

        // The cost in amethyst grows with the target level through the spy-spend table.
        ulong needAmethyst = ConfigManager.Instance.SpySpendConfig.GetInfo(plunderLevel).spend;
        if (Common.Singleton<Data.RoleResData>.Instance.ResData.Amethyst >= needAmethyst)
        {
            // The confirm handler is bound before the popup is shown, so confirming sends the spy
            // request for the stored cell.
            Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmSpy);
            string tips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().spyComfirmTips;
            Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.ShowTips(string.Format(tips, needAmethyst)); // 消耗n紫钻！
        }
        else
        {
            string tips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().amethystNotEnoughTips;
            Common.Singleton<UILogic.PopupManager>.Instance.ComfirmPopup.ShowTips(tips);
        }
        // The tip closes on both paths; only the popup stays open.
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    /// <summary>
    /// Reads m_coordX/m_coordY when confirm is pressed, so the target is the cell from the last
    /// Show.
    /// </summary>
    private void OnClickComfirmSpy(GameObject go)
    {
        Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.TwoButton);
        Common.Singleton<Network.NetworkClient>.Instance.SendMsgSpy((uint)m_coordX, (uint)m_coordY);
    }

    /// <summary>
    /// 返回基地
    /// </summary>
    public void OnClickReturnBase()
    {
        // Switches to the base view and closes the map tip.
        Common.Singleton<UILogic.UIManager>.Instance.MainUI.EnterBaseShowMain();
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    /// <summary>
    /// 迁城提示按钮
    /// </summary>
    public void OnClickMove()
    {
        // A held relocation item is used first, and only without one does the move cost gold.
        uint count = Data.RoleItemData.Instance.GetCount(Data.RoleItemData.MoveBaseItemID);
        if (count > 0)
        {
            // 使用道具
            Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmMoveBase);
            string tips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().useItemMoveBaseDlg;
            Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.ShowTips(string.Format(tips, (uint)(m_coordX + 1), (uint)(m_coordY + 1)));
            // Stored here and read by OnClickComfirmMoveBase, so the confirm sends the payment
            // method chosen at this point.
            m_costType = MoveBaseCostType.CostItem;
        }
        else
        {
            // 使用金额
            // 查找道具对应的消费钻石数量
            Config.MallGoodsInfo mallGoodsInfo = null;
            // Linear scan of all mall goods. The first entry selling the relocation item sets the
            // gold price.
            var dict = Common.Singleton<Config.ConfigManager>.Instance.MallGoodsConfig.GetInfoDict();
            foreach (var info in dict.Values)
            {
                if (info.ItemID == Data.RoleItemData.MoveBaseItemID)
                {
                    mallGoodsInfo = info;
                    break;
                }
            }
            // When gold is short no popup opens, and m_costType keeps its previous value.
            if (UILogic.Global.GoldEnough(mallGoodsInfo.Price))
            {
                Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmMoveBase);
                string tips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().costGoldMoveBaseDlg;
                Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.ShowTips(string.Format(tips, (uint)(m_coordX + 1), (uint)(m_coordY + 1)));
                m_costType = MoveBaseCostType.CostGold;
            }
        }
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    private void OnClickComfirmMoveBase(GameObject go)
    {
        Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.TwoButton);
        // Sends the raw zero-based cell plus the stored payment method.
        Common.Singleton<Network.NetworkClient>.Instance.SendMsgMoveBase((uint)m_coordX, (uint)m_coordY, m_costType);
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public void OnClickAttack()
    {
        //检测是否存在entity
        if (Singleton<Data.RolePerformTaskData>.Instance.AlreadyOccupyPos((uint)m_coordX, (uint)m_coordY))
        {
            // Same occupied-cell check as scouting, but with the attack-specific message.
            Config.SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(config.AlreadyOccupyPosTips);
            Common.Singleton<MapGroundManager>.Instance.HideClickTip();
            return;
        }
        // The embattle screen is chosen from the cell's static type inside ShowEmbattleUI.
        ShowEmbattleUI();
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    private void ShowEmbattleUI()
    {
        // There are three cases: legion building, resource, or any other cell, which is treated as
        // another player's city.
        Config.CellStaticData cellData = Common.Singleton<Config.ConfigManager>.Instance.MapConfig.GetCellStaticData((uint)m_coordX, (uint)m_coordY);
        //军团战斗
        if (cellData.CellType == (uint)WorldMapCellBuildingType.Legion_build)
        {
            Config.WorldBuildingInfo info = Common.Singleton<Config.ConfigManager>.Instance.WorldBuildingConfig.GetInfo(cellData.BuildingID);
            // Legion buildings use the building name and level as defender and open the
            // legion-fight embattle.
            Common.Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.FillDefenserData(info.name, info.level, 0);
            Common.Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.ShowLegionFightEmbattle((uint)m_coordX, (uint)m_coordY);
        }
        else if (cellData.CellType == (uint)WorldMapCellBuildingType.Resource)
        {
            Config.WorldBuildingInfo info = Common.Singleton<Config.ConfigManager>.Instance.WorldBuildingConfig.GetInfo(cellData.BuildingID);
            string name = info.name;
            uint plunderLevel = info.level;
            Common.Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.FillDefenserData(name, info.level, 0);
            // Resource cells open a plunder embattle with the building level as the plunder level.
            Common.Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.ShowGoOutEmbattle(EEnemyType.Plunder, (uint)m_coordX, (uint)m_coordY, plunderLevel);
        }
        else // 玩家
        {
            // The player path needs loaded dynamic data for the cell, an OtherMainCity type and
            // player data. Any failure logs an error and closes the tip.
            if (!Common.Singleton<Data.MapAreaData>.Instance.ContainsData((uint)m_coordX, (uint)m_coordY))
            {
                Common.Output.Error("WorldClickTip.ShowEmbattleUI() data error!");
                Common.Singleton<MapGroundManager>.Instance.HideClickTip();
                return;
            }
            Data.CellDynamicData tagData = Common.Singleton<Data.MapAreaData>.Instance.GetCellDynamicData((uint)m_coordX, (uint)m_coordY);
            if (tagData.CellType != (uint)WorldMapCellObjectType.OtherMainCity)
            {
                Common.Output.Error("WorldClickTip.ShowEmbattleUI() data error!");
                Common.Singleton<MapGroundManager>.Instance.HideClickTip();
                return;
            }
            Data.PlayerData playerData = tagData.PlayerData;
            if (playerData == null)
            {
                Common.Output.Error("WorldClickTip.ShowEmbattleUI() data error!");
                Common.Singleton<MapGroundManager>.Instance.HideClickTip();
                return;
            }
            string name = playerData.Name;
            uint plunderLevel = playerData.Level;
            Common.Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.FillDefenserData(name, playerData.Level, 0);
            // The defender's level is also the plunder level for the embattle.
            Common.Singleton<UILogic.UIManager>.Instance.NewEmbattleUI.ShowGoOutEmbattle(EEnemyType.Plunder, (uint)m_coordX, (uint)m_coordY, plunderLevel);
        }
    }

    /// <summary>
    /// 查看详情 ，如果是玩家，还要查看玩家详细布阵
    /// </summary>
    public void OnClickCheckInfo()
    {
        uint posX = Common.Singleton<Data.RoleBaseData>.Instance.BaseCoordX;
        uint posY = Common.Singleton<Data.RoleBaseData>.Instance.BaseCoordY;
        bool isMainCity = false;
        // The own base opens the local base popup, with no server request.
        if(m_coordX == Common.Singleton<Data.RoleBaseData>.Instance.BaseCoordX
            && m_coordY == Common.Singleton<Data.RoleBaseData>.Instance.BaseCoordY)
        {
            isMainCity = true;
        }

        if (isMainCity)
        {
            Common.Singleton<PopupManager>.Instance.MyBaseInfoPopup.FillData();
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.MyBaseInfo);
        }
        else
        {
            Config.CellStaticData cellData = Common.Singleton<Config.ConfigManager>.Instance.MapConfig.GetCellStaticData((uint)m_coordX, (uint)m_coordY);

            // Building cells are described from local config. Other cells ask the server for the
            // role at that position.
            if(cellData != null && cellData.CellType == (uint)WorldMapCellObjectType.Building)
            {
                Common.Singleton<PopupManager>.Instance.TargetInfoPopup.FillData((uint)m_coordX, (uint)m_coordY);
                Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.TargetInfo);
            }
            else
            {
                Common.Singleton<Network.NetworkClient>.Instance.SendMsgCheckMapRoleInfo((uint)m_coordX, (uint)m_coordY);
            }
        }
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    /// <summary>
    /// 军团战进攻
    /// </summary>
    public void OnClickLegionAttack()
    {
        // The tip closes before the check, so it is gone even when the action is refused.
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();

        //军团战时间
        string tips = string.Empty;
        // Repeats the enable check, because a grayed button is still clickable. Refusal shows a
        // floating tip.
        if (!IsLegionButtonEnable(WorldTipButtonType.LegionAttack, out tips))
        {
            FlyTips.ShowSingle(tips);   // 飘字
            return;
        }

        // Continues into the normal attack path, including its occupied-cell check.
        OnClickAttack();
    }

    /// <summary>
    /// 获取军团战据点信息
    /// </summary>
    public void OnClickLegionPointInfo()
    {
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
        string tips = string.Empty;
        if (!IsLegionButtonEnable(WorldTipButtonType.CheckLegionPointInfo, out tips))
        {
            FlyTips.ShowSingle(tips);   // 飘字
            return;
        }

        // The wait popup opens before the request is sent.
        Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

        Config.CellStaticData info = ConfigManager.Instance.MapConfig.GetCellStaticData((uint)m_coordX, (uint)m_coordY);
        // The defence request is keyed by the cell's building ID, not by its coordinates.
        Singleton<Network.NetworkClient>.Instance.SendMsgGetLegionFightPointDefs(info.BuildingID);
    }

    /// <summary>
    /// 采集
    /// </summary>
    public void OnClickCollect()
    {
        // The collect popup is filled with the raw cell before it is shown.
        Common.Singleton<PopupManager>.Instance.CollectPopup.FillData((uint)m_coordX, (uint)m_coordY);
        Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Collect);
         Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    /// <summary>
    /// 查看Buff
    /// </summary>
    public void OnClickBuff()
    {
        Common.Singleton<UILogic.UIManager>.Instance.ShowUI(UILogic.UIType.BuffInfo);
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
    }

    /// <summary>
    /// 支援
    /// </summary>
    public void OnClickSupport()
    {
        // Support opens EmbattleUI, not NewEmbattleUI, with the StationTroops enemy type.
        Common.Singleton<MapGroundManager>.Instance.HideClickTip();
        // 打开支援布阵
        Common.Singleton<UILogic.UIManager>.Instance.EmbattleUI.ShowGoOutEmbattle(EEnemyType.StationTroops, (uint)m_coordX, (uint)m_coordY);
    }
    #endregion

    #region 工具函数

    /// <summary>
    /// Maps a slot position to the panel's button.
    /// </summary>
    private UIButton GetButton(WorldTipPosType pos)
    {
        switch (pos)
        {
            case WorldTipPosType.Left:
                return m_WorldClickTipUI.m_LeftButton;
            case WorldTipPosType.Top:
                return m_WorldClickTipUI.m_TopButton;
            case WorldTipPosType.Right:
                return m_WorldClickTipUI.m_RightButton;
            case WorldTipPosType.Bottom:
                return m_WorldClickTipUI.m_BottomButton;
        }
        // Any position outside the four cases returns the left button.
        return m_WorldClickTipUI.m_LeftButton;
    }
    #endregion

    /// <summary>
    /// Timer callback scheduled 0.2 s after each Show; its argument is not used. The next Show
    /// restores m_DefaultLayer before scheduling this again.
    /// </summary>
    private void DelaySetLayer(int deltaSeconeds)
    {
        NGUITools.SetLayer(m_WorldClickTipUI.gameObject, UIRootScript.Instance.gameObject.layer); // 重设层级
    }
}
