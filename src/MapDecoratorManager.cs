/*
 * Places decoration sprites on a cell map and recycles their GameObjects. ViewPosition rebuilds
 * everything for a visible rectangle: it moves all current objects into m_ObjectBuffer, recreates
 * overlays and per-cell decorators (GetUnuseObject hands out buffered objects first), then
 * deactivates whatever was not reused and returns it to m_UnuseDecoratorPool. Replaceable
 * decorations are kept per cell id in m_DecoratorDict, so AddBuildingOnCell and
 * RemoveBuildingOnCell can tear them down and rebuild them around a building; all others go to
 * m_StaticDecorates. Init must run first because it sets m_Parent, the parent used by the view and
 * building paths.
 */
using Common;
using System.Collections.Generic;
using UnityEngine;

public class MapDecoratorManager : Singleton<MapDecoratorManager>
{

		private GameObject m_Parent;

		/// <summary>
		/// Replaceable decorations keyed by GetCellID; a cell's list also holds the replaceable
		/// overlayers created at that cell's coordinates.
		/// </summary>
		private Dictionary<uint, List<GameObject>> m_DecoratorDict = new Dictionary<uint, List<GameObject>> ();
		/// <summary>
		/// Non-replaceable decorations; only ViewPosition empties this list, so building updates
		/// never touch them.
		/// </summary>
		private List<GameObject> m_StaticDecorates = new List<GameObject> ();
		private Dictionary<uint, List<GameObject>> m_OverlayDecoratorDict = new Dictionary<uint, List<GameObject>> ();

		/// <summary>
		/// Objects left over from the previous view; they stay active while waiting to be reused.
		/// </summary>
		private List<GameObject> m_ObjectBuffer = new List<GameObject> ();
		/// <summary>
		/// Deactivated objects; GetUnuseObject reactivates one before handing it out.
		/// </summary>
		private List<GameObject> m_UnuseDecoratorPool = new List<GameObject> ();

		public void Init ()
		{
				gameObject.transform.position = new Vector3 (0f, 0, 0);
				m_Parent = gameObject;
		}

		/// <summary>
		/// Both corners are inclusive; rows go from bottomRight.Y down to topLeft.Y, columns left
		/// to right. Example: corners (0,0) and (2,1) visit y=1 then y=0, three cells each, six in
		/// all.
		/// </summary>
		public void ViewPosition (Coord topLeft, Coord bottomRight)
		{
				//装饰物生成不需要优先级
				//移除以前显示的装饰物
				foreach (List<GameObject> decorate in m_DecoratorDict.Values) {
						m_ObjectBuffer.AddRange (decorate);
				}

				m_DecoratorDict.Clear ();

				// Static objects are buffered too, so every object from the previous call is
				// either reused or retired below.
				m_ObjectBuffer.AddRange (m_StaticDecorates);

				m_StaticDecorates.Clear ();

				MapDataManager mapdata = Singleton<MapDataManager>.Instance;

				//从左上往右下编历
				//先处理Overlayer
				for (int y = bottomRight.Y; y >= topLeft.Y; y--) {
						for (int x = topLeft.X; x <= bottomRight.X; x++) {
								List<MapCellData> overlays = mapdata.GetCellOverlays (x, y);
								for (int i = 0; i < overlays.Count; i++) {
										MapCellData cell = overlays [i];
										// Overlays pass zOrder 0, so CreateTerrain works out the
										// depth itself when the config asks for dynamic order.
										CreateTerrain (mapdata, cell.CellX, cell.CellY, cell.TerrainID, m_Parent, cell.OffsetX, cell.OffsetY, 0f);
								}
						}
				}

				for (int y = bottomRight.Y; y >= topLeft.Y; y--) {
						for (int x = topLeft.X; x <= bottomRight.X; x++) {
								MapCellData cell = mapdata.GetCell (x, y);
								// A cell holding a building gets none of its own decorations here.
								if (cell != null && !Singleton<Data.MapAreaData>.Instance.IsContainBuilding (x, y)) {
										CreateDecorator (mapdata, cell, m_Parent);
								}
						}
				}
				//归还不在视野的装饰物
				for (int i = 0; i < m_ObjectBuffer.Count; i++) {
						m_ObjectBuffer [i].SetActive (false);
						m_UnuseDecoratorPool.Add (m_ObjectBuffer [i]);
				}

				m_ObjectBuffer.Clear ();
		}

