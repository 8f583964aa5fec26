/*
 * Shows a GmBox definition as a CAD box shape. The definition holds the lengths and the placement,
 * and the wrapped shape is refreshed from it. UpdateRepresentationOnDataChanged copies the three
 * lengths onto the shape and then runs the base update. Position reads and writes the definition's
 * coordinate system directly; setting it does not touch the shape.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    ///   扩展GmBox几何实体的可视化GrBox实体
    /// </summary>
    public class GrBox : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        /// Pairs the definition with a new CfBox; this constructor copies nothing from the
        /// definition into the shape.
        /// </summary>
        public GrBox(GmBox geomDef)
            : this(geomDef, new CfBox())
        {
        }

        public GrBox(GmBox geomDef, CfBox shape)
            : base(geomDef, shape)
        {
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            // Clones both the definition and the shape and joins the clones through the
            // two-argument constructor.
            return new GrBox((GmBox) GeomBox.Clone(), (CfBox) BoxShape.Clone());
        }

        /// <summary>
        /// The shape takes the three lengths around its own origin; Position then moves it to the
        /// box centre with the box's axes.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // The lengths go on first, so the shape already has its new sizes when the base update
            // runs.
            BoxShape.XLength = GeomBox.XLength;
            BoxShape.YLength = GeomBox.YLength;
            BoxShape.ZLength = GeomBox.ZLength;

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter changes only the definition; the shape keeps its old placement until
        /// something applies it again.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get { return GeomBox.Position; }
            set { GeomBox.Position = value; }
        }

        private GmBox GeomBox
        {
            // The as-cast yields null for a definition of another type.
            get { return GeomDefinition as GmBox; }
        }

        private IDBBox BoxShape
        {
            // The as-cast yields null when the wrapped entity is not a box, and the members above
            // then throw NullReferenceException.
            get { return WrappedEntity as IDBBox; }
        }

        #endregion
    }
}
