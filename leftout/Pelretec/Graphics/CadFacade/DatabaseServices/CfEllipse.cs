using System.Linq;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Wrapper of the IDBEllipse.
    /// </summary>
    public class CfEllipse : CfCurve, IDBEllipse
    {
        #region Constructors

        /// <summary>
        /// Constructs a new CfEllipse with the specified IDBEllipse
        /// </summary>
        /// <param name="wrappee"></param>
        public CfEllipse(IDBEllipse wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Constructs a new CfEllipse with the specified IObjectId
        /// </summary>
        /// <param name="wrappee"></param>
        public CfEllipse(IObjectId wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Construct an empty ellipse.
        /// </summary>
        public CfEllipse() : this(Application.Instance.DBObjectFactory.CreateEllipse())
        {
        }

        /// <summary>
        /// Construct an ellipse.
        /// </summary>
        /// <param name="center">Center</param>
        /// <param name="unitNormal">Normal</param>
        /// <param name="majorAxis">Major axis</param>
        /// <param name="radiusRatio">Ratio of minor axis radius to major axis radius</param>
        /// <param name="startAngle">Start angle in current user angular units</param>
        /// <param name="endAngle">End angle in current user angular units</param>
        public CfEllipse(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
            : this(Application.Instance.DBObjectFactory.CreateEllipse(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle))
        {
        }
        #endregion

        #region IDBEllipse Members

        /// <summary>
        /// Center point
        /// </summary>
        public GePoint3d Center
        {
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.Center;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForWrite))
                {
                    dao.WrappedDBObject.Center = value;
                }
            }
        }

        /// <summary>
        /// Start angle in current angular units
        /// </summary>
        public double StartAngle
        {
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.StartAngle;
                }
            }
            // Start and end angles are in current user angular units, as the constructor and Set
            // describe, so the same units must be used when reading them back.
            set
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForWrite))
                {
                    dao.WrappedDBObject.StartAngle = value;
                }
            }
        }

        /// <summary>
        /// End angle in current angular units
        /// </summary>
        public double EndAngle
        {
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.EndAngle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForWrite))
                {
                    dao.WrappedDBObject.EndAngle = value;
                }
            }
        }

        /// <summary>
        /// Read-only; it reports the stored ellipse's own IsNull state, not whether this wrapper
        /// holds a reference.
        /// </summary>
        public bool IsNull
        {
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.IsNull;
                }
            }
        }

        /// <summary>
        /// Major axis
        /// </summary>
        public GeVector3d MajorAxis
        {
            // MajorAxis has no setter; the major axis can only be changed through Set or a
            // transform.
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.MajorAxis;
                }
            }
        }

        /// <summary>
        /// Minor axis
        /// </summary>
        public GeVector3d MinorAxis
        {
            // MinorAxis is read-only and is taken from the stored ellipse rather than derived here
            // from MajorAxis and RadiusRatio.
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.MinorAxis;
                }
            }
        }

        /// <summary>
        /// Normal vector
        /// </summary>
        public GeVector3d Normal
        {
            // Unlike the circle, the ellipse's normal is read-only here; it changes only through
            // Set.
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.Normal;
                }
            }
        }

        /// <summary>
        /// Ratio of minor to major axis radii
        /// </summary>
        public double RadiusRatio
        {
            get
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.RadiusRatio;
                }
            }
            // The value is forwarded unchecked, so any range rule on the ratio is left to the
            // stored ellipse.
            set
            {
                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForWrite))
                {
                    dao.WrappedDBObject.RadiusRatio = value;
                }
            }
        }

        /// <summary>
        /// Gets the parameter (angle) from the circle that corresponds
        /// to the specified angle at the ellipse.
        /// </summary>
        /// <param name="value">Angle at the ellipse</param>
        /// <returns>Angle at the circle</returns>
        public double GetAngleAtParameter(double value)
        {
            // Converts an angle on the ellipse to the matching parameter on its circle, under a
            // read guard so the stored geometry cannot change during the call.
            using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
            {
                return dao.WrappedDBObject.GetAngleAtParameter(value);
            }
        }

        /// <summary>
        /// Gets the parameter (angle) from the ellipse that corresponds
        /// to the specified angle at the given circle.
        /// </summary>
        /// <param name="angle">Angle at the given circle</param>
        /// <returns>Angle at the ellipse</returns>
        public double GetParameterAtAngle(double angle)
        {
            // This is the reverse of GetAngleAtParameter and uses the same read guard.
            using (CfDBObjectAccessor<CfEllipse, IDBEllipse> dao = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForRead))
            {
                return dao.WrappedDBObject.GetParameterAtAngle(angle);
            }
        }

        /// <summary>
        /// Sets values for the ellipse.
        /// </summary>
        /// <param name="center">Center</param>
        /// <param name="unitNormal">Normal</param>
        /// <param name="majorAxis">Major axis</param>
        /// <param name="radiusRatio">Ratio of minor axis to major axis</param>
        /// <param name="startAngle">Start angle in current user angular units</param>
        /// <param name="endAngle">End angle in current user angular units</param>
        public void Set(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            // The guard only opens the object for write; the call below goes through
            // WrappedEllipse rather than the accessor, so the guard must stay open around it.
            using (new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.kForWrite))
            {
                // All six values are passed in one call, so the ellipse is never left with a new
                // axis but old angles in between.
                WrappedEllipse.Set(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Helper method to get the wrapped object
        /// </summary>
        private IDBEllipse WrappedEllipse
        {
            // The cast throws if the wrapped object is not an IDBEllipse.
            get { return (IDBEllipse)WrappedRXObject; }
        }

        #endregion
    }
}
