namespace Pelretec.Draft.Domain.Service
{
    /// <summary>
    /// 图形元素的屏显状态
    /// </summary>
    public enum EntityState
    {
        /// <summary>
        /// 正常
        /// </summary>
        eNormal = 0,
        /// <summary>
        /// 隐藏
        /// </summary>
        eHide = 1
    }
}
