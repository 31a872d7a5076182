// Stands in for Unity's UnityEngine API: GameObject (hierarchy node with components, activation, Find, messages).
// Placeholders (objects made for missing art) answer Find and GetComponent<T> with blank children/components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_dontDestroyOnLoad;
		/// <summary>Made for missing art: Find and GetComponent fill in what is missing.</summary>
		internal bool m_isPlaceholder;
		/// <summary>A loaded prefab/asset: not in the scene, gets no messages until instantiated.</summary>
		internal bool m_isAsset;
		Transform m_transform;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			Init(name);
			Engine.RegisterGameObject(this);
			Engine.RegisterComponent(m_transform);
		}

		/// <summary>A bare object that is not registered in the scene (clones, assets).</summary>
		internal GameObject(string name, bool unregistered)
		{
			Init(name);
			m_isAsset = true;
		}

		void Init(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
		}

		/// <summary>A blank asset object (missing prefab).</summary>
		internal static GameObject CreatePlaceholderAsset(string name)
		{
			GameObject go = new GameObject(name, true);
			go.m_isPlaceholder = true;
			return go;
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>Unity 4 shortcut.</summary>
		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; (object)t != null; t = t.m_parent)
				{
					if (!t.m_gameObject.m_activeSelf)
					{
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_activeSelf = value;
			bool now = activeInHierarchy;
			if (m_isAsset || m_destroyed)
			{
				return;
			}
			if (!was && now)
			{
				Engine.Activate(this);
			}
			else if (was && !now)
			{
				Engine.Deactivate(this);
			}
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
			{
				return m_transform;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (m_isPlaceholder)
			{
				FillSerializedFields(c);
			}
			if (!m_isAsset)
			{
				Engine.RegisterComponent(c);
				if (activeInHierarchy)
				{
					Engine.Wake(c);
				}
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			// An object holds one renderer at most, as in Unity.
			if (m_isPlaceholder && CanAdd(type) && !(typeof(Renderer).IsAssignableFrom(type) && GetComponents<Renderer>().Length > 0))
			{
				return AddComponent(type);
			}
			return null;
		}

		/// <summary>By class name; on a placeholder a missing component of a known class is added.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
				{
					return c;
				}
			}
			if (m_isPlaceholder)
			{
				Type t = Resources.FindComponentType(type);
				if (t != null && CanAdd(t))
				{
					return AddComponent(t);
				}
			}
			return null;
		}

		static int s_fillDepth;

		/// <summary>How many entries a placeholder's serialized array of widgets gets (the prefab's count is unknown).</summary>
		public const int PlaceholderArrayLength = 8;

		/// <summary>
		/// A game script on a placeholder gets what its prefab would have wired: each empty serialized field
		/// (public or [SerializeField]) of a GameObject or component type refers to a blank placeholder child
		/// named after the field; an array of them holds the children that the view file names (PrefabView), else
		/// PlaceholderArrayLength children named after the field and their index; a list of them likewise.
		/// </summary>
		void FillSerializedFields(Component c)
		{
			if (c.GetType().Assembly == typeof(GameObject).Assembly || s_fillDepth > 3)
			{
				return;
			}
			s_fillDepth++;
			try
			{
				for (Type type = c.GetType(); type != null && type.Assembly != typeof(GameObject).Assembly; type = type.BaseType)
				{
					foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField), true)) || field.IsInitOnly || (field.GetValue(c) != null && !(field.GetValue(c) is System.Collections.ICollection && ((System.Collections.ICollection)field.GetValue(c)).Count == 0)))
						{
							continue;
						}
						Type ft = field.FieldType;
						if (ft == typeof(GameObject) || ft == typeof(Transform) || (CanAdd(ft) && !ft.IsGenericType))
						{
							// The view file may name the path of a widget whose group the code reaches through its parent, and the fields the prefab set.
							System.Text.Json.JsonElement[] at = FieldView(c.GetType(), type, field.Name);
							Transform child = m_transform.Find(at == null ? field.Name : at[0].ValueKind == System.Text.Json.JsonValueKind.String ? at[0].GetString() : at[0].GetProperty("name").GetString());
							if (at != null && at[0].ValueKind == System.Text.Json.JsonValueKind.Object && at[0].TryGetProperty("active", out System.Text.Json.JsonElement active))
							{
								child.gameObject.SetActive(active.GetBoolean());
							}
							if (ft == typeof(GameObject))
								field.SetValue(c, child.gameObject);
							else if (ft == typeof(Transform))
								field.SetValue(c, child);
							else
								field.SetValue(c, at != null ? ApplyView(child.gameObject, ft, at[0]) : child.gameObject.GetComponent(ft));
						}
						else if ((ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))) && IsWidgetType(ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0]))
						{
							Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
							System.Text.Json.JsonElement[] view = FieldView(c.GetType(), type, field.Name);
							Array array = Array.CreateInstance(et, view != null ? view.Length : PlaceholderArrayLength);
							for (int i = 0; i < array.Length; i++)
							{
								System.Text.Json.JsonElement entry = view != null ? view[i] : default(System.Text.Json.JsonElement);
								string name = view == null ? field.Name + i : entry.ValueKind == System.Text.Json.JsonValueKind.String ? entry.GetString() : entry.GetProperty("name").GetString();
								Transform child = m_transform.Find(name);
								array.SetValue(et == typeof(GameObject) ? child.gameObject : et == typeof(Transform) ? (object)child : ApplyView(child.gameObject, et, entry), i);
							}
							field.SetValue(c, ft.IsArray ? (object)array : Activator.CreateInstance(ft, array));
						}
					}
				}
			}
			finally
			{
				s_fillDepth--;
			}
		}

		static Dictionary<string, System.Text.Json.JsonElement[]> s_prefabViews;

		/// <summary>
		/// The elements of a prefab's serialized array where the code looks them up by name or reads fields the prefab
		/// set, and the scripted children of a prefab that the code finds by type: the view file "prefabViews" under the
		/// Resources root maps "Type.field" or a prefab's name to the elements, each a child name or
		/// {"name": child name, "script": its script, field: value...}.
		/// </summary>
		internal static System.Text.Json.JsonElement[] PrefabView(string key)
		{
			if (s_prefabViews == null)
			{
				s_prefabViews = new Dictionary<string, System.Text.Json.JsonElement[]>();
				TextAsset view = Resources.Load("prefabViews") as TextAsset;
				if (view != null)
				{
					foreach (System.Text.Json.JsonProperty entry in System.Text.Json.JsonDocument.Parse(view.text).RootElement.EnumerateObject())
					{
						if (entry.Value.ValueKind == System.Text.Json.JsonValueKind.Array)
						{
							s_prefabViews[entry.Name] = System.Linq.Enumerable.ToArray(entry.Value.EnumerateArray());
						}
					}
				}
			}
			System.Text.Json.JsonElement[] elements;
			return s_prefabViews.TryGetValue(key, out elements) ? elements : null;
		}

		/// <summary>The view of a script's field, under the script's own type first, then each base down to the one that declares it.</summary>
		static System.Text.Json.JsonElement[] FieldView(Type script, Type declaring, string field)
		{
			System.Text.Json.JsonElement[] view = null;
			for (Type owner = script; view == null && owner != declaring.BaseType; owner = owner.BaseType)
			{
				view = PrefabView(owner.Name + "." + field);
			}
			return view;
		}

		/// <summary>Vectors are read by their fields (x, y, z).</summary>
		static readonly System.Text.Json.JsonSerializerOptions s_viewOptions = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// The component of that type on go, with the public fields or properties (enabled) that a view entry sets; a
		/// field that refers to a transform is given as its path under go ("" for go itself).
		/// </summary>
		internal static Component ApplyView(GameObject go, Type type, System.Text.Json.JsonElement entry)
		{
			Component element = go.GetComponent(type);
			if (entry.ValueKind == System.Text.Json.JsonValueKind.Object)
			{
				foreach (System.Text.Json.JsonProperty value in entry.EnumerateObject())
				{
					System.Reflection.FieldInfo target = type.GetField(value.Name);
					System.Reflection.PropertyInfo property = value.Name == "name" ? null : type.GetProperty(value.Name);
					if (target != null && target.FieldType == typeof(Transform))
					{
						target.SetValue(element, go.transform.Find(value.Value.GetString()));
					}
					else if (target != null)
					{
						target.SetValue(element, System.Text.Json.JsonSerializer.Deserialize(value.Value.GetRawText(), target.FieldType, s_viewOptions));
					}
					else if (property != null && property.CanWrite)
					{
						property.SetValue(element, System.Text.Json.JsonSerializer.Deserialize(value.Value.GetRawText(), property.PropertyType, s_viewOptions));
					}
				}
			}
			return element;
		}

		static bool IsWidgetType(Type type)
		{
			return type == typeof(GameObject) || type == typeof(Transform) || CanAdd(type);
		}

		internal static bool CanAdd(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsGenericTypeDefinition
				&& type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && c is T)
				{
					list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, false, found, true);
			if (found.Count > 0)
			{
				return found[0];
			}
			if (m_isPlaceholder && CanAdd(type))
			{
				return AddComponent(type);
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<Component> found = new List<Component>();
			Collect(this, typeof(T), includeInactive, found, false);
			T[] result = new T[found.Count];
			for (int i = 0; i < found.Count; i++)
			{
				result[i] = (T)(object)found[i];
			}
			return result;
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, includeInactive, found, false);
			return found.ToArray();
		}

		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found, bool firstOnly)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.m_components)
			{
				if (!c.m_destroyed && type.IsInstanceOfType(c))
				{
					found.Add(c);
					if (firstOnly)
					{
						return;
					}
				}
			}
			foreach (Transform child in go.m_transform.m_children)
			{
				if (child.m_destroyed)
				{
					continue;
				}
				Collect(child.m_gameObject, type, includeInactive, found, firstOnly);
				if (firstOnly && found.Count > 0)
				{
					return;
				}
			}
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T));
		}

		Component GetComponentInParent(Type type)
		{
			for (Transform t = m_transform; (object)t != null; t = t.m_parent)
			{
				foreach (Component c in t.m_gameObject.m_components)
				{
					if (!c.m_destroyed && type.IsInstanceOfType(c))
					{
						return c;
					}
				}
			}
			return null;
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_destroyed)
				{
					received |= Engine.SendMessageTo((MonoBehaviour)c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = Broadcast(this, methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		static bool Broadcast(GameObject go, string methodName, object parameter)
		{
			if (!go.activeInHierarchy || go.m_destroyed)
			{
				return false;
			}
			bool received = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_destroyed)
				{
					received |= Engine.SendMessageTo((MonoBehaviour)c, methodName, parameter);
				}
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
			{
				received |= Broadcast(child.m_gameObject, methodName, parameter);
			}
			return received;
		}

		// ---- find ----

		/// <summary>
		/// Finds an active scene object by name, or by path "a/b" (a leading "/" means from a root).
		/// </summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects)
			{
				if (go.m_destroyed || go.name != parts[0] || !go.activeInHierarchy)
				{
					continue;
				}
				if (fromRoot && (object)go.m_transform.m_parent != null)
				{
					continue;
				}
				Transform t = go.m_transform;
				for (int i = 1; i < parts.Length && (object)t != null; i++)
				{
					Transform next = null;
					foreach (Transform child in t.m_children)
					{
						if (!child.m_destroyed && child.name == parts[i] && child.m_gameObject.m_activeSelf)
						{
							next = child;
							break;
						}
					}
					t = next;
				}
				if ((object)t != null)
				{
					return t.m_gameObject;
				}
			}
			return null;
		}
	}
}
