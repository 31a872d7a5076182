// Stands in for Unity's UnityEngine API: UnityEngine.Object (names, Unity's "destroyed equals null", Destroy at the
// end of the frame, DontDestroyOnLoad, Instantiate that clones a hierarchy with its components' fields, FindObjectOfType).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId = 1;

		string m_name = string.Empty;
		internal bool m_destroyed;
		readonly int m_instanceId = s_nextId++;

		public Object()
		{
		}

		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null && (object)c.m_gameObject != null)
				{
					return c.m_gameObject.name;
				}
				return m_name;
			}
			set
			{
				Component c = this as Component;
				if (c != null && (object)c.m_gameObject != null)
				{
					c.m_gameObject.name = value;
					return;
				}
				m_name = value ?? string.Empty;
			}
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null)
			{
				return false;
			}
			return this == o;
		}

		public override int GetHashCode()
		{
			return m_instanceId;
		}

		public int GetInstanceID()
		{
			return m_instanceId;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null;
			bool bNull = (object)b == null;
			if (aNull && bNull)
			{
				return true;
			}
			if (bNull)
			{
				return a.m_destroyed;
			}
			if (aNull)
			{
				return b.m_destroyed;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}

		// ---- Destroy ----

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if ((object)obj == null || obj.m_destroyed)
			{
				return;
			}
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed)
			{
				return;
			}
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if ((object)c != null)
			{
				go = c.m_gameObject;
			}
			if ((object)go != null)
			{
				go.transform.root.m_gameObject.m_dontDestroyOnLoad = true;
			}
		}

		// ---- Find ----

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.SceneObjects)
			{
				if (go.m_destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_components)
				{
					if (!c.m_destroyed && type.IsInstanceOfType(c))
					{
						return c;
					}
				}
			}
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects)
			{
				if (go.m_destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_components)
				{
					if (!c.m_destroyed && type.IsInstanceOfType(c))
					{
						list.Add(c);
					}
				}
			}
			return list.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] found = FindObjectsOfType(typeof(T));
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
			{
				result[i] = (T)found[i];
			}
			return result;
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null || original.m_destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject sourceGo = original as GameObject;
			Component sourceComponent = original as Component;
			if ((object)sourceComponent != null)
			{
				sourceGo = sourceComponent.m_gameObject;
			}
			if ((object)sourceGo == null)
			{
				// A plain asset (material, clip, text...): a shallow copy.
				Object copy = (Object)original.MemberwiseClone();
				copy.m_destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> created = new List<GameObject>();
			GameObject root = CloneObject(sourceGo, null, map, created);
			root.name = sourceGo.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if ((object)from != null && !(from is Transform))
				{
					Cloner.CopyComponent(from, (Component)pair.Value, map);
				}
			}
			if (position.HasValue)
			{
				root.transform.localPosition = position.Value;
			}
			else
			{
				root.transform.localPosition = sourceGo.transform.position;
			}
			if (rotation.HasValue)
			{
				root.transform.localRotation = rotation.Value;
			}
			else
			{
				root.transform.localRotation = sourceGo.transform.rotation;
			}

			// The clone lives in the scene: register it, then wake it as a new object would be.
			foreach (GameObject go in created)
			{
				go.m_isAsset = false;
				Engine.RegisterGameObject(go);
				foreach (Component c in go.m_components)
				{
					Engine.RegisterComponent(c);
				}
			}
			Engine.Activate(root);
			return (object)sourceComponent != null ? map[sourceComponent] : root;
		}

		static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
		{
			GameObject go = new GameObject(source.name, true);
			created.Add(go);
			map[source] = go;
			map[source.transform] = go.transform;
			go.m_activeSelf = source.m_activeSelf;
			go.layer = source.layer;
			go.tag = source.tag;
			go.m_isPlaceholder = source.m_isPlaceholder;
			Transform t = go.transform;
			Transform st = source.transform;
			if ((object)parent != null)
			{
				t.m_parent = parent;
				parent.m_children.Add(t);
			}
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			foreach (Component c in source.m_components)
			{
				if (c is Transform || c.m_destroyed)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_gameObject = go;
				go.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.m_children.ToArray())
			{
				if (!child.m_destroyed)
				{
					CloneObject(child.m_gameObject, t, map, created);
				}
			}
			return go;
		}
	}

	/// <summary>
	/// Copies a component's fields as Unity's serializer would: for the game's classes the public and
	/// [SerializeField] fields; for the stand-ins' own classes (this assembly) every field but delegates.
	/// References into the cloned hierarchy are remapped; arrays, lists and [Serializable] classes are copied.
	/// </summary>
	static class Cloner
	{
		static readonly Assembly s_engineAssembly = typeof(Object).Assembly;

		public static void CopyComponent(Component from, Component to, Dictionary<Object, Object> map)
		{
			Behaviour fb = from as Behaviour;
			if ((object)fb != null)
			{
				((Behaviour)to).m_enabled = fb.m_enabled;
			}
			CopyFields(from, to, from.GetType(), map, 0);
		}

		static bool IsBase(Type t)
		{
			return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; !IsBase(t); t = t.BaseType)
			{
				bool engineType = t.Assembly == s_engineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
					{
						continue;
					}
					object value = f.GetValue(from);
					bool ok;
					object copy = CopyValue(value, engineType, map, depth, out ok);
					if (ok)
					{
						f.SetValue(to, copy);
					}
				}
			}
		}

		static bool IsSystemType(Type t)
		{
			return t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System"));
		}

		static object CopyValue(object value, bool engineType, Dictionary<Object, Object> map, int depth, out bool ok)
		{
			ok = true;
			// A null field stays null in the clone, whereas Unity's serializer fills a null field
			// of a [Serializable] class type with a new instance.
			if (value == null)
			{
				return null;
			}
			Object uo = value as Object;
			if ((object)uo != null)
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			Type type = value.GetType();
			if (type.IsValueType || value is string)
			{
				return value;
			}
			if (depth > 8)
			{
				ok = engineType;
				return value;
			}
			Array array = value as Array;
			// Arrays and lists nested inside one another are copied here level by level, whereas
			// Unity's serializer skips nested containers, so in Unity such a field of the game's
			// own classes would keep its initial value.
			if (array != null)
			{
				Array newArray = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					bool itemOk;
					object item = CopyValue(array.GetValue(i), engineType, map, depth + 1, out itemOk);
					newArray.SetValue(itemOk ? item : null, i);
				}
				return newArray;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList newList = (IList)Activator.CreateInstance(type);
				foreach (object item in list)
				{
					bool itemOk;
					object copy = CopyValue(item, engineType, map, depth + 1, out itemOk);
					newList.Add(itemOk ? copy : null);
				}
				return newList;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !IsSystemType(type) && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, type, map, depth + 1);
				return copy;
			}
			// Anything else Unity would not serialize: the game's fields keep their initial value,
			// the stand-ins' fields share it.
			ok = engineType;
			return value;
		}
	}
}
