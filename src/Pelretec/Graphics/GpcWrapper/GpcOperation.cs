namespace Pelretec.Graphics.GpcWrapper
{
    /// <summary>
    /// 多边形裁剪的运算 (the operations of the GPC polygon clipper, by its own names).
    /// </summary>
    public enum GpcOperation
    {
        gpc_union
    }
}
