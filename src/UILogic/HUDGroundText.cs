using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// A text on a ground sprite that shows for a while and then hides again, like a HUDText
    /// entry; a new Add replaces the text that is still showing.
    /// </summary>
    public class HUDGroundText : MonoBehaviour
    {
        /// <summary>
        /// Sprite margin around the text, in pixels.
        /// </summary>
        private const int cGroundPadding = 20;

        public UILabel TextLabel;
        public UISprite GroundSprite;

        void Awake()
        {
            SetVisible(false);
        }

        /// <summary>
        /// Shows text for stayDuration seconds.
        /// </summary>
        public void Add(string text, float stayDuration)
        {
            CancelInvoke("Hide");

            TextLabel.text = text;
            GroundSprite.width = TextLabel.width + cGroundPadding * 2;
            SetVisible(true);

            Invoke("Hide", stayDuration);
        }

        private void Hide()
        {
            SetVisible(false);
        }

        private void SetVisible(bool visible)
        {
            TextLabel.gameObject.SetActive(visible);
            GroundSprite.gameObject.SetActive(visible);
        }
    }
}
