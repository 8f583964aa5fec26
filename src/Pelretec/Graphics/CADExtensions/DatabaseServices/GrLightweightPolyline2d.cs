using System;

using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// Implementation of Gr (Geometry Representation) of Gm (Geometry Model) object GmPolyline
    /// </summary>
    public class GrLightweightPolyline2d : GrCurve
    {
        #region Constructors

        public GrLightweightPolyline2d(IDBLightweightPolyline2d wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Builds the CAD shape from the definition at once.
        /// </summary>
        public GrLightweightPolyline2d(GmPolyline geomDef)
            : base(geomDef)
        {
            UpdateRepresentationOnDataChanged();
        }

        public GrLightweightPolyline2d(GmPolyline geomDef, IDBLightweightPolyline2d wrappee)
            : base(geomDef, wrappee)
        {
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            if (GeomDefinition != null)
            {
                return new GrLightweightPolyline2d(GeomDefinition.Clone() as GmPolyline, WrappedEntity.Clone() as IDBLightweightPolyline2d);
            }
            return new GrLightweightPolyline2d(WrappedEntity.Clone() as IDBLightweightPolyline2d);
        }

        /// <summary>
        /// As for GrPolyline3d, the shape is rebuilt from the definition's points, one straight
        /// segment between each two, closed when the definition is closed.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            if (GeomPolyline != null)
            {
                CfLightweightPolyline2d shape = new CfLightweightPolyline2d();
                for (int i = 0; i < GeomPolyline.PointList.Count; i++)
                {
                    shape.AddVertexAt(i, GeomPolyline.PointList[i]);
                }
                shape.Closed = GeomPolyline.IsClosed;
                WrappedEntity = shape;
            }

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Properties

        private GmPolyline GeomPolyline
        {
            get { return GeomDefinition as GmPolyline; }
        }

        #endregion
    }
}
