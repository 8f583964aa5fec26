namespace Pelretec.Draft.Domain.Service
{
    /// <summary>
    /// 实体状态
    /// </summary>
    public enum EntityState
    {
        /// <summary>
        /// 正常
        /// </summary>
        eNormal,
        /// <summary>
        /// 正在增加中
        /// </summary>
        eAddNess,
        /// <summary>
        /// 跟新
        /// </summary>
        eUpdate,
        /// <summary>
        /// 隐藏
        /// </summary>
        eHide,
        /// <summary>
        /// 删除 
        /// </summary>
        eDelete
    }
}
