using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    ///   扩展GmBoxing几何实体的可视化GrBoxing实体
    /// </summary>
    public class GrBoxing : GrPrimitiveSolid3d
    {
        #region Constructors

        public GrBoxing(GmBoxing geomDef)
            : this(geomDef, new CfBox())
        {
        }

        public GrBoxing(GmBoxing geomDef, CfBox shape)
            : base(geomDef, shape)
        {
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            return new GrBoxing((GmBoxing) GeomBoxing.Clone(), (CfBox) BoxShape.Clone());
        }

        /// <summary>
        /// The box shape is centred on its own origin: XLength along X, YLength along Y (the
        /// axis) and ZLength along Z.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            BoxShape.XLength = GeomBoxing.XLength;
            BoxShape.YLength = GeomBoxing.YLength;
            BoxShape.ZLength = GeomBoxing.ZLength;

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Origin at the axis location, X along XDirection, Y along the axis.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get
            {
                GeDirection3d yDirection = GeomBoxing.Axis.Direction;
                return new GeGeneralCoordinateSystem3d(GeomBoxing.Axis.Location, GeomBoxing.XDirection.Crossed(yDirection), GeomBoxing.XDirection);
            }
        }

        /// <summary>
        /// The piece starts at the axis location and runs YLength along the axis, so the centred
        /// shape is moved half that length along Y.
        /// </summary>
        protected override GeTransformation3d TransformationWrtPosition
        {
            get { return GeTransformation3d.Translation(GeDirection3d.DY * (GeomBoxing.YLength / 2.0)); }
        }

        private GmBoxing GeomBoxing
        {
            get { return GeomDefinition as GmBoxing; }
        }

        private IDBBox BoxShape
        {
            get { return WrappedEntity as IDBBox; }
        }

        #endregion
    }
}
