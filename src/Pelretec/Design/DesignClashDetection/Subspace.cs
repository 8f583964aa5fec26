using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 子空间: the space cut into cubes of side UnitSize; each touched cube (its SpaceIndex) maps to
    /// the collidable elements whose boxes reach into it.
    /// </summary>
    public sealed class Subspace : Dictionary<SpaceIndex, List<CDElement>>
    {
        private double m_unitSize;

        public Subspace(double unitSize)
        {
            m_unitSize = unitSize;
        }

        public double UnitSize
        {
            get
            {
                return m_unitSize;
            }
        }

        /// <summary>
        /// The cells holding the box's lowest and highest corners.
        /// </summary>
        public SpaceIndexExtents GetIndexEntents(GeExtents3d aGeomExtents)
        {
            return new SpaceIndexExtents(GetIndex(aGeomExtents.MinPoint), GetIndex(aGeomExtents.MaxPoint));
        }

        /// <summary>
        /// The elements of every cell the box touches, each once; null when none.
        /// </summary>
        public List<CDElement> SelectCrossing(GeExtents3d aGeomExtents)
        {
            if (aGeomExtents.IsEmpty || Count == 0)
                return null;

            SpaceIndexExtents SIExtents = GetIndexEntents(aGeomExtents);
            List<CDElement> result = null;
            List<CDElement> CDItem;
            for (int i = SIExtents.Start.X; i <= SIExtents.End.X; i++)
            {
                for (int j = SIExtents.Start.Y; j <= SIExtents.End.Y; j++)
                {
                    for (int k = SIExtents.Start.Z; k <= SIExtents.End.Z; k++)
                    {
                        if (TryGetValue(new SpaceIndex(i, j, k), out CDItem))
                        {
                            if (result == null)
                                result = new List<CDElement>();
                            ListAddRange(result, CDItem);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds to target the elements of source it does not hold yet.
        /// </summary>
        public static void ListAddRange(List<CDElement> target, List<CDElement> source)
        {
            foreach (CDElement element in source)
            {
                if (target.IndexOf(element) == -1)
                    target.Add(element);
            }
        }

        private SpaceIndex GetIndex(GePoint3d pt)
        {
            return new SpaceIndex((int)Math.Floor(pt.X / m_unitSize), (int)Math.Floor(pt.Y / m_unitSize), (int)Math.Floor(pt.Z / m_unitSize));
        }
    }
}
