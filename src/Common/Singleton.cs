/*
 * Gives each MonoBehaviour subclass T one shared instance. The first Instance access finds an
 * existing T in the scene, or else creates a GameObject named after T that carries a new T.
 * DontDestroy and SetParent act on that instance and create it if needed.
 */
using System;
using UnityEngine;


namespace Common
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static UnityEngine.Object m_obj = new UnityEngine.Object();
        /// <summary>
        /// This field is static per closed generic type, so Singleton&lt;SoundManager&gt; and
        /// Singleton&lt;TimerManager&gt; hold separate instances.
        /// </summary>
        protected static T m_instance = null;

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_obj)
                    {
                        m_instance = (T)FindObjectOfType(typeof(T)); 
                        if (m_instance == null)
                        {
                            GameObject go = new GameObject();
                            go.name = typeof(T).Name;
                            m_instance = (T)go.AddComponent(typeof(T));
                        }
                    }
                }

                return m_instance;
            }
        }

        public static T GetInstance()
        {
            return Instance;
        }

        public static void DontDestroy()
        {
            T t = Instance;
            DontDestroyOnLoad(t.gameObject);
        }

        public static void SetParent(Transform parent)
        {
            T t = Instance;
            t.transform.parent = parent;
        }
    }
}
