using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 临时构造一个碰撞测试空间数据结构
    /// 包含一个硬碰撞索引空间 HardSpace 和软碰撞索引空间 SoftSpace
    /// </summary>
    public sealed class CDSpace
    {
        /// <summary>
        /// 硬碰撞索引空间
        /// </summary>
        private Space HardSpace = new Space();
        /// <summary>
        /// 软碰撞索引空间
        /// </summary>
        private Space SoftSpace = new Space();

        /// <summary>
        /// 添加一个测试碰撞的索引空间
        /// 因为硬碰撞图元是具有实体空间的，那么只需要添加硬碰撞图元，由碰撞冲突检测来完成其和软碰撞冲突的检测
        /// </summary>
        /// <param name="aGeomExtents">碰撞测试空间</param>
        /// <param name="theCDElement">硬碰撞元素</param>
        public void AddToHardSpace(GeExtents3d aGeomExtents, CDElement theCDElement)
        {
            HardSpace.Add(aGeomExtents, theCDElement);
        }

        /// <summary>
        /// 添加一个可以测试碰撞的索引空间
        /// 软碰撞测试时，并不需要添加软碰撞图元，由碰撞冲突检测来完成软碰撞的检测
        /// </summary>
        /// <param name="aGeomExtents">碰撞测试空间</param>
        /// <param name="theCDElement">软碰撞元素</param>
        public void AddToSoftSpace(GeExtents3d aGeomExtents, CDElement theCDElement)
        {
            SoftSpace.Add(aGeomExtents, theCDElement);
        }

        /// <summary>
        /// 考虑指定的碰撞元素 aCDElement 时，返回碰撞空间中与之硬碰撞的范型 CDElement 实例链表
        /// </summary>
        /// <param name="aCDElement">碰撞元素</param>
        /// <returns>碰撞空间中与 aCDElement 硬碰撞的范型 CDElement 实例链表</returns>
        public List<CDElement> SelectHardCrossing(CDElement aCDElement)
        {
            // Returns null, not an empty list, for a null element or one without a hard
            // obstruction entity.
            if (aCDElement == null)
                return null;

            if (HardSpace != null
                && aCDElement.HardObstruction != null
                && aCDElement.HardObstruction.Entity != null)
            {
                // Hard obstructions are looked up only among hard-space entries.
                List<CDElement> CDItem = HardSpace.SelectCrossing(aCDElement.HardObstruction.GeometricExtents);

                // Removes the element itself so it is not reported against itself; List.Remove
                // drops only the first occurrence.
                if(CDItem!=null)
                    CDItem.Remove(aCDElement);

                return CDItem;
            }

            return null;
        }

        /// <summary>
        /// 获取碰撞空间中与指定的碰撞元素 aCDElement 软碰撞的 CDElement 实例链表
        /// </summary>
        /// <param name="aCDElement">碰撞元素</param>
        /// <returns>碰撞空间中与 aCDElement 软碰撞的范型 CDElement 实例链表</returns>
        /// <remarks>
        /// The soft obstruction is checked against the hard space, and both the hard
        /// and the soft obstruction are checked against the soft space.
        /// </remarks>
        public List<CDElement> SelectSoftCrossing(CDElement aCDElement)
        {
            if (aCDElement == null)
                return null;

            // Each of the three queries runs only when its obstruction entity exists; a skipped
            // query contributes nothing.
            List<CDElement> CDItem_Hard_Soft = null;
            List<CDElement> CDItem_Hard_Hard = null;
            List<CDElement> CDItem_Soft_Soft = null;

            if (HardSpace != null
                && aCDElement.SoftObstruction != null
                && aCDElement.SoftObstruction.Entity != null)
           {
                CDItem_Hard_Soft = HardSpace.SelectCrossing(aCDElement.SoftObstruction.GeometricExtents);
            }

            if(SoftSpace!=null)
            {
                if(aCDElement.HardObstruction != null
                    && aCDElement.HardObstruction.Entity != null)
                {
                    CDItem_Hard_Hard = SoftSpace.SelectCrossing(aCDElement.HardObstruction.GeometricExtents);
                }
                    
                if(aCDElement.SoftObstruction != null
                    && aCDElement.SoftObstruction.Entity != null)
                {
                    CDItem_Soft_Soft = SoftSpace.SelectCrossing(aCDElement.SoftObstruction.GeometricExtents);
                }
            }

            // Unlike SelectHardCrossing, a non-null element always yields a list, possibly empty.
            List<CDElement> result = new List<CDElement>();

            if(CDItem_Hard_Soft != null)
            {
                // The element is taken out of each partial list before merging so it does not
                // clash with itself.
                CDItem_Hard_Soft.Remove(aCDElement);
                Subspace.ListAddRange(result, CDItem_Hard_Soft);
            }

            if(CDItem_Hard_Hard != null)
            {
                CDItem_Hard_Hard.Remove(aCDElement);
                Subspace.ListAddRange(result, CDItem_Hard_Hard);
            }

            if(CDItem_Soft_Soft != null)
            {
                CDItem_Soft_Soft.Remove(aCDElement);
                Subspace.ListAddRange(result, CDItem_Soft_Soft);
            }

            return result;
        }

        /// <summary>
        /// 删除碰撞索引空间
        /// </summary>
        public void Clear()
        {
            // Replaces both spaces with new empty ones, dropping every subspace and cell; the null
            // checks in the queries still pass afterwards.
            HardSpace = new Space();
            SoftSpace = new Space();
        }
    }
}
