/*
 * Represents one chapter reward box on a star progress bar. FillBoxInfo stores the stage id and
 * reward index, and it derives the box state from the player's stars and a bit mask of claimed
 * rewards. It then picks the matching sprite and places the box along the bar. OnClickBox either
 * sends a reward request or previews the box's contents, and it does nothing for a box that has
 * already been claimed.
 */
using System.Collections.Generic;
using System;
using Common;
using UnityEngine;
using Network;
using MobileCombat.msg;
using Config;
using Data;

namespace UILogic
{
    public class MinPointsBoxScript : MonoBehaviour
    {
        /// <summary>
        /// Required star count that maps to the bar's center. The bar therefore spans 0 to 48 stars
        /// across twice the parent half-width.
        /// </summary>
        private const uint cSumStarHalf = 24;

        /// <summary>
        /// 关卡宝箱
        /// </summary>
        public UISprite BoxSprite;

        /// <summary>
        /// 关卡宝箱描边
        /// </summary>
        public GameObject BoxOutlineGO;

        /// <summary>
        /// 需要星数的Label
        /// </summary>
        public UILabel ReqStarLabel;

        /// <summary>
        /// 小关卡ID
        /// </summary>
        private uint mPointsID;

        /// <summary>
        /// 宝箱奖励索引
        /// </summary>
        private uint mRewardIndex;

        /// <summary>
        /// Both flags are written only by FillBoxInfo. Before it runs, both are false, so a click
        /// would take the preview path.
        /// </summary>
        private bool mCanAward;
        private bool mAlreadyAward;

        void Start()
        {
            UIEventListenerEx.Get( BoxSprite.gameObject ).onClick = OnClickBox;
        }

        private void OnClickBox( GameObject go )
        {
            uint curStar = RoleCheckpointData.Instance.GetPointsOwnStar( mPointsID );
            if ( mCanAward )
            {
                PopupManager.Instance.ShowPopup( PopupType.Wait );
                // Claimable case: the request carries the stage id and reward index stored by
                // FillBoxInfo.
                NetworkClient.Instance.SendMsgGetChapterReward( mPointsID , mRewardIndex );
            }
            else if ( !mAlreadyAward )
            {
                Config.MinPointsRewardInfo rewardinfo = GetRewardInfo( );
                if ( rewardinfo != null )
                {
                    // The shared Global.CommonGoodsList is cleared and refilled in a fixed order:
                    // exp, prestige and gold, then items and tanks parsed from config strings
                    // split on '*' and ';'. No popup appears if every part is empty.
                    Global.CommonGoodsList.Clear( );
                    if ( rewardinfo.Exp > 0 )
                    {
                        RewardGoodsInfo expInfo = Global.GetExpInfo( rewardinfo.Exp );
                        Global.CommonGoodsList.Add( expInfo );
                    }

                    if ( rewardinfo.Prestige > 0 )
                    {
                        RewardGoodsInfo prestigeInfo = Global.GetPrestigeInfo( rewardinfo.Prestige );
                        Global.CommonGoodsList.Add( prestigeInfo );
                    }

                    if ( rewardinfo.Gold > 0 )
                    {
                        RewardGoodsInfo goldInfo = Global.GetGoldInfo( rewardinfo.Gold );
                        Global.CommonGoodsList.Add( goldInfo );
                    }

                    List<RewardGoodsInfo> propList = Global.GetPropList( rewardinfo.Items , '*' , ';' );
                    if ( propList != null )
                    {
                        foreach ( RewardGoodsInfo prop in propList )
                        {
                            Global.CommonGoodsList.Add( prop );
                        }
                    }

                    List<RewardGoodsInfo> tankList = Global.GetTankList( rewardinfo.Tanks , '*' , ';' );
                    if ( tankList != null )
                    {
                        foreach ( RewardGoodsInfo tank in tankList )
                        {
                            Global.CommonGoodsList.Add( tank );
                        }
                    }


                    if ( Global.CommonGoodsList.Count > 0 )
                    {
                        PopupManager.Instance.CommonGoodsPopup.ShowCommonGoods( Global.CommonGoodsList );
                    }
                }
            }
        }

        private Config.MinPointsRewardInfo GetRewardInfo( )
        {
            // Linear scan that returns the first config entry whose ChapterID equals the stored
            // stage id and whose RewardIndex matches; it returns null when no entry does.
            List<MinPointsRewardInfo> mprList = ConfigManager.Instance.MinPointsRewardConfig.GetInfoList( );
            foreach ( MinPointsRewardInfo info in mprList )
            {
                if ( mPointsID == info.ChapterID
                    && mRewardIndex == info.RewardIndex )
                {
                    return info;
                }
            }
            return null;
        }

        private void SetBoxPos( int parentHalfWidth , uint reqStar )
        {
            Vector3 pos = Vector3.zero;
            // Keeps the box's existing vertical position; only x is computed.
            pos.y = BoxSprite.transform.localPosition.y;
            if ( reqStar == cSumStarHalf )
            {
                pos.x = 0;
            }
            else if ( reqStar < cSumStarHalf )
            {
                // This branch measures the distance below the half scale. For example, 12 stars
                // with half-width 200 gives -(12/24)*200 = -100.
                pos.x = -( System.Convert.ToSingle( cSumStarHalf - reqStar ) / 24 ) * parentHalfWidth;
            }
            else
            {
                // Above the half mark the box moves right. Example: 36 stars with half-width 200
                // gives (12/24)*200 = 100, and 48 stars reaches the edge at 200.
                pos.x = ( System.Convert.ToSingle( reqStar - cSumStarHalf ) / 24 ) * parentHalfWidth;
            }
            BoxSprite.transform.localPosition = pos;
        }

        public void FillBoxInfo( uint pointsID , int rewardIndex , uint reqStar , uint awardState , int parentHalfWidth )
        {
            this.mPointsID = pointsID;
            this.mRewardIndex = (uint)rewardIndex;
            ReqStarLabel.text = reqStar.ToString( );

            // The claimed bit is only checked once the player has enough stars. Below the
            // requirement, the box shows as not claimable whatever awardState holds.
            uint curStar = RoleCheckpointData.Instance.GetPointsOwnStar( mPointsID );
            IconInfo info = ConfigManager.Instance.IconConfig.GetInfo( );

            if ( curStar < reqStar )  // 当前的star小于所需星级
            {
                mCanAward = false;
                mAlreadyAward = false;

                BoxSprite.atlas = AllAtlas.Instance.GetAtlas( info.BoxCantAward );
                BoxSprite.spriteName = info.BoxCantAward;
            }
            else
            {
                // Bit number rewardIndex of awardState marks a claimed box. Example: index 2 gives
                // mask 4, and awardState 5 (binary 101) has that bit set, so the box counts as
                // claimed.
                int mask = 1 << ( rewardIndex );
                mAlreadyAward = ( (int)awardState & mask ) == mask;
                // 已经领取
                if ( mAlreadyAward )
                {
                    mCanAward = false;
                    BoxSprite.atlas = AllAtlas.Instance.GetAtlas( info.BoxAlreadyAward );
                    BoxSprite.spriteName = info.BoxAlreadyAward;
                }
                else
                {
                    mCanAward = true;
                    BoxSprite.atlas = AllAtlas.Instance.GetAtlas( info.BoxCanAward );
                    BoxSprite.spriteName = info.BoxCanAward;
                }
            }
            SetBoxPos( parentHalfWidth , reqStar );
        }

    }
}
