// Stand-in for XNA's Point, Vector2 and Vector3, written for this game.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Vector2 and Vector3 here have no arithmetic or equality operators, unlike XNA's, so code
    /// that adds or compares vectors with operators will not build against this stub.
    /// </summary>
    [System.Serializable]
    public struct Point : System.IEquatable<Point>
    {
        public int X;
        public int Y;
        public Point(int x, int y) { X = x; Y = y; }
        public static Point Zero { get { return new Point(); } }
        public bool Equals(Point other) { return X == other.X && Y == other.Y; }
        public override bool Equals(object obj) { return obj is Point && Equals((Point)obj); }
        public override int GetHashCode() { return X * 397 ^ Y; }
        public static bool operator ==(Point a, Point b) { return a.Equals(b); }
        public static bool operator !=(Point a, Point b) { return !a.Equals(b); }
        public override string ToString() { return "{X:" + X + " Y:" + Y + "}"; }
    }

    [System.Serializable]
    public struct Vector2
    {
        public float X;
        public float Y;
        public Vector2(float x, float y) { X = x; Y = y; }
        public static Vector2 Zero { get { return new Vector2(); } }
        public override string ToString() { return "{X:" + X + " Y:" + Y + "}"; }
    }

    [System.Serializable]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static Vector3 Zero { get { return new Vector3(); } }
        public override string ToString() { return "{X:" + X + " Y:" + Y + " Z:" + Z + "}"; }
    }
}
