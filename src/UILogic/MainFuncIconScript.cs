/*
 * Drives the row of function icons on the main screen. It wires each icon's click to the screen or
 * popup that icon opens, and it exposes setters that other code calls to show or hide icons, their
 * effect objects and their countdown labels. Every setter that changes whether an icon button is
 * active ends in RefreshIconPos, which lays the active icons out again in up to three rows using
 * sizes from MainUIIconPosConfig. The warning and station-troops icons run their own one-second
 * timers through TimerManager. They read remaining times from the warning popup and from
 * RoleStationTroopsData. Init must run before any click works, because it binds the handlers.
 */
using System.Collections.Generic;
using System;
using Common;
using UnityEngine;
using LuaScript;
using Network;
using Config;
using Data;

namespace UILogic
{
    public class MainFuncIconScript : MonoBehaviour
    {
        /// <summary>
        /// 活动图标按钮
        /// </summary>
        public UIButton ActivityButton;

        /// <summary>
        /// 活动图标动效对象
        /// </summary>
        public GameObject ActivityEffectGO;

        /// <summary>
        /// 签到按钮
        /// </summary>
        public UIButton SignInButton;

        /// <summary>
        /// 签到按钮动效对象
        /// </summary>
        public GameObject SignInEffectGO;

        /// <summary>
        /// 抽奖按钮
        /// </summary>
        public UIButton LotteryButton;

        /// <summary>
        /// 抽奖动效对象
        /// </summary>
        public GameObject LotteryEffectGO;

        /// <summary>
        /// 挑战世界BOSS按钮
        /// </summary>
        public UIButton BossWarButton;

        /// <summary>
        /// 挑战世界BOSS动效对象
        /// </summary>
        public GameObject BossWarEffectGO;

        /// <summary>
        /// 挑战世界BOSS倒计时
        /// </summary>
        public UILabel BossWarTimeLabel;

        /// <summary>
        /// 军团PK按钮
        /// </summary>
        public UIButton GuildWarButton;
        
        /// <summary>
        /// 军团PK动效对象
        /// </summary>
        public GameObject GuildWarEffectGO;

        /// <summary>
        /// 军团PK倒计时Label
        /// </summary>
        public UILabel GuildWarTimeLabel;

        /// <summary>
        /// 首冲大礼按钮
        /// </summary>
        public UIButton FirstRechargeGiftButton;

        /// <summary>
        /// 首冲大礼按钮动效
        /// </summary>
        public GameObject FirstRechargeGiftEffectGO;

        /// <summary>
        /// 加入战队按钮
        /// </summary>
        public UIButton AwardGuldButton;

        /// <summary>
        /// 在线奖励按钮
        /// </summary>
        public UIButton OnlineRewardButton;

        /// <summary>
        /// 在线奖励按钮特效动效
        /// </summary>
        public GameObject OnlineRewardEffectGO;

        /// <summary>
        /// 在线奖励倒计时
        /// </summary>
        public UILabel OnlineRewardTimeLabel;


        /// <summary>
        /// Button that opens the open-server online gift screen through the Lua bridge; the layout
        /// places it in the second icon group.
        /// </summary>
        public UIButton OpenServerOnlineButton;
        /// <summary>
        /// Effect object switched by SetOpenServerOnlineEffectVisible only; it does not affect the
        /// layout.
        /// </summary>
        public GameObject OpenServerOnlineEffectGO;

        /// <summary>
        /// 充值卡按钮
        /// </summary>
        public UIButton RechargeCardButton;

        /// <summary>
        /// 充值卡图片
        /// </summary>
        public UISprite RechargeCardSprite;

        /// <summary>
        /// 充值卡文字图片
        /// </summary>
        public UISprite RechargeCardTextSprite;

        /// <summary>
        /// 充值卡按钮特效动效
        /// </summary>
        public GameObject RechargeCardEffectGO;

        /// <summary>
        /// 军情图标按钮
        /// </summary>
        public UIButton WarningButton;

        /// <summary>
        /// 军情倒计时
        /// </summary>
        public UILabel WarningTimeLabel;

