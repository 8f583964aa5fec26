using System;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// A slope end cylinder is an object with their top and bottom faces inclined.
    /// </summary>
    public class GrSlopeEndCylinder : GrPrimitiveSolid3d
    {
        /// <summary>
        /// Constructor of slope-end cylinder.
        /// </summary>
        public GrSlopeEndCylinder() :
            this(new GmSlopeEndCylinder())
        { }

        /// <summary>
        /// Constructor of slope-end cylinder.
        /// </summary>
        /// <param name="geomDef">Geometric definition of slope-end cylinder.</param>
        public GrSlopeEndCylinder(GmSlopeEndCylinder geomDef) :
            this(geomDef, new CfSlopeEndCylinder())
        { }

        /// <summary>
        /// Constructor of Slope-end cylinder.
        /// </summary>
        /// <param name="geomDef">Geometric definition of slope-end cylinder.</param>
        /// <param name="shape">Cad shape of slope-end cylinder.</param>
        public GrSlopeEndCylinder(GmSlopeEndCylinder geomDef, CfSlopeEndCylinder shape) :
            base(geomDef, shape)
        { }

        /// <summary>
        /// Constructs a new slope-end cylinder from the wrapped slope-end cylinder.
        /// </summary>
        public override object Clone()
        {
            return new GrSlopeEndCylinder((GmSlopeEndCylinder)this.GeomSlopeEndCylinder.Clone(),
                                             (CfSlopeEndCylinder)this.SlopeEndCylinderShape.Clone());
        }

        /// <summary>
        /// Update the wrapped object when the properties of it have changed.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // The definition holds slopes in degrees and the shape takes radians. For example, 30
            // becomes about 0.5236.
            this.SlopeEndCylinderShape.BottomXSlope = this.InclinationOfBottomFaceToXAxis / 180d * Math.PI;
            this.SlopeEndCylinderShape.BottomYSlope = this.InclinationOfBottomFaceToYAxis / 180d * Math.PI;
            this.SlopeEndCylinderShape.TopXSlope = this.InclinationOfTopFaceToXAxis / 180d * Math.PI;
            this.SlopeEndCylinderShape.TopYSlope = this.InclinationOfTopFaceToYAxis / 180d * Math.PI;
            this.SlopeEndCylinderShape.Height = this.Height;
            // The shape is sized by radius and the definition by diameter. For example, a diameter
            // of 10 gives a radius of 5.
            this.SlopeEndCylinderShape.Radius = this.Diameter / 2d;

            // The base update runs after every dimension has been pushed to the shape.
            base.UpdateRepresentationOnDataChanged();
        }

        /// <summary>
        /// Positional coordinate system of slope-end cylinder.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            // Unlike swept solids, the whole coordinate system, including the origin, is stored in
            // the definition.
            get { return GeomSlopeEndCylinder.Position; }
            set { GeomSlopeEndCylinder.Position = value; }
        }

        /// <summary>
        /// Transformation originated with the wrapped cylinder shape.
        /// </summary>
        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // Moves the shape along local Z by the distance to the bottom plus half the
                // height. For example, a distance of 2 and a height of 10 give a shift of 7.
                return GeTransformation3d.Translation(GeDirection3d.DZ * (this.GeomSlopeEndCylinder.DistanceToBottom +
                                                                                            this.GeomSlopeEndCylinder.Height / 2d));
            }
        }

        /// <summary>
        /// Diameter of the cylinder.
        /// </summary>
        public double Diameter
        {
            get { return this.GeomSlopeEndCylinder.Diameter; }
            set 
            { 
                // Writes both sides so the shape stays in sync without a full update. The shape
                // receives half of value.
                this.GeomSlopeEndCylinder.Diameter = value;
                this.SlopeEndCylinderShape.Radius = value / 2d;
            }
        }

        /// <summary>
        /// Height of cylinder.
        /// </summary>
        public double Height
        {
            get { return this.GeomSlopeEndCylinder.Height; }
            set 
            { 
                // Writes both the definition and the shape, so they agree without a full update.
                this.GeomSlopeEndCylinder.Height = value;
                this.SlopeEndCylinderShape.Height = value;
            }
        }

        /// <summary>
        /// The angle of the bottom face to the negative x ray.
        /// </summary>
        public double InclinationOfBottomFaceToXAxis
        {
            get { return this.GeomSlopeEndCylinder.BottomXSlope; }
            set 
            { 
                // The definition keeps degrees and the shape gets radians. The same applies to the
                // three other slope setters.
                this.GeomSlopeEndCylinder.BottomXSlope = value;
                this.SlopeEndCylinderShape.BottomXSlope = value/180d*Math.PI;
            }
        }

        /// <summary>
        /// The angle of the bottom face to the negative y ray.
        /// </summary>
        public double InclinationOfBottomFaceToYAxis
        {
            get { return this.GeomSlopeEndCylinder.BottomYSlope; }
            set 
            { 
                this.GeomSlopeEndCylinder.BottomYSlope = value;
                this.SlopeEndCylinderShape.BottomYSlope = value / 180d * Math.PI;
            }
        }

        /// <summary>
        /// The angle of the top face to the x ray.
        /// </summary>
        public double InclinationOfTopFaceToXAxis
        {
            get { return this.GeomSlopeEndCylinder.TopXSlope; }
            set 
            { 
                this.GeomSlopeEndCylinder.TopXSlope = value;
                this.SlopeEndCylinderShape.TopXSlope = value / 180d * Math.PI;
            }
        }

        /// <summary>
        /// The angle of the top face to the y ray.
        /// </summary>
        public double InclinationOfTopFaceToYAxis
        {
            get { return this.GeomSlopeEndCylinder.TopYSlope; }
            set 
            { 
                this.GeomSlopeEndCylinder.TopYSlope = value;
                this.SlopeEndCylinderShape.TopYSlope = value / 180d * Math.PI;
            }
        }

        /// <summary>
        /// Geometric definition of slope-end cylinder.
        /// </summary>
        private GmSlopeEndCylinder GeomSlopeEndCylinder
        {
            // The as cast gives null if the definition is not a GmSlopeEndCylinder. Every property
            // that reads through it then throws.
            get { return this.GeomDefinition as GmSlopeEndCylinder; }
        }

        /// <summary>
        /// Cad shape of slope-end cylinder.
        /// </summary>
        private IDBSlopeEndCylinder SlopeEndCylinderShape
        {
            // This is null if the wrapped entity is not an IDBSlopeEndCylinder, and the setters
            // and update then throw.
            get { return this.WrappedEntity as IDBSlopeEndCylinder; }
        }
    }
}
