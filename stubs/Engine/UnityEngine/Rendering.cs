// Stands in for Unity's UnityEngine API: Camera, renderers, materials, shaders, textures, fonts and GUI. They keep
// their state and draw nothing; Camera does real projection math for a fixed screen (Screen.width x Screen.height).
// Camera.main gives a blank "Main Camera" when the scene has none (the level's camera is missing art).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2,
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		ARGBHalf = 2,
		Default = 7,
	}

	public sealed class Camera : Behaviour
	{
		internal float fieldOfView = 60f;
		internal float nearClipPlane = 0.3f;
		public bool orthographic;
		internal float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;
		public RenderTexture targetTexture;

		/// <summary>
		/// The first enabled camera tagged MainCamera. Scenes aren't written (their art is missing), so when the
		/// scene has none, a blank "Main Camera" stands for the level's camera (a scene object, not kept on load).
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects)
				{
					if (!go.m_destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if ((object)c != null && c.enabled)
						{
							return c;
						}
					}
				}
				GameObject cameraObject = new GameObject("Main Camera");
				cameraObject.tag = "MainCamera";
				return cameraObject.AddComponent<Camera>();
			}
		}

		float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			if (orthographic)
			{
				return new Vector3(p.x / (orthographicSize * aspect * 2f) + 0.5f, p.y / (orthographicSize * 2f) + 0.5f, p.z);
			}
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * 2f;
			float z = p.z != 0f ? p.z : 1e-6f;
			return new Vector3(p.x / (z * h * aspect) + 0.5f, p.y / (z * h) + 0.5f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float x = position.x - 0.5f;
			float y = position.y - 0.5f;
			Vector3 local;
			if (orthographic)
			{
				local = new Vector3(x * orthographicSize * aspect * 2f, y * orthographicSize * 2f, position.z);
			}
			else
			{
				float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * 2f;
				local = new Vector3(x * position.z * h * aspect, y * position.z * h, position.z);
			}
			return transform.TransformPoint(local);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			if (orthographic)
			{
				return new Ray(near, transform.forward);
			}
			return new Ray(transform.position, near - transform.position);
		}
	}

	public class Renderer : Component
	{
		Material m_material;

		public bool enabled = true;

		public Material material
		{
			get
			{
				if ((object)m_material == null)
				{
					m_material = new Material(Shader.Find("Diffuse"));
				}
				return m_material;
			}
			set { m_material = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		/// <summary>Any name is found (a blank shader of that name).</summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (name == null)
			{
				return null;
			}
			if (!s_shaders.TryGetValue(name, out s) || s == null)
			{
				s = new Shader();
				s.name = name;
				s_shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();

		public Shader shader;
		public Texture mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			mainTexture = source.mainTexture;
			m_properties = new Dictionary<string, object>(source.m_properties);
			name = source.name;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public bool HasProperty(string propertyName)
		{
			return m_properties.ContainsKey(propertyName);
		}

		public void SetColor(string propertyName, Color color)
		{
			m_properties[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			object v;
			return m_properties.TryGetValue(propertyName, out v) && v is Color ? (Color)v : Color.white;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public sealed class RenderTexture : Texture
	{

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
		}

		public void Release()
		{
		}
	}

	public sealed class Font : Object
	{
		public Material material;

		public void RequestCharactersInTexture(string characters)
		{
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
		}
	}
}
