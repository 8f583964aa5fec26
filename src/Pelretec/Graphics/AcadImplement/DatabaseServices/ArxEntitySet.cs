/*
 * Holds a list of CfEntity wrappers and applies bulk operations to them. Each operation loops over
 * the items in list order: dispose, delete, add to a block, transform or clone.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// 表示实体集合的类
    /// </summary>
    public class ArxEntitySet : List<CfEntity>
    {
        #region  initialize
        public ArxEntitySet()
        {
        }
        public ArxEntitySet(IEnumerable<CfEntity> collection)
            : base(collection)
        {
        }
        public ArxEntitySet(int capacity)
            : base(capacity)
        {
        }
        #endregion

        #region  method

        /// <summary>
        /// 释放实体集合中的所有的实体
        /// </summary>
        public void Dispose()
        {
            // Disposes each entity but keeps it in the list, so the set still holds the disposed
            // wrappers afterwards.
            foreach (CfEntity ent in this)
                ent.Dispose();
        }

        /// <summary>
        /// 将实体集合中的所有的实体进行删除
        /// </summary>
        public void Delete()
        {
            // Deletes each entity. The wrappers stay in the list.
            foreach (CfEntity ent in this)
                ent.Delete();
        }

        /// <summary>
        /// 将集合中的对象添加到给定的块中
        /// </summary>
        /// <param name="blk"></param>
        public void AddToBlock(ArxBlock blk)
        {
            // Every entity goes into the block identified by blk.Id.
            foreach (CfEntity ent in this)
                ent.AddToBlock(blk.Id);
        }
        /// <summary>
        /// 将集合中的对象转换到新的位置及方向上
        /// </summary>
        /// <param name="trsf">转换矩阵</param>
        public void TransformBy(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trsf)
        {
            // Every entity receives the same transformation.
            foreach (CfEntity ent in this)
                ent.Transform(trsf);
        }

        /// <summary>
        /// 克隆当前集合内的所有图元
        /// </summary>
        /// <returns></returns>
        public ArxEntitySet Clone()
        {
            ArxEntitySet res = new ArxEntitySet();
            // All clones are made inside one transaction, which is committed only if every clone
            // succeeds.
            ArxTransaction transaction = ArxTransaction.StartTransaction();
            try
            {
                foreach (CfEntity ent in this)
                    res.Add(ent.Clone() as CfEntity);
                transaction.Commit();
            }
            catch (System.Exception ex)
            {
                // On an exception the transaction is not committed. The error is reported, and the
                // set returned holds only the clones made before the failure.
                ErrorManager.Error(ex);
            }
            finally
            {
                // Disposed whether or not the commit ran.
                transaction.Dispose();
            }
            return res;
        }

        #endregion
    }
}
