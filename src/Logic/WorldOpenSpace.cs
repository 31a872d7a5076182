/*
 * Holds the sprite that marks an open cell and its twinkle effect, letting callers move, show or
 * hide the marker and turn the blinking on or off. Create hides the sprite and prepares the
 * twinkle.
 */
using UnityEngine;

using Scene;
using Data;
using UILogic;
using Config;
using Common;
using DataCenter;
	
namespace Logic
{
    public class WorldOpenSpace : MonoBehaviour
    {
        public tk2dSprite m_openSpaceSprite;
        public SpriteTwinkle m_twinkle;
	
        void Start()
        {
        }

        public void Create()
        {
            // The marker starts hidden until SetVisible(true) is called.
            m_openSpaceSprite.gameObject.SetActive(false);
            m_twinkle.Create();
        }

        public void SetPosition(Vector3 position)
        {
            m_openSpaceSprite.transform.position = position;
        }

        public void SetVisible(bool visible)
        {
            m_openSpaceSprite.gameObject.SetActive(visible);
        }

        public void SetTwinkleEnabled(bool enabled)
        {
            m_twinkle.SetEnabled(enabled);
        }
    }
}
