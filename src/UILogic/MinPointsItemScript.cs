/*
 * Displays one stage node on a chapter map: its icon, its name, its lock state and up to three
 * earned stars. FillData stores the ids and the star count, then applies stars, lock and icon in
 * that order. FillLockData instead resets the node to a locked, starless state before setting its
 * icon. Locking swaps each sprite to a gray atlas chosen by its current sprite name and disables
 * the collider so the node stops receiving clicks.
 */
using System;
using Config;
using UnityEngine;

namespace UILogic
{
    public class MinPointsItemScript : UIItemBase
    {
        /// <summary>
        /// 星级个数
        /// </summary>
        private const int cStarCount = 3;

        /// <summary>
        /// 小关卡图标的碰撞脚本
        /// </summary>
        public BoxCollider PointsBoxCollider;

        /// <summary>
        /// 小关卡图标
        /// </summary>
        public UISprite PointsSprite;

        /// <summary>
        /// 小关卡底图
        /// </summary>
        public UISprite PointsGroundSprite;

        /// <summary>
        /// 小关卡名字
        /// </summary>
        public UILabel NameLabel;

        /// <summary>
        /// 锁图标
        /// </summary>
        public UISprite LockSprite;

        /// <summary>
        /// 当前小关卡跳动
        /// </summary>
        public UISprite CurPointsTweenSprite;

        /// <summary>
        /// 小boss名字
        /// </summary>
        public UISprite BossSprite;

        /// <summary>
        /// 小关卡特效
        /// </summary>
        public UISprite FireSprite;

        /// <summary>
        /// 星星控件
        /// </summary>
        public UIToggle[] StarToggleArray;

        /// <summary>
        /// 小关卡索引，从1开始
        /// </summary>
        private int mIndex;

        /// <summary>
        /// 小关卡ID
        /// </summary>
        private uint mMinPointsID;

        /// <summary>
        /// 获得星级个数
        /// </summary>
        private uint mStarCount;

        /// <summary>
        /// 是否锁着
        /// </summary>
        private bool mIsLock = true;

        /// <summary>
        /// 小关卡索引
        /// </summary>
        public int Index
        {
            get { return this.mIndex; }
            set { this.mIndex = value; }
        }

        public bool IsLock
        {
            get { return this.mIsLock; }
        }

        public UInt32 MinPointsID
        {
            get { return this.mMinPointsID; }
        }

        public UInt32 StarCount
        {
            get { return this.mStarCount; }
        }

        #region UIItemBase override

        public override void CheckWidgets( )
        {
            foreach ( UIToggle star in StarToggleArray )
            {
            }
        }

        public override void Init( )
        {
            // The selection marker starts hidden; SetSelectedState shows it when the node is
            // selected.
            CurPointsTweenSprite.gameObject.SetActive( false );
        }

        public override void BindingEvent( )
        {

        }

        public override void Reset( )
        {
            // mStarCount must be cleared first. SetStarCount never shows fewer stars than
            // mStarCount, so the later SetStarCount(0) only empties the stars once mStarCount is
            // zero.
            this.mMinPointsID = 0;
            this.mStarCount = 0;
            this.SetSelectedState( false );
            this.SetPointsIsLock( true );
            this.SetStarCount( 0 );
        }

        #endregion

        /// <summary>
        /// 设置已选中状态，会出现选中脚步
        /// </summary>
        /// <param name="isSelected"></param>
        public void SetSelectedState( bool isSelected )
        {
            CurPointsTweenSprite.gameObject.SetActive( isSelected );
        }

