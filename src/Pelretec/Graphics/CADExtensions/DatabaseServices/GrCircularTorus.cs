/*
 * Shows a GmCircularTorus definition as a CAD circular torus shape.
 * UpdateRepresentationOnDataChanged resets the shape's axis to the Z axis of its own origin. It
 * then copies the radius, the two sweep angles and the section radius from the definition, and
 * only after that runs the base update. Position comes from the definition and has no setter here,
 * so placement changes only through the definition.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    ///   扩展GmCircularTorus几何实体的可视化GrCircularTorus实体
    /// </summary>
    public class GrCircularTorus : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        /// Pairs the definition with a new CfCircularTorus; this constructor copies no values from
        /// the definition into the shape.
        /// </summary>
        public GrCircularTorus(GmCircularTorus geomDef)
            : this(geomDef, new CfCircularTorus())
        {
        }

        public GrCircularTorus(GmCircularTorus geomDef, CfCircularTorus shape)
            : base(geomDef, shape)
        {
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            // Clones both the definition and the shape, then joins the clones through the
            // two-argument constructor.
            return new GrCircularTorus((GmCircularTorus) GeomTorus.Clone(), (CfCircularTorus) TorusShape.Clone());
        }

        /// <summary>
        /// The shape is swept about the Z axis of its own origin, from 0 to the torus angle, which
        /// starts at the X direction of Position.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // The axis is set to OZ on every update and is never taken from the definition, which
            // gives its placement only through Position.
            TorusShape.Axis = GeAxis3d.OZ;
            TorusShape.Radius = GeomTorus.Radius;
            TorusShape.StartAngle = GeomTorus.StartAngle;
            TorusShape.EndAngle = GeomTorus.EndAngle;
            TorusShape.SectionRadius = GeomTorus.SectionRadius;

            // Runs last, so the base update already sees the new radius, angles and section.
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Properties

        public override GeGeneralCoordinateSystem3d Position
        {
            // Read-only here: the torus is moved by changing its definition.
            get { return GeomTorus.Position; }
        }

        private GmCircularTorus GeomTorus
        {
            // The as-cast yields null for a definition of another type.
            get { return GeomDefinition as GmCircularTorus; }
        }

        private IDBCircularTorus TorusShape
        {
            // The as-cast yields null when the wrapped entity is not a circular torus, and the
            // update and Clone then throw NullReferenceException.
            get { return WrappedEntity as IDBCircularTorus; }
        }

        #endregion
    }
}
