/*
 * Lets callers read and write one host solid through twelve shape interfaces, with a single field
 * holding whichever shape wrapper was touched most recently. A call on an interface member goes to
 * a private property, which returns the stored wrapper if it has the matching type, or else builds
 * a new one from AcadSolid3d and stores it. That stored wrapper then decides where Clone,
 * UpdateRepresentationOnDataChanged and Dispose go, so the order in which interfaces are used
 * changes the result of those calls. When no wrapper is stored, those three calls fall back to the
 * base solid.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// One host solid exposed through every shape interface. Each interface member routes to a
    /// lazily built wrapper for that shape, so the object can be read as any of the listed shapes
    /// without choosing one up front.
    /// </summary>
    public class ArxSolid3dImp : ArxSolid3d
        , IDBBox
        , IDBCircularTorus
        , IDBCone
        , IDBCylinder
        , IDBDish
        , IDBPyramid
        , IDBRectangularTorus
        , IDBRevolution
        , IDBSlopeEndCylinder
        , IDBSnout
        , IDBSphere
        , IDBStraightExtrusion
    {
        // 哪个容器装载即是哪个方式的对象
        private ArxSolid3d WrappedArxSolid3d;


        #region Contruction

        /// <summary>
        /// Leaves the wrapper field null, so until a shape interface member is used, Clone copies
        /// only the host solid and the update and disposal calls go to the base.
        /// </summary>
        public ArxSolid3dImp()
            : base()
        {
        }

        /// <summary>
        /// Starts with no shape wrapper; the first interface member used picks the wrapper type, so
        /// reading the object as a cone builds an ArxCone from AcadSolid3d.
        /// </summary>
        internal ArxSolid3dImp(Solid3d wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Keeps the given wrapper as the current one, so representation updates and disposal go to
        /// it until another shape's interface is used.
        /// </summary>
        internal ArxSolid3dImp(ArxSolid3d wrappee)
            : base(wrappee.AcadSolid3d)
        {
            // Storing the wrapper lets Clone go through it again, so cloning this object clones
            // the wrapper too; when the wrapper passed here is an ArxSphere, IGeSphere members
            // reuse it instead of building another.
            WrappedArxSolid3d = wrappee;
        }

        #endregion

        #region DBObject Methods


        // 克隆指针指向的存有真实对象实体的对象
        public override object Clone()
        {
            // The current wrapper is cloned with the host solid, so the clone keeps the shape's
            // dimensions; without one the clone is built from a copy of the host solid only.
            if (WrappedArxSolid3d != null)
                return new ArxSolid3dImp((ArxSolid3d)WrappedArxSolid3d.Clone());
            // The result has no stored wrapper, so its first shape access builds one; the cast
            // throws InvalidCastException if CloneAcadObject returns something that is not a
            // Solid3d.
            return new ArxSolid3dImp((Solid3d)this.CloneAcadObject());
        }

        /// <summary>
        /// Forwards to the current wrapper when there is one, so the shape-specific representation
        /// is refreshed rather than the plain solid's.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // Example: after a write to IGeCone.Height the stored wrapper is an ArxCone, so this
            // call runs the cone's refresh; after a later read of IGeSphere.Radius it runs the
            // sphere's instead.
            if (WrappedArxSolid3d != null)
                WrappedArxSolid3d.UpdateRepresentationOnDataChanged();
            else
                base.UpdateRepresentationOnDataChanged();
        }


        /// <summary>
        /// Disposes either the current wrapper or the base, never both. Wrappers that were replaced
        /// earlier by another shape's access are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            // Example: after using the cone interface and then the box interface, only the box
            // wrapper is disposed here and base.Dispose is not called.
            if (WrappedArxSolid3d != null)
                WrappedArxSolid3d.Dispose();
            else
                base.Dispose();
        }
        #endregion

        #region private properties

        /// <summary>
        /// Private, so outside code reaches the box wrapper only through the explicit IGeBox
        /// members below.
        /// </summary>
        private ArxBox ArxBox
        {
            get
            {
                // Reuses the current wrapper only if it is already a box. Otherwise a new box
                // wrapper over the same host solid replaces it, and it becomes the target for
                // updates and disposal.
                ArxBox arxBox = WrappedArxSolid3d as ArxBox;
                // The as cast gives null both when no wrapper is stored yet and when the stored
                // one is another shape, so both cases build a new box.
                if (arxBox == null)
                {
                    // Built from AcadSolid3d, the same solid reference every other shape getter
                    // here passes to its wrapper.
                    arxBox = new ArxBox(this.AcadSolid3d);
                    // Storing before returning is what lets the next box member reuse this
                    // wrapper; without it every box member call would build a fresh wrapper.
                    WrappedArxSolid3d = arxBox;
                }
                return arxBox;
            }
        }

        private ArxCircularTorus ArxCircularTorus
        {
            get
            {
                // Same rule as the box: switching between shape interfaces on one object replaces
                // the current wrapper each time. Alternating between two interfaces therefore
                // builds a new wrapper on every switch.
                if (WrappedArxSolid3d is ArxCircularTorus)
                    return (ArxCircularTorus)WrappedArxSolid3d;
                // Uses is and a cast instead of as, with the same outcome: a stored wrapper of
                // this type, or of a type derived from it, is returned unchanged.
                ArxCircularTorus arxCircularTorus = new ArxCircularTorus(this.AcadSolid3d);
                WrappedArxSolid3d = arxCircularTorus;
                return arxCircularTorus;
            }
        }

        /// <summary>
        /// Cone and cylinder share member names but route to separate wrappers, so on an object
        /// with no wrapper, reading IGeCone.Radius then IGeCylinder.Radius builds two wrappers and
        /// leaves the cylinder one stored.
        /// </summary>
        private ArxCone ArxCone
        {
            get
            {
                if (WrappedArxSolid3d is ArxCone)
                    return (ArxCone)WrappedArxSolid3d;
                ArxCone arxCone = new ArxCone(this.AcadSolid3d);
                WrappedArxSolid3d = arxCone;
                return arxCone;
            }
        }

        private ArxCylinder ArxCylinder
        {
            get
            {
                if (WrappedArxSolid3d is ArxCylinder)
                    return (ArxCylinder)WrappedArxSolid3d;
                ArxCylinder arxCylinder = new ArxCylinder(AcadSolid3d);
                WrappedArxSolid3d = arxCylinder;
                return arxCylinder;
            }
        }

        private ArxDish ArxDish
        {
            get
            {
                if (WrappedArxSolid3d is ArxDish)
                    return (ArxDish)WrappedArxSolid3d;
                ArxDish arxDish = new ArxDish(this.AcadSolid3d);
                WrappedArxSolid3d = arxDish;
                return arxDish;
            }
        }

        /// <summary>
        /// Eight pyramid members all go through this getter, so setting them one after another
        /// builds at most one wrapper, on the first call, provided no other shape is touched in
        /// between.
        /// </summary>
        private ArxPyramid ArxPyramid
        {
            get
            {
                if (WrappedArxSolid3d is ArxPyramid)
                    return (ArxPyramid)WrappedArxSolid3d;
                ArxPyramid arxPyramid = new ArxPyramid(this.AcadSolid3d);
                WrappedArxSolid3d = arxPyramid;
                return arxPyramid;
            }
        }

        private ArxRectangularTorus ArxRectangularTorus
        {
            get
            {
                if (WrappedArxSolid3d is ArxRectangularTorus)
                    return (ArxRectangularTorus)WrappedArxSolid3d;
                ArxRectangularTorus arxRectangularTorus = new ArxRectangularTorus(this.AcadSolid3d);
                WrappedArxSolid3d = arxRectangularTorus;
                return arxRectangularTorus;
            }
        }

        private ArxRevolution ArxRevolution
        {
            get
            {
                if (WrappedArxSolid3d is ArxRevolution)
                    return (ArxRevolution)WrappedArxSolid3d;
                ArxRevolution arxRevolution = new ArxRevolution(this.AcadSolid3d);
                WrappedArxSolid3d = arxRevolution;
                return arxRevolution;
            }
        }

        private ArxSlopeEndCylinder ArxSlopeEndCylinder
        {
            get
            {
                if (WrappedArxSolid3d is ArxSlopeEndCylinder)
                    return (ArxSlopeEndCylinder)WrappedArxSolid3d;
                ArxSlopeEndCylinder arxSlopeEndCylinder = new ArxSlopeEndCylinder(this.AcadSolid3d);
                WrappedArxSolid3d = arxSlopeEndCylinder;
                return arxSlopeEndCylinder;
            }
        }


        private ArxSnout ArxSnout
        {
            get
            {
                if (WrappedArxSolid3d is ArxSnout)
                    return (ArxSnout)WrappedArxSolid3d;
                ArxSnout arxSnout = new ArxSnout(this.AcadSolid3d);
                WrappedArxSolid3d = arxSnout;
                return arxSnout;
            }
        }

        private ArxSphere ArxSphere
        {
            get
            {
                if (WrappedArxSolid3d is ArxSphere)
                    return (ArxSphere)WrappedArxSolid3d;
                ArxSphere arxSphere = new ArxSphere(this.AcadSolid3d);
                WrappedArxSolid3d = arxSphere;
                return arxSphere;
            }
        }

        private ArxStraightExtrusion ArxStraightExtrusion
        {
            get
            {
                if (WrappedArxSolid3d is ArxStraightExtrusion)
                    return (ArxStraightExtrusion)WrappedArxSolid3d;
                ArxStraightExtrusion arxStraightExtrusion = new ArxStraightExtrusion(this.AcadSolid3d);
                WrappedArxSolid3d = arxStraightExtrusion;
                return arxStraightExtrusion;
            }
        }

        #endregion

        #region implemnt general interfaces

        #region implemnt interface IDBBox

        /// <summary>
        /// Members from here on delegate to the matching wrapper. Touching any member of one
        /// interface, even a getter, makes that shape's wrapper the current one.
        /// </summary>
        GeGeneralCoordinateSystem3d IGeBox.Position
        {
            // Explicit implementation means these members are reached only through an interface
            // reference, such as ((IGeBox)solid).Position, not through an ArxSolid3dImp variable.
            get { return ArxBox.Position; }
            set { ArxBox.Position = value; }
        }

        /// <summary>
        /// Example: set IGeBox.XLength, read IGeSphere.Radius, then set IGeBox.YLength; the box
        /// wrapper is replaced by a sphere wrapper and then by a second box wrapper, so anything
        /// the first box wrapper kept only in its own fields is not seen by the second.
        /// </summary>
        double IGeBox.XLength
        {
            get { return ArxBox.XLength; }
            set { ArxBox.XLength = value; }
        }

        double IGeBox.YLength
        {
            get { return ArxBox.YLength; }
            set { ArxBox.YLength = value; }
        }

        double IGeBox.ZLength
        {
            get { return ArxBox.ZLength; }
            set { ArxBox.ZLength = value; }
        }


        #endregion

        #region implemnt interface IDBCircularTorus

        /// <summary>
        /// Axis here is a GeAxis3d, while the box and pyramid use a GeGeneralCoordinateSystem3d
        /// Position; values pass through to the wrapper unchanged and no range is checked in this
        /// class.
        /// </summary>
        GeAxis3d IGeCircularTorus.Axis
        {
            get { return ArxCircularTorus.Axis; }
            set { ArxCircularTorus.Axis = value; }
        }

        double IGeCircularTorus.Radius
        {
            get { return ArxCircularTorus.Radius; }
            set { ArxCircularTorus.Radius = value;}
        }

        /// <summary>
        /// Start and end angles are forwarded one at a time as separate wrapper calls; nothing here
        /// keeps them in any order against each other.
        /// </summary>
        double IGeCircularTorus.StartAngle
        {
            get { return ArxCircularTorus.StartAngle; }
            set { ArxCircularTorus.StartAngle = value;}
        }

        double IGeCircularTorus.EndAngle
        {
            get { return ArxCircularTorus.EndAngle; }
            set { ArxCircularTorus.EndAngle = value;}
        }

        double IGeCircularTorus.SectionRadius
        {
            get { return ArxCircularTorus.SectionRadius; }
            set { ArxCircularTorus.SectionRadius = value;}
        }

        #endregion

        #region implemnt interface IDBCone

        GeAxis3d IGeCone.Axis
        {
            get { return ArxCone.Axis; }
            set { ArxCone.Axis = value; }
        }

        double IGeCone.Radius
        {
            get { return ArxCone.Radius; }
            set { ArxCone.Radius = value; }
        }

        double IGeCone.Height
        {
            get { return ArxCone.Height; }
            set { ArxCone.Height = value; }
        }

        #endregion

        #region implemnt interface IDBCylinder

        GeAxis3d IGeCylinder.Axis
        {
            get { return ArxCylinder.Axis; }
            set { ArxCylinder.Axis = value; }
        }

        double IGeCylinder.Radius
        {
            get { return ArxCylinder.Radius; }
            set { ArxCylinder.Radius = value; }
        }

        double IGeCylinder.Height
        {
            get { return ArxCylinder.Height; }
            set { ArxCylinder.Height = value; }
        }

        #endregion

        #region implemnt interface IDBDish

        GeAxis3d IGeDish.Axis
        {
            get { return ArxDish.Axis; }
            set { ArxDish.Axis = value; }
        }

        double IGeDish.Radius
        {
            get { return ArxDish.Radius; }
            set { ArxDish.Radius = value; }
        }

        double IGeDish.Height
        {
            get { return ArxDish.Height; }
            set { ArxDish.Height = value; }
        }

        /// <summary>
        /// Forwards the flag without change; every dish member, including this bool, makes the dish
        /// wrapper the stored one.
        /// </summary>
        bool IGeDish.IsEllipse
        {
            get { return ArxDish.IsEllipse; }
            set { ArxDish.IsEllipse = value; }
        }

        #endregion

        #region implemnt interface IDBPyramid

        /// <summary>
        /// Position, sizes and offsets are forwarded separately, so a caller setting a full pyramid
        /// makes eight wrapper calls and this class holds none of the values itself.
        /// </summary>
        GeGeneralCoordinateSystem3d IGePyramid.Position
        {
            get { return ArxPyramid.Position; }
            set { ArxPyramid.Position = value; }
        }

        double IGePyramid.Height
        {
            get { return ArxPyramid.Height; }
            set { ArxPyramid.Height = value; }
        }

        double IGePyramid.BottomX
        {
            get { return ArxPyramid.BottomX; }
            set { ArxPyramid.BottomX = value; }
        }

        double IGePyramid.BottomY
        {
            get { return ArxPyramid.BottomY; }
            set { ArxPyramid.BottomY = value; }
        }

        double IGePyramid.TopX
        {
            get { return ArxPyramid.TopX; }
            set { ArxPyramid.TopX = value; }
        }

        double IGePyramid.TopY
        {
            get { return ArxPyramid.TopY; }
            set { ArxPyramid.TopY = value; }
        }

        double IGePyramid.OffsetX
        {
            get { return ArxPyramid.OffsetX; }
            set { ArxPyramid.OffsetX = value; }
        }

        double IGePyramid.OffsetY
        {
            get { return ArxPyramid.OffsetY; }
            set { ArxPyramid.OffsetY = value; }
        }

        #endregion

        #region implemnt interface IDBRectangularTorus

        /// <summary>
        /// All six rectangular torus members use one getter, so alternating with the circular torus
        /// members, which share names like Radius and StartAngle, swaps wrappers on each switch.
        /// </summary>
        GeAxis3d IGeRectangularTorus.Axis
        {
            get { return ArxRectangularTorus.Axis; }
            set { ArxRectangularTorus.Axis = value; }
        }

        double IGeRectangularTorus.Radius
        {
            get { return ArxRectangularTorus.Radius; }
            set { ArxRectangularTorus.Radius = value; }
        }

        double IGeRectangularTorus.StartAngle
        {
            get { return ArxRectangularTorus.StartAngle; }
            set { ArxRectangularTorus.StartAngle = value; }
        }

        double IGeRectangularTorus.EndAngle
        {
            get { return ArxRectangularTorus.EndAngle; }
            set { ArxRectangularTorus.EndAngle = value; }
        }

        double IGeRectangularTorus.SectionWidth
        {
            get { return ArxRectangularTorus.SectionWidth; }
            set { ArxRectangularTorus.SectionWidth = value; }
        }

        double IGeRectangularTorus.SectionHeight
        {
            get { return ArxRectangularTorus.SectionHeight; }
            set { ArxRectangularTorus.SectionHeight = value; }
        }

        #endregion

        #region implemnt interface IDBRevolution

        /// <summary>
        /// The getter returns whatever the revolution wrapper holds, seen only as
        /// IDBLightweightPolyline2d, so callers need their own cast to reach members of the
        /// concrete type.
        /// </summary>
        IDBLightweightPolyline2d IDBRevolution.SectionProfile
        {
            get { return ArxRevolution.SectionProfile; }
            // The cast requires the profile to be an ArxLightweightPolyline2d; any other
            // implementation of the interface throws InvalidCastException, and null passes through
            // unchanged.
            set { ArxRevolution.SectionProfile = (ArxLightweightPolyline2d)value; }
        }

        /// <summary>
        /// Unlike the other shapes, the revolution's Axis and Angle belong to IDBRevolution itself
        /// rather than a geometry interface, but they route through the same wrapper getter.
        /// </summary>
        GeAxis3d IDBRevolution.Axis
        {
            get { return ArxRevolution.Axis; }
            set {ArxRevolution.Axis = value;}
        }

        double IDBRevolution.Angle
        {
            get { return ArxRevolution.Angle; }
            set { ArxRevolution.Angle = value;}
        }

        #endregion

        #region implemnt interface IDBSlopeEndCylinder

        GeGeneralCoordinateSystem3d IGeSlopeEndCylinder.Position
        {
            get { return ArxSlopeEndCylinder.Position; }
            set { ArxSlopeEndCylinder.Position = value; }
        }

        double IGeSlopeEndCylinder.Radius
        {
            get { return ArxSlopeEndCylinder.Radius; }
            set { ArxSlopeEndCylinder.Radius = value; }
        }

        double IGeSlopeEndCylinder.Height
        {
            get { return ArxSlopeEndCylinder.Height; }
            set { ArxSlopeEndCylinder.Height = value; }
        }

        /// <summary>
        /// The four slope values each go to the slope-end cylinder wrapper separately; this class
        /// applies no limits to them.
        /// </summary>
        double IGeSlopeEndCylinder.TopXSlope
        {
            
            get { return ArxSlopeEndCylinder.TopXSlope; }
            set { ArxSlopeEndCylinder.TopXSlope = value; }
        }

        double IGeSlopeEndCylinder.TopYSlope
        {
            get { return ArxSlopeEndCylinder.TopYSlope; }
            set { ArxSlopeEndCylinder.TopYSlope = value; }
        }

        double IGeSlopeEndCylinder.BottomXSlope
        {
            
            get { return ArxSlopeEndCylinder.BottomXSlope; }
            set { ArxSlopeEndCylinder.BottomXSlope = value; }
        }

        double IGeSlopeEndCylinder.BottomYSlope
        {
            get { return ArxSlopeEndCylinder.BottomYSlope; }
            set { ArxSlopeEndCylinder.BottomYSlope = value; }
        }

        #endregion

        #region implemnt interface IDBSnout

        GeGeneralCoordinateSystem3d IGeSnout.Position
        {
            get { return ArxSnout.Position; }
            set { ArxSnout.Position = value; }
        }

        double IGeSnout.BottomRadius
        {
            get { return ArxSnout.BottomRadius; }
            set { ArxSnout.BottomRadius = value; }
        }

        double IGeSnout.TopRadius
        {
            get { return ArxSnout.TopRadius; }
            set { ArxSnout.TopRadius = value; }
        }

        double IGeSnout.Height
        {
            get { return ArxSnout.Height; }
            set { ArxSnout.Height = value; }
        }

        /// <summary>
        /// Forwarded as is; reading any snout value from an object last used as a cone swaps the
        /// stored wrapper to a snout.
        /// </summary>
        double IGeSnout.CenterOffset
        {
            get { return ArxSnout.CenterOffset; }
            set { ArxSnout.CenterOffset = value; }
        }

        #endregion

        #region implemnt interface IDBSphere

        /// <summary>
        /// Setting the centre through this member replaces any stored non-sphere wrapper before the
        /// value is written.
        /// </summary>
        GePoint3d IGeSphere.Center
        {
            get { return ArxSphere.Center; }
            set { ArxSphere.Center = value; }
        }

        double IGeSphere.Radius
        {
            get { return ArxSphere.Radius; }
            set { ArxSphere.Radius = value; }
        }

        #endregion

        #region implemnt interface IDBStraightExtrusion

        /// <summary>
        /// Reading the profile is enough to make the extrusion wrapper current, which also moves
        /// later Dispose and update calls to it.
        /// </summary>
        IDBLightweightPolyline2d IDBStraightExtrusion.SectionProfile
        {
            get { return ArxStraightExtrusion.SectionProfile; }
            // Same cast rule as the revolution profile: only ArxLightweightPolyline2d or null is
            // accepted.
            set { ArxStraightExtrusion.SectionProfile = (ArxLightweightPolyline2d)value; }
        }

        double IDBStraightExtrusion.Height
        {
            get { return ArxStraightExtrusion.Height; }
            set { ArxStraightExtrusion.Height = value; }
        }

        /// <summary>
        /// TaperAngle passes through unchanged; no unit or range is enforced in this class.
        /// </summary>
        double IDBStraightExtrusion.TaperAngle
        {
            get { return ArxStraightExtrusion.TaperAngle; }
            set { ArxStraightExtrusion.TaperAngle = value; }
        }

        #endregion

        #endregion

    }// end of class
}// end of namespace
