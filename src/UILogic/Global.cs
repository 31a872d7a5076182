/*
 * Static helper collection for the UI layer. It formats numbers and second counts into short unit
 * strings, parses separator-delimited config cells into reward and attribute objects, and computes
 * tank power and part strength from config formulas. It also gates building, guild, energy and
 * world navigation behind level and currency checks that open popups. Several static fields carry
 * state between calls. The two embattle dictionaries are rebuilt by FillEmbattleNotSelectedTankDic
 * and then trimmed by FilterEmbattleNotSelectedTankDic. sAfterBattleGotoUI is set by callers and
 * is read and reset to 0 by the after-battle navigation methods. mWaitDeletePanelList holds panels
 * until ClearWaitDeletePanelList runs.
 */
using UnityEngine;
using Config;
using Logic;
using Common;
using Data;
using Network;
using Scene;
using ICSharpCode.SharpZipLib;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;


namespace UILogic
{
    /// <summary>
    /// 当需要从一个UI跳转到另一个UI,但无法直接跳转时.由意发起跳转的UI类将跳转参数保存到该类中.当跳转到对应的UI.该UI读取保存的参数来判断是否需要执行相应的操作.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// GetThreeValidBit compares the decimal point's position against this value. Quotients
        /// with fewer integer digits than this keep four characters, and those with more keep only
        /// the integer part.
        /// </summary>
        private const int cValidBitCount = 3;
        public const int cAccountMinLength = 4;
        public const int cPasswordMinLength = 4;

        /// <summary>
        /// Navigation flag for after a battle. ShowUpPowerGotoUI recognises 1 and 2, and
        /// FightEndChangeSceneAndUI recognises 1, 2, 5 and 7. Any other value leads to the main UI,
        /// and both methods reset the flag to 0, so each value is acted on only once.
        /// </summary>
        static uint s_mAfterBattleGotoUI = 0;         //战斗后跳转到其他UI的标记
        public static uint sAfterBattleGotoUI { get { return s_mAfterBattleGotoUI; } set { s_mAfterBattleGotoUI = value; } }
        /// <summary>
        /// 战术排兵界面:机动兵
        /// </summary>
        static Dictionary<uint, uint> s_mEmbattleNotSelectedTankDic = new Dictionary<uint, uint>();
        /// <summary>
        /// Returns the live dictionary rather than a copy. Any changes a caller makes are seen by
        /// the Fill, Sub and Filter methods below.
        /// </summary>
        public static Dictionary<uint,uint> sEmbattleNotSelectedTankDic { get { return s_mEmbattleNotSelectedTankDic; } }
        /// <summary>
        /// Tank ID to count in the current lineup. AddEmbattleSelectedTank and
        /// SubEmbattleSelectedTank keep it up to date, and FilterEmbattleNotSelectedTankDic
        /// subtracts it from the not-selected dictionary.
        /// </summary>
        static Dictionary<uint, uint> s_mEmbattleSelectedTankDic = new Dictionary<uint, uint>();
        public static Dictionary<uint,uint> sEmbattleSelectedTankDic { 
            get {
                return s_mEmbattleSelectedTankDic;
            } 
        }
        /// <summary>
        /// Panels whose UIPanel component must be stripped, deferred while the newbie guide is
        /// unfinished. Entries are added only once each and are processed in bulk by
        /// ClearWaitDeletePanelList.
        /// </summary>
        static List<GameObject> mWaitDeletePanelList = new List<GameObject>();

        /// <summary>
        /// Scratch list that FindAllChild fills recursively. SetGOGrayState clears it before each
        /// use, so it only ever holds the subtree of the latest call.
        /// </summary>
        static List<Transform> mGrayTFList = new List<Transform>();

        static List<RewardGoodsInfo> mCommonGoodsList = new List<RewardGoodsInfo>();
        public static List<RewardGoodsInfo> CommonGoodsList { get { return mCommonGoodsList; } }

        public const ulong cOneK = 1000;            //千
        public const ulong cOneM = 1000 * cOneK;   //百万
        public const ulong cOneG = 1000 * cOneM;    //十亿

        /// <summary>
        /// Durations in seconds. ToFormatTime, ToFormatSeconds and CalculateQuickenReqGold divide
        /// by these to split a second count into days, hours and minutes.
        /// </summary>
        public const long cOneMinute = 60;   //1分钟多少秒
        public const long cOneHour = 60 * cOneMinute;   //1小时多少秒
        public const long cOneDay = 24 * cOneHour;  //1天多少秒


        public const int cToplimitFlag = -1;
        public const int cPartDepotItemEmptyFlag = -1;

        public const string cResEnoughSprite = "Hook";
        public const string cResNotEnoughSprite = "Fork";

        public const string cHeadPrefixName = "Head";

        public const string cInputBoxSelected = "InputBoxSelected";
        public const string cInputBoxUnSelected = "InputBoxNotSelected";

        public const string cTankQualityGround = "TankQualityGround0";

        public const string cAlphaSprite = "Alpha";

        private const string cResUnitG = "G";
        private const string cResUnitM = "M";
        private const string cResUnitK = "K";

        /// <summary>
        /// Separators used by the cell parsers. cSepar1 splits an ID from its value and cSepar2
        /// splits pairs from each other, so "1=10;2=20" yields the pairs (1,10) and (2,20).
        /// </summary>
        public const char cSepar1 = '=';
        public const char cSepar2 = ';';
        public const char cSepar3 = '*';
        public const char cSepar4 = ',';
        /// <summary>
        /// These colour prefixes use NGUI's [rrggbb] markup and are prepended to label text.
        /// </summary>
        public const string cNormalColor = "[ffffff]";  //正常的颜色
        public const string cRedColor = "[ff0000]";  //红色
        public const string cYellowColor = "[ffd03f]";
        public const string cBlueColor = "[61f2ff]";
        /// <summary>
        /// The parsers treat this literal text the same as an empty string and return null for it.
        /// </summary>
        public const string cNullStr = "null";
        public const string cZeroNullStr = "0";
        public const string cOK = "ok";

        /// <summary>
        /// Multiplier that combines a message ID and an error code into one key. For example, msgID
        /// 12 with errorCode 3 gives 12*100+3 = 1203, which GetErrorCodeTips then looks up.
        /// </summary>
        public const uint cErrorCodeMultiplyNum = 100;  //错误代码，msgid*100 + errorCode 才是错误ID
        public const uint cMaxProduceCount = 100;   //生产最大数量

        public const float cRefreshUIDelayTime = 0.1f;//0.1秒刷新一次

        /// <summary>
        /// 对象从0-1花费的时间(剩余时间/总时间)
        /// </summary>
        /// <param name="surplusTime"></param>
        /// <param name="sumTime"></param>
        /// <returns></returns>
        public static float SurplusTimeToPercent<T>(T surplusTime, T sumTime)
        {
            // Returns the elapsed fraction, not the remaining one. For example, surplus 30 of sum
            // 120 gives (120-30)/120 = 0.75. A sum of zero gives Infinity or NaN, because float
            // division does not throw. T must be convertible to float, or Convert throws.
            return (Convert.ToSingle(sumTime) - Convert.ToSingle(surplusTime)) / Convert.ToSingle(sumTime);
        }

        /// <summary>
        /// 数值进度:(当前数值/最大数值)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="curValue"></param>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        public static float ValueToPercent<T>(this T curValue, T maxValue)
        {
            // Declared as an extension on an unconstrained T, so it can be called on any value.
            // The result is a plain float ratio: 50 of 200 gives 0.25, and a maxValue of zero
            // gives Infinity or NaN.
            return Convert.ToSingle(curValue) / Convert.ToSingle(maxValue);
        }

        //获取3位有效数
        private static float GetThreeValidBit(ulong u64Value, ulong divisor)
        {
            // Converts the quotient to text and truncates it by characters, without rounding.
            // 1999/1000 gives "1.999", which becomes 1.99. The decimal point search assumes the
            // string form uses '.' as the separator.
            string strOrignal = Convert.ToString(u64Value / (double)divisor);           
            int decimalPointIndex = strOrignal.LastIndexOf(".");
            if (decimalPointIndex < 0)
            {//整数                                             //223粮 -> 223.0粮
                // Exact multiples have no decimal point in their string form, so the whole number
                // is returned. For example, 2000/1000 gives "2", which returns 2.
                return Convert.ToSingle(strOrignal);
            }
            else
            {
                if (decimalPointIndex < cValidBitCount)
                {//如:1.001MB : 进位数为1,精度>=3
                    // Keeps four characters, which is three digits plus the point. For example,
                    // 12345/1000 = "12.345" keeps "12.3", and 1234/1000 = "1.234" keeps "1.23".
                    int precision = cValidBitCount + 1;//保留4位(含)
                    if (precision > strOrignal.Length)
                    {
                        // Short strings are taken whole. For example, 1500/1000 = "1.5" is only
                        // three characters long, so it is returned as 1.5.
                        precision = strOrignal.Length;
                    }
                    return Convert.ToSingle(strOrignal.Substring(0, precision));
                }
                else
                {//如:234.555KB : 进位数>=3位,精度=进位数
                    // The integer part alone already gives at least three digits. For example,
                    // 234555/1000 = "234.555" is cut to "234.", which parses as 234.
                    return Convert.ToSingle(strOrignal.Substring(0, decimalPointIndex + 1));
                }
            }
        }

        /// <summary>
        /// Picks the largest unit the value reaches and keeps about three significant digits. For
        /// example, 2,500,000 becomes 2.5 with unit "M", and 999 stays 999 with no unit.
        /// Convert.ToUInt64 throws OverflowException for negative input.
        /// </summary>
        public static ResValue ToDownUnit<T>(T val) //取前3位有效数
        {
            ResValue resValue = new ResValue();
            ulong u64Value = Convert.ToUInt64(val);
            if (u64Value >= cOneG)
            {
                resValue.Val = GetThreeValidBit(u64Value, cOneG);
                resValue.Unit = cResUnitG;
            }
            else if (u64Value >= cOneM)
            {
                resValue.Val = GetThreeValidBit(u64Value, cOneM);
                resValue.Unit = cResUnitM;
            }
            else if (u64Value >= cOneK)
            {
                resValue.Val = GetThreeValidBit(u64Value, cOneK);
                resValue.Unit = cResUnitK;
            }
            else
            {
                // Values below 1000 are stored unscaled. A float holds every integer in this range
                // exactly.
                resValue.Val = u64Value;
                resValue.Unit = string.Empty;
            }
            return resValue;
        }
        //获取2位有效数
        static string ValueToUpString<T>(T val) //取前2位有效数
        {
            ulong valLocal = Convert.ToUInt64(val);
            if (valLocal>= cOneG)
            {
                double resLocal = valLocal / (double)cOneG;
                return resLocal.ToString("#.##") + cResUnitG;
            }
            else if (valLocal>= cOneM)
            {
                double resLocal = valLocal / (double)cOneM;
                return resLocal.ToString("#.##") + cResUnitM;
            }
            else if (valLocal >= cOneK)
            {
                double resLocal = valLocal / (double)cOneK;
                return resLocal.ToString("#.##") + cResUnitK;
            }
            // Below 1000 the plain integer text is returned with no unit.
            return valLocal.ToString();
        }

