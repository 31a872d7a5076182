// Stands in for Unity's UnityEngine API: Component and Behaviour (with the Unity 4 shortcut properties the code uses).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return (object)m_gameObject != null ? m_gameObject.transform : null; }
		}

		public string tag
		{
			get { return m_gameObject.tag; }
			// Any string is stored as the tag in this stub; Unity throws for a tag that is not
			// defined in the Tag Manager.
			set { m_gameObject.tag = value; }
		}

		// Unity 4 shortcuts.
		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return m_gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return m_gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_gameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return m_gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return m_gameObject.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName)
		{
			m_gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		/// <summary>Awake has run.</summary>
		internal bool m_awoken;
		/// <summary>OnEnable has run and OnDisable not since.</summary>
		internal bool m_onEnabled;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
				{
					return;
				}
				m_enabled = value;
				if ((object)m_gameObject != null && !m_gameObject.m_isAsset && !m_destroyed && m_gameObject.activeInHierarchy)
				{
					if (value)
					{
						Engine.Wake(this);
					}
					else
					{
						Engine.Disable(this);
					}
				}
			}
		}
	}
}
