/*
 * Turns a click on link text inside a label into a jump to a map position.
 */
using UnityEngine;
using UILogic;
using Common;
using Logic;

namespace UILogic {
    public class OnClickPositionCoord : MonoBehaviour
    {
        public UILabel OnClickLabel;

        void Start()
        {
            // Falls back to a UILabel on this same object when none was assigned.
            if (OnClickLabel == null)
            {
                OnClickLabel = GetComponent<UILabel>();
            }
        }

        //  在指定label时，可以通过url的方式，直接跳到指定的位置进行坐标显示
        void OnClick()
        {
            // Any link under the last touch point triggers the jump, whatever its text; clicks on
            // plain text do nothing.
            string url = OnClickLabel.GetUrlAtPosition(UICamera.lastWorldPosition);
            if (url != null)
            {
                Singleton<UIManager>.Instance.PositionReportUI.GotoTargetPos();
            }
        }
    }
}
