/// <summary>
/// 地图格子坐标 (X: 列, Y: 行)
/// </summary>
public class Coord
{
		public int X;
		public int Y;

		public Coord ()
		{
		}

		public Coord (int x, int y)
		{
				X = x;
				Y = y;
		}
}
