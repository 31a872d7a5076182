/*
 * Fills one exchange panel: a title label and a fixed row of rule lines, each taken from an
 * exchange config list.
 */
using System.Collections.Generic;
using Config;
using Data;
using UnityEngine;
using Common;

namespace UILogic
{
    public class UIExchangeItem : UIItemBase
    {
        private const int cRuleLineCount = 4;

        public UILabel TitleLabel;
        public ExchangeLineGO[] RuleLineGoArray = null;

        public override void CheckWidgets()
        {
            foreach (ExchangeLineGO lineGo in RuleLineGoArray)
            {
            }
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

        public void FillConfigInfo(List<SlotExchangeInfo> exchangeInfoList,
                                   int beginIndex, int endIndex)
        {
            TitleLabel.text = exchangeInfoList[endIndex].Title;
            // The loop runs once per rule line whatever endIndex is. The list therefore needs
            // entries beginIndex through beginIndex + Length - 1; with 4 lines and beginIndex 8,
            // it reads entries 8 to 11.
            for (int i = 0, j = beginIndex; i <= RuleLineGoArray.Length - 1; ++i, ++j)
            {
                RuleLineGoArray[i].FillConfigInfo(exchangeInfoList[j]);
            }
        }
    }
}