        /// <summary>
        /// 军情数量
        /// </summary>
        public UILabel WarningTipsCountLabel;

        /// <summary>
        /// 驻兵图标按钮
        /// </summary>
        public UIButton StationTroopsButton;

        /// <summary>
        /// 驻兵倒计时
        /// </summary>
        public UILabel StationTroopsTimeLabel;

        /// <summary>
        /// 军情倒计时，单位秒
        /// </summary>
        private long mWarningTime;

        /// <summary>
        /// 记录icon的初始位置
        /// </summary>
        private Vector3 mIconPos = Vector3.zero;

        /// <summary>
        /// 所有显示出来的icon列表
        /// </summary>
        private List<GameObject> mActiveIconGOList = new List<GameObject>();

        /// <summary>
        /// 检查UI元素
        /// </summary>
        private void CheckWidgets( )
        {

        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindingEvent( )
        {
            // Handlers are assigned with =, so calling this again replaces the handler on each
            // object instead of stacking a second one.
            UIEventListenerEx.Get( ActivityButton.gameObject ).onClick = OnClickActivity;
            UIEventListenerEx.Get( SignInButton.gameObject ).onClick = OnClickSignIn;
            UIEventListenerEx.Get( LotteryButton.gameObject ).onClick = OnClickLottery;
            UIEventListenerEx.Get( BossWarButton.gameObject ).onClick = OnClickBossWar;
            UIEventListenerEx.Get( GuildWarButton.gameObject ).onClick = OnClickArmyWar;
            UIEventListenerEx.Get( FirstRechargeGiftButton.gameObject ).onClick = OnClickFirstRechargeGift;
            UIEventListenerEx.Get( AwardGuldButton.gameObject ).onClick = OnClickAwardGuild;
            UIEventListenerEx.Get( OnlineRewardButton.gameObject ).onClick = OnClickOnlineReward;
            UIEventListenerEx.Get(OpenServerOnlineButton.gameObject).onClick = OnClickOpenServerOnline;
            // The recharge card click is bound on RechargeCardSprite's object, not on
            // RechargeCardButton. The layout and RechargeCardEffectVisible also use the sprite's
            // object, so all three stay consistent.
            UIEventListenerEx.Get( RechargeCardSprite.gameObject ).onClick = OnClickOpenRechargeCard;
            UIEventListenerEx.Get( WarningButton.gameObject ).onClick = OnClickWarning;
            UIEventListenerEx.Get( StationTroopsButton.gameObject ).onClick = OnClickStationTroops;
        }

        /// <summary>
        /// 点击活动
        /// </summary>
        /// <param name="go"></param>
        private void OnClickActivity( GameObject go )
        {
            // Goes through ActivityNoticeUI so the notice screen opens directly on its Activity
            // tab.
            UIManager.Instance.ActivityNoticeUI.ShowTab( EActivityNoticeTab.Activity );
        }

        /// <summary>
        /// 点击签到
        /// </summary>
        /// <param name="go"></param>
        private void OnClickSignIn( GameObject go )
        {
            UIManager.Instance.ShowUI( UIType.SignIn );
        }

        /// <summary>
        /// 点击征兵
        /// </summary>
        /// <param name="go"></param>
        private void OnClickLottery( GameObject go )
        {
            UIManager.Instance.ShowUI( UIType.Lottery );
        }

        /// <summary>
        /// 点击挑战世界BOSS
        /// </summary>
        /// <param name="go"></param>
        private void OnClickBossWar( GameObject go )
        {
            UIManager.Instance.ShowUI( UIType.BossWar );
        }

        /// <summary>
        /// 点击军团PK
        /// </summary>
        /// <param name="go"></param>
        private void OnClickArmyWar( GameObject go )
        {
            // Goes through ArmyWarUI so the army war tab is the one selected.
            UIManager.Instance.ArmyWarUI.ShowArmyWarTab();
        }

        /// <summary>
        /// 点击首冲大礼
        /// </summary>
        /// <param name="go"></param>
        private void OnClickFirstRechargeGift( GameObject go )
        {
            UIManager.Instance.ShowUI( UIType.FirstRechargeGift );
        }

        /// <summary>
        /// 点击加入战队
        /// </summary>
        /// <param name="go"></param>
        private void OnClickAwardGuild( GameObject go )
        {
            PopupManager.Instance.ShowPopup( PopupType.JoinGuild );
        }

        /// <summary>
        /// 点击在线奖励
        /// </summary>
        /// <param name="go"></param>
        private void OnClickOnlineReward( GameObject go )
        {
            PopupManager.Instance.ShowPopup( PopupType.OnlineReward );
        }

        private void OnClickOpenServerOnline(GameObject go)
        {
            // This screen is opened through the Lua bridge rather than through UIManager.ShowUI.
            CallLuaMethod.Instance.ShowLuaUI( UIType.OpenServerOnlineGift );
        }

        /// <summary>
        /// 点击军情图标
        /// </summary>
        /// <param name="go"></param>
        private void OnClickWarning( GameObject go )
        {
            PopupManager.Instance.ShowPopup( PopupType.Warning );
        }

        private void OnClickStationTroops( GameObject go )
        {
            PopupManager.Instance.ShowPopup( PopupType.StationTroops );
        }

        public void Init()
        {
            // Handlers are bound first. The calls after it start the activity, sign-in and world
            // boss effects, and the boss countdown, in their hidden state.
            CheckWidgets( );
            BindingEvent( );

            SetActivityEffectVisible( false );
            SetSignInEffectVisible( false );
            SetBossWarEffectVisible( false );
            SetBossWarTimeVisible( false );
        }

        public void SetActivityEffectVisible( bool visible )
        {
            BitUnity.SetActiveSelf( ActivityEffectGO, visible );
        }

        public void SetSignInEffectVisible( bool visible )
        {
            // Sign-in has no effect object in this script; its highlight is forwarded to the
            // activity notice UI under the key 10000.
            UIManager.Instance.ActivityNoticeUI.SetActivityEffect( 10000, visible );
        }

        public void SetLotteryVisible( bool visible )
        {
            BitUnity.SetActiveSelf( LotteryButton.gameObject, visible );
            // Only setters that change a button's visibility trigger a relayout; effect-only
            // setters such as the next one leave positions alone.
            RefreshIconPos( );
        }

        public void SetLotteryEffectVisible( bool visible )
        {
            BitUnity.SetActiveSelf( LotteryEffectGO, visible );
        }

        public void SetFirstRechargeGiftVisible( bool visible )
        {
            BitUnity.SetActiveSelf( FirstRechargeGiftButton.gameObject, visible );
            RefreshIconPos( );
        }

        public void SetFirstRechargeGiftEffectVisible( bool visible )
        {
            BitUnity.SetActiveSelf( FirstRechargeGiftEffectGO, visible );
        }

        /// <summary>
        /// 设置世界BOSS倒计时
        /// </summary>
        /// <param name="visible"></param>
        public void SetBossWarTimeVisible( bool visible )
        {
            BitUnity.SetActiveSelf( BossWarTimeLabel.gameObject, visible );
        }

        /// <summary>
        /// 设置世界BOSS红圈
        /// </summary>
        /// <param name="visible"></param>
        public void SetBossWarEffectVisible( bool visible )
        {
            BitUnity.SetActiveSelf( BossWarEffectGO, visible );
            // Besides its own effect object, the world boss highlight is mirrored into the
            // activity notice UI under the key 1000.
            UIManager.Instance.ActivityNoticeUI.SetActivityEffect( 1000, visible );
        }

        public void SetBossWartCountdown( BossWarState state, long countdownTime )
        {
            // Close shows a white countdown. FightEnd clears and hides the label and turns the
            // effect off. Open and Fight show both the label and the effect with a red countdown.
            // Any other state leaves everything as it was.
            switch ( state )
            {
                case BossWarState.Close:
                   // [ffffff] and [ff0000] are NGUI color tags, so the countdown renders white
                   // here and red in the Open/Fight branch.
                   BossWarTimeLabel.text = "[ffffff]" + Global.ToFormatTime( countdownTime );
                   SetBossWarTimeVisible( true );
                    break;
                case BossWarState.FightEnd:
                    BossWarTimeLabel.text = string.Empty;
                    SetBossWarTimeVisible( false );
                    SetBossWarEffectVisible( false );
                    break;
                case BossWarState.Open:
                case BossWarState.Fight:
                    SetBossWarTimeVisible( true );
                    SetBossWarEffectVisible( true );
                    BossWarTimeLabel.text = "[ff0000]" + Global.ToFormatTime( countdownTime );
                    break;
            }
        }

        /// <summary>
        /// 设置军团PK
        /// </summary>
        /// <param name="state"></param>
        public void SetGuildWarState( EArmyWarState state )
        {
            // Starts from a baseline: button and label shown, effect hidden. Each state then
            // adjusts one element: Begin turns the effect on, End hides the countdown label, Close
            // hides the button, and Open keeps the baseline.
            BitUnity.SetActiveSelf( GuildWarButton.gameObject, true );
            BitUnity.SetActiveSelf( GuildWarTimeLabel.gameObject, true );
            BitUnity.SetActiveSelf( GuildWarEffectGO, false );

            switch ( state )
            {
                case EArmyWarState.Open:
                    break;
                case EArmyWarState.Begin:
                    BitUnity.SetActiveSelf( GuildWarEffectGO, true );
                    break;
                case EArmyWarState.End:
                    BitUnity.SetActiveSelf( GuildWarTimeLabel.gameObject, false );
                    break;
                case EArmyWarState.Close:
                    BitUnity.SetActiveSelf( GuildWarButton.gameObject, false );
                    break;
            }
            // Relayout runs for every state, because Close hides the button and any later state
            // shows it again.
            RefreshIconPos( );
        }

        /// <summary>
        /// 设置军团PK倒计时
        /// </summary>
        /// <param name="countdown"></param>
        public void SetGuildWarCountdown( long countdown )
        {
            GuildWarTimeLabel.text = "[ffffff]" + Global.ToFormatTime( countdown );
        }

        /// <summary>
        /// 设置加入战队按钮
        /// </summary>
        /// <param name="visible"></param>
        public void SetAwardGuildVisible( bool visible )
        {
            BitUnity.SetActiveSelf( AwardGuldButton.gameObject, visible );
            RefreshIconPos( );
        }

        /// <summary>
        /// 设置在线奖励按钮
        /// </summary>
        /// <param name="visible"></param>
        public void SetOnlineRewardVisible( bool visible )
        {
            BitUnity.SetActiveSelf( OnlineRewardButton.gameObject, visible );
            RefreshIconPos( );
        }

        /// <summary>
        /// 设置在线奖励特效
        /// </summary>
        /// <param name="visible"></param>
        public void SetOnlineRewardEffectState( bool visible )
        {
            BitUnity.SetActiveSelf( OnlineRewardEffectGO, visible );
        }

        /// <summary>
        /// 设置在线奖励倒计时
        /// </summary>
        public void RefreshOnlineRewardTime( )
        {
            // The remaining time is owned by the online reward popup, which must keep it current;
            // this method only formats it into the label.
            int countdown = PopupManager.Instance.OnlineRewardPopup.CurCountdown;
            OnlineRewardTimeLabel.text = Global.ToFormatTime( countdown );
        }

        public void SetOpenServerOnlineVisible(bool visible)
        {
            BitUnity.SetActiveSelf( OpenServerOnlineButton.gameObject , visible );
            RefreshIconPos();
        }

        public void SetOpenServerOnlineEffectVisible(bool visible)
        {
            BitUnity.SetActiveSelf( OpenServerOnlineEffectGO , visible );
        }

        /// <summary>
        /// 充值卡特效表现
        /// </summary>
        /// <param name="b"></param>
        /// <param name="type"></param>
        public void RechargeCardEffectVisible( bool b , uint type )
        {
            // Visibility is applied to the sprite's object, which is what the layout collects. The
            // layout is redone before the sprites are swapped.
            BitUnity.SetActiveSelf( RechargeCardSprite.gameObject , b );
            RefreshIconPos( );
            if ( b == true )
            {
                string param = String.Empty;
                string textParam = String.Empty;

                // The type selects a matching pair of icon and text sprite names, and each name is
                // also used to look up its own atlas.
                if ( type == 102 )
                {
                    param = "IconLiveCard";
                    textParam = "TextLifeCard";
                }
                else if ( type == 101 )
                {
                    param = "IconMonCard";
                    textParam = "TextMonthCard";
                }
                else if ( type == 100 )
                {
                    param = "IconWeekCard";
                    textParam = "TextWeekCard";
                }

                RechargeCardTextSprite.atlas = AllAtlas.Instance.GetAtlas( textParam );
                RechargeCardTextSprite.spriteName = textParam;
                RechargeCardSprite.atlas = AllAtlas.Instance.GetAtlas( param );
                RechargeCardSprite.spriteName = param;

                // All three button states use the icon name, so pressing or hovering never swaps
                // the sprite away from the chosen card.
                RechargeCardButton.normalSprite = param;
                RechargeCardButton.pressedSprite = param;
                RechargeCardButton.hoverSprite = param;
            }
        }

        private void OnClickOpenRechargeCard( GameObject go )
        {
            UIManager.Instance.ShowUI( UIType.Recharge );
            // The recharge UI is shown first, and its tab selection is set only afterwards.
            UIManager.Instance.RechargeUI.SetSelectTab( false , true , false );
        }

        /// <summary>
        /// 设置军情图标
        /// </summary>
        /// <param name="visible"></param>
        public void SetWarningVisible( bool visible )
        {
            // Showing the icon also opens the RedWarning popup and the count label; hiding the
            // icon closes both.
            BitUnity.SetActiveSelf( WarningButton.gameObject, visible );
            if ( visible )
            {
                PopupManager.Instance.ShowPopup( PopupType.RedWarning );
                SetWarningTipsVisible( true );
            }
            else
            {
                PopupManager.Instance.HidePopup( PopupType.RedWarning );
                SetWarningTipsVisible( false );
            }
            RefreshIconPos( );
        }

        /// <summary>
        /// 军情图标按钮的个数更新了
        /// </summary>
        /// <param name="visible"></param>
        public void SetWarningTipsVisible( bool visible )
        {
            // The count is read from WarningPopup on every call, so the label reflects that
            // popup's list at this moment. The label is skipped when it is not assigned.
            int count = PopupManager.Instance.WarningPopup.GetWarningListCount( );
            if ( WarningTipsCountLabel != null )
            {
                WarningTipsCountLabel.text = count.ToString( );
                BitUnity.SetActiveSelf( WarningTipsCountLabel.gameObject, visible );
            }
        }


        public void CloseWarningTips( )
        {
            PopupManager.Instance.HidePopup( PopupType.RedWarning );
            // Unlike SetWarningVisible, this deactivates the button directly without calling
            // RefreshIconPos, so the other icons keep their current positions.
            WarningButton.gameObject.SetActive( false );
        }

        public void RecalculateMinWarningTime( )
        {
            // Only the stored time is replaced; the label shows the new value at the next
            // WarningCountdown tick.
            mWarningTime = PopupManager.Instance.WarningPopup.GetMinReachTime( );
        }

        public void SetWarningInfo( )
        {
            // A positive minimum reach time shows the icon and starts a one-second repeating
            // timer. Zero or less goes to StopWarning, which kills the timer and hides the icon.
            mWarningTime = PopupManager.Instance.WarningPopup.GetMinReachTime( );
            if ( mWarningTime > 0 )
            {
                SetWarningVisible( true );
                TimerManager.Instance.CreateTimer( WarningCountdown, 0f, 1f );
            }
            else
            {
                StopWarning( );
            }
        }

        /// <summary>
        /// 停止军情倒计时，并隐藏图标
        /// </summary>
        private void StopWarning( )
        {
            // The timer is identified by the same method reference that was passed to CreateTimer.
            TimerManager.Instance.KillTimer( WarningCountdown );
            SetWarningVisible( false );
        }

        /// <summary>
        /// 设置军情倒计时
        /// </summary>
        /// <param name="deltaSeconds"></param>
        private void WarningCountdown( int deltaSeconds )
        {
            // Counts down by the elapsed seconds and clamps at zero, so the label never shows a
            // negative time. Example: 2 s left and a tick of 3 gives -1, which is clamped to 0.
            mWarningTime -= deltaSeconds;
            if ( mWarningTime < 0 )
            {
                mWarningTime = 0;
            }
            WarningTimeLabel.text = Global.ToFormatTime( mWarningTime );
            if ( mWarningTime <= 0 )
            {
                // At zero, the next warning's time is fetched. A result of -1 or less stops the
                // timer and hides the icon. A result of exactly 0 keeps the timer running, so the
                // popup is queried again on the next tick.
                mWarningTime = PopupManager.Instance.WarningPopup.GetMinReachTime( );
                if ( -1 >= mWarningTime )
                {
                    StopWarning( );
                    return;
                }
            }
        }

        /// <summary>
        /// 设置驻兵图标
        /// </summary>
        public void SetStationTroopsInfo( )
        {
            // The countdown keeps no time of its own: each tick reads the remaining time fresh
            // from RoleStationTroopsData.
            TimerManager.Instance.CreateTimer( StationTroopsCountdown, 0f, 1f );
            
            SetStationTroopsVisible( true );
        }

        public void SetStationTroopsVisible( bool visible )
        {
            BitUnity.SetActiveSelf( StationTroopsButton.gameObject, visible );
            BitUnity.SetActiveSelf( StationTroopsTimeLabel.gameObject, visible );
            RefreshIconPos( );
        }

        /// <summary>
        /// 设置驻兵倒计时
        /// </summary>
        /// <param name="deltaSeconds"></param>
        private void StationTroopsCountdown( int deltaSeconds )
        {
            // When the time from the data class is zero or below, the timer is killed and only the
            // label is hidden; the button stays visible.
            long minTime = Data.RoleStationTroopsData.Instance.GetMinReachTime( );
            if ( minTime > 0 )
            {
                StationTroopsTimeLabel.text = Global.ToFormatTime( minTime );
                BitUnity.SetActiveSelf( StationTroopsTimeLabel.gameObject, true );
            }
            else
            {
                TimerManager.Instance.KillTimer( StationTroopsCountdown );
                BitUnity.SetActiveSelf( StationTroopsTimeLabel.gameObject, false );
            }
        }

        /// <summary>
        /// 重新调整icon的位置
        /// </summary>
        private void RefreshIconPos( )
        {
            // The list is rebuilt from scratch, and the three groups must run in this order. Each
            // group's indices continue where the previous group stopped, and the second group
            // relies on the row y that the first group left in mIconPos.
            mActiveIconGOList.Clear( );
            SetFirstLineIconPos( );
            SetSecondLineIconPos( );
            SetThreeLineIconPos( );
        }

        /// <summary>
        /// 如果显示，就把iconGO添加到mActiveIconGOList中
        /// </summary>
        /// <param name="iconGO"></param>
        private void AddActiveGOToList( GameObject iconGO )
        {
            // Only active icons enter the list, so hidden icons take no slot and the remaining
            // icons close up.
            if ( BitUnity.GetActiveSelf( iconGO ) )
            {
                mActiveIconGOList.Add( iconGO );
            }
        }

        private void SetFirstLineIconPos( )
        {
            AddActiveGOToList( ActivityButton.gameObject );
            AddActiveGOToList( SignInButton.gameObject );
            AddActiveGOToList( LotteryButton.gameObject );
            AddActiveGOToList( BossWarButton.gameObject );
            AddActiveGOToList( GuildWarButton.gameObject );
            AddActiveGOToList( FirstRechargeGiftButton.gameObject );

            // Every first-group icon sits at y = IconSize, with x decreasing by IconSize from
            // FirstIconPosX. This group never wraps, however many icons are active. Example with
            // FirstIconPosX 0 and IconSize 80: three icons land at x 0, -80 and -160.
            MainUIIconPosInfo info = ConfigManager.Instance.MainUIIconPosConfig.GetInfo( );
            mIconPos.y = info.IconSize; //第一排y坐标固定不变
            mIconPos.z = 0;
            for ( int i = 0; i < mActiveIconGOList.Count; i++ )
            {
                mIconPos.x = info.FirstIconPosX - info.IconSize * i;
                mActiveIconGOList[i].transform.localPosition = mIconPos;
            }
        }

        /// <summary>
        /// 设置第二排的icon位置,先检查前面的显示数量，第二排连续放置，如果超过两排并且一排最大数量，第三排换行
        /// </summary>
        private void SetSecondLineIconPos( )
        {
            int preActiveIconCount = mActiveIconGOList.Count;  //一排icon显示的数量
            AddActiveGOToList( AwardGuldButton.gameObject );
            AddActiveGOToList( OnlineRewardButton.gameObject );
            AddActiveGOToList( OpenServerOnlineButton.gameObject );
            AddActiveGOToList( RechargeCardSprite.gameObject );

            //icon显示的数量会超过一排的时候，多余的icon移动到第二排
            MainUIIconPosInfo info = ConfigManager.Instance.MainUIIconPosConfig.GetInfo( );
            mIconPos.z = 0;
            int secLineCount = 0;
            // Index i continues from the first group. These icons therefore fill the first row up
            // to SingleLineIconCount, keeping the y the first group left in mIconPos, and only
            // then wrap to y 0 with x restarting at FirstIconPosX. Example with
            // SingleLineIconCount 5, IconSize 80, FirstIconPosX 0 and three first-group icons: i 3
            // and 4 go to x -240 and -320 at y 80, then i 5 and 6 go to x 0 and -80 at y 0.
            for ( int i = preActiveIconCount; i < mActiveIconGOList.Count; i++ )
            {
                if ( i < info.SingleLineIconCount )
                {
                    mIconPos.x = info.FirstIconPosX - info.IconSize * i;
                }
                else
                {
                    mIconPos.x = info.FirstIconPosX - info.IconSize * secLineCount;
                    mIconPos.y = 0;
                    secLineCount++;
                }
                mActiveIconGOList[i].transform.localPosition = mIconPos;
            }
        }

        /// <summary>
        /// 设置第三排排的icon位置,先检查前面的显示数量，第三排连续放置，如果超过两排并且一排最大数量，第三排换行
        /// </summary>
        private void SetThreeLineIconPos( )
        {
            int preActiveIconCount = mActiveIconGOList.Count;  //之前的所有icon显示的数量
            MainUIIconPosInfo info = ConfigManager.Instance.MainUIIconPosConfig.GetInfo( );
            // Decided before the warning and troop icons are added. If all earlier icons fit in
            // one row, these icons take the row at y 0; otherwise they go to a third row at y
            // -IconSize. In both cases x restarts at FirstIconPosX. Example: 7 earlier icons with
            // SingleLineIconCount 5 and IconSize 80 puts them at y -80.
            bool isSingleLine = preActiveIconCount <= info.SingleLineIconCount;
            AddActiveGOToList( WarningButton.gameObject );
            AddActiveGOToList( StationTroopsButton.gameObject ); 
            //icon显示的数量会超过一排的时候，多余的icon移动到第二排
            mIconPos.z = 0;
            int secLineCount = 0;
            for ( int i = preActiveIconCount; i < mActiveIconGOList.Count; i++ )
            {
                mIconPos.x = info.FirstIconPosX - info.IconSize * secLineCount;
                if ( isSingleLine )
                {
                    mIconPos.y = 0;
                }
                else
                {
                    mIconPos.y = -info.IconSize;
                }
                mActiveIconGOList[i].transform.localPosition = mIconPos;
                secLineCount++;
            }
        }


    }
}
