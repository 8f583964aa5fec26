namespace Pelretec.SpecTransaction.PdpDataManage
{
    /// <summary>
    /// 项目文件中设备类型的分类
    /// </summary>
    internal enum  CodeClass
    {
        /// <summary>
        /// 端口类型
        /// </summary>
        ENDTYPE = 0,
        /// <summary>
        /// 制造商代码
        /// </summary>
        MANU_CODE = 1,
        /// <summary>
        /// 系列代码
        /// </summary>
        SER_CODE = 2,
        /// <summary>
        /// 类型代码
        /// </summary>
        TYPE_CODE = 3,
        /// <summary>
        /// 设备图的组合件
        /// </summary>
        ITEM, 
        /// <summary>
        /// From ITEM on, values are implicit: ITEM is 4, ITEM_V 5, ITEM_G 6, ITEM_N 7, ITEM_I 8,
        /// ITEM_BN 9. Inserting a member here shifts every later number, so add new entries at the
        /// end.
        /// </summary>
        ITEM_V,
        /// <summary>
        /// 设备图的法兰
        /// </summary>
        ITEM_G,
        /// <summary>
        /// 设备图的螺母
        /// </summary>
        ITEM_N,
        /// <summary>
        /// 设备图的接管
        /// </summary>
        ITEM_I,
        /// <summary>
        /// M类型（自定义构件
        /// </summary>
        ITEM_BN
    }
}
