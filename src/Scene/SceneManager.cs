/////////////////////////////////////////////////////
//文件名：SceneManager.cs
//功能描述：场景切换管理器
/////////////////////////////////////////////////////
using System.Collections.Generic;
using UnityEngine;

namespace Scene
{
    /// <summary>
    /// 场景切换管理器
    /// </summary>
    public class SceneManager : Common.Singleton<SceneManager>
    {
        /// <summary>
        /// Type of the scene now entered; it is Null between a Leave and the following Enter.
        /// </summary>
        SceneType m_currSceneType = SceneType.Null;
        public SceneType CurrSceneType { get { return m_currSceneType; } }

        /// <summary>
        /// Set only when a scene is left, so it names the last scene that actually ran.
        /// </summary>
        SceneType m_previousSceneType = SceneType.Null;
        public SceneType PreviousSceneType { get { return m_previousSceneType; } }

        /// <summary>
        /// One component per scene type, created on first use and reused on later visits; Leave
        /// only destroys a scene's contents, not its component.
        /// </summary>
        private Dictionary<SceneType, SceneInterface> m_sceneDict = new Dictionary<SceneType, SceneInterface>();

        /// <summary>
        /// The running switch, or null once a switch has reached Enter.
        /// </summary>
        private Coroutine m_changeCoroutine = null;

        /// <summary>
        /// 资源加载，场景初始化准备工作
        /// </summary>
        public void Init()
        {

        }

        /// <summary>
        /// 从当前场景切换到下一个场景
        /// </summary>
        /// <param name="sceneType">要加载的场景类型</param>
        public void LoadScene(SceneType sceneType)
        {
            // The switch runs over the next frames, so CurrSceneType is unchanged when this
            // returns. A newer call replaces a switch that has not finished yet.
            if (m_changeCoroutine != null)
            {
                StopCoroutine(m_changeCoroutine);
            }
            m_changeCoroutine = StartCoroutine(ChangeScene(sceneType));
        }

        /// <summary>
        /// 当前为战斗场景
        /// </summary>
        public bool IsFightScene()
        {
            // Only the three fight types count; Base, Warehouse and World do not, and Null during
            // a switch also gives false.
            if (m_currSceneType == SceneType.Fight01 ||
                m_currSceneType == SceneType.Fight02 ||
                m_currSceneType == SceneType.Fight03)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The switch spans frames: it waits one frame, leaves the current scene, waits another
        /// frame, then enters the new one.
        /// </summary>
        System.Collections.IEnumerator ChangeScene(SceneType sceneType)
        {
            yield return null;

            if (m_currSceneType != SceneType.Null)
            {
                // The current type was stored in the dictionary when it was entered, so this
                // lookup finds it.
                SceneInterface currScene = GetScene(m_currSceneType);
                currScene.Leave();

                m_previousSceneType = m_currSceneType;
                // Clearing the type right after Leave means that if a newer LoadScene stops this
                // switch at the next yield, the new switch will not call Leave again on the
                // already emptied scene.
                m_currSceneType = SceneType.Null;
            }

            yield return null;

            SceneInterface nextScene = GetScene(sceneType);
            if (nextScene == null)
            {
                nextScene = CreateScene(sceneType);
            }

            m_currSceneType = sceneType;
            // Cleared before Enter so the next LoadScene does not try to stop a switch that has
            // already finished.
            m_changeCoroutine = null;
            nextScene.Enter();
        }

        SceneInterface CreateScene(SceneType sceneType)
        {
            GameObject sceneObj = new GameObject();
            sceneObj.transform.parent = this.transform;

            SceneInterface sceneComp = null;
            // A type with no case here leaves sceneComp null, and that null is still stored and
            // returned.
            switch (sceneType)
            {
                case SceneType.Base:      //外城场景
                    sceneComp = sceneObj.AddComponent<SceneBase>();
                    sceneObj.name = "SceneBase";
                    break;
                case SceneType.Warehouse: //仓库场景
                    sceneComp = sceneObj.AddComponent<SceneWarehouse>();
                    sceneObj.name = "SceneWarehouse";
                    break;
                case SceneType.World:
                    sceneComp = sceneObj.AddComponent<SceneWorld>();
                    sceneObj.name = "SceneWorld";
                    break;
                case SceneType.Fight01:    //战斗场景01             
                    sceneComp = sceneObj.AddComponent<SceneFight01>();
                    sceneObj.name = "SceneFight01";
                    break;
                case SceneType.Fight02:    //战斗场景02             
                    sceneComp = sceneObj.AddComponent<SceneFight02>();
                    sceneObj.name = "SceneFight02";
                    break;
                case SceneType.Fight03:    //战斗场景03             
                    sceneComp = sceneObj.AddComponent<SceneFight03>();
                    sceneObj.name = "SceneFight03";
                    break;
            }
            // Add throws on a duplicate key; this is reached only when GetScene found no entry, so
            // each type is added once.
            m_sceneDict.Add(sceneType, sceneComp);
            return sceneComp;
        }

        SceneInterface GetScene(SceneType sceneType)
        {
            if (m_sceneDict.ContainsKey(sceneType))
            {
                return m_sceneDict[sceneType];
            }
            return null;
        }
    }
}
