/// <summary>
/// 地图格子数据; the field types match what MapDataManager.LoadData reads and SaveData writes
/// (Int16 coordinates and offsets, a char terrain id).
/// </summary>
public class MapCellData
{
		/// <summary>
		/// 格子坐标
		/// </summary>
		public short CellX;
		public short CellY;
		/// <summary>
		/// 地形(装饰)ID
		/// </summary>
		public char TerrainID;
		/// <summary>
		/// 可覆盖物才有偏移
		/// </summary>
		public bool IsHaveOffset;
		public short OffsetX;
		public short OffsetY;
}
