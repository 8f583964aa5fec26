using System;
using Pelretec.FrameWork;
using Pelretec.Design.StructDomain;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Base point provider used with drag handles.
    /// </summary>
    public delegate GePoint3d GetBasePointEventHandler(Object sender, EventArgs e);
    /// <summary>
    /// 处理状态
    /// </summary>
    public enum ModifyState
    {
        /// <summary>
        /// 没有拖拉
        /// </summary>
        eNotMove,
        /// <summary>
        /// 起始点，拉动产生的效果
        /// </summary>
        eSourceMove,

        #region 从起始点过来的状态
        /// <summary>
        /// 从起始点过来,头部拉动, 对应产生的效果为伸放
        /// </summary>
        eHeadMoveBySource,
        /// <summary>
        /// 从起始点过来,尾部拉动, , 对应产生的效果为伸放
        /// </summary>
        eTailMoveBySource,
        /// <summary>
        /// 从起始点过来, 整体拉动,对应产生的效果为伸放
        /// </summary>
        eTotalMoveBySource,
        #endregion

        #region 普通状态
        /// <summary>
        /// 头部拉动
        /// </summary>
        eHeadMove,
        /// <summary>
        /// 尾部拉动
        /// </summary>
        eTailMove,
        /// <summary>
        /// 整体拉动
        /// </summary>
        eTotalMove
        #endregion
    }
}
