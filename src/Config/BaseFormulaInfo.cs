/*
 * One object of global tuning values, mapped field by field from JSON. It holds tank power
 * weights, energy and cost numbers, multipliers, and limits for skills, contacts, chat, role
 * names, levels, tank production, fight rounds and the boss war. Rates and multipliers are
 * doubles; counts, costs and IDs are integers.
 */
using Common;
using LitJson;

namespace Config
{
    public class BaseFormulaInfo
    {
        //坦克增益
        public double PowerProtectRate;
        public double PowerBreakRate;
        public double PowerAtk;
        public double PowerMaxHp;
        public uint PowerHitRate;
        public uint PowerDodgeRate;
        public uint PowerCritRate;
        public uint PowerDefRate;
        public double PowerType1;
        public double PowerType2;
        public double PowerType3;
        public double PowerType4;
        //游戏增益
        public uint EnergyUp;
        public uint TranscriptCost;
        public uint PlunderCost;
        public uint UpgradeCommandItem;
        public uint UpgradeCommandItemValue;
        public uint CriticalMultiple;
        public double DoubleMultiple;
        public double HitValue;
        public double CriticalValue;
        public uint DoubleValue;

        public uint ResetSkillCost;			//重置技能
        public uint RefSupplyLineMaxCount;	//刷新补给线最大消耗
        public uint SkillBookID;			//技能书ID
        public uint MinPointsNum;			//小铜兵副本总数
        public int MaxLvlReqExp;		//主角
        public uint QuickenUpOneMinuteCost;	//加速一分钟消耗物品数
        public uint MaxContactsSize;		//联系人上限
        public uint MaxMaskSize;		//屏蔽上限
        public uint MaxChatCount;			//聊天最大次数
        /// <summary>
        /// These two values bound the same role name, so the minimum must not exceed the maximum.
        /// </summary>
        public uint RoleNameMinLength;		//角色名最小字符数
        public uint RoleNameMaxLength;		//角色名最大字符数
        public uint WorldSceneOpenLvl;			//世界开放等级,此等级以下不显示个人指挥部以外的按钮
        public uint ProduceTankMostCount;			//同时生产坦克上限
        public uint MaxRoundCount;				//战斗最大回合数
        public uint MaxRoleLvl;					//角色最大等级
        public double ScienceUpBuildingTimeAdd; //研究院升级一级加速比率
        public uint NewRolePacket;              //新手礼包发放位置1完成基地建造后2完成教官引导后3完成领取放置位置后
        public uint NewbieFinishStep;            // 引导到第几步就算完成新手引导
        public uint MaxBossWarRecordCount;// 鼓舞最大记录数
        public uint MaxBossWarRankingCount;// 伤害排行榜最大上榜数
        
        /// <summary>
        /// Boss war limits: buff levels, gold cost to quicken, and total boss life.
        /// </summary>
        public uint MaxBossWarBuffLevel;// Boss战鼓舞最大级数
        public uint BossWarQuickenGold;// Boss战加速消耗金币
        public uint BossMaxLife;	// Boss总生命
    }
}
