/*
 * Shows one guild's details and lets a player without a guild apply to it or withdraw an
 * application. ShowGuildInfo fills the labels, keeps the guild ID and name for later and picks the
 * visible button. The button handlers show the wait popup and send the request, and ApplyBack or
 * CancelApplySuccess close the wait popup and this one and show the outcome. Those result tips use
 * the name stored by ShowGuildInfo, so it must run before either result handler.
 */
using UnityEngine;
using Common;
using Config;
using Data;
using Network;

namespace UILogic
{
#region  --军团查看界面类
    public class PopupCheckGuild : PopupBase
    {
        #region
        public UIButton mCloseButton;   //关闭按钮

        //军团信息
        public UILabel  mGuildNameLabel;    //军团名称
        public UILabel  mDoyenNameLabel;    //团长名称
        public UILabel  mGuildRankingLabel; //军团排行
        public UILabel  mGuildLvlLabel;     //军团等级
        public UILabel  mGuildPeoplesLabel; //军团人数
        public UILabel  mJoinTypeLabel;     //加入类型
        public UILabel  mJoinConditionLabel;//加入条件

        public UIButton mApplyJoinButton;   //申请加入按钮
        public UIButton mCancelApplyButton; //取消加入按钮

        public UILabel  mManifestoLabel;    //军团宣言

        /// <summary>
        /// Set by ShowGuildInfo and sent with both the join request and the cancel request.
        /// </summary>
        private ulong mGuildID;                     //军团ID
        private string mGuildName = string.Empty;   //军团名字

        #endregion

        #region  --基本方法

        //父类方法重载
        public override void CheckWidgets()
        {

        }

        //父类方法重载
        public override void Init()
        {

        }

        //父类方法重载
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mApplyJoinButton.gameObject).onClick = OnClickApplyJoin;
            UIEventListenerEx.Get(mCancelApplyButton.gameObject).onClick = OnClickCancelApply;
        }

        //父类方法重载
        public override void Reset()
        {
        }

        //父类方法重载
        public override void RegisterEvent()
        {

        }
        #endregion

        //关闭按钮回调
        void OnClickClose(GameObject go)
        {
            this.Hide();
        }

        //申请加入按钮回调
        void OnClickApplyJoin(GameObject go)
        {
            // The wait popup stays up until ApplyBack closes it.
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgJoinLegion(mGuildID);
        }

        //取消申请加入按钮回调
        void OnClickCancelApply(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            // The wait popup stays up until CancelApplySuccess closes it.
            NetworkClient.Instance.SendMsgCancelJoinLegion(mGuildID);
        }

        //设置申请取消按钮的状态
        void SetFeatureButtonVisible(bool applyJoin, bool cancelApply)
        {
            mApplyJoinButton.gameObject.SetActive(applyJoin);
            mCancelApplyButton.gameObject.SetActive(cancelApply);
        }

        //设置按钮状态
        void SetButtonState()
        {
            //第一步 检查玩家是否已经加入了军团
            if (RoleBaseData.Instance.AlreadyJoinGuild)
            {
                // A player already in a guild sees neither button. Otherwise the cancel button
                // appears only when an application to this guild is on record, and the apply
                // button appears in every other case.
                SetFeatureButtonVisible(false, false);
            }
            else    //继续检查玩家是否已经申请了该军团
            {
                if (RoleApplyGuildData.Instance.IsApplyJoinGuild(mGuildID))
                {
                    SetFeatureButtonVisible(false, true);
                }
                else
                {
                    SetFeatureButtonVisible(true, false);
                }
            }
        }

        /// <summary>
        /// 显示军团信息
        /// </summary>
        public void ShowGuildInfo(GuildBaseData info)
        {
            //关闭菊花
            PopupManager.Instance.HidePopup(PopupType.Wait);

            mGuildID = info.GuildID;
            mGuildName = info.GuildName;

            DictConfig<uint, LegionLevelInfo> legionLevelConfig = ConfigManager.Instance.LegionLevelConfig;
            //显示军团信息
            mGuildNameLabel.text = info.GuildName;                          //军团名字
            mDoyenNameLabel.text = info.DoyenName;                          //团长名字
            mGuildRankingLabel.text = info.Ranking.ToString();              //军团排行
            mGuildLvlLabel.text = info.GuildLvl.ToString();                 //军团等级
            {
                // 军团的人数上限
                uint maxMemberCount = legionLevelConfig.GetInfo(info.GuildLvl).MemCount;
                // Shows current members over the cap for the guild's level. For example, 12
                // members at a level whose config allows 30 gives "12/30".
                mGuildPeoplesLabel.text = info.MemberCount + "/" + maxMemberCount;
            }//军团人数
            mJoinTypeLabel.text = Global.GetGuildJoinType(info.JoinType);   //加入类型
            mJoinConditionLabel.text = Global.GetGuildJoinCondition(info.ReqLvl, info.ReqPower);   //加入条件
            mManifestoLabel.text = info.Manifesto;                          //军团宣言
            SetButtonState();

            // The popup is shown only after every label and button has been set.
            PopupManager.Instance.ShowPopup(PopupType.CheckGuild);
        }

        /// <summary>
        /// 成功申请到一个军团
        /// </summary>
        public void ApplyBack(uint code, ulong guildID)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            Hide();

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            // Code 0 means the player joined at once, so the main UI opens. Any other code means
            // the application awaits approval, and a tip names the guild using the name kept by
            // ShowGuildInfo rather than the guildID argument.
            if (code == 0) //申请成功 且 加入军团成功
            {
                UIManager.Instance.ShowUI(UIType.Main);
                return;
            }
            else //申请成功，需要批准
            {
                string strTip = string.Format(info.ApplyWaitTips, mGuildName);

                FlyTips.ShowSingle(strTip);
            }
        }

        /// <summary>
        /// 成功取消申请
        /// </summary>
        public void CancelApplySuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            // After hiding, the application for mGuildID is removed from the role's apply data,
            // and the guild creation UI updates that guild's entry before the tip appears.
            Hide();

            //依据guildID 删除DataCache中的数据
            RoleApplyGuildData.Instance.RemoveApplyData(mGuildID);

            //找到该guildID 对应的prefab, 更新状态，改变按钮状态
            UIManager.Instance.CreateGuildUI.SetCancelApplyState(mGuildID);

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            string strTip = string.Format(info.CancelApplyTips, mGuildName);

            // The tip names the guild from the name stored by ShowGuildInfo.
            FlyTips.ShowSingle(strTip);
        }
    }
#endregion
}
