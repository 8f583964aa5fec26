namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// 线类型枚举，包括实线，点线，虚线
    /// </summary>
    public enum LineType
    {
        /// <summary>
        /// 实线
        /// </summary>
        Solid = 1,
        /// <summary>
        /// 虚线
        /// </summary>
        Dashed,
        /// <summary>
        /// 点线
        /// </summary>
        Dotted,
        /// <summary>
        /// Chained and LDashed follow Dotted, taking the values 4 and 5, since Solid starts at 1.
        /// </summary>
        Chained,
        LDashed
    }
}
