/*
 * Summarizes one guild instance in the instance list. From its index it finds that instance's
 * block of point ids and counts completed points and points whose reward was received. It hides
 * the lock sprite if any point is open. Its check button fills and opens the points screen for the
 * same index.
 */
using Common;
using UnityEngine;

namespace UILogic
{
    public class UIInstanceItem : UIItemBase
    {
        public UILabel m_killNumLabel;
        public UILabel m_rewardNumLabel;
        public UISprite m_lockSprite;
        public UIButton m_checkButton;

        private uint m_index;

        public uint Index { set { m_index = value; } }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_checkButton.gameObject).onClick = OnClickCheck;
        }

        public override void Reset()
        {
        }

        public void FillData()
        {
            // Point ids are 1-based blocks of s_pointsCount per instance: with 5 points per
            // instance, index 2 covers ids 11 to 15.
            uint beginInstanceID = m_index * Data.GuildInstanceData.s_pointsCount + 1;
            uint endInstanceID = m_index * Data.GuildInstanceData.s_pointsCount + Data.GuildInstanceData.s_pointsCount;

            bool open = false;
            uint killNum = 0;
            uint rewardNum = 0;
            for (uint i = beginInstanceID; i <= endInstanceID; ++i)
            {
                Data.GuildInstancePointsData points = Singleton<Data.RoleGuildData>.Instance.InstanceData.GetPointsData(i);
                // Points with no data are skipped, so they count as neither killed, rewarded nor
                // open.
                if (points != null)
                {
                    if (points.Complete)
                    {
                        killNum++;
                    }
                    if (points.Receive)
                    {
                        rewardNum++;
                    }
                    if (!open && points.Open)
                    {
                        open = true;
                    }
                }
            }

            m_killNumLabel.text = string.Format("{0}", killNum);
            m_rewardNumLabel.text = string.Format("{0}", rewardNum);

            if (open)
            {
                BitUnity.SetActiveSelf(m_lockSprite.gameObject, false);
            }
            else
            {
                BitUnity.SetActiveSelf(m_lockSprite.gameObject, true);
            }
        }

        private void OnClickCheck(GameObject go)
        {
            // The points screen is filled before it is shown.
            Singleton<UIManager>.Instance.InstancePointsUI.FillData(m_index);
            Singleton<UIManager>.Instance.ShowUI(UIType.InstancePoints);
        }
    }
}
