/*
 * Holds the widget references for one row of the guild power race ranking: a ranking label and
 * sprite, plus name, level and power labels. It derives from UIItemBase and overrides its four
 * lifecycle methods.
 */
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildPowerRaceItem : UIItemBase
    {
        public UILabel RankingLabel;
        public UISprite RankingSprite;
        public UILabel NameLabel;
        public UILabel LvlLabel;
        public UILabel PowerLabel;
	
    // override function=================================================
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
    // ==================================================================
        public void FillData()
        {

        }
    }
}
