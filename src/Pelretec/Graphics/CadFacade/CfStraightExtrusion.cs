/*
 * Wraps a straight-extrusion database object: height and taper angle pass straight through to it,
 * while the section profile is cached as a CfLightweightPolyline2d wrapper. The getter fills the
 * cache from the stored profile on first need, and the setter updates the cache and the stored
 * object together. The explicit IDBStraightExtrusion member sends interface callers through these
 * same paths.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade
{
    namespace DatabaseServices
    {
        public class CfStraightExtrusion : CfPrimitiveSolid, IDBStraightExtrusion
        {
            /// <summary>
            /// The setter fills this field; wrappers built by Clone or from an existing object
            /// start with null here, and the getter then fills it from the stored profile.
            /// </summary>
            public CfLightweightPolyline2d m_SectionProfile = null;

            public CfStraightExtrusion(IDBStraightExtrusion wrappee) : base(wrappee) {}
			public CfStraightExtrusion() : this(Application.Instance.DBObjectFactory.CreateStraightExtrusion()) {}

            public override object Clone () 
            {
                // The direct cast throws InvalidCastException if the copy is not an
                // IDBStraightExtrusion; the new wrapper starts with an empty cache.
                return new CfStraightExtrusion((IDBStraightExtrusion) CloneWrappedDBObject());
            }

            public double Height
            {
				get
				{
					using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Height;
				}

				set
				{
					using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.Write))
						accessor.WrappedDBObject.Height = value;
				}
            }

            /// <summary>
            /// Passed through unchecked; this class applies no range check or unit conversion to
            /// the angle.
            /// </summary>
            public double TaperAngle
            {
				get
				{
					using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.Read))
						return accessor.WrappedDBObject.TaperAngle;
				}

				set
				{
					using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.Write))
						accessor.WrappedDBObject.TaperAngle = value;
				}
            }

            public CfLightweightPolyline2d SectionProfile
            {
                get
                {
                    // A null stored profile leaves the cache null, so later reads query the
                    // wrapped object again. A profile that is already a CfLightweightPolyline2d is
                    // kept as is, and any other profile is wrapped once.
                    if (m_SectionProfile == null)
                    {
						using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.Read))
						{
							IDBLightweightPolyline2d profile = accessor.WrappedDBObject.SectionProfile;
							if (profile != null)
								m_SectionProfile = profile as CfLightweightPolyline2d ?? new CfLightweightPolyline2d(profile);
						}
                    }
                    return m_SectionProfile;
                }
                set
                {
                    // The cache is set before the write, so a null value clears the cache and then
                    // throws NullReferenceException at WrappedPolyline.
                    m_SectionProfile = value;

					using (CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion> accessor = new CfDBObjectAccessor<CfStraightExtrusion, IDBStraightExtrusion>(this, AccessMode.Write))
						accessor.WrappedDBObject.SectionProfile = m_SectionProfile.WrappedPolyline;
                }
            }

            IDBLightweightPolyline2d IDBStraightExtrusion.SectionProfile
			{
				get { return SectionProfile; }
				// Only a CfLightweightPolyline2d passes this cast; any other
				// IDBLightweightPolyline2d throws InvalidCastException.
				set { SectionProfile = (CfLightweightPolyline2d) value; }
			}
        }
    }
}
