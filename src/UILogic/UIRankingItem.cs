/*
 * Renders one row of a ranking list. A row is either a data row (rank, name, level, and power or
 * legion) or a tips row that fetches another page when tapped. The owning tab builds each row and
 * calls FillData once; for tips rows it also registers the request callback through
 * RegNextPageCallback. m_TextColor is set while filling and reused by SetPowerColumnName, so that
 * call belongs after FillData.
 */
using UnityEngine;
using Common;
using Config;
using Network;
using Data;

namespace UILogic
{
    public class UIRankingItem : UIItemBase
    {
        public UISprite mItemSprite = null;
        public UISprite mTipsItemSprite = null;
        public UISprite mRankingSprite = null;
        public UILabel mRankingLabel = null;
        public UILabel mNameLabel = null;
        public UILabel mLvlLabel = null;
        public UILabel mPowerLabel = null;
        public UISprite StarSprite = null;

        /// <summary>
        /// Page this row requests when it is a tips row; data rows are filled with 0, which is how
        /// the tab tells the two kinds apart.
        /// </summary>
        private uint mPageNum = 0;

        public uint PageNum
        {
            get { return mPageNum; }
        }

        private RequestDataHandler m_Sender = null;

        private string m_TextColor = string.Empty;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mTipsItemSprite.gameObject).onClick = OnClickTipsItem;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Does nothing until a callback is registered. It passes false so only the list page is
        /// requested and not the player's own rank again; the wait popup stays until the tab's
        /// reply handler hides it.
        /// </summary>
        private void OnClickTipsItem(GameObject go)
        {
            if (m_Sender != null)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                m_Sender(mPageNum, false);
            }
        }

        public void SetStarVisible(bool isVisible)
        {
            BitUnity.SetActiveSelf(StarSprite.gameObject, isVisible);
        }

        public void RegNextPageCallback(RequestDataHandler sender)
        {
            m_Sender = sender;
        }

        /// <summary>
        /// isAddTips picks which of the two root sprites is active, and for a tips row the
        /// remaining arguments are not shown. A ranking of 0 means unranked and is displayed as
        /// "100+".
        /// </summary>
        public void FillData(bool isAddTips, uint pageNum, bool isOneself = false, uint ranking = 0, string name = "", uint lvl = 0, ulong power = 0)
        {
            mPageNum = pageNum;

            mItemSprite.gameObject.SetActive(!isAddTips);
            mTipsItemSprite.gameObject.SetActive(isAddTips);

            if (!isAddTips)
            {
                IconInfo iconinfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();

                if (isOneself)
                {
                    mItemSprite.spriteName = iconinfo.RankingIsOneself;
                    mRankingSprite.gameObject.SetActive(false);

                    if (ranking == 0)
                    {
                        mRankingLabel.text = "100+";
                    }
                    else
                    {
                        mRankingLabel.text = ranking.ToString();
                    }
                }
                else
                {
                    mItemSprite.spriteName = iconinfo.RankingNotOneself;
                    ColorInfo coloinfo = Singleton<ConfigManager>.Instance.ColorConfig.GetInfo();

                    // Ranks 1 to 3 get a medal sprite and a configured colour instead of a number;
                    // for example, ranking 2 uses IconRanking2 and the colour Second, and the rank
                    // label is left as it was. From 4 upward the sprite is hidden and the number
                    // is written.
                    switch (ranking)
                    {
                        case 0:
                            mRankingLabel.text = "100+";
                            break;
                        case 1:
                            mRankingSprite.spriteName = iconinfo.IconRanking1;
                            m_TextColor = coloinfo.First;
                            break;
                        case 2:
                            mRankingSprite.spriteName = iconinfo.IconRanking2;
                            m_TextColor = coloinfo.Second;
                            break;
                        case 3:
                            mRankingSprite.spriteName = iconinfo.IconRanking3;
                            m_TextColor = coloinfo.Third;
                            break;
                        default:
                            mRankingSprite.gameObject.SetActive(false);
                            mRankingLabel.text = ranking.ToString();
                            break;
                    }
                }

                // The colour string is prefixed to every text, so a medal colour carries over to
                // name, level and power.
                mNameLabel.text = m_TextColor + name;
                mLvlLabel.text = m_TextColor + lvl.ToString();
                mPowerLabel.text = m_TextColor + Global.PowerToFormatString(power);
            }
        }

        /// <summary>
        /// Replaces the power column with a centred legion name, showing "无" for a null or empty
        /// name.
        /// </summary>
        public void SetPowerColumnName(string legionName)
        {
            if (string.IsNullOrEmpty(legionName))
            {
                legionName = "无";
            }

            mPowerLabel.alignment = NGUIText.Alignment.Center;
            mPowerLabel.text = m_TextColor + legionName;
        }
    }
}
