namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// 轴线的修饰方法
    /// </summary>
    public enum RotateMethod
    {
        /// <summary>
        /// 沿轴线顺时针旋转一个角度
        /// </summary>
        Clockwise = 0,

        /// <summary>
        /// 沿轴线逆时针旋转一个角度
        /// </summary>
        AntiClockwise,

        /// <summary>
        /// 不做旋转处理
        /// </summary>
        Standard,

        /// <summary>
        /// 沿轴线顺时针旋转成垂直方向
        /// </summary>
        Reversed
    }
}
