/*
 * Keeps deactivated GameObjects keyed by prefab path so they can be handed out again instead of
 * instantiated anew. CollectGameObject stores an object only while free memory is above
 * AppDefine.StartCacheMemory and destroys it otherwise. GetGameObject reuses the oldest stored
 * object or loads and instantiates the prefab, and reports which through isReuse.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

namespace Logic
{
	// 物体池管理器
	public class PoolManager : Singleton<PoolManager>
	{	
		// 物体池字典
		private Dictionary<string, List<GameObject>> m_ObjPool = new Dictionary<string, List<GameObject>>();
		
			
		// 回收对象
		public void CollectGameObject(string prefab, GameObject obj)
		{
			// 如果大于开始缓存值，才能缓存下来
			if (Util.GetFreeMemorySize() > AppDefine.StartCacheMemory) {
				// 没有列表，创建
				if (m_ObjPool.ContainsKey(prefab) == false) {
					m_ObjPool[prefab] = new List<GameObject>();
				}
				// 不显示
				obj.SetActive(false);
				// 加入
				m_ObjPool[prefab].Add(obj);
			}
			else {
				Object.Destroy(obj);
			}
		}
		
		// 克隆对象
		public GameObject GetGameObject(string prefab, out bool isReuse)
		{
			// 有列表
			if (m_ObjPool.ContainsKey(prefab) && m_ObjPool[prefab].Count > 0) {
				// Index 0 is the earliest object collected, so reuse is first in, first out.
				GameObject result = m_ObjPool[prefab][0];
				m_ObjPool[prefab].RemoveAt(0);
				// 显示
				result.SetActive(true);
				
				isReuse = true;
				return result;
			}
			else {
				// 没有列表，重新创建
				GameObject prefabObj = ResourcesManager.LoadPrefab(prefab);
				GameObject newObj = Object.Instantiate(prefabObj) as GameObject;
				
				isReuse = false;
				return newObj;
			}
		}
		
		
		// 清理物体池--根据前缀
		public void ClearPool(string prefab)
		{
			if (m_ObjPool.ContainsKey(prefab)) {
				// 真正销毁
				for (int i = m_ObjPool[prefab].Count - 1 ; i >= 0; i --) {
					Object.Destroy(m_ObjPool[prefab][i]);
				}
				// The key stays in the dictionary with an empty list, and later collections go
				// into that same list.
				m_ObjPool[prefab].Clear();
			}
		}
		
		// 清理物体池--所有
		public void ClearAllPool()
		{
			foreach (List<GameObject> objList in m_ObjPool.Values) {
				// 真正销毁
				for (int i = objList.Count - 1 ; i >= 0; i --) {
					Object.Destroy(objList[i]);
				}
				objList.Clear();
			}
		}
	}	
}
