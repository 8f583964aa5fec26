/*
 * Wraps a CAD line, optionally paired with a geometric-model line whose endpoints are copied into
 * the CAD object. Data flows one way: UpdateRepresentationOnDataChanged reads the GmLine and
 * writes the wrapped line through the inherited endpoint setters.
 */
using System;

using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrLine : GrCurve, IDBLine
    {
        #region Constructors

        public GrLine(IDBLine wrappee) : base(wrappee) { }

        /// <summary>
        /// Starts with an empty CfLine and immediately copies the GmLine endpoints into it, so the
        /// new wrapper reflects the geometry from the start.
        /// </summary>
        public GrLine(GmLine geomDef) : base(geomDef, new CfLine()) { UpdateRepresentationOnDataChanged(); }

        public GrLine(GmLine geomDef, IDBLine wrappee) : base(geomDef, wrappee) { }

        public GrLine() : base(new CfLine()) { }

        public GrLine(GePoint3d startPt, GePoint3d entPt) : base(new CfLine(startPt, entPt)) { }

        /// <summary>
        /// The end point is pt offset by v; for example pt (1,2,0) and v (3,0,0) give a segment
        /// ending at (4,2,0).
        /// </summary>
        public GrLine(GePoint3d pt, GeVector3d v) : this(pt, pt + v) { }

        #endregion

        #region Implemenation of ICloneable (via GrEntity)

        /// <summary>
        /// With a geometric definition, both parts are cloned and paired through the constructor
        /// that does not copy endpoints; otherwise only the CAD line is cloned.
        /// </summary>
        public override object Clone()
        {
            return (GeomDefinition != null) ?
                new GrLine((GeomDefinition.Clone() as GmLine), WrappedEntity.Clone() as IDBLine) :
                new GrLine((WrappedEntity.Clone() as IDBLine));
        }

        #endregion

        #region Overrides

        public override void UpdateRepresentationOnDataChanged()
        {
            // Skipped when there is no GmLine, leaving the wrapped line as it is; the base update
            // still runs afterwards.
            if (null != GeomLine)
            {
                this.StartPoint = GeomLine.StartPoint;
                this.EndPoint = GeomLine.EndPoint;
            }

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region IDBLine implementation

        public void Set(GePoint3d startPnt, GePoint3d endPnt) { this.StartPoint = startPnt; this.EndPoint = endPnt; }

        /// <summary>
        /// Same offset rule as the point-and-vector constructor: the end point is loc plus dir.
        /// </summary>
        public void Set(GePoint3d loc, GeVector3d dir) { this.StartPoint = loc; this.EndPoint = loc + dir; }
        #endregion

        #region Private properties

        private IDBLine WrappedLine { get { return WrappedEntity as IDBLine; } }

        private GmLine GeomLine { get { return GeomDefinition as GmLine; } }

        #endregion
    }
}
