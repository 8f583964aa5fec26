/*
 * Pairs each cylinder-like GmBody definition (long and short cylinder, cone, sphere, dish and
 * disc) with a Db shape object held as WrappedEntity. Property setters write into the definition
 * and, for most size values, also into the shape at once. UpdateRepresentationOnDataChanged copies
 * the full set of sizes into the shape and then calls the base update. TransformationWrtPosition
 * gives each shape's placement from elevations or heights: a Z translation, or for the cone a
 * downward frame at its height. Position exposes the definition's axis as a coordinate system.
 * Clone copies the definition and the shape separately and pairs the copies in a new wrapper of
 * the same type.
 */
using Db = Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    ///   扩展GmCylinder几何实体的可视化GrCylinder实体
    /// </summary>
    public abstract class GrCylinder : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrCylinder实例.
        /// </summary>
        /// <param name="geomDef"> 基本的几何定义 </param>
        /// <param name="rep"> 扩展的GrCylinder实体对象 </param>
        protected GrCylinder(GmBody geomDef, IDBCylinder rep)
            : base(geomDef, rep)
        {
        }

        #endregion

        #region Public Methods

        #region Position coordinate system relevant

        /// <summary>
        /// Reading Position builds a new coordinate system from Axis each time. Setting it keeps
        /// only the axis of the given system.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get { return new GeGeneralCoordinateSystem3d(this.Axis); }
            set { this.Axis = value.Axis; }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Each subclass implements Radius, Height and Axis over its own definition. GrLCylinder
        /// derives Height from two elevations, while GrSCylinder stores it.
        /// </summary>
        public abstract double Radius { get; set; }

        public abstract double Height { get; set; }

        public abstract GeAxis3d Axis { get; set; }

        #endregion
    }

    /// <summary>
    ///   扩展GmLCylinder几何实体的可视化GrLCylinder实体
    /// </summary>
    public class GrLCylinder : GrCylinder
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrLCylinder实例.
        /// </summary>
        public GrLCylinder()
            : this(new GmLCylinder())
        {
        }

        /// <summary>
        ///   创建一个GrLCylinder实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmLCylinder实体 </param>
        public GrLCylinder(GmLCylinder geomDef)
            : this(geomDef, new Db.CfCylinder())
        {
        }

        /// <summary>
        ///   创建一个GrLCylinder实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmLCylinder实体 </param>
        /// <param name="shape"> 圆柱体的原始实体 </param>
        public GrLCylinder(GmLCylinder geomDef, Db.CfCylinder shape)
            : base(geomDef, shape)
        {
        }

        #region ICloneable Members

        /// <summary>
        /// The definition and the shape are cloned separately and paired in a new GrLCylinder. The
        /// cast throws InvalidCastException if the shape's clone is not a CfCylinder.
        /// </summary>
        public override object Clone()
        {
            return new GrLCylinder((GmLCylinder) this.GeomLCylinder.Clone(), (Db.CfCylinder) this.CylinderShape.Clone());
        }

        #endregion

        #region UpdateRepresentationOnDataChanged

        public override void UpdateRepresentationOnDataChanged()
        {
            this.CylinderShape.Radius = Radius;
            // Height is negative when TopElevation lies below BottomElevation, and Math.Abs keeps
            // the shape height positive. For example, bottom 10 and top 2 give −8, so the shape
            // height is 8.
            this.CylinderShape.Height = Math.Abs(Height);
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #endregion

        #region Protected Methods

        #region Calculating transformation properties

        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // Translates along Z to the midpoint of the two elevations. For example, bottom 2
                // and top 10 give (2 + 10) / 2 = 6. Swapping the elevations gives the same
                // midpoint.
                return
                    GeTransformation3d.Translation((this.BottomElevation + this.TopElevation)/2.0*
                                                   GeDirection3d.DZ);
            }
        }


        #endregion

        #endregion

        #region Properties

        #region Get/Set methods for attributes

        public override double Radius
        {
            get { return this.Diameter/2.0; }
            // 2.0f is exact as a float, so the diameter is exactly twice the radius. The Diameter
            // setter then also updates the shape's radius.
            set { this.Diameter = value*2.0f; }
        }

        /// <summary>
        /// Height is TopElevation minus BottomElevation, so it can be changed only through one of
        /// those elevations; assigning it directly throws NotSupportedException.
        /// </summary>
        public override double Height
        {
            get { return this.TopElevation - this.BottomElevation; }
            set { throw new NotSupportedException(); }
        }

        public override GeAxis3d Axis
        {
            get { return this.GeomLCylinder.Axis; }
            set { this.GeomLCylinder.Axis = value; }
        }

        public double Diameter
        {
            get { return this.GeomLCylinder.Diameter; }
            set
            {
                this.GeomLCylinder.Diameter = value;
                // Keeps the shape radius in step with the definition at once, without waiting for
                // UpdateRepresentationOnDataChanged.
                this.CylinderShape.Radius = value/2.0;
            }
        }

        public double BottomElevation
        {
            get { return this.GeomLCylinder.DistanceToBottom; }
            set
            {
                this.GeomLCylinder.DistanceToBottom = value;
                // Writes the signed difference to the shape; only
                // UpdateRepresentationOnDataChanged applies Math.Abs to it.
                this.CylinderShape.Height = Height;
            }
        }

        public double TopElevation
        {
            get
            {
                return this.GeomLCylinder.DistanceToTop;
            }
            set
            {
                this.GeomLCylinder.DistanceToTop = value;
                this.CylinderShape.Height = Height;
            }
        }

        #endregion

        #region Get the inner objects

        /// <summary>
        /// Null when the definition is not a GmLCylinder; CylinderShape below is null when
        /// WrappedEntity is not an IDBCylinder. The members above use both without checks.
        /// </summary>
        private GmLCylinder GeomLCylinder
        {
            get { return this.GeomDefinition as GmLCylinder; }
        }

        private IDBCylinder CylinderShape
        {
            get { return this.WrappedEntity as IDBCylinder; }
        }

        #endregion

        #endregion
    }

    /// <summary>
    ///   扩展GmSCylinder几何实体的可视化GrSCylinder实体
    /// </summary>
    public class GrSCylinder : GrCylinder
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrSCylinder实例.
        /// </summary>
        public GrSCylinder()
            : this(new GmSCylinder())
        {
        }

        /// <summary>
        ///   创建一个GrSCylinder实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmSCylinder实体 </param>
        public GrSCylinder(GmSCylinder geomDef)
            : this(geomDef, new Db.CfCylinder())
        {
        }

        /// <summary>
        ///   创建一个GrSCylinder实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmSCylinder实体 </param>
        /// <param name="shape"> 圆柱体的原始实体 </param>
        public GrSCylinder(GmSCylinder geomDef, Db.CfCylinder shape)
            : base(geomDef, shape)
        {
        }

        #region ICloneable Members

        public override object Clone()
        {
            // The definition and the shape are cloned separately. The cast requires the shape's
            // clone to be a CfCylinder.
            return new GrSCylinder((GmSCylinder) this.GeomSCylinder.Clone(), (Db.CfCylinder) this.CylinderShape.Clone());
        }

        #endregion

        #region UpdateRepresentationOnDataChanged

        public override void UpdateRepresentationOnDataChanged()
        {
            this.CylinderShape.Radius = Radius;
            // Here Height is stored directly and may be negative; the shape receives its absolute
            // value.
            this.CylinderShape.Height = Math.Abs(Height);
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #endregion

        #region Protected Methods

        #region Calculating transformation properties

        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // Translates along Z to half the height above the bottom. For example, bottom 3
                // and height 4 give 3 + 2 = 5. A height of −4 gives 1, so the solid then extends
                // downward from the bottom.
                return
                    GeTransformation3d.Translation((this.BottomElevation + this.Height/2) * GeDirection3d.DZ);
            }
        }

        #endregion

        #endregion

        #region Properties

        #region Get/Set methods for attributes

        public override double Radius
        {
            get { return this.Diameter/2.0; }
            set { this.Diameter = 2.0*value; }
        }

        public override double Height
        {
            get { return this.GeomSCylinder.Height; }
            set
            {
                this.GeomSCylinder.Height = value;
                // Unlike the long cylinder, Height is stored on the definition and copied to the
                // shape exactly as given, without Math.Abs.
                this.CylinderShape.Height = value;
            }
        }

        public override GeAxis3d Axis
        {
            get { return this.GeomSCylinder.Axis; }
            set { this.GeomSCylinder.Axis = value; }
        }

        public double Diameter
        {
            get { return this.GeomSCylinder.Diameter; }
            set
            {
                this.GeomSCylinder.Diameter = value;
                this.CylinderShape.Radius = value/2.0;
            }
        }

        public double BottomElevation
        {
            get { return this.GeomSCylinder.DistanceToBottom; }
            // Only the definition changes. The offset is read through TransformationWrtPosition,
            // and the shape's size does not depend on it.
            set { this.GeomSCylinder.DistanceToBottom = value; }
        }

        #endregion

        #region Get the inner objects

        private GmSCylinder GeomSCylinder
        {
            get { return this.GeomDefinition as GmSCylinder; }
        }

        private IDBCylinder CylinderShape
        {
            get { return this.WrappedEntity as IDBCylinder; }
        }

        #endregion

        #endregion
    }

    /// <summary>
    ///   扩展GmCone几何实体的可视化GrCone实体
    /// </summary>
    public class GrCone : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrCone实例.
        /// </summary>
        public GrCone()
            : this(new GmCone())
        {
        }

        /// <summary>
        ///   创建一个GrCone实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmCone实体 </param>
        public GrCone(GmCone geomDef)
            : this(geomDef, new Db.CfCone())
        {
        }

        /// <summary>
        ///   创建一个GrCone实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmCone实体 </param>
        /// <param name="shape"> 圆锥体的原始实体 </param>
        public GrCone(GmCone geomDef, Db.CfCone shape)
            : base(geomDef, shape)
        {
        }

        #region ICloneable Members

        public override object Clone()
        {
            // The definition and the shape are cloned separately. The cast requires the shape's
            // clone to be a CfCone.
            return new GrCone((GmCone) this.GeomCone.Clone(), (Db.CfCone) this.ConeShape.Clone());
        }

        #endregion

        #region UpdateRepresentationOnDataChanged

        public override void UpdateRepresentationOnDataChanged()
        {
            // Unlike the cylinders, no Math.Abs is applied here, so a negative Height reaches the
            // shape unchanged.
            this.ConeShape.Height = Height;
            this.ConeShape.Radius = Radius;
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #endregion

        #region Public Methods

        #region Position coordinate system relevant

        /// <summary>
        /// GrCone derives from GrPrimitiveSolid3d directly, so it supplies the same axis-based
        /// Position that GrCylinder defines for its subclasses.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get { return new GeGeneralCoordinateSystem3d(this.Axis); }
            set { this.Axis = value.Axis; }
        }

        #endregion

        #endregion

        #region Protected Methods

        #region Calculating transformation properties

        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // Builds a frame whose origin is at (0, 0, Height) and whose axis points along −Z,
                // then passes it with the world system to GeTransformation3d.Transformation. For
                // example, Height 5 puts the frame origin at (0, 0, 5).
                GeGeneralCoordinateSystem3d orin = new GeGeneralCoordinateSystem3d(new GeAxis3d(
                                                                                       new GePoint3d(0.0,
                                                                                                     0.0, Height),
                                                                                       -GeDirection3d.DZ));
                return GeTransformation3d.Transformation(orin, GeGeneralCoordinateSystem3d.WCS);
            }
        }


        #endregion

        #endregion

        #region Properties

        #region Get/Set methods for attributes

        public GeAxis3d Axis
        {
            get { return this.GeomCone.Axis; }
            set { this.GeomCone.Axis = value; }
        }

        public double Radius
        {
            get { return this.GeomCone.Diameter/2.0; }
            set
            {
                // The definition stores a diameter, so the value is doubled there, while the shape
                // takes the radius itself. For example, 1.5 gives diameter 3 and shape radius 1.5.
                this.GeomCone.Diameter = value*2.0;
                this.ConeShape.Radius = value;
            }
        }

        public double Height
        {
            get { return this.GeomCone.Height; }
            set
            {
                this.GeomCone.Height = value;
                // Height is written to both the definition and the shape at once, so no update
                // call is needed for the size to reach the shape.
                this.ConeShape.Height = value;
            }
        }

        #endregion

        #region Get the inner objects

        private GmCone GeomCone
        {
            get { return this.GeomDefinition as GmCone; }
        }

        private IDBCone ConeShape
        {
            get { return this.WrappedEntity as IDBCone; }
        }

        #endregion

        #endregion
    }

    /// <summary>
    ///   扩展GmSphere几何实体的可视化GrShpere实体
    /// </summary>
    public class GrSphere : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrSphere实例.
        /// </summary>
        public GrSphere()
            : this(new GmSphere())
        {
        }

        /// <summary>
        ///   创建一个GrSphere实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmSphere实体 </param>
        public GrSphere(GmSphere geomDef)
            : this(geomDef, new Db.CfSphere())
        {
        }

        /// <summary>
        ///   创建一个GrSphere实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmSphere实体 </param>
        /// <param name="shape"> 球体的原始实体 </param>
        public GrSphere(GmSphere geomDef, Db.CfSphere shape)
            : base(geomDef, shape)
        {
        }

        #region ICloneable Methods

        public override object Clone()
        {
            return new GrSphere((GmSphere) this.GeomSphere.Clone(), (Db.CfSphere) this.SphereShape.Clone());
        }

        #endregion

        #region UpdateRepresentationOnDataChanged

        public override void UpdateRepresentationOnDataChanged()
        {
            // Only the radius goes to the shape; the centre's offset comes from
            // TransformationWrtPosition.
            this.SphereShape.Radius = Radius;
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #endregion

        #region Public Methods

        #region Position coordinate system relevant

        public override GeGeneralCoordinateSystem3d Position
        {
            get { return new GeGeneralCoordinateSystem3d(this.Axis); }
            set { this.Axis = value.Axis; }
        }

        #endregion

        #endregion

        #region Protected Methods

        #region Calculating transformation properties

        protected override GeTransformation3d TransformationWrtPosition
        {
            // Translates along Z by CenterElevation. For example, 4 gives a translation of (0, 0,
            // 4).
            get { return GeTransformation3d.Translation(this.CenterElevation*GeDirection3d.DZ); }
        }

        #endregion

        #endregion

        #region Properties

        #region Get/Set methods for attributes

        public double Radius
        {
            get { return this.Diameter/2.0; }
            // Goes through Diameter, so both the definition's diameter and the shape's radius are
            // updated.
            set { this.Diameter = 2.0*value; }
        }

        public GeAxis3d Axis
        {
            get { return this.GeomSphere.Axis; }
            set { this.GeomSphere.Axis = value; }
        }

        public double Diameter
        {
            get { return this.GeomSphere.Diameter; }
            set
            {
                this.GeomSphere.Diameter = value;
                this.SphereShape.Radius = value/2.0;
            }
        }

        public double CenterElevation
        {
            get { return this.GeomSphere.DistanceToCenter; }
            // Changes only the definition; the shape takes up the new offset through
            // TransformationWrtPosition.
            set { this.GeomSphere.DistanceToCenter = value; }
        }

        #endregion

        #region Get the inner objects

        private GmSphere GeomSphere
        {
            get { return this.GeomDefinition as GmSphere; }
        }

        private IDBSphere SphereShape
        {
            get { return this.WrappedEntity as IDBSphere; }
        }

        #endregion

        #endregion
    }

    /// <summary>
    ///   扩展GmDish几何实体的可视化GrDish实体
    /// </summary>
    public class GrDish : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrDish实例.
        /// </summary>
        public GrDish()
            : this(new GmDish())
        {
        }

        /// <summary>
        ///   创建一个GrDish实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmDish实体 </param>
        public GrDish(GmDish geomDef)
            : this(geomDef, new Db.CfDish())
        {
        }

        /// <summary>
        ///   创建一个GrDish实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmDish实体 </param>
        /// <param name="shape"> 碟形体的原始实体 </param>
        public GrDish(GmDish geomDef, Db.CfDish shape)
            : base(geomDef, shape)
        {
        }

        #region ICloneable Members

        public override object Clone()
        {
            // The definition and the shape are cloned separately. The cast requires the shape's
            // clone to be a CfDish.
            return new GrDish((GmDish) this.GeomDish.Clone(), (Db.CfDish) this.DishShape.Clone());
        }

        #endregion

        #region UpdateRepresentationOnDataChanged

        public override void UpdateRepresentationOnDataChanged()
        {
            this.DishShape.Height = Height;
            this.DishShape.Radius = Diameter/2.0;
            // The test is an exact comparison with 0.0, so any nonzero CornerRadius, even a tiny
            // or negative one, marks the shape as elliptical. The corner radius value itself is
            // not passed to the shape.
            this.DishShape.IsEllipse = (CornerRadius != 0.0);

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #endregion

        #region Public Methods

        #region Position coordinate system relevant

        public override GeGeneralCoordinateSystem3d Position
        {
            get { return new GeGeneralCoordinateSystem3d(this.Axis); }
            set { this.Axis = value.Axis; }
        }

        #endregion

        #endregion

        #region Protected Methods

        #region Calculating transformation properties

        protected override GeTransformation3d TransformationWrtPosition
        {
            // Translates along Z by BottomElevation. For example, 2 gives a translation of (0, 0,
            // 2).
            get { return GeTransformation3d.Translation(this.BottomElevation*GeDirection3d.DZ); }
        }

        #endregion

        #endregion

        #region Properties

        #region Get/Set methods for attributes

        public GeAxis3d Axis
        {
            get { return this.GeomDish.Axis; }
            set { this.GeomDish.Axis = value; }
        }

        public double CornerRadius
        {
            get { return this.GeomDish.CornerRadius; }
            // Changes only the definition; the shape's IsEllipse flag follows on the next
            // UpdateRepresentationOnDataChanged.
            set { this.GeomDish.CornerRadius = value; }
        }

        public double Diameter
        {
            get { return this.GeomDish.Diameter; }
            set
            {
                this.GeomDish.Diameter = value;
                this.DishShape.Radius = value/2.0;
            }
        }

        /// <summary>
        /// Backed by the definition's DistanceToTop, so that value is the Z offset used in
        /// TransformationWrtPosition.
        /// </summary>
        public double BottomElevation
        {
            get { return this.GeomDish.DistanceToTop; }
            set { this.GeomDish.DistanceToTop = value; }
        }

        public double Height
        {
            get { return this.GeomDish.Height; }
            set
            {
                this.GeomDish.Height = value;
                // Height goes to both the definition and the shape at once; no Math.Abs is applied
                // anywhere for the dish.
                this.DishShape.Height = value;
            }
        }

        #endregion

        #region Get the inner objects

        private GmDish GeomDish
        {
            get { return this.GeomDefinition as GmDish; }
        }

        private IDBDish DishShape
        {
            get { return this.WrappedEntity as IDBDish; }
        }

        #endregion

        #endregion
    }

    /// <summary>
    ///   扩展GmDisc几何实体的可视化GrDisc实体
    /// </summary>
    public class GrDisc : GrPrimitiveSolid3d
    {
        #region Constructors

        /// <summary>
        ///   创建一个GrDisc实例.
        /// </summary>
        public GrDisc()
            : this(new GmDisc())
        {
        }

        /// <summary>
        ///   创建一个GrDisc实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmDisc实体 </param>
        public GrDisc(GmDisc geomDef)
            : this(geomDef, new Db.CfCylinder())
        {
        }

        /// <summary>
        ///   创建一个GrDisc实例.
        /// </summary>
        /// <param name="geomDef"> 参照的GmDisc实体 </param>
        /// <param name="shape"> 圆盘的原始实体 </param>
        public GrDisc(GmDisc geomDef, Db.CfCylinder shape)
            : base(geomDef, shape)
        {
        }

        #region ICloneable Methods

        public override object Clone()
        {
            // The definition and the shape are cloned separately. The cast requires the shape's
            // clone to be a CfCylinder.
            return new GrDisc((GmDisc) this.GeomDisc.Clone(), (Db.CfCylinder) this.DiscShape.Clone());
        }

        #endregion

        #region UpdateRepresentationOnDataChanged

        public override void UpdateRepresentationOnDataChanged()
        {
            this.DiscShape.Radius = Diameter/2;
            // The disc is represented by a cylinder with a fixed height of 0.0001. The radius is
            // half of Diameter; for example, diameter 6 gives radius 3.
            this.DiscShape.Height = 0.0001;

            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #endregion

        #region Public Methods

        #region Position coordinate system relevant

        public override GeGeneralCoordinateSystem3d Position
        {
            get { return new GeGeneralCoordinateSystem3d(this.Axis); }
            set { this.Axis = value.Axis; }
        }

        #endregion

        #endregion

        #region Protected Methods

        #region Calculating transformation properties

        protected override GeTransformation3d TransformationWrtPosition
        {
            // Translates along Z by DistanceToCenter.
            get { return GeTransformation3d.Translation((this.DistanceToCenter*GeDirection3d.DZ)); }
        }

        #endregion

        #endregion

        #region Properties

        #region Get/Set methods for attributes

        public GeAxis3d Axis
        {
            get { return this.GeomDisc.Axis; }
            set { this.GeomDisc.Axis = value; }
        }

        public double DistanceToCenter
        {
            get { return this.GeomDisc.DistanceToCenter; }
            set { this.GeomDisc.DistanceToCenter = value; }
        }

        public double Diameter
        {
            get { return this.GeomDisc.Diameter; }
            // Unlike the other Diameter setters in this file, this one does not touch the shape;
            // its radius changes only when UpdateRepresentationOnDataChanged runs.
            set { this.GeomDisc.Diameter = value; }
        }

        #endregion

        #region Get the inner objects

        private GmDisc GeomDisc
        {
            get { return this.GeomDefinition as GmDisc; }
        }

        /// <summary>
        /// A CfCylinder serves as the disc's shape, so it is read through IDBCylinder; the result
        /// is null when WrappedEntity is another type.
        /// </summary>
        private IDBCylinder DiscShape
        {
            get { return this.WrappedEntity as IDBCylinder; }
        }

        #endregion

        #endregion
    }
}
