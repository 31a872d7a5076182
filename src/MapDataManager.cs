/*
 * Holds the hex map's cells, their overlay decorations and the decoration config, and converts
 * between cell coordinates, cell IDs and world positions. Rows are staggered: odd rows sit half a
 * cell width to the right, rows are three quarters of a cell height apart, and world Y grows more
 * negative going down. Negative coordinates in the EdgeRange margin are folded into IDs above the
 * map size. NewMap or LoadData must set the dimensions before any ID or position is computed, and
 * SaveData writes the same binary layout that LoadData reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Common;
using Config;

/// <summary>
/// 地图数据管理
/// </summary>
public class MapDataManager : Singleton<MapDataManager>
{
		/// <summary>
		/// 地图XY坐标宽度
		/// </summary>
		private int m_MapCellCountX;
		private int m_MapCellCountY;
		/// <summary>
		/// 地图块宽度
		/// </summary>
		private float m_CellWidth;
		/// <summary>
		/// 地图块高度
		/// </summary>
		private float m_CellHeight;

		/// <summary>
		/// 地图坐标偏移量，表达负数坐标 
		/// 为了X正数坐标,地图左边需要做一定偏移
		/// </summary>
		private short m_EdgeRange;
		/// <summary>
		/// 地图数据
		/// </summary>
		private Dictionary<uint, MapCellData> m_MapCellDataDict = new Dictionary<uint, MapCellData> ();
		/// <summary>
		/// 配置数据
		/// </summary>
		private DictConfig<ushort, DecorateConfig> m_DecorateConfig = new DictConfig<ushort, DecorateConfig> ();

		/// <summary>
		/// Several overlays may share one cell, so each cell ID maps to a list.
		/// </summary>
		private Dictionary<uint, List<MapCellData>> m_CanOverlayDecorates = new Dictionary<uint, List<MapCellData>> ();

		private Dictionary<uint, CellStaticData> m_BuildingsDataDict = new Dictionary<uint, CellStaticData> ();

		private Vector2 m_MapSize;
		public int MapCellCountX {
				get { return m_MapCellCountX;}
		}

		public int MapCellCountY {
				get { return m_MapCellCountY;}
		}

		public float CellWidth {
				get { return m_CellWidth; }
		}

		public float CellHeight {
				get { return m_CellHeight; }
		}

		public int EdgeRange {
				get { return m_EdgeRange; }
		}

		public void NewMap (int mapx, int mapy, int cellw, int cellh, int edgerange)
		{
				m_MapCellCountX = mapx;
				m_MapCellCountY = mapy;
				m_CellWidth = cellw;
				m_CellHeight = cellh;
				m_EdgeRange = (short)edgerange;

				m_MapSize = CalcMapSize ();
		}

		public void SetDecorateConfig (DictConfig<ushort, DecorateConfig> decorateConfig)
		{
				m_DecorateConfig = decorateConfig;
		}
		/// <summary>
		/// 增加Cell
		/// </summary>
		/// <param name="cell"></param>
		public void AddCell (MapCellData cell)
		{
				uint cellid = GetCellID (cell.CellX, cell.CellY);
				// The first cell added at a coordinate is kept and later duplicates are ignored.
				if (!m_MapCellDataDict.ContainsKey (cellid)) {
						m_MapCellDataDict.Add (cellid, cell);
				}
		}

		public void AddOverlayer (MapCellData cell)
		{
				uint cellid = GetCellID (cell.CellX, cell.CellY);
				if (!m_CanOverlayDecorates.ContainsKey (cellid)) {
						m_CanOverlayDecorates [cellid] = new List<MapCellData> ();
				}
				m_CanOverlayDecorates [cellid].Add (cell);
		}

		public List<MapCellData> GetCellOverlays (int x, int y)
		{
				uint id = GetCellID (x, y);
				if (m_CanOverlayDecorates.ContainsKey (id)) {
						// The stored list itself is returned, so changes the caller makes alter
						// the map data; a cell with no overlays yields a new empty list that is
						// not stored.
						return m_CanOverlayDecorates [id];
				} else {
						return new List<MapCellData> ();
				}
		}

		public List<MapCellData> GetCanOverlayDecorates ()
		{
				List<MapCellData> result = new List<MapCellData> ();

				// The order follows dictionary enumeration, and SaveData writes overlays in this
				// order.
				foreach (List<MapCellData> overlays in m_CanOverlayDecorates.Values) {
						result.AddRange (overlays);
				}

				return result;
		}
		/// <summary>
		/// 取得Cell
		/// </summary>
		/// <param name="x">X.</param>
		/// <param name="y">Y.</param>
		public MapCellData GetCell (int x, int y)
		{
				uint cellid = GetCellID (x, y);
				if (m_MapCellDataDict.ContainsKey (cellid)) {
						return m_MapCellDataDict [cellid];
				} else {
						return null;
				}
		}
		/// <summary>
		/// 通过世界坐标取得地图坐标
		/// 在地图最左侧有站点位置，以该站点为原点进行坐标计算
		/// 网格的排列是
		/// ///__\\__
		/// ///==\\==
		/// ///__\\__
		/// 即以斜角的方式排列
		/// </summary>
		/// <param name="x">世界坐标X</param>
		/// <param name="y">世界坐标Y</param>
		public void GetPosCoord (float x, float y, out int coordX, out int coordY)
		{
				// The row pitch is three quarters of a cell height because staggered rows overlap.
				float cellHeight = (CellHeight * 3 / 4);
				//以站点为原点的XY坐标
				y = Mathf.Abs (y);
				//这里表达的Y坐标系，方向是上正，下负
				//以（CellWidth, CellHeight）为单元格大小
				//通过计算第Y行向下有多少个
				coordY = (int)(y / cellHeight);

				bool isY = coordY % 2 == 1;

				//如果Y是奇数行
				if (isY) {
						//将原点向右偏移半个单元格的宽度，以便让单元格覆盖坐标位置，
						//在+ CellWidth / 2计算后,通过除法计算，得到整数坐标
						coordX = Mathf.FloorToInt ((x - CellWidth / 2) / CellWidth);
				} else {
						//此处是偶数行，不需要处理
						coordX = (int)(x / CellWidth);
				}
				//CY是以格子模型按照高度 * （3 / 4）的距离叠加而成
				//通过计算坐标偏移地图的像素，计算坐标在行内偏移位置
				float offy = y - coordY * cellHeight;
				float offX = 0;
				//计算X偏移是，如果是Y奇数行，那么计算X偏移的时候，以行中间作为中心点去计算偏移
				if (isY) {
						offX = x - coordX * CellWidth - CellWidth / 2;
				} else {//偶数请下
						offX = x - coordX * CellWidth;
				}

				//行斜率
				float k = cellHeight / 4 / (CellWidth / 2);
				//行偏向
				float b = cellHeight / 4;
				//偏移位置超过了格子下边缘
				if (offy < -k * offX + b) {

						coordY = coordY - 1;
						//这里不计算Y偶数行，是为了避免：C *** 现象
						if (!isY) {
								// Above an even row lies an odd row shifted right, so the cell up
								// and to the left has the column one lower.
								coordX = coordX - 1;
						}
						
				} else if (offy < k * offX - b) {
						//偏移位置超过了格子上边缘 ≧计入X奇数行格子
						coordY = coordY - 1;
						//这里不计算Y偶数行，是为了避免：C *** 现象
						if (isY) {
								// Above an odd row lies an unshifted even row, so the cell up and
								// to the right has the column one higher.
								coordX = coordX + 1;
						}
				}
		}

		public Coord GetNeighbourCoord (int x, int y, NeighbourType neighbour)
		{
				Coord baseCoord = new Coord (x, y);
				// The offsets follow the stagger: moving into an odd row, the left-leaning
				// neighbours take column - 1; moving into an even row, the right-leaning ones take
				// column + 1. A type not listed returns the input coordinate.
				switch (neighbour) {
				case NeighbourType.Left:
						baseCoord.X--;
						break;
				case NeighbourType.TopLeft:
						baseCoord.Y = baseCoord.Y - 1;
						if (baseCoord.Y % 2 == 1) {
								baseCoord.X--;
						}
						break;
				case NeighbourType.TopRight:
						baseCoord.Y = baseCoord.Y - 1;
						if (baseCoord.Y % 2 == 0) {
								baseCoord.X++;
						}
						break;
				case NeighbourType.Right:
						baseCoord.X++;
						break;
				case NeighbourType.BottomRight:
						baseCoord.Y = baseCoord.Y + 1;
						if (baseCoord.Y % 2 == 0) {
								baseCoord.X++;
						}
						break;
				case NeighbourType.BottomLeft:
						baseCoord.Y = baseCoord.Y + 1;
						if (baseCoord.Y % 2 == 1) {
								baseCoord.X--;
						}
						break;
				}

				return baseCoord;
		}

		public DecorateConfig GetDecorateConfig (ushort id)
		{
				return m_DecorateConfig.GetInfo (id);
		}
		/// <summary>
		/// 清除地图数据
		/// </summary>
		public void ClearData ()
		{
				m_MapCellDataDict.Clear ();
				m_CanOverlayDecorates.Clear ();
		}

		public uint GetCellID (int x, int y)
		{
				if (x < 0) {
						// With 100 columns and EdgeRange 5, x = -3 becomes 108, above every real
						// column. The ID is x * 1000 + y, so y must stay below 1000 for IDs to
						// stay unique.
						x = m_MapCellCountX + m_EdgeRange + -x;
				}

				if (y < 0) {
						y = m_MapCellCountY + m_EdgeRange + -y;
				}
		
				return (uint)(x * 1000 + y);
		}

		public void GetCellCoord (uint cellid, out int x, out int y)
		{
				x = (int)(cellid / 1000);
				y = (int)(cellid % 1000);

				// Inverse of GetCellID: 108 is above 105 (100 + 5), so x becomes 105 - 108 = -3.
				if (x > m_MapCellCountX + m_EdgeRange) {
						x = m_MapCellCountX + m_EdgeRange - x;
				}

				if (y > m_MapCellCountY + m_EdgeRange) {
						y = m_MapCellCountY + m_EdgeRange - y;
				}
		}

		public Vector2 CalcMapSize ()
		{
				Vector2 mapSize = new Vector2 ();
				int xCellCount = MapCellCountX;
				int yCellCount = MapCellCountY;

				// With 100×100 cells on a 10×10 map this gives 1100 by 800: one cell wider than
				// the columns alone, and half a cell plus one pitch per row high.
				mapSize.x = CellWidth + CellWidth * xCellCount;
				mapSize.y = CellHeight / 2 + 3 * CellHeight * yCellCount / 4;

				return mapSize;
		}

		public Vector2 GetMapSize ()
		{
				return m_MapSize;
		}

		public Vector2 CalcCellPos (int x, int y)
		{
				Vector2 pos = new Vector2 ();
				// Returns a cell centre; for 100×100 cells, (0, 0) is at (50, -50) and (0, 1) is
				// at (100, -125).
				if (y % 2 == 0) {
						pos.x = CellWidth / 2 + CellWidth * x;
				} else {
						pos.x = CellWidth + CellWidth * x;
				}
				pos.y = - (CellHeight / 2 + 3 * CellHeight * y / 4);

				return pos;
		}

		/// <summary>
		/// 加载建筑物数据
		/// </summary>
		/// <param name="file">File.</param>
		public void LoadBuildingData (string file)
		{
		}

		public bool LoadData (string mapFile)
		{
				//生成地图还是采用对象池方式加载
				m_MapCellDataDict.Clear ();
				m_CanOverlayDecorates.Clear ();

				TextAsset asset = ResourcesManager.LoadTextAsset (mapFile);
				Stream map = new MemoryStream (asset.bytes);
				BinaryReader reader = new BinaryReader (map);
				// The header is two Int16 counts, the width and height each read as a char, then
				// an Int16 EdgeRange. It is read before any cell so that GetCellID below uses the
				// new dimensions. ReadChar uses the reader's default UTF-8 encoding, matching
				// SaveData's writer.
				m_MapCellCountX = reader.ReadInt16 ();
				m_MapCellCountY = reader.ReadInt16 ();
				m_CellWidth = reader.ReadChar ();
				m_CellHeight = reader.ReadChar ();
				m_EdgeRange = reader.ReadInt16 ();

				m_MapSize = CalcMapSize ();

				//单元格数据
				MapCellData Cell = null;
				uint count = reader.ReadUInt32 ();
				for (uint i = 0; i < count; i++) {
						Cell = new MapCellData ();
						Cell.CellX = reader.ReadInt16 ();
						Cell.CellY = reader.ReadInt16 ();
						Cell.TerrainID = reader.ReadChar ();
						Cell.IsHaveOffset = false;
						// Dictionary.Add throws on a repeated coordinate in the file, unlike
						// AddCell, which skips it.
						m_MapCellDataDict.Add (Singleton<MapDataManager>.Instance.GetCellID (Cell.CellX, Cell.CellY), Cell);
				}

				//可覆盖物数据
				count = reader.ReadUInt32 ();
				// Overlay records carry two Int16 offsets before the terrain char, and several may
				// share a coordinate.
				for (uint i = 0; i < count; i++) {
						Cell = new MapCellData ();
						Cell.CellX = reader.ReadInt16 ();
						Cell.CellY = reader.ReadInt16 ();
						Cell.OffsetX = reader.ReadInt16 ();
						Cell.OffsetY = reader.ReadInt16 ();
						Cell.TerrainID = reader.ReadChar ();
						Cell.IsHaveOffset = true;
						AddOverlayer (Cell);
				}

				reader.Close ();
				map.Close ();

				Debug.Log ("load map over!");

				return true;
		}

		public void SaveData (string mapFile)
		{
				// An existing file is not overwritten; the method logs an error and returns.
				if (File.Exists (mapFile)) {
						Debug.LogError (string.Format ("create file error: file {0} exsit!", mapFile));
						return;
				}

				FileStream fs = new FileStream (mapFile, FileMode.CreateNew);
				BinaryWriter map = new BinaryWriter (fs);
				map.Write ((short)m_MapCellCountX);
				map.Write ((short)m_MapCellCountY);
				map.Write ((char)(ushort)m_CellWidth);
				map.Write ((char)(ushort)m_CellHeight);
				map.Write (m_EdgeRange);

				MapCellData cell;

				// A count precedes each record block so that LoadData knows how many records to
				// read.
				map.Write ((uint)m_MapCellDataDict.Count);

				foreach (KeyValuePair<uint, MapCellData> item in m_MapCellDataDict) {
						//单元格数据
						map.Write (item.Value.CellX);
						map.Write (item.Value.CellY);
						map.Write (item.Value.TerrainID);
				}

				List<MapCellData> overlays = GetCanOverlayDecorates ();
				map.Write ((uint)overlays.Count);

				for (int i = 0; i < overlays.Count; i++) {//重叠物数据
						cell = overlays [i];
						map.Write (cell.CellX);
						map.Write (cell.CellY);
						map.Write (cell.OffsetX);
						map.Write (cell.OffsetY);
						map.Write (cell.TerrainID);
				}

				map.Flush ();
				map.Close ();
				fs.Close ();
		}
}