        /// <summary>
        /// Joins the float and the unit through default float-to-string conversion. For example,
        /// 2,500,000 gives "2.5M", 1,234 gives "1.23K", and 223 gives "223".
        /// </summary>
        public static string ResToDownString<T>(this T val) //取前3位有效数
        {
            ResValue resValue = ToDownUnit(val);
            return resValue.Val + resValue.Unit;
        }

        public static string ResToUpString<T>(this T val)               //大于2M
        {
            return ValueToUpString(val);
        }

        /// <summary>
        /// Produces the same text as ResToDownString. GetGuildJoinCondition uses it for the
        /// required power.
        /// </summary>
        public static string PowerToFormatString<T>(T val)
        {
            ResValue resValue = ToDownUnit(val);
            return resValue.Val + resValue.Unit;
        }

        public static string LoadToDownString<T>(T val)   //载重此时要考虑带宽
        {
            ResValue resValue = ToDownUnit(val);
            return resValue.Val + resValue.Unit;
        }
        /// <summary>
        /// 计算加速花费的钻石:如1分1秒=>>2分钟
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static uint CalculateQuickenReqGold(long time)
        {
            // Rounds the seconds up to whole minutes before pricing them. For example, 61 s gives
            // 1.0167 as a double and 1 as the integer quotient. The integer is lower, so it is
            // bumped to 2 minutes. Exactly 120 s stays at 2, and 0 s costs nothing. A time of -60
            // or less makes Convert.ToUInt32 throw.
            double doubleVal = Convert.ToDouble(time) / cOneMinute;
            uint uVal = Convert.ToUInt32(time / cOneMinute);
            if (uVal < doubleVal) uVal++;

            // The price per minute comes from the base formula config, and the total is that price
            // times the rounded-up minutes.
            uint quickenUpOneMinuteCost = ConfigManager.Instance.BaseFormulaConfig.GetInfo().QuickenUpOneMinuteCost;
            uint reqGold = Convert.ToUInt32(quickenUpOneMinuteCost * uVal);
            return reqGold;
        }

        /// <summary>
        /// 格式化秒数为时间:如:86400 = 1d
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string ToFormatTime<T>(this T t)
        {
            // Keeps only the two largest units and drops the rest. For example, 90061 s becomes
            // "1d1h", losing 1m1s, and 3605 s becomes "1h" because its minute part is 0. Negative
            // input falls through to the seconds branch, for example "-5s".
            long time = Convert.ToInt64(t);
            if (time >= cOneDay)
            {
                long day = time / cOneDay;
                // Whole hours left over after the days are removed. For example, 90061 - 86400 =
                // 3661 leaves 1 hour.
                long hour = (time - day * cOneDay) / cOneHour;
                if (hour == 0)
                {
                    return day.ToString() + "d";
                }
                else
                {
                    return day.ToString() + "d" + hour + "h";
                }   
            }
            else if (time >= cOneHour)
            {
                long hour = time / cOneHour;
                long min = (time - hour * cOneHour) / cOneMinute;
                if (min == 0)
                {
                    return hour.ToString() + "h";
                }
                else
                {
                    return hour.ToString() + "h" + min + "m";
                } 
            }
            else if (time >= cOneMinute)
            {
                long min = time / cOneMinute;
                // The seconds branch is the only one that uses %, which gives the remainder
                // directly. For example, 125 s gives "2m5s".
                long sec = time % cOneMinute;
                if (sec == 0)
                {
                    return min.ToString() + "m";
                }
                else
                {
                    return min.ToString() + "m" + sec + "s";
                }               
            }
            else
            {
                return time.ToString() + "s";
            }
        }
        /// <summary>
        /// 格式化秒数为时间:如:86400 = 1d; isInt:秒是否取整显示
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isInt"></param>
        /// <returns></returns>
        public static string ToFormatTimeExp<T>(T t,bool isInt = true)
        {
            // Same two-unit layout as ToFormatTime, but for fractional seconds. The day and hour
            // branches truncate, while the minute and second branches round seconds up when isInt
            // is true. For example, 125.3 gives "2m6s", or "2m5.3s" when isInt is false.
            double time = Convert.ToDouble(t);
            if (time >= 86400)
            {
                long day = (long)(time / 86400);
                // The cast applies before the division, so this is integer division of the
                // truncated remainder by 3600.
                long hour = (long)(time - day * cOneDay) / cOneHour;
                if (hour == 0)
                {
                    return day.ToString() + "d";
                }
                else
                {
                    return day.ToString() + "d" + hour + "h";
                }
            }
            else if (time >= 3600)
            {
                long hour = (long)(time / 3600);
                long min = (long)(time - hour * cOneHour) / cOneMinute;
                if (min == 0)
                {
                    return hour.ToString() + "h";
                }
                else
                {
                    return hour.ToString() + "h" + min + "m";
                }
            }
            else if (time >= 60)
            {
                long min = (long)(time / 60);
                // Rounds the leftover seconds up. The seconds are therefore 0 only when time is an
                // exact multiple of 60, and then only the minutes are shown.
                long sec = (long)Mathf.Ceil((float)(time % 60));
                if (sec == 0)
                {
                    return min.ToString() + "m";
                }
                else
                {
                    if (isInt)
                    {
                        return min.ToString() + "m" + sec + "s";
                    }
                    else
                    {
                        return min.ToString() + "m" + Math.Round((time % 60), 2).ToString() + "s";
                    }
                }
            }
            else
            {
                if (isInt)
                {
                    // Any fraction counts as a full second. For example, 0.2 shows "1s", while 0
                    // shows "0s".
                    long second = (long)Mathf.Ceil((float)time);
                    return second.ToString() + "s";
                }
                else
                {
                    // Math.Round with two digits uses the default to-even rounding at midpoints.
                    // The decimal text follows the current culture.
                    return Math.Round(time, 2).ToString() + "s";
                }
            }
        }

