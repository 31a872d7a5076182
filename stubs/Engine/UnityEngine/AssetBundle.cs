// Stands in for Unity's UnityEngine API: AssetBundle (Unity 4 style). The stand-in's bundle is a zip archive whose
// entries are its assets by name; an entry is loaded as a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}

	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		readonly List<Object> m_loaded = new List<Object>();

		/// <summary>Reads the archive at once; the request is done (assetBundle null if the bytes are no zip archive).</summary>
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			try
			{
				AssetBundle bundle = new AssetBundle();
				using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						if (entry.FullName.EndsWith("/"))
						{
							continue;
						}
						using (Stream s = entry.Open())
						using (MemoryStream ms = new MemoryStream())
						{
							s.CopyTo(ms);
							byte[] data = ms.ToArray();
							string full = entry.FullName.Replace('\\', '/');
							string noExt = Path.ChangeExtension(full, null);
							bundle.m_entries[full] = data;
							bundle.m_entries[noExt] = data;
							string shortName = Path.GetFileNameWithoutExtension(full);
							if (!bundle.m_entries.ContainsKey(shortName))
							{
								bundle.m_entries[shortName] = data;
							}
						}
					}
				}
				request.assetBundle = bundle;
			}
			catch (Exception e)
			{
				Debug.LogError("Failed to decompress data for the AssetBundle: " + e.Message);
			}
			request.isDone = true;
			return request;
		}

		public Object Load(string name)
		{
			return Load(name, typeof(Object));
		}

		public Object Load(string name, Type type)
		{
			byte[] data;
			if (name == null || !m_entries.TryGetValue(name, out data))
			{
				return null;
			}
			Object asset;
			// An asset loaded as Object comes back as a TextAsset of the entry's bytes, a
			// GameObject as a placeholder prefab, and any other type as null; Unity's Load returns
			// the named asset itself, of whatever type it is.
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				asset = new TextAsset(Path.GetFileName(name), data);
			}
			else if (type == typeof(GameObject))
			{
				asset = Resources.CreatePlaceholderPrefab(Path.GetFileName(name));
			}
			else
			{
				return null;
			}
			m_loaded.Add(asset);
			return asset;
		}

		public Object LoadAsset(string name, Type type)
		{
			return Load(name, type);
		}

		public Object[] LoadAll()
		{
			return LoadAll(typeof(Object));
		}

		public Object[] LoadAll(Type type)
		{
			List<Object> list = new List<Object>();
			HashSet<byte[]> seen = new HashSet<byte[]>();
			foreach (KeyValuePair<string, byte[]> pair in m_entries)
			{
				if (seen.Add(pair.Value))
				{
					Object o = Load(pair.Key, type);
					if (o != null)
					{
						list.Add(o);
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>unloadAllLoadedObjects: the assets loaded from it are destroyed too.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
			{
				foreach (Object o in m_loaded)
				{
					o.m_destroyed = true;
				}
			}
			m_loaded.Clear();
			m_entries.Clear();
		}
	}
}
