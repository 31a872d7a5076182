/*
 * Loads a scene's model prefab from the scene config and keeps one instance of it under this
 * object, with calls to show, hide or destroy it. Create does nothing while a model is loaded, so
 * loading a different one needs Destroy first.
 */
using UnityEngine;
using Common;
using Config;

namespace Scene
{
    public class SceneModel : MonoBehaviour
    {
        GameObject m_modelObject = null;

        public void Create(uint sceneType)
        {
            if (m_modelObject != null)      //模型已经加载
                return;

            SceneInfo sceneInfo = ConfigManager.Instance.SceneConfig.GetInfo(sceneType);
            Object prefab = ResourcesManager.LoadPrefab(sceneInfo.ModelsPrefab);
            GameObject obj = Instantiate(prefab) as GameObject;

            Transform trans = obj.transform;
            // Local transform is reset so the model sits exactly at this object's position,
            // rotation and scale.
            trans.parent = this.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;

            m_modelObject = obj;

            CombineStaticModel();
        }

        public void Destroy()
        {
            if (m_modelObject != null)
            {
                // Unity destroys the object at the end of the frame, but the field is cleared now
                // so Create can load again at once.
                Destroy(m_modelObject);
                m_modelObject = null;
            }
        }

        public void SetVisible(bool visible)
        {
            if (m_modelObject != null)
            {
                m_modelObject.SetActive(visible);
            }
        }

        private void CombineStaticModel()
        {
            if (m_modelObject != null)
            {
            }
        }
    }
}
