using System.Collections.Generic;

namespace Data
{
    /// <summary>
    /// Result of the last training fight, filled from SCMEFightResult and shown by the fight screen.
    /// </summary>
    public class PracticeResultData
    {
        private List<BaseGoods> mGoodsList = new List<BaseGoods>();

        /// <summary>
        /// 是否胜利。
        /// </summary>
        public bool IsWin
        {
            get;
            set;
        }

        /// <summary>
        /// 是否进行了战斗。
        /// </summary>
        public bool IsFight
        {
            get;
            set;
        }

        /// <summary>
        /// 我方上场部队数量。
        /// </summary>
        public uint SelfTroopCount
        {
            get;
            set;
        }

        /// <summary>
        /// 我方损失部队数量。
        /// </summary>
        public uint SelfLossTroopCount
        {
            get;
            set;
        }

        /// <summary>
        /// 敌方上场部队数量。
        /// </summary>
        public uint EnemyTroopCount
        {
            get;
            set;
        }

        /// <summary>
        /// 敌方损失部队数量。
        /// </summary>
        public uint EnemyLossTroopCount
        {
            get;
            set;
        }

        /// <summary>
        /// 添加奖励物品。
        /// </summary>
        public void AddGoods(uint id, uint count)
        {
            BaseGoods goods = new BaseGoods();
            goods.ID = id;
            goods.Count = count;
            mGoodsList.Add(goods);
        }

        public void ClearGoodsList()
        {
            mGoodsList.Clear();
        }

        /// <summary>
        /// 奖励物品列表。
        /// </summary>
        public List<BaseGoods> GetGoodsList()
        {
            return mGoodsList;
        }
    }
}
