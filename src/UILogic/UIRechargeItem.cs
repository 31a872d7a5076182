/*
 * Shows one purchase option. FillData copies the config index, the default-selection flag, the
 * price, the gold amount and an optional coloured tag. UIRecharge reads the toggle state to find
 * the chosen item. SetItemSelectedState resets the selection from the config flag, and MiniIndex
 * is assigned from outside.
 */
using Common;
using Config;
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// 充值中的每一个礼包图标
    /// </summary>
    public class UIRechargeItem : UIItemBase
    {
        public UIToggleEx mIsSelectedToggle;
        public UILabel mGoldLabel;
        public UILabel mRMBLabel;
        public UILabel mTipsLabel;
        public UISprite mTipsSprite;
        public UISprite mFirstRechargeDoubleSprite;

        private uint mIndex = 0;
        /// <summary>
        /// A nonzero config value makes this item start selected on every SetItemSelectedState
        /// call.
        /// </summary>
        private int mIsDefaultSelect = 0;
        public uint Index
        {
            get { return mIndex; }
        }

        public int MiniIndex
        {
            get;
            set;
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }


        public bool IsSelected()
        {
            return mIsSelectedToggle.value;
        }

        public void FillData(RechargeInfo info)
        {
            mIndex = info.Idx;
            mIsDefaultSelect = info.IsDefaultSelect;

            mRMBLabel.text = "RMB: " + info.RMB;
            mGoldLabel.text = info.Gold.ToString();

            // The literal string "null" in GroundColor means no tag: the tips label is hidden and
            // the sprite colour is left as it was.
            if (info.GroundColor != "null")
            {
                List<float> color = AnalyzeColorStr(info.GroundColor);
                // Config colour parts run from 0 to 255 and are scaled to Unity's 0 to 1 range, so
                // "255;128;0" gives 1, about 0.502 and 0.
                mTipsSprite.color = new Color(color[0] / 255, color[1] / 255, color[2] / 255);
                mTipsLabel.text = info.Tips;
            }
            else
            {
                mTipsLabel.gameObject.SetActive(false);
            }
        }

        private List<float> AnalyzeColorStr(string colorStr)
        {
            List<float> list = new List<float>();
            // Each semicolon-separated part is parsed with Convert.ToSingle, which uses the
            // current culture and throws on non-numeric text.
            string[] strs = colorStr.Split(';');
            for (int i = 0; i < strs.Length; ++i)
            {
                list.Add(Convert.ToSingle(strs[i]));
            }
            return list;
        }

        public void SetItemSelectedState()
        {
            if (mIsDefaultSelect != 0)
            {
                mIsSelectedToggle.value = true;
            }
            else
            {
                mIsSelectedToggle.value = false;
            }
        }

        public void SetFirstRechargeVisible(bool flag)
        {
            mFirstRechargeDoubleSprite.gameObject.SetActive(flag);
        }
    }
}
