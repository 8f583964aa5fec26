/*
 * Exposes a database ellipse through the facade. Every property and method opens a
 * CfDBObjectAccessor on this object, in AccessMode.Read to query or AccessMode.Write to change,
 * forwards one call to the wrapped IDBEllipse, and disposes the accessor when its using block
 * ends, so no access carries over between calls. The parameterless and six-argument constructors
 * ask Application.Instance.DBObjectFactory for a new ellipse and then chain to the wrapping
 * constructor. The IObjectId constructor hands an id to the base class instead. In this class,
 * MajorAxis and Normal are read-only and change only through Set.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.Runtime;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfEllipse : CfCurve, IDBEllipse
        {
                /// <summary>
                /// Wraps an existing ellipse; both factory-based constructors end here, so whatever
                /// the factory returns becomes the wrapped object.
                /// </summary>
                public CfEllipse(IDBEllipse wrappee)
                        : base(wrappee)
                {
                }

                /// <summary>
                /// Wraps by object id rather than by object; what is done with the id is left to
                /// the base constructor.
                /// </summary>
                public CfEllipse(IObjectId wrappee)
                        : base(wrappee)
                {
                }

                /// <summary>
                /// Application.Instance and its DBObjectFactory must already be available when this
                /// runs, because the new ellipse is requested from them before any wrapping
                /// happens.
                /// </summary>
                public CfEllipse()
                        : this(Application.Instance.DBObjectFactory.CreateEllipse())
                {
                }

                /// <summary>
                /// All six values go to the factory unchanged; angle units and any check on
                /// radiusRatio or on the normal being unit length belong to the factory, not to
                /// this constructor.
                /// </summary>
                public CfEllipse(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis,
                        double radiusRatio, double startAngle, double endAngle)
                        : this(Application.Instance.DBObjectFactory.CreateEllipse(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle))
                {
                }

                public GePoint3d Center
                {
                        get
                        {
                                // The accessor lives only for this one read; the return expression
                                // is evaluated before the using block disposes the accessor, so
                                // the value is fetched while it is still open.
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.Center;
                                }
                        }
                        set
                        {
                                // Every setter in this class uses Write mode and assigns inside
                                // the using block, so the change completes while the accessor is
                                // still open.
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Write, true, true))
                                {
                                        objAccessor.WrappedDBObject.Center = value;
                                }
                        }
                }

                public double StartAngle
                {
                        get
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.StartAngle;
                                }
                        }
                        set
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Write, true, true))
                                {
                                        objAccessor.WrappedDBObject.StartAngle = value;
                                }
                        }
                }

                public double EndAngle
                {
                        get
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.EndAngle;
                                }
                        }
                        set
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Write, true, true))
                                {
                                        objAccessor.WrappedDBObject.EndAngle = value;
                                }
                        }
                }

                public bool IsNull
                {
                        get
                        {
                                // Returns the wrapped ellipse's own IsNull, not a test of whether
                                // this facade or its wrapped reference is null.
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.IsNull;
                                }
                        }
                }

                /// <summary>
                /// Has no setter here; to change the axis, call Set with all six defining values.
                /// </summary>
                public GeVector3d MajorAxis
                {
                        get
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.MajorAxis;
                                }
                        }
                }

                public GeVector3d MinorAxis
                {
                        get
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.MinorAxis;
                                }
                        }
                }

                public GeVector3d Normal
                {
                        get
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.Normal;
                                }
                        }
                }

                public double RadiusRatio
                {
                        get
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                                {
                                        return objAccessor.WrappedDBObject.RadiusRatio;
                                }
                        }
                        // The value goes to the wrapped ellipse as given; no range check is made
                        // in the facade.
                        set
                        {
                                using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Write, true, true))
                                {
                                        objAccessor.WrappedDBObject.RadiusRatio = value;
                                }
                        }
                }

                /// <summary>
                /// Opens the accessor only in read mode; converting between parameter and angle is
                /// done entirely by the wrapped ellipse, and GetParameterAtAngle below works the
                /// same way in reverse.
                /// </summary>
                public double GetAngleAtParameter(double value)
                {
                        using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                        {
                                return objAccessor.WrappedDBObject.GetAngleAtParameter(value);
                        }
                }

                public double GetParameterAtAngle(double angle)
                {
                        using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Read, true, true))
                        {
                                return objAccessor.WrappedDBObject.GetParameterAtAngle(angle);
                        }
                }

                /// <summary>
                /// Replaces every defining value in one call under a single write accessor, instead
                /// of through separate setters that each open their own accessor.
                /// </summary>
                public void Set(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
                {
                        using (CfDBObjectAccessor<CfEllipse, IDBEllipse> objAccessor = new CfDBObjectAccessor<CfEllipse, IDBEllipse>(this, AccessMode.Write, true, true))
                        {
                                // The call goes through WrappedEllipse rather than
                                // objAccessor.WrappedDBObject, but it still runs while the write
                                // accessor is open.
                                WrappedEllipse.Set(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle);
                        }
                }

                private IDBEllipse WrappedEllipse
                {
                        get
                        {
                                // Uses an explicit cast of WrappedRXObject, so a wrapped object
                                // that is not an IDBEllipse throws InvalidCastException here
                                // instead of yielding null.
                                return (IDBEllipse)WrappedRXObject;
                        }
                }
        }
}
