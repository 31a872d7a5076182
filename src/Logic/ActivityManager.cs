/*
 * Maps activity ids to handler objects and forwards server and client events to the matching
 * handler. Init fills the table with one new handler per id, so the two level-reward ids get
 * separate ActivityLvlReward instances. Events for an id with no handler are dropped without
 * error. ClearRegister empties the table so that Init can run again.
 */
using System.Collections.Generic;
using Common;

namespace Logic
{
	public class ActivityManager : Singleton<ActivityManager>
	{
		
		/// <summary>
		/// Keyed by the uint value of ActivityMsgId; the act_id of every incoming event is looked
		/// up here.
		/// </summary>
		private Dictionary<uint, IActivityBase> mRegister = new Dictionary<uint, IActivityBase>();

		public ActivityManager()
		{
			
		}
		
		public void Init()
		{
			InitRegisterList();
		}
		
		/// <summary>
		/// Dictionary.Add throws ArgumentException on a duplicate key, so each id may appear only
		/// once here, and calling Init twice without ClearRegister in between fails on the first
		/// id.
		/// </summary>
		private void InitRegisterList()
		{
			ActivityRegister((uint)ActivityMsgId.Shouchong, new ActivityShouchong());              //首冲活动
			ActivityRegister((uint)ActivityMsgId.ArmyGroup, new ActivityJunTuanLiBao());           //军团礼包活动
			ActivityRegister((uint)ActivityMsgId.Shouchong6, new ActivityShouchong6());             //首充送6
			ActivityRegister((uint)ActivityMsgId.Shouchong18,new ActivityShouchong18());            //双倍充值
			ActivityRegister((uint)ActivityMsgId.Shouchong50,new ActivityShouchong50());            //双倍充值
			ActivityRegister((uint)ActivityMsgId.Shouchong98,new ActivityShouchong98());            //双倍充值
			ActivityRegister((uint)ActivityMsgId.Shouchong328,new ActivityShouchong328());
			ActivityRegister((uint)ActivityMsgId.Shouchong648,new ActivityShouchong648());
			ActivityRegister((uint)ActivityMsgId.XinShou,new ActivityXinShou());
			ActivityRegister((uint)ActivityMsgId.Zudui_fuli,new ActivityBuJi());
			ActivityRegister((uint)ActivityMsgId.QiTian,new ActivityQiTian());
			ActivityRegister((uint)ActivityMsgId.VIP,new ActivityChengzhang());
			ActivityRegister((uint)ActivityMsgId.KeepPossy,new ActivityJianShou());                 //持之以恒
            ActivityRegister((uint)ActivityMsgId.Laba, new ActivityLaBa());                         //坦克老虎机
            ActivityRegister((uint)ActivityMsgId.Xingyunhuodong,new ActivityXingYun());
			ActivityRegister((uint)ActivityMsgId.ChongBang, new ActivityChongBang());               //充值排行
			ActivityRegister((uint)ActivityMsgId.XianGou,new ActivityXianGou());
			ActivityRegister((uint)ActivityMsgId.Kafka,new ActivityKaFuKa());						//卡夫卡活动
			ActivityRegister((uint)ActivityMsgId.ChongZhiQianDao, new ActivityChongZhiQianDao());   //充值签到
			ActivityRegister((uint)ActivityMsgId.ZaiXianQianDao, new ActivityZaiXian());            //在线签到
            ActivityRegister((uint)ActivityMsgId.VIPLiBao, new ActivityVipLiBao());                 //VIP礼包
            ActivityRegister((uint)ActivityMsgId.LvlReward, new ActivityLvlReward());               //等级奖励
            ActivityRegister((uint)ActivityMsgId.QuanMinFuLi, new ActivityQuanMinFuLi());           //全民福利
		    ActivityRegister((uint)ActivityMsgId.PackageDelivery, new ActivityPackageDelivery());   //包裹领取
			ActivityRegister((uint)ActivityMsgId.LvlReward1, new ActivityLvlReward());              //等级奖励
		}

		private void ActivityRegister(uint id, IActivityBase activity)
		{
			mRegister.Add(id, activity);
		}	

		/// <summary>
		/// Returning null for an unregistered id is what lets both dispatchers ignore unknown
		/// activities.
		/// </summary>
		private IActivityBase GetActivity(uint act_id)
		{
			if (mRegister.ContainsKey(act_id))
			{
				return mRegister[act_id];
			}
			return null;
		}

		/// <summary>
		/// act_id selects the handler, and msg_id is passed on as that handler's own event code
		/// together with the raw JSON text.
		/// </summary>
		public void OnServerEvent(uint act_id, uint msg_id, string  info)
		{
			IActivityBase activity = GetActivity(act_id);
			if (activity == null)
			{
				return ;
			}
			
			activity.OnServerEvent(msg_id, info);
		}

		public void OnClientEvent(uint act_id, uint msg_id, string  info)
		{
			IActivityBase activity = GetActivity(act_id);
			if (activity == null)
			{
				return ;
			}
			
			activity.OnClientEvent(msg_id, info);
		}

		/// <summary>
		/// Drops every handler and any state it held; events arriving afterwards are ignored until
		/// Init runs again.
		/// </summary>
		public void ClearRegister()
		{
			mRegister.Clear();
		}
	}
}
