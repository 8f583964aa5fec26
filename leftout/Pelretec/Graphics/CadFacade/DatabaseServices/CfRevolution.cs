/*
 * Wraps an engine solid of revolution, forwarding Axis and Angle to it through a separate read or
 * write accessor for each access. The section profile is handled on its own path: m_SectionProfile
 * keeps the facade polyline. The getter builds it from the engine profile only while it is null,
 * and the setter updates it before writing the polyline's wrapped engine object into the solid.
 * Both the public CfLightweightPolyline2d property and the explicit IDBRevolution one go through
 * this cache.
 */
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsSystem;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfRevolution : CfPrimitiveSolid, IDBRevolution
    {
        /// <summary>
        /// This field holds the last profile facade assigned. It is null after cloning or after
        /// wrapping an existing engine object, and the getter then fills it from the stored profile.
        /// </summary>
        public CfLightweightPolyline2d m_SectionProfile;

        public CfRevolution(IDBRevolution wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Asks the application's object factory for a new engine revolution and wraps it.
        /// </summary>
        public CfRevolution()
            : this(Application.Instance.DBObjectFactory.CreateRevolution())
        {
        }

        /// <summary>
        /// Clones the engine object and wraps the copy; the new instance's profile cache starts
        /// null, so it rebuilds it from the cloned engine profile on first read.
        /// </summary>
        public override object Clone()
        {
            return new CfRevolution((IDBRevolution)CloneWrappedDBObject());
        }

        public GeAxis3d Axis
        {
            get
            {
                using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.Axis;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.Axis = value;
                }
            }
        }

        public double Angle
        {
            get
            {
                using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.Angle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.Angle = value;
                }
            }
        }

        public CfLightweightPolyline2d SectionProfile
        {
            get
            {
                if (m_SectionProfile == null)
                {
                    using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.kForRead))
                    {
                        IDBLightweightPolyline2d profile = accessor.WrappedDBObject.SectionProfile;
                        if (profile != null)
                        {
                            // Reuses the engine profile when it already is a facade polyline,
                            // otherwise wraps it in a new one. A null engine profile leaves the
                            // cache null, so the getter returns null and asks the engine again on
                            // the next read.
                            m_SectionProfile = profile as CfLightweightPolyline2d ?? new CfLightweightPolyline2d(profile);
                        }
                    }
                }
                return m_SectionProfile;
            }
            set
            {
                // The cache is set before the write, so if the write throws the cache already
                // holds the new value; a null value clears the cache and then throws
                // NullReferenceException when WrappedPolyline is read.
                m_SectionProfile = value;
                using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.SectionProfile = m_SectionProfile.WrappedPolyline;
                }
            }
        }

        IDBLightweightPolyline2d IDBRevolution.SectionProfile
        {
            get
            {
                return SectionProfile;
            }
            set
            {
                // Hard cast: a profile that is not a CfLightweightPolyline2d throws
                // InvalidCastException before anything changes, while null passes the cast and
                // fails in the setter.
                SectionProfile = (CfLightweightPolyline2d)value;
            }
        }
    }
}