		/// <summary>
		/// The building cell only loses its replaceable decorations and gets none back. The right,
		/// bottom-right and bottom-left neighbours are rebuilt so that their overlayers are checked
		/// again against IsContainBuilding. Each one is recreated only if its terrain is
		/// replaceable.
		/// </summary>
		public void AddBuildingOnCell (int x, int y)
		{
				//搜索周边8格，判断格子状态，替换装饰物
				//索引点
				//	*1
				//  2--
				//	*3
				//	--*
				RemoveCellReplaceableDecorate (x, y);

				Coord c = Singleton<MapDataManager>.Instance.GetNeighbourCoord (x, y, NeighbourType.Right);

				RemoveCellReplaceableDecorate (c.X, c.Y);
				CreateCellReplaceableDecorate (c.X, c.Y);

				c = Singleton<MapDataManager>.Instance.GetNeighbourCoord (x, y, NeighbourType.BottomRight);
				RemoveCellReplaceableDecorate (c.X, c.Y);
				CreateCellReplaceableDecorate (c.X, c.Y);

				c = Singleton<MapDataManager>.Instance.GetNeighbourCoord (x, y, NeighbourType.BottomLeft);
				RemoveCellReplaceableDecorate (c.X, c.Y);
				CreateCellReplaceableDecorate (c.X, c.Y);
		}

		/// <summary>
		/// Does nothing if the cell has no entry; otherwise every listed object is deactivated and
		/// pooled and the entry is dropped.
		/// </summary>
		private void RemoveCellReplaceableDecorate (int x, int y)
		{
				uint cellid = Singleton<MapDataManager>.Instance.GetCellID (x, y);
				if (m_DecoratorDict.ContainsKey (cellid)) {
						List<GameObject> objs = m_DecoratorDict [cellid];
						for (int i = objs.Count - 1; i >= 0; i--) {
								objs [i].SetActive (false);
								m_UnuseDecoratorPool.Add (objs [i]);
						}
						m_DecoratorDict.Remove (cellid);
				}
		}

		/// <summary>
		/// Recreates only when the terrain config has IsReplace set and the cell holds no building.
		/// </summary>
		private void CreateCellReplaceableDecorate (int x, int y)
		{
				MapDataManager mapdata = Singleton<MapDataManager>.Instance;
				MapCellData cell = mapdata.GetCell (x, y);
				if (cell != null) {
						DecorateConfig decorate = mapdata.GetDecorateConfig (cell.TerrainID);
						if (decorate.IsReplace) {//是否支持替换
								if (!Singleton<Data.MapAreaData>.Instance.IsContainBuilding (x, y)) { //该点没有建筑物
										CreateDecorator (mapdata, cell, m_Parent);
								}
						}
				}
		}

