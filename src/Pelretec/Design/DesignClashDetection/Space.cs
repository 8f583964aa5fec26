/*
 * Indexes clash elements by bounding box in a stack of uniform grids (Subspaces), ordered coarsest
 * first. Add stores an element in the first grid where its box falls within one cell. Otherwise it
 * spreads the element over every covered cell of an existing grid, or inserts coarser grids until
 * one is large enough. SelectCrossing asks every grid for the elements in the cells the query box
 * touches and merges the answers, so one element can be reached through several cells.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 用于管理可碰撞的对象。
    /// 如果是软碰撞、临时性碰撞，那么存储所有对象不会影响自动检测过程，因为 CD 元素数量不会特别庞大；
    /// 如果是硬碰撞，元素数量比较庞大，需要考虑计算部分的性能开销；
    /// 如果对整个 DesignSource 进行无差别的存储和管理，效率不会理想；所以划分为 subspace， 每个 subspace 中 Items 表示了一个索引向量到碰撞对象的映射
    /// 由于基于索引向量，并且 CDElement 中的轴向盒按照设计轴向盒的情形始终正交于大地坐标系轴线，那么将 Items 按照空间索引进行哈希化向量管理更加迅速
    /// 
    /// 因为一个 CDElement 的 BoundingBox 比较大的时候，需要占据不同索引向量对应；
    /// 而空间中碰撞的节点一般不会太大，并且考虑尽量将每个索引向量对应的碰撞对象尽量少，所以划分为 subspace，每个索引空间对应的整个设备的 BoundingBox 已知且确定
    /// </summary>
    public sealed class Space
    {
        public List<Subspace> Subspaces = new List<Subspace>();

        // the minimal unit size for a subspace
        private double MinUnitSize = 1000.0;

        /// <summary>
        /// 将一个新的对象管理到 subspace 中
        /// </summary>
        /// <param name="aGeomExtents"></param>
        /// <param name="theCDElement"></param>
        public void Add(GeExtents3d aGeomExtents, CDElement theCDElement)
        {
            // Empty boxes are not indexed, so such elements can never be returned by
            // SelectCrossing.
            if (aGeomExtents.IsEmpty)
                return;

            Subspace LastMappedSubspace = null;
            List<CDElement> CDItem = null;

            SpaceIndexExtents SIExtents;
            foreach (Subspace aSubspace in Subspaces)
            {
                SIExtents = aSubspace.GetIndexEntents(aGeomExtents);
                // A box inside one cell is stored there, and no other grid is examined. Grids are
                // tried coarsest first, so a small box can land in a coarse grid.
                if (SIExtents.IsUnit)
                {
                    if (aSubspace.TryGetValue(SIExtents.Start, out CDItem))
                    {
                        // The IndexOf check stops an element from appearing twice in one cell when
                        // it is added again.
                        if (CDItem.IndexOf(theCDElement) == -1)
                            CDItem.Add(theCDElement);
                    }
                    else
                    {
                        CDItem = new List<CDElement>();
                        CDItem.Add(theCDElement);

                        aSubspace.Add(SIExtents.Start, CDItem);
                    }
                    return;
                }

                // Ends up as the finest grid whose cell size is below the box's largest span.
                if (aGeomExtents.MaxSpan > aSubspace.UnitSize)
                    LastMappedSubspace = aSubspace;
            }

            // An existing grid is used when the box's largest span is under three quarters of the
            // next new grid's cell size. With three grids the next size is 8000, so a span of 5000
            // qualifies and a span of 7000 does not.
            if (Subspaces.Count > 0 && (UnitSizeForNewSubspace * 3 / 4) > aGeomExtents.MaxSpan)
            {
                // No grid has cells smaller than the span, so the coarsest grid is used.
                if (LastMappedSubspace == null)
                    LastMappedSubspace = Subspaces[0];

                SIExtents = LastMappedSubspace.GetIndexEntents(aGeomExtents);

                // Adds the element to every cell from Start to End on each axis, inclusive, and
                // creates cell lists as needed.
                for (int i = SIExtents.Start.X; i <= SIExtents.End.X; i++)
                {
                    for (int j = SIExtents.Start.Y; j <= SIExtents.End.Y; j++)
                    {
                        for (int k = SIExtents.Start.Z; k <= SIExtents.End.Z; k++)
                        {
                            if (LastMappedSubspace.TryGetValue(new SpaceIndex(i, j, k), out CDItem))
                            {
                                if (CDItem.IndexOf(theCDElement) == -1)
                                    CDItem.Add(theCDElement);
                            }
                            else
                            {
                                CDItem = new List<CDElement>();
                                CDItem.Add(theCDElement);

                                LastMappedSubspace.Add(new SpaceIndex(i, j, k), CDItem);
                            }
                        }
                    }
                }

                return;
            }

            Subspace NewSubspace;
            // Each new grid doubles the cell size and goes to the front. With three grids and a
            // span of 7000, the 8000 grid is added; the next size is then 16000, and 12000 ≥ 7000
            // ends the loop. The element goes into the 8000 grid.
            do
            {
                NewSubspace = new Subspace(UnitSizeForNewSubspace);

                Subspaces.Insert(0, NewSubspace);
            } while (!((UnitSizeForNewSubspace * 3 / 4) >= aGeomExtents.MaxSpan));

            SpaceIndexExtents NewSIExtents = NewSubspace.GetIndexEntents(aGeomExtents);
            for (int i = NewSIExtents.Start.X; i <= NewSIExtents.End.X; i++)
            {
                for (int j = NewSIExtents.Start.Y; j <= NewSIExtents.End.Y; j++)
                {
                    for (int k = NewSIExtents.Start.Z; k <= NewSIExtents.End.Z; k++)
                    {
                        // The new grid has no entries yet, so each covered cell gets a fresh list
                        // holding only this element.
                        CDItem = new List<CDElement>();
                        CDItem.Add(theCDElement);

                        NewSubspace.Add(new SpaceIndex(i, j, k), CDItem);
                    }
                }
            }
        }

        /// <summary>
        /// 获取碰撞的存储对象
        /// </summary>
        /// <param name="aGeomExtents"></param>
        /// <returns>碰撞到的 CDElements</returns>
        public List<CDElement> SelectCrossing(GeExtents3d aGeomExtents)
        {
            // Returns an empty list, never null, when no grid has a crossing element.
            List<CDElement> CDItems = new List<CDElement>();
            List<CDElement> CDItem = null;

            foreach (Subspace aSubspace in Subspaces)
            {
                CDItem = aSubspace.SelectCrossing(aGeomExtents);

                if (CDItem != null)
                    Subspace.ListAddRange(CDItems, CDItem);
            }

            return CDItems;
        }

        /// <summary>
        /// Gives 1000 for the first grid, 2000 for the second, 4000 for the third, and so on.
        /// </summary>
        private double UnitSizeForNewSubspace
        {
            get
            {
                return MinUnitSize * Math.Pow(2.0, Subspaces.Count);
            }
        }

        private double UnitSizeForLastSubspace
        {
            get
            {
                if (Subspaces.Count == 0)
                    return 0.0;

                return Subspaces[Subspaces.Count - 1].UnitSize;
            }
        }
    }
}
