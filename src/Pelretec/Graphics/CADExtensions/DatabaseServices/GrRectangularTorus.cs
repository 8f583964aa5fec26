/*
 * Shows a GmRectangularTorus definition as a CAD rectangular torus shape, whose section is a
 * rectangle instead of a circle. UpdateRepresentationOnDataChanged resets the shape's axis to the
 * Z axis of its own origin. It then copies the radius, the two sweep angles and the section's
 * width and height from the definition, and runs the base update last. Position comes from the
 * definition and has no setter here.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    ///   扩展GmRectangularTorus几何实体的可视化GrRectangularTorus实体
    /// </summary>
    public class GrRectangularTorus : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        /// Pairs the definition with a new CfRectangularTorus; this constructor copies no values
        /// from the definition into the shape.
        /// </summary>
        public GrRectangularTorus(GmRectangularTorus geomDef)
            : this(geomDef, new CfRectangularTorus())
        {
        }

        public GrRectangularTorus(GmRectangularTorus geomDef, CfRectangularTorus shape)
            : base(geomDef, shape)
        {
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            // Clones both the definition and the shape, then joins the clones through the
            // two-argument constructor.
            return new GrRectangularTorus((GmRectangularTorus) GeomTorus.Clone(), (CfRectangularTorus) TorusShape.Clone());
        }

        /// <summary>
        /// The shape is swept about the Z axis of its own origin, from 0 to the torus angle, which
        /// starts at the X direction of Position.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // The axis is set to OZ on every update and is never taken from the definition; the
            // definition's placement reaches the shape only through Position.
            TorusShape.Axis = GeAxis3d.OZ;
            TorusShape.Radius = GeomTorus.Radius;
            TorusShape.StartAngle = GeomTorus.StartAngle;
            TorusShape.EndAngle = GeomTorus.EndAngle;
            // Width and height are copied separately, so a square section needs both set to the
            // same value in the definition.
            TorusShape.SectionWidth = GeomTorus.SectionWidth;
            TorusShape.SectionHeight = GeomTorus.SectionHeight;

            // Runs last, so the base update sees the new radius, angles and section sizes.
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Properties

        public override GeGeneralCoordinateSystem3d Position
        {
            // Read-only here: the torus is moved by changing its definition.
            get { return GeomTorus.Position; }
        }

        private GmRectangularTorus GeomTorus
        {
            // The as-cast yields null for a definition of another type.
            get { return GeomDefinition as GmRectangularTorus; }
        }

        private IDBRectangularTorus TorusShape
        {
            // The as-cast yields null when the wrapped entity is not a rectangular torus, and the
            // update and Clone then throw NullReferenceException.
            get { return WrappedEntity as IDBRectangularTorus; }
        }

        #endregion
    }
}
