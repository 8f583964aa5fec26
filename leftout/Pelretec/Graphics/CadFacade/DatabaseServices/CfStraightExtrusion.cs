/*
 * Wraps an engine straight extrusion, forwarding Height and TaperAngle to it inside a read or
 * write accessor opened for each access. The section profile goes through m_SectionProfile. The
 * getter fills it from the engine profile only while it is null, reusing a facade polyline or
 * wrapping the engine one. The setter stores the new facade before writing its WrappedPolyline
 * into the engine object. The explicit IDBStraightExtrusion profile property routes through the
 * same public property, so both views share the cache.
 */
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsSystem;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfStraightExtrusion : CfPrimitiveSolid, IDBStraightExtrusion
    {
        /// <summary>
        /// This field holds the facade for the last profile assigned. A clone, or an instance built
        /// around an existing engine object, starts with it null, and the getter then fills it
        /// from the stored profile.
        /// </summary>
        public CfLightweightPolyline2d m_SectionProfile;

        public CfStraightExtrusion(IDBStraightExtrusion wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Builds a new engine extrusion from the application's object factory.
        /// </summary>
        public CfStraightExtrusion()
            : this(Application.Instance.DBObjectFactory.CreateStraightExtrusion())
        {
        }

        /// <summary>
        /// The copy starts with a null profile cache and reads the cloned engine profile on first
        /// access.
        /// </summary>
        public override object Clone()
        {
            return new CfStraightExtrusion((IDBStraightExtrusion)CloneWrappedDBObject());
        }

        /// <summary>
        /// Height and TaperAngle are forwarded as given, with no range check in this class.
        /// </summary>
        public double Height
        {
            get
            {
                using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.Height;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.Height = value;
                }
            }
        }

        public double TaperAngle
        {
            get
            {
                using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.TaperAngle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.TaperAngle = value;
                }
            }
        }

        public CfLightweightPolyline2d SectionProfile
        {
            get
            {
                if (m_SectionProfile == null)
                {
                    using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.kForRead))
                    {
                        IDBLightweightPolyline2d profile = accessor.WrappedDBObject.SectionProfile;
                        if (profile != null)
                        {
                            // If the engine already returns a facade polyline it is kept as is;
                            // otherwise a new CfLightweightPolyline2d wraps it. When the engine
                            // has no profile nothing is cached and null is returned, so later
                            // reads ask the engine again.
                            m_SectionProfile = profile as CfLightweightPolyline2d ?? new CfLightweightPolyline2d(profile);
                        }
                    }
                }
                return m_SectionProfile;
            }
            set
            {
                // Caching first means a failed write still leaves the new value in the cache; a
                // null value empties the cache and then throws NullReferenceException when
                // WrappedPolyline is read.
                m_SectionProfile = value;
                using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.SectionProfile = m_SectionProfile.WrappedPolyline;
                }
            }
        }

        IDBLightweightPolyline2d IDBStraightExtrusion.SectionProfile
        {
            get
            {
                return SectionProfile;
            }
            set
            {
                // Hard cast: any IDBLightweightPolyline2d that is not the facade type throws
                // InvalidCastException here, before the cache or the engine changes.
                SectionProfile = (CfLightweightPolyline2d)value;
            }
        }
    }
}
