/*
 * Builds a four-vertex face entity on a wrapped CfFace and exposes its vertices and edge
 * visibility. The parameterless constructor leaves the face's vertices unset, while the GmFace
 * constructor copies vertices from the geometric model. Every accessor then forwards to the
 * wrapped face through WrappedFace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrFace : GrEntity, IFace
    {
        #region Constructors
        public GrFace() : base(new CfFace())
        {
        }

        public GrFace(GmFace geo) : base(geo, new CfFace())
        {
            // a face needs at least 3 vertices; a triangle repeats its last vertex

            IList<GePoint3d> pointList = geo.PointList;
            if (pointList.Count < 3)
                throw new ArgumentException();

            // Set the properties based on geometric entity
            SetVertexAt(0, pointList[0]);
            SetVertexAt(1, pointList[1]);
            SetVertexAt(2, pointList[2]);
            // Only the first four points are used. For example, a five-point list drops its fifth
            // point, and a three-point list fills slot 3 with pointList[2].
            if (pointList.Count > 3)
                SetVertexAt(3, pointList[3]);
            else
                SetVertexAt(3, pointList[2]);
        }
        #endregion

        public GePoint3d GetVertexAt(short value)
        {
            return WrappedFace.GetVertexAt(value);
        }

        public Boolean IsEdgeVisibleAt(short vertexIndex)
        {
            return WrappedFace.IsEdgeVisibleAt(vertexIndex);
        }

        public void MakeEdgeInvisibleAt(short vertexIndex)
        {
            WrappedFace.MakeEdgeInvisibleAt(vertexIndex);
        }

        public void MakeEdgeVisibleAt(short vertexIndex)
        {
            WrappedFace.MakeEdgeVisibleAt(vertexIndex);
        }

        public void SetVertexAt(short vertexIndex, GePoint3d vertexPosition)
        {
            WrappedFace.SetVertexAt(vertexIndex, vertexPosition);
        }

        /// <summary>
        /// This is the cast that every IFace member above relies on; the as-cast yields null when
        /// the wrapped entity is not an IFace.
        /// </summary>
        private IFace WrappedFace
        {
            get { return WrappedEntity as IFace; }
        }
    }
}
