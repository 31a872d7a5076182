/*
 * Shows floating text on this popup's full-screen sprite in several forms. General tips stack and
 * push older ones upward, and task tips skip a repeat of the last text. A single coordinate tip is
 * reused and hidden by a timer. Goods-received texts are queued and released into two reusable
 * slots by chained timers. A level-up animation can be held until a caller releases it. Each tip
 * instance is created from a configured prefab and set up in the order CheckWidgets, Init,
 * BindingEvent, Reset before its text is set. The goods queue, the stacked-tip list and the
 * coordinate item are state shared between the show methods and their timer callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using Config;
using Scene;
using Logic;
using Hello.Net;


namespace UILogic
{
    public class PopupFlyTips : PopupBase
    {
        #region Field

        /// <summary>
        /// Stay time in seconds given to every queued goods text. It also sets the gap before the
        /// next queued text is released.
        /// </summary>
        private const float cGoodsTextDuration = 0.5f;

        /// <summary>
        /// Anchor for even-indexed goods entries when the list has more than one entry.
        /// </summary>
        public UISprite mLeftPosSprite;
        /// <summary>
        /// Anchor for odd-indexed goods entries.
        /// </summary>
        public UISprite mRightPosSprite;
        /// <summary>
        /// Anchor used only when ShowGetGoodsTips receives exactly one entry.
        /// </summary>
        public UISprite mCenterPosSprite;

        /// <summary>
        /// Its clip length decides how long mLvlUpGO stays active after a level-up.
        /// </summary>
        public Animation mLvlUpAni01;
        public GameObject mLvlUpGO;

        /// <summary>
        /// Distance each existing stacked tip moves up when ShowTips adds a new one. It is applied
        /// both to this popup's list and to the number-change popup's list.
        /// </summary>
        public float MoveUpLength = 75;

        /// <summary>
        /// Single reused coordinate tip. It is null when none is on screen, created lazily by
        /// ShowCoordTips and cleared by DelayDestroyCoordTips.
        /// </summary>
        private UIFlyTipsItem m_coordTipsItem;

        #endregion


        #region Inherit

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // Both goods-text objects exist from Init onward, so DelayShowGetGoodsText can
            // reposition them without null checks.
            CreateGoodsTextObj();
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // Level changes go through RoleLvlUp, which either plays the animation now or marks it
            // as pending.
            EventManager.Instance.AddRoleLvlChanged(RoleLvlUp);
        }

        public override void Show()
        {
            SetPanelActive(true);
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }

        #endregion


        #region Function

        #region Get Goods Text

        /// <summary>
        /// First-in, first-out queue of pending goods texts. DelayShowGetGoodsText always takes
        /// index 0.
        /// </summary>
        private List<GetGoodsTextInfo> mGoodsTextList = new List<GetGoodsTextInfo>();
        /// <summary>
        /// Slot used by entries with TargetIndex 0; mGoodsObj2 and mGoodsText2 serve TargetIndex 1,
        /// so left and right entries use separate objects.
        /// </summary>
        private GameObject mGoodsObj1;
        private GameObject mGoodsObj2;
        HUDGroundText mGoodsText1;
        HUDGroundText mGoodsText2;

        private void CreateGoodsTextObj()
        {
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

            // The same goods-text prefab is instantiated twice, once per slot.
            mGoodsObj1 = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(info.GetGoodsText));
            mGoodsText1 = mGoodsObj1.GetComponent<HUDGroundText>();

            mGoodsObj2 = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(info.GetGoodsText));
            mGoodsText2 = mGoodsObj2.GetComponent<HUDGroundText>();
        }

        public void ShowTips(string tips, float showTime = 0.0f)
        {
            // Existing tips here and in the number-change popup move up by MoveUpLength before the
            // new tip is created.
            PopupManager.Instance.NumChangePopup.MoveUpExsitTips(MoveUpLength);
            MoveUpExsitTips(MoveUpLength);

            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

            GameObject go = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(info.FlyTipsItem));
            UIFlyTipsItem item = go.GetComponent<UIFlyTipsItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.SetTips(tips);

            Show();

            // The newest tip goes to index 0, so the oldest sits at the end, which
            // RemoveFinishedTips checks first.
            mExsitTips.Insert(0, item);
        }

        private List<UIFlyTipsItem> mExsitTips = new List<UIFlyTipsItem>();

        /// <summary>
        /// Scans from the oldest end and stops at the first tip that is not over, so only a
        /// finished run at the tail is dropped. Example: [newest live, middle over, oldest live]
        /// removes nothing, and the middle tip stays until the oldest finishes.
        /// </summary>
        private void RemoveFinishedTips()
        {
            for (int i = mExsitTips.Count - 1; i >= 0; --i)
            {
                if (mExsitTips[i].IsOver)
                {
                    mExsitTips.RemoveAt(i);
                }
                else
                {
                    break;
                }
            }
        }

        public void MoveUpExsitTips(float length)
        {
            // Pruning first means only the remaining tips are moved.
            RemoveFinishedTips();

            for (int i = mExsitTips.Count - 1; i >= 0; --i)
            {
                mExsitTips[i].MoveUp(length);
            }
        }

        /// <summary>
        /// Last task tip text shown. A call with the same text is ignored until ResetCurTipsText
        /// clears it. Task tips are not added to mExsitTips, so later ShowTips calls do not move
        /// them.
        /// </summary>
        string mCurTipsText = string.Empty;
        public void ShowTaskTips(string tips)
        {
            if (mCurTipsText != tips)
            {
                mCurTipsText = tips;

                UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

                GameObject go = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(info.TaskFlyTipsItem));
                UIFlyTipsItem item = go.GetComponent<UIFlyTipsItem>();
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();

                item.SetTips(tips);

                Show();
            }
        }


        public void ShowCoordTips(uint coordX, uint coordY)
        {
            // The first call creates the item and shows the popup. Later calls while it exists
            // only update its text.
            if (m_coordTipsItem == null)
            {
                UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

                GameObject go = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(info.CoordTipsItem));
                m_coordTipsItem = go.GetComponent<UIFlyTipsItem>();
                m_coordTipsItem.CheckWidgets();
                m_coordTipsItem.Init();
                m_coordTipsItem.BindingEvent();
                m_coordTipsItem.Reset();

                Show();
            }

            m_coordTipsItem.SetTips(string.Format("X:{0} Y:{1}", coordX, coordY));

            // Each call starts its own 3-second timer that leads to HideCoordTips.
            TimerManager.Instance.CreateTimer(HideCoordTips, 3.0f, 0.0f);
        }

        /// <summary>
        /// Plays the item's animation, then schedules destruction after the clip's length so the
        /// item is removed once the clip has run.
        /// </summary>
        private void HideCoordTips(int deltaSeconds)
        {
            if (m_coordTipsItem != null)
            {
                m_coordTipsItem.animation.Play();
                float length = m_coordTipsItem.animation.clip.length;

                TimerManager.Instance.CreateTimer(DelayDestroyCoordTips, length, 0.0f);
            }
        }

        private void DelayDestroyCoordTips(int deltaSeconds)
        {
            // Runs from a timer. If two hide timers overlap, the second one finds m_coordTipsItem
            // already cleared and does nothing.
            if (m_coordTipsItem != null)
            {
                GameObject.Destroy(m_coordTipsItem.gameObject);
                // Clearing the field makes the next ShowCoordTips create a fresh item.
                m_coordTipsItem = null;
            }
        }

        /// <summary>
        /// Queues one entry. Index 0 selects slot 1 and index 1 selects slot 2.
        /// </summary>
        private void AddGoodsText(string info, Transform target, int index)
        {
            GetGoodsTextInfo item = new GetGoodsTextInfo();
            item.Info = info;
            item.StayDuration = cGoodsTextDuration;
            item.Target = target;
            item.TargetIndex = index;

            mGoodsTextList.Add(item);
        }

        /// <summary>
        /// Even positions go to the left anchor (center when there is only one entry) and odd
        /// positions to the right anchor. Example: ["a","b","c"] sends a to left/slot 1, b to
        /// right/slot 2 and c to left/slot 1.
        /// </summary>
        public void ShowGetGoodsTips(List<string> infoList)
        {
            int i;
            int count = infoList.Count;
            for (i = 0; i < count; ++i)
            {
                if (i % 2 == 0)
                {
                    Transform target = null;

                    if (count == 1)
                    {
                        target = mCenterPosSprite.transform;
                    }
                    else
                    {
                        target = mLeftPosSprite.transform;
                    }

                    AddGoodsText(infoList[i], target, 0);
                }
                else
                {
                    AddGoodsText(infoList[i], mRightPosSprite.transform, 1);
                }
            }

            // Releases the first queued entry at once. The rest follow through the timer chain in
            // DelayShowGetGoodsText.
            DelayShowGetGoodsText(0);

            Show();
        }

        /// <summary>
        /// Splits propStr using '=' and ';' and pairs even-position values as item IDs with
        /// odd-position values as counts. Each pair is formatted with the getGoods template from
        /// the item's name and count.
        /// </summary>
        public void ShowGetPropTips(string propStr)
        {
            AnalyticCellData dataArr = Global.AnalyzeStrByTwoSymbol(propStr, '=', ';');
            List<string> idList = dataArr.GetEvenDataList();
            List<string> numList = dataArr.GetUnevenDataList();
            List<string> itemStrList = new List<string>();
            SingleInfo single = ConfigManager.Instance.SingleConfig.GetInfo();
            for (int i = 0; i < idList.Count; ++i)
            {
                uint id = Convert.ToUInt32(idList[i]);
                uint num = Convert.ToUInt32(numList[i]);
                ItemInfo item = ConfigManager.Instance.ItemConfig.GetInfo(id);
                itemStrList.Add(string.Format(single.getGoods, item.Name, num));
            }

            // An empty parse produces no goods popup.
            if (itemStrList.Count > 0)
            {
                ShowGetGoodsTips(itemStrList);
            }
        }

        /// <summary>
        /// Dequeues one entry, moves its slot object to the anchor's local position and hands the
        /// text to that slot. If entries remain, it reschedules itself after the next entry's stay
        /// duration. Example: three entries appear at 0 s, 0.5 s and 1.0 s.
        /// </summary>
        private void DelayShowGetGoodsText(int deltaSeconds)
        {
            if (mGoodsTextList.Count > 0)
            {
                GetGoodsTextInfo item = mGoodsTextList[0];
                mGoodsTextList.RemoveAt(0);

                if (item.TargetIndex == 0)
                {
                    mGoodsObj1.transform.localPosition = item.Target.localPosition;
                    mGoodsText1.Add(item.Info, item.StayDuration);
                }
                else
                {
                    mGoodsObj2.transform.localPosition = item.Target.localPosition;
                    mGoodsText2.Add(item.Info, item.StayDuration);
                }

                if (mGoodsTextList.Count > 0)
                {
                    GetGoodsTextInfo item1 = mGoodsTextList[0];
                    TimerManager.Instance.CreateTimer(DelayShowGetGoodsText, item1.StayDuration, 0);
                }
            }
        }

        #endregion

        #region Role LvlUp

        /// <summary>
        /// While true, level-ups are recorded instead of played. mNeedWaitShowLvlUp records that a
        /// level-up arrived during that time.
        /// </summary>
        private bool mDelayShowLvlUp;
        private bool mNeedWaitShowLvlUp;

        /// <summary>
        /// Write-only. Setting it true holds level-up animations until ShowRoleLvlUp is called.
        /// </summary>
        public bool DelayShowLvlUp
        {
            set
            {
                mDelayShowLvlUp = value;
            }
        }

        private void PlayRoleLvlUpAni()
        {
            mLvlUpGO.gameObject.SetActive(true);
            TimerManager.Instance.CreateTimer(RoleLvlUpAniFinished, mLvlUpAni01.clip.length, 0);

            Common.Singleton<Common.SoundManager>.Instance.PlayRoleUp();
        }

        private void RoleLvlUpAniFinished(int deltaSeconds)
        {
            mLvlUpGO.gameObject.SetActive(false);
        }

        /// <summary>
        /// Several level changes during a hold collapse into one pending flag, so ShowRoleLvlUp
        /// plays the animation once.
        /// </summary>
        private void RoleLvlUp()
        {
            if (!mDelayShowLvlUp)
            {
                PlayRoleLvlUpAni();
            }
            else
            {
                mNeedWaitShowLvlUp = true;
            }
        }

        /// <summary>
        /// Ends the hold and plays one deferred animation only if a level change arrived while
        /// held.
        /// </summary>
        public void ShowRoleLvlUp()
        {
            mDelayShowLvlUp = false;
            if (mNeedWaitShowLvlUp)
            {
                mNeedWaitShowLvlUp = false;
                PlayRoleLvlUpAni();
            }
        }

        #endregion

        #region Show Up Tips

        /// <summary>
        /// 提升飘字
        /// </summary>
        public void ShowStrengthTips(string tips)
        {
            // Unlike ShowTips, these tips are not tracked in mExsitTips and do not move other tips
            // up.
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

            GameObject go = NGUITools.AddChild(mFullScreenSprite.gameObject, ResourcesManager.LoadPrefab(info.UpFlyTipsItem));
            UIUpFlyTipsItem item = go.GetComponent<UIUpFlyTipsItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();

            item.SetTips(tips);

            Show();
        }
        #endregion

        /// <summary>
        /// Lets the next ShowTaskTips show text equal to the previous one.
        /// </summary>
        public void ResetCurTipsText()
        {
            mCurTipsText = string.Empty;
        }

        #endregion
    }
}
