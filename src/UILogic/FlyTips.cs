/*
 * Shows floating tip messages through the PopupManager singleton, either as one line of text on
 * SimpleFlyTipsPopup or as the task, coordinate, goods, level-up and strength tips on
 * FlyTipsPopup. The two error-code methods and the timeout method first close the Wait popup, then
 * take their text from ConfigManager tables. A code missing from its table still produces a tip,
 * in another color, naming the msgID and errorCode instead of a configured message. Warning and
 * error texts are wrapped in a bracketed color tag closed by [-].
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Network;


namespace UILogic
{
    /// <summary>
    /// 公共飘提示接口
    /// </summary>
    public static class FlyTips
    {
        /// <summary>
        /// 飘出网络错误信息
        /// </summary>
        public static void ShowErrorCode(Network.MsgID msgID , uint errorCode)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            // The lookup key packs both values as msgID times 100 plus errorCode, so msgID 12 with
            // errorCode 3 gives 1203; each pair maps to its own key only while errorCode stays
            // below 100.
            uint key = (uint)msgID * 100 + errorCode;
            ErrorCodeInfo info;
            string tips;
            // TryGetValue lets an unknown key fall through to the fallback message below instead
            // of throwing.
            if (Singleton<ConfigManager>.Instance.ErrorCodeConfig.GetInfoDict().TryGetValue(key, out info))
            {
                tips = string.Format("{0}{1}{2}", "[ff0000]" , info.tips , "[-]");               
            }
            else
            {            
                tips = string.Format("[ff00ff]错误! msgID={0}, errorCode={1} 不存在ErrorCode配置表中[-]", msgID, errorCode);
            }

            Singleton<PopupManager>.Instance.SimpleFlyTipsPopup.ShowTips(tips, 0);
        }

        public static void ShowActivityErrorCode(uint msgID, uint errorCode)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            // Same packing as ShowErrorCode but with a plain uint msgID and the activity table, so
            // msgID 7 with errorCode 15 gives 715.
            uint key = msgID * 100 + errorCode;
            ActivityErrorCodeInfo info;
            string tips;
            if (Singleton<ConfigManager>.Instance.ActivityErrorCodeConfig.GetInfoDict().TryGetValue(key, out info))
            {
                tips = string.Format("{0}{1}{2}", "[ff0000]", info.tips, "[-]");
            }
            else
            {
                tips = string.Format("[ff00ff]错误! msgID={0}, errorCode={1} 不存在ActivityErrorCode配置表中[-]", msgID, errorCode);
            }

            Singleton<PopupManager>.Instance.SimpleFlyTipsPopup.ShowTips(tips, 0);
        }

        /// <summary>
        /// 飘单行文本
        /// </summary>
        /// <param name="tips">文本</param>
        public static void ShowSingle(string tips)
        {
            Singleton<PopupManager>.Instance.SimpleFlyTipsPopup.ShowTips(tips, 0);
        }

        /// <summary>
        /// 飘一条警告信息
        /// </summary>
        /// <param name="tips">警告信息</param>
        public static void ShowWarming(string tips)
        {
            Singleton<PopupManager>.Instance.SimpleFlyTipsPopup.ShowTips("[ff0000]" + tips + "[-]", 0);            
        }

        /// <summary>
        /// 飘一条任务完成提示
        /// </summary>
        public static void ShowTaskTips(string tips)
        {
            Singleton<PopupManager>.Instance.FlyTipsPopup.ShowTaskTips(tips);
        }

        /// <summary>
        /// 飘出获取坐标提示
        /// </summary>
        public static void ShowCoordTips(uint coordX, uint coordY)
        {
            // Each coordinate is passed on plus one, so a position of 0,0 reaches ShowCoordTips as
            // 1,1.
            Singleton<PopupManager>.Instance.FlyTipsPopup.ShowCoordTips(coordX + 1, coordY + 1);
        }

        /// <summary>
        /// 飘一条获得物品列表
        /// </summary>
        public static void ShowGetGoodsTips(List<string> infoList)
        {
            Singleton<PopupManager>.Instance.FlyTipsPopup.ShowGetGoodsTips(infoList);
        }

        /// <summary>
        /// 飘出等级提示
        /// </summary>
        public static void ShowRoleLvlUp()
        {
            Singleton<PopupManager>.Instance.FlyTipsPopup.ShowRoleLvlUp();
        }

        /// <summary>
        /// 飘出体力相关提示
        /// </summary>
        public static void ShowStrengthTips(string tips)
        {
            Singleton<PopupManager>.Instance.FlyTipsPopup.ShowStrengthTips(tips);
        }

        /// <summary>
        /// 飘出连接超时提示
        /// </summary>
        public static void ShowConnectTimeout()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            // The timeout text is not a literal here but comes from the SingleConfig entry, so
            // changing the message means editing that config.
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.SimpleFlyTipsPopup.ShowTips(singleInfo.ConnectTimeoutStr, 0);
        }
    }
}
