/*
 * Shows a production icon and a shade sprite whose fill reflects how far a production run has
 * progressed.
 */
using UnityEngine;

namespace UILogic
{
    public class UIBuildingSign : MonoBehaviour
    {
        #region Cache Components

        public UISprite m_iconSprite;
        public UISprite m_shadeSprite;
        #endregion

        #region Property

        #endregion

        void Start()
        {

        }

        public void SetProductionSign(UIAtlas atlas, string spriteName)
        {
            m_iconSprite.atlas = atlas;
            m_iconSprite.spriteName = spriteName;
        }

        public void SetProductionProcess(long surplus, long sum)
        {
            // Passes elapsed time: sum 100 and surplus 30 give SurplusTimeToPercent(70, 100).
            m_shadeSprite.fillAmount = Global.SurplusTimeToPercent(sum - surplus, sum);
        }
    }
}
