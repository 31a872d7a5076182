/*
 * Title badge over a war center building: ShowTitle activates the object and sets its label, and
 * CloseActivityTips deactivates it.
 */
using UnityEngine;

namespace UILogic
{
    public class WarCenterBuildingUI : MonoBehaviour
    {
        public UILabel label;
        public UISprite sprite;

        public void Init()
        {
        }

        public void ShowTitle(string str)
        {
            gameObject.SetActive(true);
            label.text = str;
        }

        public void CloseActivityTips()
        {
            gameObject.SetActive(false);
        }
    }
}
