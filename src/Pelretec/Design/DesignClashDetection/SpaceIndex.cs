namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 空间索引向量: the cell (X, Y, Z) of a subspace, each the coordinate divided by the unit
    /// size, rounded down. Used as a dictionary key, so equal cells give equal hash codes.
    /// </summary>
    public struct SpaceIndex
    {
        public int X;
        public int Y;
        public int Z;

        public SpaceIndex(int x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is SpaceIndex))
                return false;
            SpaceIndex that = (SpaceIndex)obj;
            return X == that.X && Y == that.Y && Z == that.Z;
        }

        public override int GetHashCode()
        {
            return (X * 73856093) ^ (Y * 19349663) ^ (Z * 83492791);
        }
    }
}