        /// <summary>
        /// 设置小关卡是否上锁
        /// </summary>
        /// <param name="isLock"></param>
        public void SetPointsIsLock( bool isLock )
        {
            mIsLock = isLock;
            LockSprite.gameObject.SetActive( mIsLock );
            //开启关闭碰撞脚本
            PointsBoxCollider.enabled = !mIsLock;

            // Atlases are looked up by each sprite's current spriteName, so the sprite names must
            // already be set for the matching gray or normal atlas to load.
            if ( mIsLock )
            {
                PointsSprite.atlas = AllAtlas.Instance.GetGrayAtlas( PointsSprite.spriteName );
                PointsGroundSprite.atlas = AllAtlas.Instance.GetGrayAtlas( PointsGroundSprite.spriteName );
                BossSprite.atlas = AllAtlas.Instance.GetGrayAtlas( BossSprite.spriteName );
                FireSprite.atlas = AllAtlas.Instance.GetGrayAtlas( FireSprite.spriteName );
            }
            else
            {
                PointsSprite.atlas = AllAtlas.Instance.GetAtlas( PointsSprite.spriteName );
                PointsGroundSprite.atlas = AllAtlas.Instance.GetAtlas( PointsGroundSprite.spriteName );
                BossSprite.atlas = AllAtlas.Instance.GetAtlas( BossSprite.spriteName );
                FireSprite.atlas = AllAtlas.Instance.GetAtlas( FireSprite.spriteName );
            }
        }

        /// <summary>
        /// 设置获得星级个数
        /// </summary>
        /// <param name="starCount">评价等级</param>
        public void SetStarCount( UInt32 starCount )
        {
            // A count above the number of star toggles is logged and ignored, leaving the current
            // display untouched.
            if ( ( starCount < 0 ) || ( starCount > StarToggleArray.Length ) )
            {
                Common.Output.Error( string.Format( "MinPointsItemScript.SetAssessStar(), starCount={0} is error" , starCount ) );
                return;
            }
            // All cStarCount toggles are cleared before the earned ones are switched on.
            for ( int i = 0 ; i < cStarCount ; i++ )
            {
                StarToggleArray[i].value = false;
            }
            //当前最小关卡星级大于此次请求星级的时候赋值当前星级
            if ( starCount <= mStarCount )
            {
                starCount = mStarCount;
            }

            // Example: with mStarCount 2, SetStarCount(1) still lights two stars, while
            // SetStarCount(3) lights three.
            for ( uint i = 0 ; i < starCount ; i++ )
            {
                StarToggleArray[i].value = true;
            }
        }

        /// <summary>
        /// 设置小关卡自身信息
        /// </summary>
        /// <param name="pointsID">关卡ID</param>
        private void SetMinPointsInfo( UInt32 pointsID )
        {
            // The config lookup uses the stored mMinPointsID, not the pointsID parameter, so
            // mMinPointsID must be set first, as both FillData and FillLockData do.
            MinPointsInfo minPointsInfo = Common.Singleton<ConfigManager>.Instance.MinPointsConfig.GetInfo( mMinPointsID );
            // 显示小关卡角色
            PointsSprite.atlas = AllAtlas.Instance.GetAtlas( minPointsInfo.Icon );
            PointsSprite.spriteName = minPointsInfo.Icon;
            // 显示小关卡名称 比如“１-１"
            NameLabel.text = string.Format( "{0}-{1}" , pointsID , mIndex );
        }

        /// <summary>
        /// 填充各种数据
        /// </summary>
        /// <param name="pointsID">关卡ID</param>
        /// <param name="minPointsID">小关卡ID</param>
        /// <param name="starCount">星级评价</param>
        /// <param name="isLock">是否上锁</param>
        public void FillData( UInt32 pointsID , UInt32 minPointsID , UInt32 starCount , bool isLock )
        {
            this.mMinPointsID = minPointsID;
            this.mStarCount = starCount;
            // 显示获得星级数
            this.SetStarCount( mStarCount );
            // 是否上锁
            this.SetPointsIsLock( isLock );
            // 当前ID
            this.SetMinPointsInfo( pointsID );
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="pointsID">关卡Id</param>
        /// <param name="minPointsID">小关卡Id</param>
        public void FillLockData( UInt32 pointsID , uint minPointsID )
        {
            // Reset locks the node, clears the stars and zeroes mMinPointsID, which is why the id
            // is assigned only afterwards.
            this.Reset( );
            this.mMinPointsID = minPointsID;
            this.SetMinPointsInfo( pointsID );
        }
    }
}
