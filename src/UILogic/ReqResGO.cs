/*
 * Holds widgets for one required-resource row: icon, name, required amount, an enough indicator
 * and the owned amount. Start runs CheckWidgets.
 */
using UnityEngine;

namespace UILogic
{    
    public class ReqResGO : MonoBehaviour
    {
        public UISprite mResIconSprite;

        public UILabel mResNameLabel;

        public UILabel mReqResLabel;
        
        public UISprite mResIsEnoughSprite;

        public UILabel mOwnResLabel;

        private void Start()
        {
            CheckWidgets();
        }

        private void CheckWidgets()
        {

        }
    }    
}
