/*
 * Loads the model prefab configured for a tank ID and places it as a child with zero local offset,
 * no rotation and unit scale. It then caches the ModelParts and ModelBindPoints components found
 * in it.
 */
using UnityEngine;

namespace Logic
{
    public class TankModel : MonoBehaviour
    {
        protected ModelParts m_parts;
        protected ModelBindPoints m_bindPoints;
        protected Config.TankModelInfo m_modelInfo;

        public ModelParts Parts
        {
            get { return m_parts; }
        }

        public ModelBindPoints BindPoints
        {
            get { return m_bindPoints; }
        }

        public void Create(uint tankID)
        {
            m_modelInfo = Common.Singleton<Config.ConfigManager>.Instance.TankModelConfig.GetInfo(tankID);

            //载入模型
            var prefab = Common.ResourcesManager.LoadPrefab(m_modelInfo.modelPrefab);
            var model = Instantiate(prefab) as GameObject;

            Transform transform = model.transform;
            transform.parent = this.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;

            // GetComponentInChildren returns null when the prefab has no such component, and the
            // properties then expose null.
            m_parts = model.GetComponentInChildren<ModelParts>();
            m_bindPoints = model.GetComponentInChildren<ModelBindPoints>();
        }
    }
}
