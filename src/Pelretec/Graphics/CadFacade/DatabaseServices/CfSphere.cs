/*
 * Sphere facade whose Center and Radius are read and written through CfDBObjectAccessor. Each get
 * or set is a separate access that commits at once. Position is derived from Center alone, so it
 * carries no orientation of its own.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfSphere : CfPrimitiveSolid, IDBSphere
	{
		public CfSphere(IDBSphere wrappee) : base(wrappee) {}

		public CfSphere() : this(Application.Instance.DBObjectFactory.CreateSphere()) {}

		/// <summary>
		/// A default sphere is created first. Center and then Radius are each assigned through a
		/// separate write access; no transaction is started when the new object is already
		/// write-enabled.
		/// </summary>
		public CfSphere(GePoint3d pos, double radius) : this() {
			Center = pos;
			Radius = radius;
		}

		#region ICloneable Members

        public override object Clone()
		{
			// The "as" cast gives null when the copy is not an IDBSphere, and that null is then
			// passed to the wrapping constructor.
			return new CfSphere(CloneWrappedDBObject() as IDBSphere);
		}

        #endregion

		public override Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d Position
		{
			// A new coordinate system is built at Center on each call, so changing the returned
			// object does not move the sphere.
			get	{ return new Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d(Center);	}
			// Only the location of the given system is used; any orientation it holds is
			// discarded.
			set	{ Center = value.Location;	}
		}

		public GePoint3d Center
		{
			get
			{
				using (CfDBObjectAccessor<CfSphere, IDBSphere> accessor = new CfDBObjectAccessor<CfSphere, IDBSphere>(this))
					return accessor.WrappedDBObject.Center;
			}
			set
			{
				using (CfDBObjectAccessor<CfSphere, IDBSphere> accessor = new CfDBObjectAccessor<CfSphere, IDBSphere>(this, AccessMode.Write))
					accessor.WrappedDBObject.Center = value;
			}
        }

        public double Radius
		{
			get
			{
				using (CfDBObjectAccessor<CfSphere, IDBSphere> accessor = new CfDBObjectAccessor<CfSphere, IDBSphere>(this))
					return accessor.WrappedDBObject.Radius;
			}
			set
			{
				using (CfDBObjectAccessor<CfSphere, IDBSphere> accessor = new CfDBObjectAccessor<CfSphere, IDBSphere>(this, AccessMode.Write))
					accessor.WrappedDBObject.Radius = value;
			}
        }
    }
}