		public void RemoveBuildingOnCell (int x, int y)
		{
				//搜索周边8格，判断格子状态，替换装饰物
				RemoveCellReplaceableDecorate (x, y);
				// Unlike AddBuildingOnCell, the cell itself is recreated here, though only if
				// IsContainBuilding now reports no building there.
				CreateCellReplaceableDecorate (x, y);

				Coord c = Singleton<MapDataManager>.Instance.GetNeighbourCoord (x, y, NeighbourType.Right);
				RemoveCellReplaceableDecorate (c.X, c.Y);
				CreateCellReplaceableDecorate (c.X, c.Y);

				c = Singleton<MapDataManager>.Instance.GetNeighbourCoord (x, y, NeighbourType.BottomRight);
				RemoveCellReplaceableDecorate (c.X, c.Y);
				CreateCellReplaceableDecorate (c.X, c.Y);

				c = Singleton<MapDataManager>.Instance.GetNeighbourCoord (x, y, NeighbourType.BottomLeft);
				RemoveCellReplaceableDecorate (c.X, c.Y);
				CreateCellReplaceableDecorate (c.X, c.Y);
		}
		/// <summary>
		/// 创建裝飾物
		/// </summary>
		/// <param name="data"></param>
		/// <param name="parent"></param>
		public void CreateDecorators (MapDataManager data, GameObject parent)
		{
				//从左上往右下编历
				//先处理Overlayer

				List<MapCellData> overlays = data.GetCanOverlayDecorates ();

				// Unlike ViewPosition, this builds the whole map at once and leaves out the
				// building check on center cells.
				for (int i = 0; i < overlays.Count; i++) {
						MapCellData overlay = overlays [i];
						CreateTerrain (data, overlay.CellX, overlay.CellY, overlay.TerrainID, parent, overlay.OffsetX, overlay.OffsetY, 0f);
				}

				// Scans six cells beyond each map edge; GetCell returning null skips coordinates
				// without data. With MapCellCountX = 10, x runs from -6 to 15.
				for (int y = -6; y < MapDataManager.Instance.MapCellCountY + 6; y++) {
						for (int x = -6; x < MapDataManager.Instance.MapCellCountX + 6; x++) {
								MapCellData cell = data.GetCell (x, y);
								if (cell != null) {
										CreateDecorator (data, cell, parent);
								}
						}

				}
		}

		/// <summary>
		/// The order is Left overlayer, the cell's own terrain, then TopLeft and TopRight. All are
		/// placed at the center cell's coordinates, so replaceable ones are filed under the center
		/// cell id.
		/// </summary>
		private void CreateDecorator (MapDataManager data, MapCellData cell, GameObject parent)
		{
				CreateOverlayer (data, cell, NeighbourType.Left, parent);
				CreateTerrain (data, cell.CellX, cell.CellY, cell.TerrainID, parent);
				CreateOverlayer (data, cell, NeighbourType.TopLeft, parent);
				CreateOverlayer (data, cell, NeighbourType.TopRight, parent);
		}
		/// <summary>
		/// 创建遮罩装饰物，根据八格索引与当前点类型决定生成的装饰物
		/// </summary>
		/// <param name="data"></param>
		/// <param name="center"></param>
		/// <param name="neighbour"></param>
		/// <param name="parent"></param>
		private void CreateOverlayer (MapDataManager data, MapCellData center, NeighbourType neighbour, GameObject parent)
		{
				MapCellData neighbourCell = null;
				// No overlayer is made if the neighbour holds a building, has no data, or has a
				// different TerrainType.
				Coord offsetCoord = data.GetNeighbourCoord (center.CellX, center.CellY, neighbour);
				//建筑是后放置的物，不需要被装饰物遮挡
				if (Singleton<Data.MapAreaData>.Instance.IsContainBuilding (offsetCoord.X, offsetCoord.Y)) {
						return;
				}

				neighbourCell = data.GetCell (offsetCoord.X, offsetCoord.Y);

				if (neighbourCell == null) {
						return;
				}

				DecorateConfig neighbourDecorate = data.GetDecorateConfig (neighbourCell.TerrainID);
				DecorateConfig centerDecorate = data.GetDecorateConfig (center.TerrainID);
				//如果不同类型下数据，不生成
				if (neighbourDecorate.TerrainType != centerDecorate.TerrainType) {
						return;
				}

				OverlayerConfig overlayer = null;
				float zOrder = 0f;
				// Each direction passes its own (dx, dy) to GetZOrder: Left (-1,0), TopLeft
				// (-1,1), TopRight (1,1).
				switch (neighbour) {
				case NeighbourType.Left:
						overlayer = centerDecorate.LeftOverlayer;
						zOrder = Singleton<MapAreaManager>.Instance.GetZOrder (center.CellX, center.CellY, -1, 0);
						break;
				case NeighbourType.TopLeft:
						zOrder = Singleton<MapAreaManager>.Instance.GetZOrder (center.CellX, center.CellY, -1, 1);
						overlayer = centerDecorate.TopLeftOverlayer;
						break;
				case NeighbourType.TopRight:
						zOrder = Singleton<MapAreaManager>.Instance.GetZOrder (center.CellX, center.CellY, 1, 1);
						overlayer = centerDecorate.TopRightOverlayer;
						break;
				}

				if (overlayer != null) {
						// An ID of 0 means this direction has no overlayer.
						if (overlayer.ID != 0) {
								CreateTerrain (data, center.CellX, center.CellY, overlayer.ID, parent, overlayer.OffSetX, overlayer.OffSetY, zOrder);
						}
				}
		}

