/*
 * Lets the player apply for, or award, a quantity of one guild store item. ShowOperate stores the
 * operation, goods type, id and available count. It then sets the titles, goods display and
 * slider, and decides whether the op button is enabled before showing the popup. The count is kept
 * in step between the input box, a label and the slider. Typing goes through GetCurSelectCount,
 * which clamps the value and pushes it to the slider; slider moves come back through CountChanged.
 * Confirming sends the same store request for both operation types and then waits for
 * ApplyGoodsSuccess.
 */
using System;
using Common;
using Data;
using Network;
using UnityEngine;

namespace UILogic
{
    public class PopupOpGuildGoods : PopupBase
    {
        /// <summary>
        /// Apply starts at 1, so Award is 2.
        /// </summary>
        public enum EOpType
        {
            Apply = 1,
            Award,
        }

        public Transform CloseTF;
        public UILabel TitleLabel;
        public SingleGoodsGO GoodsScript;
        public UILabel DescLabel;
        public UIInput CountInput;
        public UILabel CountLabel;
        public SliderGO SliderScript;
        public UIButtonEx OpButton;
        public UILabel OpNameLabel;

        private uint mGoodsID = 0;
        private ulong mGoodsCount = 0;
        private PopupOpGuildGoods.EOpType mCurOpType = EOpType.Apply;
        /// <summary>
        /// Only Gold is handled specially; every other type is displayed as a prop.
        /// </summary>
        private EGuildGoodsType mGoodsType = EGuildGoodsType.Gold;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseTF.gameObject).onClick = OnClickClose;
            EventDelegate.Add(CountInput.onChange, OnChangeCount);
            UIEventListenerEx.Get(OpButton.gameObject).onClick = OnClickOp;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        private void OnChangeCount()
        {
            ulong count = GetCurSelectCount();
            SliderScript.SetStartValue((int)count);
        }

        private void OnClickOp(GameObject go)
        {
            // Both operation types send the same request with the chosen count; the wait popup
            // stays up until ApplyGoodsSuccess hides it.
            if (mCurOpType == EOpType.Apply || mCurOpType == EOpType.Award)
            {
                ulong count = GetCurSelectCount();
                Singleton<NetworkClient>.Instance.SendMsgApplyLegionStoreItem(mGoodsType, mGoodsID, count);
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            }
        }

        /// <summary>
        /// Clamps the typed count to 1..mGoodsCount and writes it back to the input and the label.
        /// With 5 available, "9" becomes 5, and "0" or "-2" becomes 1. An empty box returns 1
        /// without touching the widgets.
        /// </summary>
        private ulong GetCurSelectCount()
        {
            if (CountInput.value == string.Empty)
            {
                return 1;
            }

            Int64 count = Convert.ToInt64(CountInput.value);
            if (count > (Int64)mGoodsCount)
            {
                count = (Int64)mGoodsCount;
            }
            else if (count <= 0)
            {
                count = 1;
            }
            CountInput.value = count.ToString();
            CountLabel.text = count.ToString();

            return (ulong)count;
        }

        /// <summary>
        /// Returns false for any value other than Apply or Award, and ShowOperate then returns
        /// without showing the popup.
        /// </summary>
        private bool SetOpInfo()
        {
            Config.SingleInfo info = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            if (mCurOpType == EOpType.Apply)
            {
                TitleLabel.text = info.ApplyStr;
                OpNameLabel.text = info.ApplyStr;
            }
            else if (mCurOpType == EOpType.Award)
            {
                TitleLabel.text = info.AwardStr;
                OpNameLabel.text = info.AwardStr;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Slider callback; it only updates the text widgets, so the slider and the text stay in
        /// step without clamping again.
        /// </summary>
        private void CountChanged(int askCount)
        {
            CountInput.value = askCount.ToString();
            CountLabel.text = askCount.ToString();
        }

        public void ShowOperate(PopupOpGuildGoods.EOpType opType, EGuildGoodsType goodsType, uint goodsID, ulong count)
        {
            mCurOpType = opType;
            mGoodsType = goodsType;
            mGoodsID = goodsID;
            mGoodsCount = count;

            if (!SetOpInfo())
            {
                return;
            }

            if (goodsType == EGuildGoodsType.Gold)
            {
                GoodsScript.InitGoods(EGoodsType.Gold, goodsID, count);
                DescLabel.text = Global.GetGoodsDesc(EGoodsType.Gold, goodsID);
            }
            else
            {
                GoodsScript.InitGoods(EGoodsType.Prop, goodsID, count);
                DescLabel.text = Global.GetGoodsDesc(EGoodsType.Prop, goodsID);
            }

            // The slider maximum and the submit limit are both the available count, and the slider
            // starts at 1.
            SliderScript.Init(CountChanged, (int)count);
            SliderScript.ModifyCanSummitCount((int)count);
            SliderScript.SetStartValue(1);

            // With nothing available the button is disabled; for Apply it is also disabled while
            // the player already has a pending application.
            if (count <= 0)
            {
                OpButton.isEnabled = false;
            }
            else
            {
                if (mCurOpType == EOpType.Apply)
                {
                    OpButton.isEnabled = !Singleton<RoleGuildDepotData>.Instance.SelfIsApplyingGoods();
                }
                else
                {
                    OpButton.isEnabled = true;
                }
            }

            Show();
        }

        /// <summary>
        /// Hides the wait popup and this popup, then shows the success tip for whichever operation
        /// was sent.
        /// </summary>
        public void ApplyGoodsSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Hide();

            Config.SingleInfo info = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            if (mCurOpType == EOpType.Apply)
            {
                FlyTips.ShowSingle(info.ApplyGoodsSuccess);
            }
            else
            {
                FlyTips.ShowSingle(info.AwardGoodsSuccess);
            }
        }
    }
}
