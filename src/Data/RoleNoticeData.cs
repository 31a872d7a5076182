/*
 * Stores system notices on the client in two parts that share the same ulong Index: a list of
 * headers (title, time, read flag) and a dictionary of bodies (content, gold, goods and tank
 * rewards, award flag). The Add methods refuse duplicate indexes with a logged error.
 * SetAlreadyAward marks both parts, and ShowNoticeTips shows the title of the header that was
 * added last.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Data
{
    public class NoticeBaseData
    {
        public ulong Index { get; set; }
        public string Title { get; set; }
        public string Time { get; set; }
        public bool Readed { get; set; }

        public NoticeBaseData()
        {
        }
    }

    /// <summary>
    /// Both reward lists are created with the object and returned by reference, so they are filled
    /// by adding to the lists the getters return.
    /// </summary>
    public class NoticeData
    {
        List<BaseGoods> mGoodsRewardList = new List<BaseGoods>();
        List<BaseGoods> mTankRewardList = new List<BaseGoods>();

        public ulong Index { get; set; }
        public string Content { get; set; }
        public bool AlreadyAward { get; set; }
        public uint Gold { get; set; }
        public NoticeData()
        {
        }

        public List<BaseGoods> GetGoodsRewardList()
        {
            return mGoodsRewardList;
        }

        public List<BaseGoods> GetTankRewardList()
        {
            return mTankRewardList;
        }
    }

    public class RoleNoticeData : Singleton<RoleNoticeData>
    {
        /// <summary>
        /// Headers keep insertion order, which ShowNoticeTips uses to pick the last one added;
        /// bodies are looked up by key.
        /// </summary>
        List<NoticeBaseData> mNoticeBaseDataList = new List<NoticeBaseData>();
        Dictionary<ulong, NoticeData> mNoticeDataDic = new Dictionary<ulong, NoticeData>();

        public List<NoticeBaseData> GetNoticeBaseDataList()
        {
            return mNoticeBaseDataList;
        }

        public Dictionary<ulong, NoticeData> GetNoticeDataDic()
        {
            return mNoticeDataDic;
        }

        public void ClearNoticeData()
        {
            mNoticeBaseDataList.Clear();
            mNoticeDataDic.Clear();
        }

        public void AddNoticeBaseData(NoticeBaseData baseData)
        {
            // Linear scan for a header with the same Index; on a duplicate, the error is logged,
            // the existing entry is kept and the new one is discarded.
            foreach (NoticeBaseData item in mNoticeBaseDataList)
            {
                if (baseData.Index == item.Index)
                {
                    Output.Error(string.Format("RoleNoticeData.AddNoticeBaseData(), baseData.Index={0} is error", baseData.Index));
                    return;
                }
            }
            mNoticeBaseDataList.Add(baseData);
        }

        public void RemoveNoticeBaseData(ulong index)
        {
            foreach (NoticeBaseData item in mNoticeBaseDataList)
            {
                if (index == item.Index)
                {
                    // Returning right after Remove is required, since continuing the foreach over
                    // a list that was just changed would make the enumerator throw
                    // InvalidOperationException.
                    mNoticeBaseDataList.Remove(item);
                    return;
                }
            }
            Output.Error(string.Format("RoleNoticeData.RemoveNoticeBaseData(), index={0} is error", index));
        }

        public NoticeBaseData GetNoticeBaseData(ulong index)
        {
            foreach (NoticeBaseData item in mNoticeBaseDataList)
            {
                if (index == item.Index)
                {
                    return item;
                }
            }
            Output.Error(string.Format("RoleNoticeData.GetNoticeBaseData(), index={0} is error", index));
            return null;
        }

        /// <summary>
        /// Unlike the other lookups, a missing index is ignored here without logging.
        /// </summary>
        public void SetNoticeAlreadyReaded(ulong index)
        {
            foreach (NoticeBaseData item in mNoticeBaseDataList)
            {
                if (index == item.Index)
                {
                    item.Readed = true;
                    return;
                }
            }
        }

        public void AddNoticeData(NoticeData data)
        {
            if (mNoticeDataDic.ContainsKey(data.Index))
            {
                Output.Error(string.Format("RoleNoticeData.AddNoticeData(), data.Index={0} is error", data.Index));
                return;
            }
            mNoticeDataDic.Add(data.Index, data);
        }

        public void RemoveNoticeData(ulong index)
        {
            if (mNoticeDataDic.ContainsKey(index))
            {
                mNoticeDataDic.Remove(index);
            }
            else
            {
                Output.Error(string.Format("RoleNoticeData.RemoveNoticeData(), index={0} is error", index));
            }
        }

        /// <summary>
        /// Returns null for a missing key without logging, unlike GetNoticeBaseData.
        /// </summary>
        public NoticeData GetNoticeData(ulong index)
        {
            if (mNoticeDataDic.ContainsKey(index))
            {
                return mNoticeDataDic[index];
            }
            return null;
        }

        public void SetAlreadyAward(ulong index)
        {
            // The header is marked read first, even when the body is missing and the error below
            // gets logged.
            SetNoticeAlreadyReaded(index);

            if (mNoticeDataDic.ContainsKey(index))
            {
                mNoticeDataDic[index].AlreadyAward = true;
            }
            else
            {
                Output.Error(string.Format("RoleNoticeData.SetAlreadyAward(), index={0} is error", index));
            }
        }

        public void ShowNoticeTips()
        {
            // With no headers nothing is shown; otherwise the last header in the list, the one
            // added most recently, has its title shown through NoticeTipsManager.
            int count = mNoticeBaseDataList.Count;
            if (count.Equals(0))
            {
                return;
            }
            NoticeBaseData noticeBaseData = mNoticeBaseDataList[count - 1];
            SingleInstance<UILogic.NoticeTipsManager>.GetInstance().ShowTipsTitle(noticeBaseData.Title);
        }
    }
}