		/// <summary>
		/// 创建装饰物
		/// </summary>
		/// <param name="x">X.</param>
		/// <param name="y">Y.</param>
		/// <param name="terrainID">Terrain I.</param>
		/// <param name="parent">Parent.</param>
		/// <param name="offsetx">Offsetx.</param>
		/// <param name="offsety">Offsety.</param>
		private void CreateTerrain (MapDataManager data, short x, short y, ushort terrainID, GameObject parent, short offsetx = 0, short offsety = 0, float zOrder = 0)
		{
				DecorateConfig decorate = data.GetDecorateConfig (terrainID);
				bool isReplaceable = decorate.IsReplace;

				// The reused object may come from a different prefab; only the sprite name and
				// sort order are set again, and each only when the config gives a value.
				GameObject obj = GetUnuseObject (decorate.Prefab);
				tk2dSprite sprite = obj.GetComponent<tk2dSprite> ();
				if (sprite != null && !string.IsNullOrEmpty (decorate.SpriteName)) {
						sprite.SetSprite (decorate.SpriteName);
				}

				if (sprite != null && decorate.SortOrder != 0) {
						sprite.SortingOrder = decorate.SortOrder;
				}

				// y comes before x: Name "Tree", x=3, y=5, terrainID 12 gives "Tree(5,3)_12".
				obj.name = decorate.Name + "(" + y + "," + x + ")_" + terrainID;
				obj.transform.parent = parent.transform;
				obj.transform.rotation = Quaternion.identity;

				Vector3 pos = MapDataManager.Instance.CalcCellPos (x, y);

				// Final position = cell position + config offset + caller offset.
				pos.x = pos.x + decorate.OffSetX + offsetx;
				pos.y = pos.y + decorate.OffSetY + offsety;
				//设置了排序的话，会根据Y坐标计算Z坐标
				if (decorate.IsDynamicOrder) {
						// 0 is read as "no depth given", so a GetZOrder result that really was 0
						// gets computed again from the offsets.
						if (zOrder == 0) {
								pos.z = Singleton<MapAreaManager>.Instance.GetZOrder (x, y, offsetx, offsety);
						} else {
								pos.z = zOrder; 
						}
				} else {
						// Decorations without dynamic order all share depth 0.
						pos.z = 0;
				}

				obj.transform.localPosition = pos;
				//判读装饰物
				if (isReplaceable) {
						AddReplayDecorateObj (x, y, obj);
				} else {
						m_StaticDecorates.Add (obj);
				}
		}

		private void AddReplayDecorateObj (short x, short y, GameObject obj)
		{
				uint cellid = Singleton<MapDataManager>.Instance.GetCellID (x, y);
				// The cell's list is created the first time a replaceable object lands on that
				// cell.
				if (!m_DecoratorDict.ContainsKey (cellid)) {
						m_DecoratorDict [cellid] = new List<GameObject> ();
				}
				m_DecoratorDict [cellid].Add (obj);
		}

		/// <summary>
		/// Takes from the buffer first, then from the pool, and instantiates only when both are
		/// empty; prefab is used only on that last path.
		/// </summary>
		private GameObject GetUnuseObject (string prefab)
		{
				if (m_ObjectBuffer.Count > 0) {
						GameObject go = m_ObjectBuffer [0];
						m_ObjectBuffer.RemoveAt (0);
						return go;
				}

				if (m_UnuseDecoratorPool.Count > 0) {
						GameObject go = m_UnuseDecoratorPool [0];
						go.SetActive (true);
						m_UnuseDecoratorPool.RemoveAt (0);
						return go;
				}

				GameObject prefabObject = ResourcesManager.LoadPrefab (prefab);
				GameObject instance = GameObject.Instantiate (prefabObject) as GameObject;

				return instance;
		}
}
