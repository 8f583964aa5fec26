namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 线性元件端点编号：与PipeComponent的Arrive/Leave比较
    /// </summary>
    public sealed class LINE_POINT
    {
        /// <summary>
        /// 出口端点（PipeComponent缺省的Leave点）
        /// </summary>
        public const int EP_LEAVE = 2;
    }
}
