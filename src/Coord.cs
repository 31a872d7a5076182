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

		// Callers compare cells and areas by value (MapAreaManager: "area differs from the cached one").
		public static bool operator == (Coord a, Coord b)
		{
				if (ReferenceEquals (a, b))
						return true;
				if (ReferenceEquals (a, null) || ReferenceEquals (b, null))
						return false;
				return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator != (Coord a, Coord b)
		{
				return !(a == b);
		}

		public override bool Equals (object obj)
		{
				return this == obj as Coord;
		}

		public override int GetHashCode ()
		{
				return X * 1000 + Y;
		}
}
