/*
 * Represents one entry in the notice list, showing a notice's title and time and a highlight
 * effect. FillData copies the index and read flag from the base data. Clicking the entry or its
 * tips button opens the full notice. If RoleNoticeData has no details cached for that index, it
 * shows a wait popup and asks the server for them instead.
 */
using Common;
using Data;
using Network;
using UnityEngine;

namespace UILogic
{
    public class UINoticeItem : UIItemBase
    {
        public UIButton ItemButton;
        public UIButton TipsButton;
        public UILabel NameLabel;
        public UILabel DescLabel;
        public GameObject EffectGO;

        private ulong mIndex;
        private bool mReaded;

        public ulong Index { get { return mIndex; } }
        /// <summary>
        /// Read flag copied from the base data in FillData; SetAlreadyRead can later set it to
        /// true.
        /// </summary>
        public bool Readed { get { return mReaded; } }

        public override void CheckWidgets()
        {
        }

        public override void Init() { }

        public override void BindingEvent()
        {
            // Both buttons share one handler, so clicking the entry or its tips button behaves the
            // same.
            UIEventListenerEx.Get(ItemButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
        }

        public override void Reset()
        {

        }

        private void OnClickTips(GameObject go)
        {
            NoticeData data = Singleton<RoleNoticeData>.Instance.GetNoticeData(mIndex);
            // Details are not cached yet, so the notice UI cannot open until the server replies.
            if (null == data)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait); //显示信息加载
                NetworkClient.Instance.SendMsgGetNoticeInfo(mIndex);
            }
            else
            {
                Singleton<UIManager>.Instance.NoticeUI.ShowNotice(data);
            }
        }

        public void FillData(NoticeBaseData baseData)
        {
            gameObject.SetActive(true);
            mIndex = baseData.Index;
            mReaded = baseData.Readed;
            NameLabel.text = baseData.Title;
            DescLabel.text = baseData.Time;

            SetEffectVisible();
        }

        /// <summary>
        /// The effect shows on an unread notice. On a read notice it shows only if the details are
        /// cached and the reward is unclaimed. For example, a read notice with AlreadyAward false
        /// stays highlighted, but a read notice with no cached details does not.
        /// </summary>
        private void SetEffectVisible()
        {
            bool visible = !mReaded;
            if (!visible)
            {
                NoticeData data = Singleton<RoleNoticeData>.Instance.GetNoticeData(mIndex);
                if (null != data)
                {
                    visible = !data.AlreadyAward;
                }
            }
            EffectGO.gameObject.SetActive(visible);
        }

        /// <summary>
        /// Re-evaluates the effect, because a read notice can still stay highlighted while its
        /// reward is unclaimed.
        /// </summary>
        public void SetAlreadyRead()
        {
            mReaded = true;
            SetEffectVisible();
        }
    }
}
