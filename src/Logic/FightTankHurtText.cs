/*
 * Shows floating damage text above a tank. Create instantiates the HUD text prefab under the
 * shared follow-target UI root and makes it follow the given bind point through the fight camera.
 * DelayShowHurtText stores the values and shows them after a delay. The HUD object lives outside
 * the tank's own hierarchy, so OnDisable destroys it explicitly.
 */
using Common;
using Config;
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// FightTankHurtText
    /// 战斗中显示的伤害文字
    /// </summary>
    public class FightTankHurtText : MonoBehaviour
    {
        private HUDText m_hudText;
        private uint m_hurt;
        private uint m_hurtType;

        protected virtual void OnDisable()
        {
            if(m_hudText != null)
            {
                DestroyImmediate(m_hudText.gameObject);
            }
        }

        public void Create(Transform bindPoint)
        {
            PrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.PrefabConfig.GetInfo();
            GameObject main = ResourcesManager.LoadPrefab(prefabInfo.fightTankHUDTextPrefab);
            Camera camera = Singleton<FightCameraController>.Instance.GetMainCamera();
            GameObject root = FollowTargetUIRoot.RootObject;
            GameObject gameObject = NGUITools.AddChild(root, main);
            m_hudText =  gameObject.GetComponentInChildren<HUDText>();
            UIFollowTarget followTarget = gameObject.AddComponent<UIFollowTarget>();
            followTarget.target = bindPoint;
            followTarget.gameCamera = camera;
        }

        /// <summary>
        /// The values are kept in fields, so a second call before the first one fires overwrites
        /// them. Only the latest values are shown, and only once.
        /// </summary>
        public void DelayShowHurtText(uint hurt, uint hurtType, float delayTime)
        {
            m_hurt = hurt;
            m_hurtType = hurtType;
            InvokeRepeating("ShowHurtText", delayTime, 0);
        }

        private void ShowHurtText()
        {
            CancelInvoke("ShowHurtText");
            // An Ignoring hit shows only a fixed label, with no number.
            if ((m_hurtType & (uint)BurstHurtType.Ignoring) == (uint)BurstHurtType.Ignoring)
            {
                m_hudText.Add("s", 0);
                return;
            }

            string str = string.Empty;
            // Label priority is OutHead, then MaskHead, then Crit. Example: hurt 120 with only
            // Crit set gives "b", two line breaks, then "-120"; with no flags set the text is just
            // "-120".
            if ((m_hurtType & (uint)BurstHurtType.OutHead) == (uint)BurstHurtType.OutHead)
            {
                str = "k";
            }
            else if ((m_hurtType & (uint)BurstHurtType.MaskHead) == (uint)BurstHurtType.MaskHead)
            {
                str = "d";
            }
            else if ((m_hurtType & (uint)BurstHurtType.Crit) == (uint)BurstHurtType.Crit)
            {
                str = "b";
            }

            if (str.Length > 0)
            {
                str += "\n\n";
            }

            str += "-" + m_hurt;
            m_hudText.Add(str, 0);
        }
    }
}