        /// <summary>
        /// 中文格式化秒数为时间:如:86400 = 1d
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string ToChineseFormatTime<T>(T t)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            // Each Replace scans the whole string, including words inserted by earlier calls. A
            // configured day or hour word that contains the letters h, m or s would therefore be
            // altered by a later call. Digits are never affected.
            string timeStr = ToFormatTime(t).Replace("d", info.DayStr);
            timeStr = timeStr.Replace("h", info.HourStr);
            timeStr = timeStr.Replace("m", info.MinuteStr);
            timeStr = timeStr.Replace("s", info.SecondsStr);
            return timeStr;
        }

        /// <summary>
        /// 格式化秒数为时间:如:86400 = 1d2h10m59s
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string ToFormatSeconds<T>(T t)
        {
            // Writes out every unit from the largest one reached, including zero parts. For
            // example, 86400 gives "1d0h0m0s" and 90061 gives "1d1h1m1s".
            long time = Convert.ToInt64(t);
            if (time >= cOneDay)
            {
                long day = time / cOneDay;
                long hour = (time - day * cOneDay) / cOneHour;
                // Minutes within the hour. For example, 90061/60 = 1501, and 1501 % 60 = 1.
                // cOneMinute serves as the modulus because it equals 60.
                long min = time/cOneMinute % cOneMinute;
                long sec = time % cOneMinute;
                return day + "d" + hour + "h" + min + "m" + sec + "s";
            }
            else if (time >= cOneHour)
            {
                long hour = time / cOneHour;
                long min = (time - hour * cOneHour) / cOneMinute;
                long sec = time % cOneMinute;
                return hour.ToString() + "h" + min + "m" + sec + "s";
            }
            else if (time >= cOneMinute)
            {
                long min = time / cOneMinute;
                long sec = time % cOneMinute;
                return min.ToString() + "m" + sec + "s";
            }
            else
            {
                return time.ToString() + "s";
            }
        }

        #region 战术UI,机动兵(战术UI,机动兵,与当前排兵的差集)用
        /// <summary>
        /// 填充战术UI机动兵数据
        /// </summary>
        public static void FillEmbattleNotSelectedTankDic()
        {
            // Rebuilds the pool from scratch, adding idle troops first and then merging defense
            // troops into it. Idle IDs use Add, so a duplicate ID within the idle list throws
            // ArgumentException. Defense IDs are summed onto any existing entry.
            s_mEmbattleNotSelectedTankDic.Clear();
            //待命部队
            List<TroopData> idleTankList = RoleTroopData.Instance.GetTroopList(TroopType.Idle);
            foreach (TroopData troopData in idleTankList)
            {
                s_mEmbattleNotSelectedTankDic.Add(troopData.ID, troopData.Count);
            }

            //防守部队
            List<TroopData> defenseTankList = RoleTroopData.Instance.GetTroopList(TroopType.Defense);
            foreach (TroopData troopData in defenseTankList)
            {
                // A tank that is both idle and on defense counts once with both amounts added. For
                // example, 3 idle plus 2 defense gives 5.
                if (s_mEmbattleNotSelectedTankDic.ContainsKey(troopData.ID))
                {
                    s_mEmbattleNotSelectedTankDic[troopData.ID] += troopData.Count;
                }
                else
                {
                    s_mEmbattleNotSelectedTankDic.Add(troopData.ID, troopData.Count);
                }
            }
        }

        /// <summary>
        /// Subtracts with a floor of zero, so 5-7 gives 0 rather than wrapping. An entry that
        /// reaches 0 is removed, not kept at zero. An unknown ID is ignored without logging.
        /// </summary>
        public static void SubEmbattleNotSelectedTank(uint id, uint count)
        {
            uint tankCount;
            if(s_mEmbattleNotSelectedTankDic.TryGetValue(id, out tankCount))
            {
                uint differ = tankCount < count ? 0 : tankCount - count;
                // differ is unsigned, so this test is true only when differ is exactly zero.
                if(differ <= 0)
                {
                    s_mEmbattleNotSelectedTankDic.Remove(id);
                }
                else
                {
                    s_mEmbattleNotSelectedTankDic[id] = differ;
                }
            }
        }

        /// <summary>
        /// The indexer inserts missing keys, so the first call for an ID creates the entry and
        /// later calls add to it.
        /// </summary>
        public static void AddEmbattleSelectedTank(uint id, uint count)
        {
            if (s_mEmbattleSelectedTankDic.ContainsKey(id))
            {
                s_mEmbattleSelectedTankDic[id] += count;
            }
            else
            {
                s_mEmbattleSelectedTankDic[id] = count;
            }
        }

        /// <summary>
        /// Works like SubEmbattleNotSelectedTank, but an ID missing from the selected lineup is
        /// logged as an error instead of being ignored.
        /// </summary>
        public static void SubEmbattleSelectedTank(uint id, uint count)
        {
            uint currentTankCount;
            if (s_mEmbattleSelectedTankDic.TryGetValue(id, out currentTankCount))
            {
                uint differ = currentTankCount < count ? 0 : currentTankCount - count;
                if (differ <= 0)//由于战斗后服务器会将当前排兵设置为空,所以调用当前函数后会将其删除
                {
                    s_mEmbattleSelectedTankDic.Remove(id);
                }
                else
                {
                    s_mEmbattleSelectedTankDic[id] = differ;
                }
            }
            else
            {
                Common.Output.Error(string.Format("UIGlobal.SubEmbattleSelectedTank(), id={0} is error", id));
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the pool is empty. It is not idempotent: a second
        /// call subtracts the lineup again, so the pool must be refilled with
        /// FillEmbattleNotSelectedTankDic before each filter.
        /// </summary>
        public static bool FilterEmbattleNotSelectedTankDic()
        {
            if (s_mEmbattleNotSelectedTankDic.Count <= 0)
            {
                return false;
            }
            //当前机动兵已经过滤掉当前排兵剩下的数目了.调用此函数后当然还经历了FillEmbattleNotSelectedTankDic()..表示从头获取机动兵并过滤
            //FilterEmbattleNotSelectedTankDic()过滤后再调用SortEmbattleNotSelectedTankDic()进行排序
            foreach (var item in s_mEmbattleSelectedTankDic)
            {
                // Iterating the selected dictionary while changing the other dictionary is
                // allowed, because only the one being enumerated must stay unchanged.
                SubEmbattleNotSelectedTank(item.Key, item.Value);
            }
            return true;
        }

        public static void ClearEmbattleTankDic()
        { 
            s_mEmbattleNotSelectedTankDic.Clear();
            s_mEmbattleSelectedTankDic.Clear();
        }
        #endregion

        /// <summary>
        /// 计算未装配坦克的战力
        /// </summary>
        /// <param name="tankID"></param>
        /// <param name="tankCount"></param>
        /// <returns></returns>
        public static float CalculateTankPower(uint tankID, uint tankCount)
        {
            // Total power is the per-tank weighted attribute sum times tankCount. The tank-type
            // ratio scales only the attack term. For example, Atk 100 with PowerAtk 2 and a type
            // ratio of 1.5 contributes 300 before the other terms are added. An unrecognised type
            // logs an error and returns 0.
            TankAttrInfo attrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
            BaseFormulaInfo formulaInfo = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
            double attrPowerRatio = 0;
            switch (attrInfo.Type)
            {
                case 2:
                    attrPowerRatio = formulaInfo.PowerType2;
                    break;
                case 1:
                    attrPowerRatio = formulaInfo.PowerType1;
                    break;
                case 3:
                    attrPowerRatio = formulaInfo.PowerType3;
                    break;
                case 4:
                    attrPowerRatio = formulaInfo.PowerType4;
                    break;
                default:
                    Common.Output.Error(string.Format(
                        "UIGlobal.CalculateTankPower(), attrInfo.Type={0} is error", attrInfo.Type));
                    return 0;
            }
            double atk = attrInfo.Atk * formulaInfo.PowerAtk * attrPowerRatio;
            double hp = attrInfo.MaxHp * formulaInfo.PowerMaxHp;
            double hitRate = attrInfo.HitRate * formulaInfo.PowerHitRate;
            double dodgeRate = attrInfo.DodgeRate * formulaInfo.PowerDodgeRate;
            double critRate = attrInfo.CritRate * formulaInfo.PowerCritRate;
            double defRate = attrInfo.DefRate * formulaInfo.PowerDefRate;
            double proRate = attrInfo.ProRate * formulaInfo.PowerProtectRate;
            double breakRate = attrInfo.BreakRate * formulaInfo.PowerBreakRate;
            double singlePower = atk + hp + hitRate + dodgeRate + critRate + defRate + breakRate + proRate;
            double totalPower = singlePower * tankCount;
            return (float)totalPower;
        }


        /// <summary>
        /// 计算已装配坦克的战力
        /// </summary>
        /// <param name="tankID"></param>
        /// <param name="tankCount"></param>
        /// <returns></returns>
        public static float CalculateSelfTankPower(uint tankID, uint tankCount)
        {
            // Like CalculateTankPower, but it first applies the role's bonuses for this tank type.
            // Attack and HP are scaled by (1 + bonus), so AddAtk 0.2 multiplies attack by 1.2. The
            // rate bonuses are added to the base rates before weighting.
            var addInfoList = RoleTroopData.Instance.GetAdditionDataList();
            TankAttrInfo attrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
            BaseFormulaInfo formulaInfo = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
            AdditionData addInfo = null;
            // Takes the first addition entry whose type equals the tank's type. The formula below
            // reads addInfo without a null check, so such an entry must exist for every tank type
            // passed in.
            foreach (AdditionData addTmp in addInfoList)//O(N)
            {
                if (attrInfo.Type == (uint)addTmp.TType)
                {
                    addInfo = addTmp;
                    break;
                }
            }
            double attrPowerRatio = 0;
            switch (attrInfo.Type)
            {
                case 2:
                    attrPowerRatio = formulaInfo.PowerType2;
                    break;
                case 1:
                    attrPowerRatio = formulaInfo.PowerType1;
                    break;
                case 3:
                    attrPowerRatio = formulaInfo.PowerType3;
                    break;
                case 4:
                    attrPowerRatio = formulaInfo.PowerType4;
                    break;
                default:
                    Common.Output.Error(string.Format(
                       "UIGlobal.CalculateTankPower(), attrInfo.Type={0} is error", attrInfo.Type));
                    return 0;
            }
            double atk = attrInfo.Atk * formulaInfo.PowerAtk * (1 + addInfo.AddAtk) * attrPowerRatio;
            double hp = attrInfo.MaxHp * formulaInfo.PowerMaxHp * (1 + addInfo.AddHp);
            double hitRate = (attrInfo.HitRate + addInfo.AddHit) * formulaInfo.PowerHitRate;
            double dodgeRate = (attrInfo.DodgeRate + addInfo.AddDodge) * formulaInfo.PowerDodgeRate;
            double critRate = (attrInfo.CritRate + addInfo.AddCrit) * formulaInfo.PowerCritRate;
            double defRate = (attrInfo.DefRate + addInfo.AddArmour) * formulaInfo.PowerDefRate;
            double proRate = (attrInfo.ProRate + addInfo.AddDefense) * formulaInfo.PowerProtectRate;
            double breakRate = (attrInfo.BreakRate + addInfo.AddBreak) * formulaInfo.PowerBreakRate;
            double singlePower = atk + hp + hitRate + dodgeRate + critRate + defRate + breakRate + proRate;
            double totalPower = singlePower * tankCount;
            return (float)totalPower;
        }

        /// <summary>
        /// 确认取消升级(Normal,Big建筑升级)
        /// </summary>
        public static void ComfirmCancelUpgrade(UIEventListener.VoidDelegate comfirmCancel)
        {
            // The confirm callback is bound before the popup is shown, so the popup's confirm
            // button runs the caller's cancel action.
            string comfirmStr = ConfigManager.Instance.SingleConfig.GetInfo().cancelUpgrade;
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(comfirmCancel);
            PopupManager.Instance.TwoButtonPopup.ShowTips(comfirmStr, string.Empty);
        }

        #region 字符串分析;能分析出来concession;crew等
        /// <summary>
        /// 分析符号的的字符串(三级)
        /// </summary>
        /// <param name="symbolStr"></param>
        /// <param name="separ"></param>
        /// <returns></returns>
        public static List<string> AnalyzeStr(string symbolStr, char separ)
        {
            // Returns null for empty input or the "null" literal. Empty segments are kept, so
            // "1,,2" gives three items with an empty middle one.
            if (string.IsNullOrEmpty(symbolStr) || symbolStr == cNullStr) return null;
            string[] splitArray = symbolStr.Split(separ);
            List<string> strList = new List<string>();
            for (int i = 0; i < splitArray.Length; ++i)
            {
                strList.Add(splitArray[i]);
            }
            return strList;
        }

        /// <summary>
        /// 分析两个符号的的字符串(三级)
        /// </summary>
        /// <param name="cellStr"></param>
        /// <param name="separ1"></param>
        /// <param name="separ2"></param>
        /// <returns></returns>
        public static AnalyticCellData AnalyzeStrByTwoSymbol(string cellStr, char separ1, char separ2)
        {
            // Splits on both separators at once and drops empty pieces, then sends pieces to the
            // two lists alternately. For example, "1=10;2=20" gives even [1,2] and uneven [10,20].
            // Because empty pieces are dropped, "1=;2=20" shifts the pairing to even [1,20] and
            // uneven [2]. A null cellStr throws.
            AnalyticCellData cellData = new AnalyticCellData();
            List<string> evenDataList = cellData.GetEvenDataList();
            List<string> unevenDataList = cellData.GetUnevenDataList();
            string[] array = cellStr.Split(new char[] { separ1, separ2 }, StringSplitOptions.RemoveEmptyEntries);
            for(int i=0;i<array.Length;i++)
            {
                string val = array[i];
                if(i%2==0)
                {
                    evenDataList.Add(val);
                }
                else
                {
                    unevenDataList.Add(val);
                }
            }
            return cellData;
        }

        /// <summary>
        /// Parses "id=count;id=count" into a dictionary. Empty segments are not removed, so a
        /// trailing ';' produces "" and Convert.ToUInt32 throws FormatException. A duplicate ID
        /// makes Dictionary.Add throw.
        /// </summary>
        public static Dictionary<uint, uint> AnalyzeReformReqStr(string reformReqStr)    //改造需求
        {
            List<uint> idList = new List<uint>();
            List<uint> countList = new List<uint>();
            int i;
            string[] temp = reformReqStr.Split(cSepar1, cSepar2);
            for (i = 0; i < temp.Length; ++i)
            {
                string val = temp[i];
                if ((i & 1) == 0)
                {
                    idList.Add(Convert.ToUInt32(val));
                }
                else
                {
                    countList.Add(Convert.ToUInt32(val));
                }
            }
            // The count mismatch is only logged. The loop below then reads countList by idList's
            // indices, so a missing count throws ArgumentOutOfRangeException.
            if (idList.Count != countList.Count)
            {
                Common.Output.Error(string.Format("UIGlobal.AnalyzeReformReqStr(), idList.Count={0} != countList.Count={1}", idList.Count, countList.Count));
            }
            Dictionary<uint, uint> dictionary = new Dictionary<uint, uint>();
            for (i = 0; i < idList.Count; ++i)
            {
                dictionary.Add(idList[i], countList[i]);
            }
            return dictionary;
        }

        /// <summary>
        /// Turns an "type=value;type=value" attribute cell into parallel lists. Types are parsed as
        /// uint and values as float, matched up by position.
        /// </summary>
        public static AddValue AnalyzeAddStr(string addStr)
        {
            AnalyticCellData cellData = AnalyzeStrByTwoSymbol(addStr, cSepar1, cSepar2);
            AddValue addValue = new AddValue();
            List<uint> addTypeList = addValue.GetAddTypeList();
            List<string> eventDataList = cellData.GetEvenDataList();
            foreach (string val in eventDataList)
            {
                addTypeList.Add(Convert.ToUInt32(val));
            }
            List<float> addValueList = addValue.GetAddValueList();
            List<string> uneventDataList = cellData.GetUnevenDataList();
            foreach (string val in uneventDataList)
            {
                addValueList.Add(Convert.ToSingle(val));
            }
            return addValue;
        }

        /// <summary>
        /// rLvl is unsigned, so the branch is chosen by partInfo.Type alone. Type 1 takes reform
        /// values from ReformAdd, matched by position to the entries in Attr. Any other type gets
        /// one zero reform value per attribute.
        /// </summary>
        public static PartAddInfo AnalyzePartAddInfo(uint itemID, uint sLvl, uint rLvl)  //改造后才使用
        {
            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemID);
            AddValue sAddValue = AnalyzeAddStr(partInfo.Attr);
            List<float> rAddValueList;
            int i;
            if (rLvl >= 0 && partInfo.Type == 1)
            {
                rAddValueList = AnalyzeAddStr(partInfo.ReformAdd).GetAddValueList();
                // A length mismatch is only logged. If ReformAdd has fewer values than Attr, the
                // loop below throws when it reads rAddValueList[i].
                if (sAddValue.GetAddValueList().Count != rAddValueList.Count)
                {
                    Common.Output.Error(string.Format("UIGlobal.AnalyzePartAddInfo(), partInfo.Attr={0} and partInfo.ReformAdd={1} is error", partInfo.Attr, partInfo.ReformAdd));
                }
            }
            else
            {
                rAddValueList = new List<float>();
                for(i=0;i<sAddValue.GetAddValueList().Count;i++)
                {
                    rAddValueList.Add(0);
                }
            }
            List<uint> addTypeList = sAddValue.GetAddTypeList();
            List<float> addValueList = sAddValue.GetAddValueList();
            PartAddInfo pAddInfo = new PartAddInfo();
            pAddInfo.StrengthLvl = sLvl;
            pAddInfo.ReformLvl = rLvl;
            // Each attribute type fills its own pair of strength (S) and reform (R) fields. If a
            // type appears twice, the later pair overwrites the earlier one. Unknown types are
            // logged and skipped.
            for (i = 0; i < addTypeList.Count; ++i)
            {
                EPartAddType addType = (EPartAddType)addTypeList[i];
                float sValue = addValueList[i];
                float rValue = rAddValueList[i];
                switch (addType)
                {
                    case EPartAddType.EHP:
                        {
                            pAddInfo.SHP = sValue;
                            pAddInfo.RHP = rValue;
                            break;
                        }
                    case EPartAddType.EAttack:
                        {
                            pAddInfo.SAttack = sValue;
                            pAddInfo.RAttack = rValue;
                            break;
                        }
                    case EPartAddType.EProtection:
                        {
                            pAddInfo.SProtection = sValue;
                            pAddInfo.RProtection = rValue;
                            break;
                        }
                    case EPartAddType.EMopUp:
                        {
                            pAddInfo.SBreakUp = sValue;
                            pAddInfo.RBreakUp = rValue;
                            break;
                        }
                    default:
                        {
                            Common.Output.Error(string.Format("UIPartItem.GetAddInfo(), type={0} is error", (uint)addType));
                            break;
                        }
                }
            }
            return pAddInfo;
        }

        #endregion

        /// <summary>
        /// 计算全套装备强度
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static uint CalculateTankEquipPartStrength(AdditionData data)
        {
            // Weighted sum of the four bonus totals using the part formula config. HP and attack
            // each have two multipliers, while break and defense have one. The float result is
            // truncated when converted to uint.
            float hp = data.AddHp, atk = data.AddAtk, defense = data.AddDefense, breakUp = data.AddBreak;
            PartFormulaInfo formulaInfo = ConfigManager.Instance.PartFormulaConfig.GetInfo();
            float strength = hp * (float)formulaInfo.HpMultipleParam * (float)formulaInfo.HpParam
                + atk * (float)formulaInfo.AtkMultipleParam * (float)formulaInfo.AtkParam
                + breakUp * (float)formulaInfo.BreakParam
                + defense * (float)formulaInfo.ProtectParam;
            return (uint)strength;
        }

        /// <summary>
        /// 计算装备部位强度,RHP:作为强化属性,RProtection:作为强化属性
        /// </summary>
        /// <param name="addInfo"></param>
        /// <returns></returns>
        public static uint CalculateSinglePartStrength(PartAddInfo addInfo)
        {
            //强化属性*等级属性=>>最后的属性
            float Hp = addInfo.SHP * (addInfo.StrengthLvl + 1) + addInfo.RHP * addInfo.ReformLvl;
            // Same pattern as the HP line above: the strength value counts StrengthLvl+1 times, so
            // level 0 still gives the base once, plus the reform value times the reform level. For
            // example, SHP 10 at strength level 2 with RHP 5 at reform level 3 gives 10*3 + 5*3 =
            // 45.
            float atk = addInfo.SAttack * (addInfo.StrengthLvl + 1) + addInfo.RAttack * addInfo.ReformLvl;
            float defense = addInfo.SProtection * (addInfo.StrengthLvl + 1) + addInfo.RProtection * addInfo.ReformLvl;
            float breakUp = addInfo.SBreakUp * (addInfo.StrengthLvl + 1) + addInfo.RBreakUp * addInfo.ReformLvl;
            PartFormulaInfo formulaInfo = ConfigManager.Instance.PartFormulaConfig.GetInfo();
            // The weights match CalculateTankEquipPartStrength, so a single part and a full set
            // are measured on the same scale.
            float strength = Hp * (float)formulaInfo.HpMultipleParam * (float)formulaInfo.HpParam
                + atk * (float)formulaInfo.AtkMultipleParam * (float)formulaInfo.AtkParam
                + breakUp * (float)formulaInfo.BreakParam + defense * (float)formulaInfo.ProtectParam;
            return (uint)strength;
        }

        //返回是否有足够的钻石
        public static bool GoldEnough(ulong reqGold)
        {
            // When gold is short, a two-button popup shows the required, current and missing
            // amounts, and its confirm button leads to the recharge UI. The subtraction cannot
            // underflow because this branch runs only when gold < reqGold.
            ulong gold = RoleBaseData.Instance.Gold;
            if (gold < reqGold)
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                string tips = string.Format(singleInfo.goldNotEnoughTips, reqGold, gold, reqGold - gold);
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmBuyGold);
                PopupManager.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 返回是否有足够的紫晶
        /// </summary>
        /// <param name="reqAmethyst"></param>
        /// <returns></returns>
        public static bool AmethystEnough(ulong reqAmethyst)
        {
            // Unlike GoldEnough, a shortfall only shows a fly tip and offers no way to buy more.
            if (RoleResData.Instance.ResData.Amethyst < reqAmethyst)
            {
                SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(config.amethystNotEnoughTips);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 充钻充值提示(钻石不足发起->关闭Popup->跳转到UIRecharge)
        /// </summary>
        /// <param name="go"></param>
        public static void PopupComfirmBuyGold(UnityEngine.GameObject go)
        {
            // Closes every popup before opening the recharge UI, so no other popup stays above it.
            PopupManager.Instance.HideAllPopup();
            UIManager.Instance.ShowUI(UIType.Recharge);
        }

        public static string GetErrorCodeTips(uint msgID, uint errorCode)
        {
            // The lookup key is built from msgID*100 + errorCode. A missing key is logged, and the
            // caller then gets an empty string rather than null.
            uint errorID = msgID * cErrorCodeMultiplyNum + errorCode;
            ErrorCodeInfo info;
            string tips = string.Empty;
            if (ConfigManager.Instance.ErrorCodeConfig.GetInfoDict().TryGetValue(errorID, out info))
            {
                return info.tips;
            }
            else
            {
                Common.Output.Error(string.Format("UIGlobal.GetErrorCodeTips(), msgID={0}, errorCode={1} 不存在ErrorCode配置表中[-]", msgID, errorCode));
            }
            return tips;
        }

        /// <summary>
        /// 询问购买体力
        /// </summary>
        /// <param name="isDirectBuy">是否是被动购买体力</param>
        public static void AskBuyEnergy(bool isDirectBuy = false)
        {
            // The buy-count limit comes from the number of config entries. The price is found by
            // indexing the dictionary with the current buy count, so the config keys must run
            // without gaps from 0 up to Count-1. Otherwise the lookup throws KeyNotFoundException.
            Dictionary<uint, EnergyBuyInfo> dict = ConfigManager.Instance.EnergyBuyConfig.GetInfoDict();
            SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            //已购买的次数大于等于最大值,需提示已超过当前购买次数
            if (RoleBaseData.Instance.EnergyBuyCount >= (uint)dict.Count)
            {
                FlyTips.ShowSingle(config.dayBuyEnergyReachLimit);
                return;
            }

            uint reqGold = dict[RoleBaseData.Instance.EnergyBuyCount].Cost;

            // GoldEnough opens its own recharge popup when gold is short, so this method returns
            // without showing a second popup.
            if (!GoldEnough(reqGold)) return;

            uint energy = dict[RoleBaseData.Instance.EnergyBuyCount].Energy;
            string strFormat = string.Empty;
            // Both format strings receive the cost as {0} and the energy amount as {1}. Only the
            // wording differs between buying on request and being prompted by an energy shortage.
            if (isDirectBuy)
            {
                strFormat = config.costGoldBuyEnergy;
            }
            else
            {
                strFormat = config.energyNotEnough;
            }
            string tips = string.Format(strFormat, reqGold, energy);

            PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmBuyEnergy);
            PopupManager.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
        }

        /// <summary>
        /// 询问购买体力(被动)
        /// </summary>
        /// <param name="go"></param>
        static void PopupComfirmBuyEnergy(UnityEngine.GameObject go)
        {
            // Swaps the confirm popup for the wait popup before sending the purchase request.
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgBuyEnergy();
        }

        /// <summary>
        /// 验证出征建筑是否已开启
        /// </summary>
        /// <returns></returns>
        public static bool FightCenterAlreadyOpen()
        {
            // The fight center is gated by role level, not by command center level like other
            // buildings. ShowBuildingUI skips its own lock check for FightCenter and calls this
            // method instead.
            ClientFormulaInfo info = ConfigManager.Instance.ClientFormulaConfig.GetInfo();
            //战术中心没开启
            if (RoleBaseData.Instance.Level < info.OpenFightCenterReqLvl)
            {
                string buildName = RoleBuildsData.Instance.GetBuildLvlInfo(EBuildingIndex.FightCenter).Name;
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                string tips = string.Format(singleInfo.OpenFeatureReqRoleLvl, buildName, info.OpenFightCenterReqLvl);
                PopupManager.Instance.ComfirmPopup.ShowTips(tips);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示建筑UI界面
        /// </summary>
        /// <param name="buildingIndex">建筑下标</param>
        public static void ShowBuildingUI(EBuildingIndex buildingIndex)
        {
            // Works in three stages. First, some buildings open their UI directly without the
            // unlock check. Next, every other building except CmdCenter and FightCenter must pass
            // BuildingAlreadyOpen. Finally, the matching UI opens and a sound plays. An index that
            // matches neither switch passes the check and does nothing.
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();

            //建造这几种时不需要判断基地等级等条件
            switch (buildingIndex)
            {
                case EBuildingIndex.TankDepot: //战斗兵车库
                    PopupManager.Instance.ChangeScenePopup.ShowChange(SceneType.Warehouse, true);
                    return;
                case EBuildingIndex.PartWorkshop://部件工坊
                    {
                        uint roleLvl = RoleBaseData.Instance.Level;
                        ClientFormulaInfo clientFormulaInfo = ConfigManager.Instance.ClientFormulaConfig.GetInfo();
                        // The part workshop has its own role-level gate instead of the command
                        // center gate.
                        if (roleLvl < clientFormulaInfo.OpenPartReqRoleLvl)
                        {
                            string tmpStr = string.Format(singleInfo.PartOpenReqRoleLvlTips, clientFormulaInfo.OpenPartReqRoleLvl);
                            PopupManager.Instance.ComfirmPopup.ShowTips(tmpStr);
                            return;
                        }
                        UIManager.Instance.PartUI.ShowTab(EPartTab.Part);
                    }
                    return;
                case EBuildingIndex.Activity://活动通告钢雨箱子
                    {
                        UIManager.Instance.ActivityNoticeUI.ShowTab(EActivityNoticeTab.Activity);
                    }
                    return;
                case EBuildingIndex.Notice://活动通告钢雨箱子
                    {
                        UIManager.Instance.ActivityNoticeUI.ShowTab(EActivityNoticeTab.Notice);
                    }
                    return;
                case EBuildingIndex.StationTroops://留守部队
                    {
                        UIManager.Instance.EmbattleUI.ShowDefenseEmbattle();
                    }
                    return;
                default:
                    break;
            }

            // The name is read before the lock check so the locked tip can include it.
            string buildName = RoleBuildsData.Instance.GetBuildLvlInfo(buildingIndex).Name;
            if (buildingIndex != EBuildingIndex.CmdCenter && buildingIndex != EBuildingIndex.FightCenter)
            {
                if (!BuildingAlreadyOpen(buildingIndex))
                {
                    // The locked tip repeats the command center level required from the land
                    // parcel config, the same value that BuildingAlreadyOpen compares against.
                    uint reqLvl = ConfigManager.Instance.BuildingLandParcelConfig.GetInfo((uint)buildingIndex).ReqCenterLevel;
                    string tips = string.Format(singleInfo.buildingLockTips, buildName, reqLvl);
                    PopupManager.Instance.ComfirmPopup.ShowTips(tips);
                    return;
                }
            }

            SoundInfo audioInfo = ConfigManager.Instance.SoundConfig.GetInfo();
            switch (buildingIndex)
            {   
                case EBuildingIndex.CmdCenter://指挥中心
                    {
                        UIManager.Instance.ShowUI(UIType.CmdCenter);
                        SoundManager.Instance.PlayBuilding(audioInfo.cmdCenter);
                    }
                    break;
                case EBuildingIndex.ScienceCenter://科技中心
                    {
                        UIManager.Instance.ScienceCenterUI.ShowTab(EScienceCenterTab.Build);
                        SoundManager.Instance.PlayBuilding(audioInfo.scienceCenter);
                    }
                    break;
                case EBuildingIndex.TankFact1://基地兵工一厂
                    {
                        UIManager.Instance.ProduceTanksUI.ShowFact1Tab(ETankFactTab.Build);
                        SoundManager.Instance.PlayBuilding(audioInfo.tankFactory);
                    }
                    break;
                case EBuildingIndex.TankFact2://基地兵工二厂
                    {
                        UIManager.Instance.ProduceTanksUI.ShowFact2Tab(ETankFactTab.Build);
                        SoundManager.Instance.PlayBuilding(audioInfo.tankFactory);
                    }
                    break;
                case EBuildingIndex.RefitFactory://改造兵工厂
                    {
                        UIManager.Instance.ProduceTanksUI.ShowRefitTab(ETankFactTab.Build);
                        SoundManager.Instance.PlayBuilding(audioInfo.reformFactory);
                    }
                    break;
                case EBuildingIndex.AmethystFactory://紫晶工坊
                    {
                        UIManager.Instance.CommonBuildUI.ShowAmethystFactory();
                        SoundManager.Instance.PlayBuilding(audioInfo.amethystBuilding);
                    }
                    break;
                case EBuildingIndex.DeviceWorkshop://道具工坊
                    {
                        UIManager.Instance.DeviceWorkshopUI.ShowTab(EDeviceWorkshopTab.Build);
                        SoundManager.Instance.PlayBuilding(audioInfo.goodsFactory);
                    }
                    break;
                case EBuildingIndex.Depot1://物资仓库1
                    {
                        UIManager.Instance.CommonBuildUI.ShowDepot1();
                        SoundManager.Instance.PlayBuilding(audioInfo.resDepot);
                    }
                    break;
                case EBuildingIndex.Depot2://物资仓库2
                    {
                        UIManager.Instance.CommonBuildUI.ShowDepot2();
                        SoundManager.Instance.PlayBuilding(audioInfo.resDepot);
                    }
                    break;
                case EBuildingIndex.ArmyGroup://联盟大厅
                    {
                        // With no connection, the reconnect flow is started and the method returns
                        // without opening any guild UI or playing the building sound.
                        if (!NetworkClient.Instance.IsConnected())
                        {
                            ReconnectServer.Instance.OnDisconnected();
                            return;
                        }

                        // Members open the guild info tab, and non-members open the guild listing
                        // tab.
                        if (RoleBaseData.Instance.AlreadyJoinGuild)
                        {
                            UIManager.Instance.GuildUI.ShowTab(EJoinGuildTab.Info);
                        }
                        else
                        {
                            UIManager.Instance.CreateGuildUI.ShowTab(ENotJoinGuildTab.Listing);
                        }
                        SoundManager.Instance.PlayBuilding(audioInfo.armyGroup);
                    }
                    break;
                case EBuildingIndex.FightCenter://出征中心
                    // FightCenterAlreadyOpen shows its own tip on failure, so this case only needs
                    // to handle success.
                    if (FightCenterAlreadyOpen())
                    {
                        UIManager.Instance.MilitaryExerciseUI.ShowMilitaryExercise();
                        SoundManager.Instance.PlayBuilding(audioInfo.fightCenter);
                    }
                    break;
            }
        }

        /// <summary>
        /// 设置设置输入框状态
        /// </summary>
        /// <param name="inputSprite"></param>
        /// <param name="state"></param>
        public static void SetInputBoxState(UISprite inputSprite, bool state)
        {
            // Switches the input box sprite between the selected and unselected names.
            if (state)
            {
                inputSprite.spriteName = cInputBoxSelected;
            }
            else
            {
                inputSprite.spriteName = cInputBoxUnSelected;
            }
        }

        public static GameObject CreateIconEffect(uint effectID, UISprite iconGroundSprite)
        {
            // Effect ID 0 means the icon has no effect. The method returns null, and callers must
            // handle that.
            if(effectID == 0)
            {
                return null;
            }

            // The prefab path comes from the animated sprite config for this effect ID.
            AnimateSpriteInfo info = ConfigManager.Instance.AnimateSpriteConfig.GetInfo(effectID);
            GameObject prefab = Common.ResourcesManager.LoadPrefab(info.prefab);
            // AddChild instantiates a copy under the sprite. The value returned is that
            // copy.
            return NGUITools.AddChild(iconGroundSprite.gameObject, prefab);
        }

        /// <summary>
        /// 添加联盟列表项
        /// </summary>
        /// <param name="list"></param>
        /// <param name="grid"></param>
        /// <param name="isAddTips"></param>
        /// <param name="pageNum"></param>
        /// <param name="guildItemInfo"></param>
        public static void AddGuildListItem(List<UIGuildListItem> list, UIGrid grid, bool isAddTips, uint pageNum, GuildItemInfo guildItemInfo = null)
        {
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // Instantiates the guild list item prefab under the grid.
            GameObject go = NGUITools.AddChild(grid.gameObject, Common.ResourcesManager.LoadPrefab(info.GuildListItem));
            UIGuildListItem item = go.GetComponent<UIGuildListItem>();
            // The item is prepared in a fixed order: widgets, Init, event binding, Reset, and then
            // FillData with the caller's values. This way the data goes into a freshly reset item.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(isAddTips, pageNum, guildItemInfo);
            list.Add(item);
            // Asks NGUI's grid to lay out its children again on its next update, so the new item
            // takes its place in the list.
            grid.repositionNow = true;
        }

        /// <summary>
        /// 再次确认退出联盟
        /// 1.如果是盟主退出需要判断司令部仅剩自己,如果还有其他玩家先不处理
        /// 2.确认退出提示
        /// </summary>
        public static void QuitGuildAgainComfirm()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // Position value 3 takes the guarded path. The confirm popup opens only when the
            // member count is at most 1. Otherwise only a fly tip appears, and nothing is sent.
            if (RoleGuildData.Instance.GuildPos == 3)
            {
                if (RoleGuildData.Instance.SummaryData.BaseData.MemberCount <= 1)
                {
                    PopupManager.Instance.TwoButtonTipsPopup.ShowTips(singleInfo.DoyenQuitGuildComfirmTips, PopupComfirmQuitGuild);
                }
                else
                {
                    FlyTips.ShowSingle(singleInfo.DoyenQuitGuildTips);
                }
            }
            else
            {
                PopupManager.Instance.TwoButtonTipsPopup.ShowTips(singleInfo.QuitGuildTips, PopupComfirmQuitGuild);
            }

        }

        /// <summary>
        /// 确认退出联盟
        /// </summary>
        /// <param name="go"></param>
        static void PopupComfirmQuitGuild(GameObject go)
        {
            // Sending the quit message depends on the popup's input check. When the check fails,
            // the popup stays open and nothing is sent.
            if (PopupManager.Instance.TwoButtonTipsPopup.InputIsOKStr())
            {
                PopupManager.Instance.HidePopup(PopupType.TwoButtonTips);
                NetworkClient.Instance.SendMsgOutLegion();
            }
        }

        /// <summary>
        /// 获取加入联盟条件
        /// </summary>
        /// <returns></returns>
        public static string GetGuildJoinCondition(uint reqLvl, ulong reqPower)
        {
            SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            // With no level and no power requirement, the configured "none" text is returned.
            if (reqLvl == 0 && reqPower == 0)
            {
                return config.nilStr;
            }
            else
            {
                string condition = string.Empty;
                if (reqLvl > 0)
                {
                    // The level line ends in a newline, so the power text that follows goes on the
                    // next line. For example, level 10 with power 2,500,000 gives "Lv.10\n"
                    // followed by the power format filled with "2.5M".
                    condition = "Lv." + reqLvl + "\n";
                }
                if (reqPower > 0)
                {
                    condition += string.Format(config.JoinGuildReqPower, PowerToFormatString(reqPower));
                }
                return condition;
            }
        }

        /// <summary>
        /// 获取加入联盟方式
        /// </summary>
        /// <param name="joinType"></param>
        /// <returns></returns>
        public static string GetGuildJoinType(uint joinType)
        {
            SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            // Only 0 means anyone can join, and any other value means an application is needed.
            if (joinType == 0)
            {
                return config.AllCanJoinWay;
            }
            else
            {
                return config.NeedApplyJoinWay;
            }
        }

        /// <summary>
        /// 询问发送战报到聊天界面
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="chatType"></param>
        /// <param name="index"></param>
        public static void AskSendReportToChat(EReportType reportType, ESendReportChatType chatType, uint index)
        {
            // Each report type sends a different chat message and opens a different UI. For
            // ReportRecord, a chat type that is neither world nor army sends nothing but still
            // opens the mail UI. The success fly tip after the switch is shown in every case,
            // including the logged default case.
            switch (reportType)
            {
                case EReportType.ReportRecord:
                    {
                        if (chatType == ESendReportChatType.WorldReport)
                        {
                            NetworkClient.Instance.SendMsgWorldMailChat(index);
                        }
                        else if (chatType == ESendReportChatType.ArmyGroupReport)
                        {
                            NetworkClient.Instance.SendMsgArmyMailChat(index);
                        }
                        UIManager.Instance.ShowUI(UIType.Mail);
                        break;
                    }
                case EReportType.PracticeRecord:
                    {
                        NetworkClient.Instance.SendMsgExerciseFightChat(index, chatType);
                        UIManager.Instance.ShowUI(UIType.PracticeRecord);
                        break;
                    }
                default:
                    {
                        Common.Output.Error(string.Format("UIGlobal.AskSendReportToChat(), chatType={0} is error", chatType));
                        break;
                    }
            }

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.sendReportSuccess);
        }

        /// <summary>
        /// 战斗后区域提升战力显示
        /// </summary>
        public static void ShowUpPowerGotoUI()
        {
            // Opens the UI recorded before the battle: value 1 opens the current points UI, value
            // 2 the original supply view, and anything else the main UI.
            switch(s_mAfterBattleGotoUI)
            {
                case 1:
                    UIManager.Instance.MinPointsUI.ShowCurMinPoints();
                    break;
                case 2:
                    UIManager.Instance.PartUI.ShowOriginalSupply();
                    break;
                default:
                    UIManager.Instance.ShowUI(UIType.Main);
                    break;
            }
            // Resetting the flag here means a later battle without a new flag returns to the main
            // UI.
            s_mAfterBattleGotoUI = 0;
        }

        /// <summary>
        /// 上次Scene:World,这这擦换场景切UI
        /// </summary>
        public static void FightEndChangeSceneAndUI()
        {
            // The target scene is World only when the previous scene was World, and Base
            // otherwise.
            SceneType sceneType = SceneType.Base;
            if(SceneManager.Instance.PreviousSceneType == SceneType.World)
            {
                sceneType = SceneType.World;
            }

            // Cases 1 and 2 pass a method that runs after the scene change, while cases 5 and 7
            // pass a UI type to open. Every other value goes to the main UI.
            switch (s_mAfterBattleGotoUI)
            {
                case 1://挂机区域
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(sceneType, UIManager.Instance.MinPointsUI.ShowCurMinPoints, true);
                        break;
                    }
                case 2:
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(sceneType, UIManager.Instance.PartUI.ShowOriginalSupply, true);
                        break;
                    }
                case 5:
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(sceneType, UIType.InstancePoints, true);
                        break;
                    }
                case 7:
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(sceneType, UIType.MilitaryExercise, true);
                        break;
                    }
                default:
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(sceneType, UIType.Main, true);
                        break;
                    }
            }
            s_mAfterBattleGotoUI = 0;
        }

        /// <summary>
        /// 上次Scene:World,这这擦换场景切UI
        /// </summary>
        public static void FightEndChangeSceneAndUI(UserVoidDelegate callback)
        {
            // This overload runs the caller's callback after the scene change. It neither reads
            // nor resets sAfterBattleGotoUI.
            SceneType sceneType = SceneType.Base;
            if (SceneManager.Instance.PreviousSceneType == SceneType.World)
            {
                sceneType = SceneType.World;
            }
            PopupManager.Instance.ChangeScenePopup.ShowChange(sceneType, callback, true);
        }

        #region 建筑
        public static bool BuildingAlreadyOpen(EBuildingIndex buildingIndex)
        {
            // A building counts as open once the command center level is at least the level its
            // land parcel requires.
            uint cmdCenterLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
            uint reqCenterLvl = ConfigManager.Instance.BuildingLandParcelConfig.GetInfo((uint)buildingIndex).ReqCenterLevel;
            if (cmdCenterLvl < reqCenterLvl)
            {
                return false;
            }
            return true;
        }

        public static bool BuildingCanBuild(EBuildingIndex buildingIndex)
        {
            // Same test as BuildingAlreadyOpen, but on failure it also shows a fly tip with the
            // required command center level.
            if (!BuildingAlreadyOpen(buildingIndex))
            {
                uint reqCenterLvl = ConfigManager.Instance.BuildingLandParcelConfig.GetInfo((uint)buildingIndex).ReqCenterLevel;
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                string tips = string.Format(singleInfo.CmdCenterLvlNotEnoughTips, reqCenterLvl);
                FlyTips.ShowSingle(tips);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 等待队列是否已满
        /// </summary>
        /// <param name="doingQueueCount"></param>
        /// <returns></returns>
        public static bool RoleWaitQueueIsEnough(uint doingQueueCount)
        {
            // Returns false when doingQueueCount exceeds WaitQueueCount. For example, with
            // WaitQueueCount 2, a count of 3 gives 3 <= 3, so the method shows the full-queue tip
            // and returns false. A count of 2 returns true.
            if (RoleBaseData.Instance.WaitQueueCount + 1 <= doingQueueCount)
            {
                SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(config.WaitQueueFullTips);
                return false;
            }
            return true;
        }


        public static void SetAttackCopyCount(UILabel label)
        {
            // Shows attacks as "current/max", with the maximum taken from GuildInstanceData's
            // static limit.
            label.text = string.Format("{0}/{1}", RoleGuildData.Instance.InstanceData.AttackNum, GuildInstanceData.s_maxAttackCopyCount);
        }
        #endregion

        #region 获取奖励数据,簡易实现.先不考虑带宽和背包的判断(升级使用)
        /// <summary>
        /// 获取钻石奖励信息
        /// </summary>
        /// <param name="gold"></param>
        /// <returns></returns>
        public static RewardGoodsInfo GetGoldInfo(ulong gold)
        {
            // Gold takes its name and icons from the store type entry that is read, and its
            // description from the single config. Among the gold, prestige and exp builders, only
            // gold fills Desc from config.
            StoreTypeInfo storeInfo = ConfigManager.Instance.StoreTypeConfig.GetInfo(1);
            SingleInfo config = ConfigManager.Instance.SingleConfig.GetInfo();
            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.GoodsType = EGoodsType.Gold;
            goodsInfo.ID = 3;
            goodsInfo.Name = storeInfo.name;
            goodsInfo.Icon = storeInfo.icon;
            goodsInfo.IconBG = storeInfo.iconGround;
            goodsInfo.Count = gold;
            goodsInfo.Desc = config.GoldDesc;
            return goodsInfo;
        }

        public static RewardGoodsInfo GetPrestigeInfo(ulong prestige)
        {
            // Prestige and exp are read from the other goods config, and their ID is left at its
            // default value.
            OtherGoodsInfo otherGoodsInfo = ConfigManager.Instance.OtherGoodsConfig.GetInfo(2);
            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.GoodsType = EGoodsType.Prestige;
            goodsInfo.Name = otherGoodsInfo.name;
            goodsInfo.Icon = otherGoodsInfo.icon;
            goodsInfo.IconBG = otherGoodsInfo.iconGround;
            goodsInfo.Count = prestige;
            goodsInfo.Desc = string.Empty;
            return goodsInfo;
        }

        public static RewardGoodsInfo GetExpInfo(ulong exp)
        {
            OtherGoodsInfo otherGoodsInfo = ConfigManager.Instance.OtherGoodsConfig.GetInfo(1);
            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.GoodsType = EGoodsType.Exp;
            goodsInfo.Name = otherGoodsInfo.name;
            goodsInfo.Icon = otherGoodsInfo.icon;
            goodsInfo.IconBG = otherGoodsInfo.iconGround;
            goodsInfo.Count = exp;
            goodsInfo.Desc = string.Empty;
            return goodsInfo;
        }

        public static RewardGoodsInfo GetPropInfo(uint propID, uint propCount)
        {
            // Item name, icon, background and description all come from the item config entry for
            // propID.
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(propID);

            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.GoodsType = EGoodsType.Prop;
            goodsInfo.ID = propID;
            goodsInfo.Name = itemInfo.Name;
            goodsInfo.Icon = itemInfo.icon;
            goodsInfo.IconBG = itemInfo.iconbg;
            goodsInfo.Count = propCount;
            goodsInfo.Desc = itemInfo.description;
            return goodsInfo;
        }
        public static List<RewardGoodsInfo> GetPropList(string propCellStr, char separ1, char separ2)
        {
            // Returns null for an empty or "null" cell. Otherwise IDs and counts are paired by
            // position. If the cell has more IDs than counts, reading the count list throws.
            if (string.IsNullOrEmpty(propCellStr) || propCellStr.Equals(cNullStr))
            {
                return null;
            }

            AnalyticCellData cellData = AnalyzeStrByTwoSymbol(propCellStr, separ1, separ2);
            List<string> propIDList = cellData.GetEvenDataList();
            List<string> propCountList = cellData.GetUnevenDataList();

            List<RewardGoodsInfo> goodsInfoList = new List<RewardGoodsInfo>();
            for (int i = 0; i < propIDList.Count; i++)
            {
                uint propID = Convert.ToUInt32(propIDList[i]);
                uint propCount = Convert.ToUInt32(propCountList[i]);
                RewardGoodsInfo goodsInfo = GetPropInfo(propID, propCount);
                goodsInfoList.Add(goodsInfo);
            }
            return goodsInfoList;
        }

        /// <summary>
        /// 根据资源类型&资源数量获取资源信息
        /// </summary>
        /// <param name="resType"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static RewardGoodsInfo GetResInfo(uint resType, ulong num)
        {
            // The goods ID is taken from the store entry's effectID rather than from resType. Desc
            // is not set here.
            StoreTypeInfo storeInfo = ConfigManager.Instance.StoreTypeConfig.GetInfo(resType);
            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.GoodsType = EGoodsType.ResType;
            goodsInfo.ID = storeInfo.effectID;
            goodsInfo.Name = storeInfo.name;
            goodsInfo.Icon = storeInfo.icon;
            goodsInfo.IconBG = storeInfo.iconGround;
            goodsInfo.Count = num;
            return goodsInfo;
        }
        /// <summary>
        /// 根据资源类型资源个数和构造资源数据列表
        /// </summary>
        /// <param name="resCellStr"></param>
        /// <param name="separ1"></param>
        /// <param name="separ2"></param>
        /// <returns></returns>
        public static List<RewardGoodsInfo> GetResList(string resCellStr, char separ1, char separ2)
        {
            // Parses like GetPropList, but counts are ulong so large resource amounts fit.
            if (string.IsNullOrEmpty(resCellStr) || resCellStr.Equals(cNullStr))
            {
                return null;
            }

            AnalyticCellData cellData = AnalyzeStrByTwoSymbol(resCellStr, separ1, separ2);
            List<string> resTypeList = cellData.GetEvenDataList();
            List<string> resCountList = cellData.GetUnevenDataList();

            List<RewardGoodsInfo> goodsInfoList = new List<RewardGoodsInfo>();
            for (int i = 0; i < resTypeList.Count; i++)
            {
                uint resType = Convert.ToUInt32(resTypeList[i]);
                ulong resCount = Convert.ToUInt64(resCountList[i]);
                RewardGoodsInfo goodsInfo = GetResInfo(resType, resCount);
                goodsInfoList.Add(goodsInfo);
            }
            return goodsInfoList;
        }

        public static RewardGoodsInfo GetTankInfo(uint tankID, ulong tankCount)
        {
            // Name, icons and description come from the tank attribute config entry for tankID.
            TankAttrInfo tankInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
            IconInfo iconInfo = ConfigManager.Instance.IconConfig.GetInfo();

            RewardGoodsInfo goodsInfo = new RewardGoodsInfo();
            goodsInfo.GoodsType = EGoodsType.Tank;
            goodsInfo.ID = tankID;
            goodsInfo.Name = tankInfo.Name;
            goodsInfo.Icon = tankInfo.Icon;
            goodsInfo.IconBG = tankInfo.BgIcon;
            goodsInfo.Count = tankCount;
            goodsInfo.Desc = tankInfo.Desc;
            return goodsInfo;
        }

        public static List<RewardGoodsInfo> GetTankList(string tankCellStr, char separ1, char separ2)
        {
            // Parses like GetPropList, building tank entries from the even and uneven lists.
            // Counts are parsed as uint before being widened to ulong by GetTankInfo.
            if (string.IsNullOrEmpty(tankCellStr) || tankCellStr.Equals(cNullStr))
            {
                return null;
            }

            AnalyticCellData cellData = AnalyzeStrByTwoSymbol(tankCellStr, separ1, separ2);
            List<string> tankIDList = cellData.GetEvenDataList();
            List<string> tankCountList = cellData.GetUnevenDataList();

            List<RewardGoodsInfo> goodsInfoList = new List<RewardGoodsInfo>();
            for (int i = 0; i < tankIDList.Count; i++)
            {
                uint tankID = Convert.ToUInt32(tankIDList[i]);
                uint tankCount = Convert.ToUInt32(tankCountList[i]);
                RewardGoodsInfo goodsInfo = GetTankInfo(tankID, tankCount);
                goodsInfoList.Add(goodsInfo);
            }
            return goodsInfoList;
        }  
        #endregion

        static void DeletePanelComponent(GameObject panelGO)
        {
            // Removes only the UIPanel component, not the GameObject. The Rigidbody is removed
            // only when a panel was found. Unity's Destroy takes effect at the end of the frame.
            if (panelGO != null)
            {
                UIPanel panel = panelGO.GetComponent<UIPanel>();
                if (panel != null)
                {
                    GameObject.Destroy(panel);
                    Rigidbody rgb = panelGO.GetComponent<Rigidbody>();
                    if (rgb != null)
                    {
                        GameObject.Destroy(rgb);
                    }
                }
            }
        }

        /// <summary>
        /// 删除Panel的UIPanel
        /// </summary>
        /// <param name="panelGO"></param>
        public static void DeleteNormalGuidePanelComponent(GameObject panelGO)
        {

            // Strips the panel at once after the newbie guide is finished. Until then, the panel
            // is queued once for ClearWaitDeletePanelList.
            if (RoleBaseData.Instance.NewbieGuideFinish())
            {
                DeletePanelComponent(panelGO);
            }
            else
            {
                if (!mWaitDeletePanelList.Contains(panelGO))
                {
                    mWaitDeletePanelList.Add(panelGO);
                }
            }
        }
        /// <summary>
        /// 清除等待列表
        /// </summary>
        public static void ClearWaitDeletePanelList()
        {
            // Entries that were destroyed in the meantime compare equal to null under Unity's
            // overloaded ==, so DeletePanelComponent skips them. The list is then emptied.
            foreach (var item in mWaitDeletePanelList)
            {
                DeletePanelComponent(item);
            }
            mWaitDeletePanelList.Clear();
        }

        #region 图层字符串获取
        /// <summary>
        /// Full-width punctuation that GetStrLength counts as two units, like CJK ideographs.
        /// </summary>
        private const string cChineseSymbol = "！…（）【】‘’“”；：、？，《。》";
        /// <summary>
        /// 获取字符串长度:汉字2个,英语1个
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStrLength(string str)
        {
            int result = 0;
            foreach (char c in str)
            {
                // The range 0x4E00 to 0x9FA5 covers the basic CJK unified ideographs. For example,
                // "ab中。" counts 1+1+2+2 = 6. A null str throws when enumerated.
                if ((c >= 0x4e00 && c <= 0x9fa5) || cChineseSymbol.Contains(c.ToString()))
                {
                    result += 2;
                }
                else
                {
                    result++;
                }
            }
            return result;
        }
        #endregion

        #region 时间处理
        public static DateTime ToGreenwichDate(long totalSeconds)
        {
            // The result has Unspecified kind. ToLocalTime treats Unspecified as UTC, which is why
            // callers treat these seconds as UTC epoch seconds.
            DateTime dt = new DateTime(1970, 1, 1);
            return dt.AddSeconds(totalSeconds);
        }

        /// <summary>
        /// 转为本机的时间区间字符串MM/dd HH:mm
        /// </summary>
        /// <param name="beginDateSeconds">格林威治时间</param>
        /// <param name="endDateSeconds">格林威治时间</param>
        /// <returns></returns>
        public static string ToDateRegion(int beginDateSeconds, int endDateSeconds)
        {
            // Both ends are shown in local time with a 24-hour "MM/dd HH:mm" pattern and joined by
            // '-'. The int parameters limit the range of epoch seconds that can be passed.
            DateTime begin = ToGreenwichDate(beginDateSeconds).ToLocalTime();
            DateTime end = ToGreenwichDate(endDateSeconds).ToLocalTime();
            return begin.ToString("MM/dd HH:mm") + "-" + end.ToString("MM/dd HH:mm");
        }
        /// <summary>
        /// 从greenwichSeconds到现在的时间,以秒为单位
        /// </summary>
        /// <param name="greenwichSeconds"></param>
        /// <returns></returns>
        public static int CalculateToNowSumSeconds(long greenwichSeconds)
        {
            DateTime localTimeStamp = ToGreenwichDate(greenwichSeconds);
            // DateTime.Now is already local, so its ToLocalTime is a no-op. The epoch stamp is
            // converted from UTC, so both sides are local. A future timestamp gives a negative
            // result, and the int cast truncates fractional seconds.
            TimeSpan ts = DateTime.Now.ToLocalTime() - localTimeStamp.ToLocalTime();
            return (int)ts.TotalSeconds;
        }

        /// <summary>
        /// 到时间MM/dd hh:mm(本机时间)
        /// </summary>
        /// <param name="serverSendSeconds"></param>
        /// <returns></returns>
        public static string ToDateMdHm(long serverSendSeconds)
        {
            // Converts epoch seconds to local time as "MM/dd HH:mm".
            DateTime localTime = ToGreenwichDate(serverSendSeconds).ToLocalTime();
            return localTime.ToString("MM/dd HH:mm");
        }
        #endregion

        /// <summary>
        /// 根据奖励序列化成对象
        /// </summary>
        /// <param name="gold"></param>
        /// <param name="prestige"></param>
        /// <param name="exp"></param>
        /// <param name="goodsList"></param>
        /// <param name="tankList"></param>
        /// <returns></returns>
        public static List<RewardGoodsInfo> MakeRewardList(uint gold, uint prestige, uint exp, List<BaseGoods> goodsList,
            List<BaseGoods> tankList)
        {
            // Entries are added in a fixed order: gold, prestige, exp, then props, then tanks.
            // Zero scalar amounts and null lists are skipped, but list items are added even when
            // their count is zero.
            List<RewardGoodsInfo> rewardList = new List<RewardGoodsInfo>();
            if (gold > 0)
            {
                RewardGoodsInfo info = Global.GetGoldInfo(gold);
                rewardList.Add(info);
            }
            if (prestige > 0)
            {
                RewardGoodsInfo info = Global.GetPrestigeInfo(prestige);
                rewardList.Add(info);
            }
            if (exp > 0)
            {
                RewardGoodsInfo info = Global.GetExpInfo(exp);
                rewardList.Add(info);
            }
            if (goodsList != null)
            {
                foreach (BaseGoods goods in goodsList)
                {
                    RewardGoodsInfo info = Global.GetPropInfo(goods.ID, goods.Count);
                    rewardList.Add(info);
                }
            }
            if (tankList != null)
            {
                foreach (BaseGoods goods in tankList)
                {
                    RewardGoodsInfo info = Global.GetTankInfo(goods.ID, goods.Count);
                    rewardList.Add(info);
                }
            }
            return rewardList;
        }

        /// <summary>
        /// 收集该节点及其所有子节点
        /// </summary>
        /// <param name="parentTF"></param>
        private static void FindAllChild(Transform parentTF)
        {
            // Post-order traversal: every descendant is added before its parent, so the root ends
            // up last in mGrayTFList.
            if (parentTF.childCount > 0)
            {
                for (int i = 0; i < parentTF.childCount; i++)
                {
                    FindAllChild(parentTF.GetChild(i));
                }

            }
            mGrayTFList.Add(parentTF);
        }
        /// <summary>
        /// 设置一个GO及所有子节点是否为灰,且是否可以按钮
        /// </summary>
        /// <param name="parentTF"></param>
        /// <param name="isGray"></param>
        public static void SetGOGrayState(Transform parentTF, bool isGray)
        {
            // Collects the whole subtree, including the root, then handles each node. Graying
            // disables both button types and swaps each sprite to the gray atlas for its sprite
            // name. Un-graying reverses both steps.
            mGrayTFList.Clear();
            FindAllChild(parentTF);
            foreach (Transform item in mGrayTFList)
            {
                UIButtonEx button = item.GetComponent<UIButtonEx>();
                if (button != null)
                {
                    button.isEnabled = !isGray;
                }

                UIButton regularButton = item.GetComponent<UIButton>();
                if (regularButton != null)
                {
                    regularButton.isEnabled = !isGray;
                }

                UISprite sprite = item.GetComponent<UISprite>();
                if (sprite != null)
                {
                    if (isGray)
                    {
                        sprite.atlas = AllAtlas.Instance.GetGrayAtlas(sprite.spriteName);
                    }
                    else
                    {
                        sprite.atlas = AllAtlas.Instance.GetAtlas(sprite.spriteName);
                    }
                }
            }
        }
        /// <summary>
        /// 设置可拖动的窗口响应内部Item的事件:父面板tf挂载UIDragScrollView组件;里面的Item不挂载该组件
        /// 					    UIDragScrollView
        ///                         UIScrollView.restrictWithinPanel == false,可以启用
        ///                         UIScrollView.restrictWithinPanel == true,禁用
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="enabled"></param>
        public static void SetWidgetDragEnabled(Transform tf, bool enabled)
        {
            // Only toggles the drag component on this transform. A missing transform or missing
            // component is skipped without an error.
            if (tf != null)
            {
                UIDragScrollView uDragView = tf.GetComponent<UIDragScrollView>();
                if (uDragView != null)
                {
                    uDragView.enabled = enabled;
                }
            }
        }

        public static string RemoveEnterLine(string text)
        {
            // Removes only '\n', so a '\r' from Windows-style line endings stays in the text.
            return text.Replace("\n", string.Empty);
        }

        /// <summary>
        /// 获取物品或坦克的描述
        /// </summary>
        /// <param name="goodsType"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetGoodsDesc(EGoodsType goodsType, uint id)
        {
            // Props and boxes share the item config, tanks use the tank config, and gold uses the
            // fixed config text. Every other goods type returns an empty string.
            if (goodsType == EGoodsType.Prop || goodsType == EGoodsType.Box)
            {
                ItemInfo info = ConfigManager.Instance.ItemConfig.GetInfo(id);
                return info.description;
            }
            else if (goodsType == EGoodsType.Tank)
            {
                TankAttrInfo info = ConfigManager.Instance.TankAttrConfig.GetInfo(id);
                return info.Desc;
            }
            else if (goodsType == EGoodsType.Gold)
            {
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                return info.GoldDesc;
            }
            return string.Empty;
        }

        /// <summary>
        /// 将一个数值保留N位小数
        /// </summary>
        /// <param name="val"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static float SaveNBitDecimal(float val, int n)
        {
            // A negative n returns val unchanged. Convert.ToInt64 rounds to the nearest integer,
            // so 3.14159 with n = 2 gives 314.159, which rounds to 314 and returns 3.14.
            if (n < 0) return val;
            if (n > 10) n = 10;
            int intVal = (int)Mathf.Pow(10, n);
            long lVal = Convert.ToInt64(val * intVal);
            return Convert.ToSingle(lVal) / intVal;
        }

        //设置资源为灰
        /// <summary>
        /// 设置Sprite为灰
        /// </summary>
        /// <param name="sprite"></param>
        public static void SetSpriteGray(UISprite sprite, bool isGrey)
        {
            // The gray and normal atlases are looked up by the sprite's current name, so the
            // sprite keeps showing the same image after the switch.
            UIAtlas atlas;
            if (isGrey)
            {
                atlas = AllAtlas.Instance.GetGrayAtlas(sprite.spriteName);
            }
            else
            {
                atlas = AllAtlas.Instance.GetAtlas(sprite.spriteName);
            }
            sprite.atlas = atlas;
            //重新设置之:照顾UISprite::Awake():mAtlas!=null
            sprite.spriteName = sprite.spriteName;
        }

        public static CellData AnalyzeCellStr(string cellStr, char goodsSepar, char idAndCountSepar)
        {
            // Each goods segment is routed by its prefix. For example, with ';' between goods and
            // ',' inside them, "item_5,2;tank_7,1;gold,100" gives prop 5 ×2, tank 7 ×1 and 100
            // gold. Segments with any other prefix are ignored, and if gold appears more than
            // once, the last value wins.
            if (string.IsNullOrEmpty(cellStr) || cellStr == cNullStr) return null;

            CellData cellData = new CellData();
            string[] goodsArray = cellStr.Split(new char[] { goodsSepar }, StringSplitOptions.RemoveEmptyEntries);
            string content;
            for (int i = 0; i < goodsArray.Length; ++i)
            {
                content = goodsArray[i];
                if (content.StartsWith("item_"))
                {
                    // Replace removes every "item_" in the segment, not just the leading one. The
                    // first two pieces are read as ID and count, so a segment without a separator
                    // throws on tmp[1].
                    List<string> tmp = AnalyzeStr(content.Replace("item_", string.Empty), idAndCountSepar);
                    RewardGoodsInfo info = GetPropInfo(Convert.ToUInt32(tmp[0]), Convert.ToUInt32(tmp[1]));
                    cellData.PropList.Add(info);
                }
                else if (content.StartsWith("tank_"))
                {
                    List<string> tmp = AnalyzeStr(content.Replace("tank_", string.Empty), idAndCountSepar);
                    RewardGoodsInfo info = GetTankInfo(Convert.ToUInt32(tmp[0]), Convert.ToUInt32(tmp[1]));
                    cellData.TankList.Add(info);
                }
                else if (content.StartsWith("gold"))
                {
                    // The gold segment is split whole, so the text before the separator is dropped
                    // and tmp[1] holds the amount.
                    List<string> tmp = AnalyzeStr(content, idAndCountSepar);
                    cellData.Gold = Convert.ToUInt32(tmp[1]);
                }
            }
            return cellData;
        }

        /// <summary>
        /// 直接打开联盟地图
        /// </summary>
        public static void GotoGuildCastle()
        {
            // Opens the main UI first, then centres both the map area view and the world map on
            // the configured war centre. The coordinates are cast to int for ViewCoord.
            UIManager.Instance.ShowUI(UIType.Main);
            ArmyWarFormulaInfo info = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
            MapAreaManager.Instance.ViewCoord((int)info.armyWarCenterX, (int)info.armyWarCenterY);
            Logic.WorldMap.Instance.Positioning(info.armyWarCenterX, info.armyWarCenterY);
        }

        /// <summary>
        /// 是否可跳转到Scene场景
        /// </summary>
        /// <returns></returns>
        public static bool CanGotoWorld()
        {
            // The world scene has a role-level gate. Below the configured level, a fly tip shows
            // that level and the method returns false.
            uint lvl = ConfigManager.Instance.BaseFormulaConfig.GetInfo().WorldSceneOpenLvl;
            if (RoleBaseData.Instance.Level < lvl)
            {
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                string tips = string.Format(info.worldSceneOpenTips, lvl);
                FlyTips.ShowSingle(tips);
                return false;
            }
            return true;
        }

        public static string GetHeadSpriteName(uint headType)
        {
            IconInfo info = ConfigManager.Instance.IconConfig.GetInfo();
            // Only headType 1 selects the boy head, and every other value selects the girl head.
            if (headType == 1)
            {
                return info.HeadBoy;
            }
            else
            {
                return info.HeadGirl;
            }
        }

        public static Transform GetTransform(Transform parentTF, string tfName)
        {
            // Depth-first search that checks the node itself before its children, in child order,
            // and returns the first match. This may be parentTF itself. Returns null when no node
            // in the subtree has that name.
            if(parentTF.name == tfName)
            {
                return parentTF;
            }

            if(parentTF.childCount>0)
            {
                for(int i=0;i<parentTF.childCount;i++)
                {
                    Transform tf = GetTransform(parentTF.GetChild(i), tfName);
                    if(tf != null)
                    {
                        return tf;
                    }
                }
            }

            return null;
        }
    }


}
