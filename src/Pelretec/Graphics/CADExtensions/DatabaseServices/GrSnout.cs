namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    using Pelretec.Graphics.CadFacade.DatabaseServices;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.Interface.Geometry;
    using System;

    /// <summary>
    /// Implementation of Gr (Geometry Representation) of Gm (Geometry Model) 
    /// object GmSnout
    /// </summary>
    public class GrSnout : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GrSnout()
            : this(new GmSnout())
        { 
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geomDef">Geometric definition</param>
        public GrSnout(GmSnout geomDef)
            : this(geomDef, new CfSnout())
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geomDef">Geometric definition</param>
        /// <param name="shape">Associated CAD shape</param>
        public GrSnout(GmSnout geomDef, CfSnout shape)
            : base(geomDef , shape)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Get a clone of the instance.
        /// </summary>
        /// <returns>Clone of the instance</returns>
        public override object Clone()
        {
            // The direct casts throw InvalidCastException if a clone comes back as another type.
            return new GrSnout(
                (GmSnout)GeomSnout.Clone(), 
                (CfSnout)SnoutShape.Clone());
        }

        /// <summary>
        /// Re-compute the shape.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // A negative height means the top lies below the bottom. The shape is flipped so its
            // height is never negative: radii swap and the offset changes sign. Example: bottom 5,
            // top 2 gives Height -3, so the shape gets height 3 and its bottom radius is
            // TopRadius.
            if (Height < 0.0)
            {
                SnoutShape.BottomRadius = TopRadius;
                SnoutShape.TopRadius = BottomRadius;
                SnoutShape.CenterOffset = -CenterOffset;
                SnoutShape.Height = -Height;
            }
            else
            {
                SnoutShape.BottomRadius = BottomRadius;
                SnoutShape.TopRadius = TopRadius;
                SnoutShape.CenterOffset = CenterOffset;
                SnoutShape.Height = Height;
            }

            // Runs after all shape fields are set, so the base update sees the final values.
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region Properties

            /// <summary>
            /// The position of the Snout in the model
            /// </summary>
        public override GeGeneralCoordinateSystem3d  Position
        {
            get
            {
                return GeomSnout.Position;
            }
            set
            {
                GeomSnout.Position = value;
            }
        }

        /// <summary>
        /// Gets the geometric transformation consistent with the position.
        /// </summary>
        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // Places the shape at the lower of the two faces, matching the flip for negative
                // height. Example: bottom 5, top 2 translates by 2 along Z. When flipped, the base
                // is the top face, so it is also shifted by the center offset.
                double offset = Height < 0.0 ? CenterOffset : 0.0;
                return GeTransformation3d.Translation(GeDirection3d.DZ * Math.Min(BottomElevation, TopElevation)
                    + GeDirection3d.DX * offset);
            }
        }

        /// <summary>
        /// Height of Snout.
        /// </summary>
        public double Height
        {
            get
            {
                // Can be negative. Example: top 10, bottom 4 gives 6; top 4, bottom 10 gives -6.
                return TopElevation - BottomElevation;
            }
        }

        /// <summary>
        /// Primary axis of Snout.
        /// </summary>
        public GeAxis3d Axis
        {
            get
            {
                return GeomSnout.PrimaryAxis;
            }
            set
            {
                GeomSnout.PrimaryAxis = value;
            }
        }

        /// <summary>
        /// CenterOffset direction: perpendicular to Axis.
        /// </summary>
        public GeDirection3d CenterOffsetDirection
        {
            get
            {
                return GeomSnout.OffsetAxis.Direction;
            }
            set
            {
                // Keeps the offset axis location and replaces only its direction.
                GeomSnout.OffsetAxis = new GeAxis3d(GeomSnout.OffsetAxis.Location, value);
            }
        }

        private GmSnout GeomSnout
        {
            get
            {
                return GeomDefinition as GmSnout;
            }
            set
            {
                this.GeomDefinition = value;
            }
        }

        /// <summary>
        /// Radius of bottom circle of Snout: candidate for Gr
        /// </summary>
        public double BottomRadius
        {
            get
            {
                // The definition stores diameters, so a diameter of 8 reads as radius 4.
                return GeomSnout.BottomDiameter / 2.0;
            }
            set
            {
                GeomSnout.BottomDiameter = value * 2.0;
                // Writes the shape as given; the swap for negative height happens only in
                // UpdateRepresentationOnDataChanged.
                SnoutShape.BottomRadius = value;
            }
        }

        /// <summary>
        /// Radius of top circle of Snout: candidate for Gr
        /// </summary>
        public double TopRadius
        {
            get
            {
                return GeomSnout.TopDiameter/ 2.0;
            }
            set
            {
                GeomSnout.TopDiameter = value * 2.0;
                SnoutShape.TopRadius = value;
            }
        }

        /// <summary>
        /// Elevation of bottom face of Snout: candidate for Gr
        /// </summary>
        public double BottomElevation
        {
            get
            {
                return GeomSnout.BottomToCenter;
            }
            set
            {
                GeomSnout.BottomToCenter = value;
                // Height here may be negative; only UpdateRepresentationOnDataChanged flips it.
                SnoutShape.Height = Height;
            }
        }

        /// <summary>
        /// Elevation of top face of Snout: candidate for Gr
        /// </summary>
        public double TopElevation
        {
            get
            {
                return GeomSnout.TopToCenter;
            }
            set
            {
                GeomSnout.TopToCenter = value;
                SnoutShape.Height = Height;
            }
        }

        /// <summary>
        /// Shift of top from bottom circle: candidate for Gr
        /// </summary>
        public double CenterOffset
        {
            get
            {
                return GeomSnout.OffsetDis;
            }
            set
            {
                GeomSnout.OffsetDis = value;
                SnoutShape.CenterOffset = value;
            }
        }

        private IDBSnout SnoutShape
        {
            get
            {
                // Null if the wrapped entity is not an IDBSnout; the setters and update would then
                // throw.
                return WrappedEntity as IDBSnout;
            }
        }
        #endregion
    }
}
