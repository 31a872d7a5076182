/*
 * A popup with no widgets or events; Show and Hide only toggle the panel, replacing the base class
 * behaviour on show and hide.
 */
using UnityEngine;

namespace UILogic
{
    public class PopupRadarScan : PopupBase
    {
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

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            SetPanelActive(true);
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }
    }
}
