#region

using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

#endregion

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Wraps a managed object that represents an IDBArc
    /// </summary>
    public class CfArc : CfCurve, IDBArc
    {
        #region Constructors

        /// <summary>
        /// Create a CfArc instance that wraps an existing managed type that implements the IDBArc interface
        /// </summary>
        /// <param name="wrappee">The object to be wrapped by the CfArc</param>
        public CfArc(IDBArc wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Create a CfArc instance that wraps an object that implements the IObjectId interface
        /// </summary>
        /// <param name="wrappee">The object to be wrapped by the CfArc</param>
        public CfArc(IObjectId wrappee)
            : base(wrappee)
        {
        }
        /// <summary>
        /// Create a CfArc instance that wraps a new instance of 
        /// a managed type that implements the IDBArc interface
        /// </summary>
        public CfArc() : this(Application.Instance.DBObjectFactory.CreateArc())
        {            
        }

        /// <summary>
        /// Create a CfArc instance that wraps a new instance of 
        /// a managed type that implements the IDBArc interface
        /// </summary>
        /// <param name="center">The center of the circle . WCS</param>
        /// <param name="radius">The radius of the circle</param>
        /// <param name="startAngle">start angle of arc</param>
        /// <param name="endAngle">end angle of arc</param>
        public CfArc(
            GePoint3d center,
            double radius,
            double startAngle,
            double endAngle)
            : this(Application.Instance.DBObjectFactory.CreateArc(center, radius, startAngle, endAngle))
        {
        }

        /// <summary>
        /// Create a CfArc instance that wraps a new instance of 
        /// a managed type that implements the IDBArc interface
        /// </summary>
        /// <param name="center">The center of the circle . WCS</param>
        /// <param name="normal">normal of the circle. WCS</param>
        /// <param name="radius">The radius of the circle</param>
        /// <param name="startAngle">start angle of arc</param>
        /// <param name="endAngle">end angle of arc</param>
        public CfArc(
            GePoint3d center,
            GeVector3d normal,
            double radius,
            double startAngle,
            double endAngle)
            : this(new GeGeneralCoordinateSystem3d(center, normal.Direction), radius, startAngle, endAngle)
        {
        }


        /// <summary>
        /// Create a CfArc instance that wraps a new instance of 
        /// a managed type that implements the IDBArc interface
        /// </summary>
        /// <param name="axis">WCS.</param>
        /// <param name="radius">The radius of the circle</param>
        /// <param name="startAngle">start angle of arc</param>
        /// <param name="endAngle">end angle of arc</param>
        public CfArc(
            GeAxis3d axis,
            double radius,
            double startAngle,
            double endAngle)
            : this(new GeGeneralCoordinateSystem3d(axis), radius, startAngle, endAngle)
        {
        }

        /// <summary>
        /// The arc is created about the world origin with a Z normal, then moved into pos, so the
        /// angles are measured in the X axis of pos.
        /// </summary>
        public CfArc(GeGeneralCoordinateSystem3d pos, double rad, double startAng, double endAng)
            : base(Application.Instance.DBObjectFactory.CreateArc(GePoint3d.Origin, GeVector3d.ZAxis, rad, startAng, endAng))
        {
            // Transform the arc
            Transform(GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS));
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Create a copy of the current CfArc instance
        /// </summary>
        public override object Clone()
        {
            return new CfArc(CloneWrappedDBObject() as IDBArc);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Property to manage the Center of arc.
        /// </summary>
        public GePoint3d Center
        {
            get
            {
                // The accessor is opened for read for just this one value; the two extra flags are
                // passed the same way in every property of this class.
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForRead, true, true))
                {
                    return accessor.WrappedDBObject.Center;
                }
            }
            set
            {
                // Each set opens its own write access, so setting several properties in a row
                // opens and closes the object once per property.
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForWrite, true, true))
                {
                    accessor.WrappedDBObject.Center = value;
                }
            }
        }

        /// <summary>
        /// Property to manage the Normal of arc.
        /// </summary>
        public GeDirection3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForRead, true, true))
                {
                    return accessor.WrappedDBObject.Normal;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForWrite, true, true))
                {
                    accessor.WrappedDBObject.Normal = value;
                }
            }
        }

        /// <summary>
        /// Property to manage the Radius of arc.
        /// </summary>
        public double Radius
        {
            get
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForRead, true, true))
                {
                    return accessor.WrappedDBObject.Radius;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForWrite, true, true))
                {
                    // The value goes to the wrapped object unchecked; any limits on the radius
                    // come from that object.
                    accessor.WrappedDBObject.Radius = value;
                }

            }
        }

        /// <summary>
        /// Property to manage the StartAngle of arc.
        /// </summary>
        public double StartAngle
        {
            get
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForRead, true, true))
                {
                    return accessor.WrappedDBObject.StartAngle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForWrite, true, true))
                {
                    // Start and end angle are set independently, so between two sets the arc holds
                    // one new angle and one old one.
                    accessor.WrappedDBObject.StartAngle = value;
                }

            }
        }

        /// <summary>
        /// Property to manage the EndAngle of arc.
        /// </summary>
        public double EndAngle
        {
            get
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForRead, true, true))
                {
                    return accessor.WrappedDBObject.EndAngle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForWrite, true, true))
                {
                    accessor.WrappedDBObject.EndAngle = value;
                }

            }
        }

        /// <summary>
        /// Property to manage the Thickness of arc.
        /// </summary>
        public double Thickness
        {
            get
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForRead, true, true))
                {
                    return accessor.WrappedDBObject.Thickness;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArc, IDBArc> accessor = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.kForWrite, true, true))
                {
                    accessor.WrappedDBObject.Thickness = value;
                }
            }
        }

        /// <summary>
        /// The object wrapped by the current CfArc instance
        /// </summary>
        protected IDBArc WrappedDBArc
        {
            // Reads through WrappedEntity, while the setter writes WrappedDBObject.
            get { return WrappedEntity as IDBArc; }
            set { WrappedDBObject = value; }
        }
        #endregion
    }
}
