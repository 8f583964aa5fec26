/*
 * Wraps a native circle entity, made through the application's object factory or given as an
 * existing object or id, and passes its geometry through to it. Each property read or write opens
 * an accessor on the wrapped object in read or write mode just for that call. Position is derived
 * from Center and Normal, and setting it moves the whole entity with one transform instead of
 * assigning those fields.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	using System;

	using Pelretec.Graphics.Interface.ApplicationServices;
	using Pelretec.Graphics.Interface.DatabaseServices;
	using Pelretec.Graphics.GeometricProcessor;

	public class CfCircle : CfCurve, IDBCircle
	{	public CfCircle(IDBCircle wrappee)
			: base(wrappee)
		{}

		public CfCircle(IObjectId wrappee)
			: base(wrappee)
		{}

		public CfCircle()
			: this(Application.Instance.DBObjectFactory.CreateCircle())
		{}

		/// <summary>
		/// The axis direction is passed as the circle's normal, and its location as the center.
		/// </summary>
		public CfCircle(GeAxis3d pos, double radius) 
			: this(pos.Location, (GeVector3d)pos.Direction, radius)
		{ }
		
		public CfCircle(GePoint3d center, GeVector3d normal, double radius)
			: this(Application.Instance.DBObjectFactory.CreateCircle(center, normal, radius))
		{}

		#region ICloneable Members

		/// <summary>
		/// The result of CloneWrappedDBObject is cast to IDBCircle, so if it is not a circle the
		/// new wrapper is built around null.
		/// </summary>
		public override object Clone()			
		{	return new CfCircle(CloneWrappedDBObject() as IDBCircle);
		} // method

		#endregion
		#region IDBCircle Members
		
		public GeAxis3d Position					
		{	get 
			{ GeAxis3d pos;
				// One read accessor covers both Center and Normal, so the axis is built from
				// values read under the same access.
				using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Read,  true, true))
					pos = new GeAxis3d(acc.WrappedDBObject.Center, acc.WrappedDBObject.Normal.Direction);
				return pos;
			} // get
			set
			{	GeTransformation3d model = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, new GeGeneralCoordinateSystem3d(Position));
				model.PreMultiply(GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(value), GeGeneralCoordinateSystem3d.WCS));
				// Transform is applied to the whole entity, not a plain Center/Normal assignment,
				// so any other geometry tied to the old frame moves along with it.
				Transform(model);
			} // set
		} // property
		
		public GePoint3d Center					
		{	get { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Center;   }
			set { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Center = value; }
		} // property

		public GeVector3d Normal					
		{	get { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Normal;   }
			set { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Normal = value; }
		} // property

		/// <summary>
		/// The value goes to the native circle unchanged; this class does not check it for zero or
		/// negative radii.
		/// </summary>
		public double Radius						
		{	get { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Radius; }
			set { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Radius = value; }
		} // property

		public double Thickness					
		{	get { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Read,  true, true)) return acc.WrappedDBObject.Thickness; }
			set { using (var acc = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.Write, true, true)) acc.WrappedDBObject.Thickness = value; }
		} // property

		#endregion
	} // class
}
