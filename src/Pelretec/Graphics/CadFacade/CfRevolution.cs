/*
 * Wraps a revolved-solid database object, passing its axis and angle straight through and caching
 * its section profile as a CfLightweightPolyline2d wrapper. The profile getter fills the cache on
 * first need, and the setter writes the cache and the stored object together. The explicit
 * IDBRevolution member routes interface callers through the same two paths.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade
{
    namespace DatabaseServices
    {
        public class CfRevolution : CfPrimitiveSolid, IDBRevolution
        {
            /// <summary>
            /// The SectionProfile setter fills this field; cloned or wrapped instances start with
            /// null here, and the getter then fills it from the stored profile.
            /// </summary>
            public CfLightweightPolyline2d m_SectionProfile = null;

            public CfRevolution(IDBRevolution wrappee) : base(wrappee) {}
            public CfRevolution() : this(Application.Instance.DBObjectFactory.CreateRevolution()) {}

            /// <summary>
            /// The direct cast throws InvalidCastException if the copy is not an IDBRevolution; the
            /// new wrapper's cache starts empty.
            /// </summary>
            public override object Clone () 
            {
                return new CfRevolution((IDBRevolution) CloneWrappedDBObject());
            }

            public GeAxis3d Axis
            {
				get
				{
					using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Axis;
				}

				set
				{
					using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.Write))
						accessor.WrappedDBObject.Axis = value;
				}
            }

            public double Angle
            {
				get
				{
					using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Angle;
				}

				set
				{
					using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.Write))
						accessor.WrappedDBObject.Angle = value;
				}
            }

            public CfLightweightPolyline2d SectionProfile
            {
                get
                {
                    // If the stored profile is null the cache stays null, so every later read asks
                    // the wrapped object again until a profile exists.
                    if (m_SectionProfile == null)
                    {
						using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.Read))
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
                    // The cache is assigned before the write, so a null value clears the cache and
                    // then raises NullReferenceException at WrappedPolyline.
                    m_SectionProfile = value;

					using (CfDBObjectAccessor<CfRevolution, IDBRevolution> accessor = new CfDBObjectAccessor<CfRevolution, IDBRevolution>(this, AccessMode.Write))
						accessor.WrappedDBObject.SectionProfile = m_SectionProfile.WrappedPolyline;			
                }
            }

			IDBLightweightPolyline2d IDBRevolution.SectionProfile
			{
				get { return SectionProfile; }
				// The cast throws InvalidCastException for a profile that is not a
				// CfLightweightPolyline2d, so interface callers must wrap a raw polyline first.
				set { SectionProfile = (CfLightweightPolyline2d) value; }
			}
        }
    }
}
