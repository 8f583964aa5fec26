using System;

using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrArc : GrCurve
    {
        #region Constructors

        public GrArc(IDBArc wrappee) : base(wrappee) { }

        /// <summary>
        /// The new CfArc does not yet match the definition; the update copies it in.
        /// </summary>
        public GrArc(GmArc geomDef) : base(geomDef, new CfArc()) { UpdateRepresentationOnDataChanged(); }

        public GrArc(GmArc geomDef, IDBArc wrappee) : base(geomDef, wrappee) { }

        #endregion

        #region Implemenation of ICloneable (via GrEntity)

        public override object Clone()
        {
            return (GeomDefinition != null) ?
                new GrArc((GeomDefinition.Clone() as GmArc), WrappedEntity.Clone() as IDBArc) :
                new GrArc((WrappedEntity.Clone() as IDBArc));
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Centre, normal, radius and the two angles are copied from the definition before the
        /// base update runs; an arc wrapped without a definition keeps its own values.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            if (null != GeomArc)
            {
                WrappedArc.Center = GeomArc.CenterPos;
                WrappedArc.Normal = GeomArc.Normal;
                WrappedArc.Radius = GeomArc.Radius;
                WrappedArc.StartAngle = GeomArc.StartAngle;
                WrappedArc.EndAngle = GeomArc.EndAngle;
            }

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Private properties

        private IDBArc WrappedArc { get { return WrappedEntity as IDBArc; } }

        private GmArc GeomArc { get { return GeomDefinition as GmArc; } }

        #endregion
    }
}
