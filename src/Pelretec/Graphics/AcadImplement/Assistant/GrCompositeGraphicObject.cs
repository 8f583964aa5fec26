/*
 * Groups drawing entities into one composite that passes clone, dispose, delete, transform, block
 * insertion and drawing on to its children in list order. The children live in the public m_Items
 * list, and Items returns that same list, so anything added through Items changes the composite
 * itself. Clone shares the child objects instead of copying them, so disposing or deleting through
 * either composite reaches the same children. Draw keeps going past a child that throws.
 */
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CADExtensions.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// 由绘图的复合图元
    /// </summary>
    public class GrCompositeGraphicObject : GraphicObject
    {
        #region 成员变量


        /// <summary>
        /// 绘图子图元
        /// </summary>
        public IList<IGrEntity> m_Items = new List<IGrEntity>();

        #endregion

        #region IGrEntity Members

        /// <summary>
        /// 绘图子图元
        /// </summary>
        public override IList<IGrEntity> Items
        {
            get
            {
                // This is the live backing list, not a snapshot, so adding or removing through
                // Items edits m_Items directly.
                return m_Items;
            }
        }

        /// <summary>
        /// 获取复合绘图图元的拷贝
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            GrCompositeGraphicObject copy = new GrCompositeGraphicObject();

            //---逐个处理绘图的子图元
            foreach (IGrEntity item in this.m_Items)
            {
                // The copy holds the same child instances, so calling Dispose or Delete on the
                // copy also affects the children of the original.
                copy.m_Items.Add(item);//---浅拷贝
            }

            return copy;
        }

        /// <summary>
        /// 将绘图释放
        /// </summary>
        public override void Dispose()
        {
            foreach (IGrEntity item in Items)
                item.Dispose();
        }

        /// <summary>
        /// 将绘图擦除
        /// </summary>
        public override void Delete()
        {
            foreach (IGrEntity item in Items)
                item.Delete();
        }

        /// <summary>
        /// 转换绘图
        /// </summary>
        /// <param name="trsf"></param>
        public override void Transform(GeTransformation3d trsf)
        {
            // The foreach casts each child to IEntity, so every child in Items must implement
            // IEntity for this loop to run.
            foreach (IEntity item in Items)
            {
                item.Transform(trsf);
            }
        }

        /// <summary>
        /// 将绘图的附加到绘图模块
        /// </summary>
        /// <param name="blk"></param>
        /// <returns></returns>
        public override IObjectId AddToBlock(IObjectId blk)
        {
            //---逐个处理复合绘图的每一个子图元
            foreach (IEntity item in Items)
            {
                // Only GrEntity and GrEntitySet children are added; any other kind is skipped. The
                // id each child's AddToBlock returns is discarded.
                if(item is GrEntity)
                    (item as GrEntity).AddToBlock(blk);
                else if(item is GrEntitySet)
                    (item as GrEntitySet).AddToBlock(blk);
            }

            // The composite has no id of its own, so null is returned even when children were
            // added to the block.
            return null;
        }

        #endregion

        #region AcEntity override methods

        /// <summary> 
        /// 绘图表达发生变化后需要更新图形表达
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
        }

        /// <summary>
        /// 绘图。
        /// </summary>
        /// <param name="drawer"></param>
        public override void Draw(IGeometry drawer)
        {
            //---逐个绘制复合绘图的每一个子图元
            foreach (IGrEntity item in Items)
                try
                {
                    // An exception from one child is swallowed so the children after it are still
                    // drawn; the failing child is skipped without any report.
                    item.Draw(drawer);
                }
                catch
                {
                }// 忽略所有引发的异常
        }
        #endregion

    }
}
