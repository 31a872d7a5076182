using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// One box of the lottery board (and the reward fly-out, which uses the same widgets): the
    /// box buttons for one and ten draws, and the goods it shows (ground, icon, count).
    /// </summary>
    public class LotteryBoxGO : MonoBehaviour
    {
        public UIButton BoxButton;
        public UIButton TenBoxButton;
        public UISprite BoxGroundSprite;
        public UISprite TenSprite;
        public UISprite GroundSprite;
        public UISprite IconSprite;
        public UILabel CountLabel;
    }
}
