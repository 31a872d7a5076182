/*
 * Switches two groups of GameObjects, both set in the inspector, on or off. SetWorldUIVisible sets
 * m_ShowGameObjs and SetNotworldUIVisible sets m_HideGameObjs, and each passes its flag straight
 * to SetActive.
 */
using UnityEngine;

namespace Logic
{
    public class UIMainWorld : MonoBehaviour
    {
        public GameObject[] m_HideGameObjs;
        public GameObject[] m_ShowGameObjs;

        public UIMainWorld()
        {

        }



        /// <summary>
        /// 显示世界页面UI,设置统一管理
        /// </summary>
        /// <param name="isShow"></param>
        public void SetWorldUIVisible(bool isShow)
        {
            for (int i = 0; i < m_ShowGameObjs.Length; i++)
            {
                // Null slots in the array are skipped, so an empty inspector slot in either group
                // causes no error.
                if (m_ShowGameObjs[i] != null)
                {
                    m_ShowGameObjs[i].SetActive(isShow);
                }
            }
        }


        /// <summary>
        /// 隐藏世界页面UI
        /// </summary>
        /// <param name="isShow"></param>
        public void SetNotworldUIVisible(bool isShow)
        {
            for (int i = 0; i < m_HideGameObjs.Length; ++i)
            {
                if (m_HideGameObjs[i] != null)
                {
                    // The flag is applied as given and is not inverted, so passing true activates
                    // the hide group.
                    m_HideGameObjs[i].SetActive(isShow);
                }
            }
        }
    }


}
