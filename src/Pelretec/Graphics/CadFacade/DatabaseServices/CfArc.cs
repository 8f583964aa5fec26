/*
 * Wraps a database arc entity in the facade layer. Constructors either adopt an existing arc or
 * object id, or have the application's DBObjectFactory create one. The coordinate-system overloads
 * create the arc at the origin with a Z-axis normal and then transform it into place. Every
 * property opens a CfDBObjectAccessor for a single get or set and forwards to the wrapped IDBArc.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	using System;

	using Pelretec.Graphics.Interface.ApplicationServices;
	using Pelretec.Graphics.Interface.DatabaseServices;
	using Pelretec.Graphics.GeometricProcessor;

	public class CfArc : CfCurve, IDBArc
	{	public CfArc(IDBArc wrappee)
			: base(wrappee)
		{}

		public CfArc(IObjectId wrappee)
			: base(wrappee)
		{}

		public CfArc()
			: this(Application.Instance.DBObjectFactory.CreateArc())
		{}

		public CfArc(GePoint3d center, double radius, double startAngle, double endAngle)
			: this(Application.Instance.DBObjectFactory.CreateArc(center, radius, startAngle, endAngle))
		{}

		/// <summary>
		/// Only normal.Direction is passed on, so the vector's length plays no part; the work is
		/// done by the coordinate-system overload below.
		/// </summary>
		public CfArc(GePoint3d center, GeVector3d normal, double radius, double startAngle, double endAngle)
			: this(new GeGeneralCoordinateSystem3d(center, normal.Direction), radius, startAngle, endAngle) 
		{}

		public CfArc(GeAxis3d axis, double radius, double startAngle, double endAngle)
			: this(new GeGeneralCoordinateSystem3d(axis), radius, startAngle, endAngle)
		{}
		
		/// <summary>
		/// The arc is created in its local frame (origin, Z-axis normal, angles as given) and then
		/// moved by the transformation GeTransformation3d builds from pos and WCS, so its placement
		/// comes from pos. Transform can run only after base has stored the created arc.
		/// </summary>
		public CfArc(GeGeneralCoordinateSystem3d pos, double rad, double startAng, double endAng) 
			: base(Application.Instance.DBObjectFactory.CreateArc(GePoint3d.Origin, GeVector3d.ZAxis, rad, startAng, endAng))
		{	Transform(GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS));
		} // method

		#region ICloneable Members

		/// <summary>
		/// Wraps whatever CloneWrappedDBObject returns, cast to IDBArc, in a new CfArc; a result
		/// that is not an IDBArc reaches the constructor as null.
		/// </summary>
		public override object Clone()			
		{	return new CfArc(CloneWrappedDBObject() as IDBArc);
		} // method

		#endregion
		#region Properties

		/// <summary>
		/// Each get and set opens its own accessor, read mode for get and write mode for set, and
		/// the using block disposes it once the value is read or written; all properties pass the
		/// same two true flags.
		/// </summary>
		public GePoint3d Center			
		{	get { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Center; }
			set { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Center = value; }
		} // property

		public GeDirection3d Normal			
		{	get { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Normal; }
			set { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Normal = value; }
		}

		public double Radius					
		{	get { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Radius; }
			set { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Radius = value; }
		}

		public double StartAngle
		{	get { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.StartAngle; }
			set { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.StartAngle = value; }
		} // property

		public double EndAngle
		{	get { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.EndAngle; }
			set { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.EndAngle = value; }
		} // property

		public double Thickness		
		{	get { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Thickness; }
			set { using (var acc = new CfDBObjectAccessor<CfArc, IDBArc>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Thickness = value; }
		} // property

		/// <summary>
		/// Reads through WrappedEntity but writes through WrappedDBObject. The getter yields null
		/// when the wrapped entity is not an IDBArc.
		/// </summary>
		protected IDBArc WrappedDBArc
		{	get { return WrappedEntity as IDBArc;       }
			set { WrappedDBObject = value;	}
		} // property

		#endregion
	} // class
}
