namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 索引范围: the cells from Start to End (both included) that a box touches in a subspace.
    /// </summary>
    public struct SpaceIndexExtents
    {
        public SpaceIndex Start;
        public SpaceIndex End;

        public SpaceIndexExtents(SpaceIndex start, SpaceIndex end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// The box lies in one cell only.
        /// </summary>
        public bool IsUnit
        {
            get
            {
                return Start.Equals(End);
            }
        }
    }
}
