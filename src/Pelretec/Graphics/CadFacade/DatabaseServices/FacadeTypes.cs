/*
 * Wraps database point and face objects in facade classes that implement the same interfaces as
 * the objects they hold. Each facade is built in one of three ways: around an existing object,
 * around an object id, or around a new object made by the factory of the current
 * Application.Instance. Every property get and method call opens the wrapped object through a
 * short-lived CfDBObjectAccessor, forwards that one call and disposes the accessor when the using
 * block ends. Queries use Read mode and changes use Write mode. These classes declare no fields,
 * so each access opens the object anew.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Point facade. EcsRotation, Normal, Position and Thickness are forwarded one at a time, so
	/// setting all four opens the wrapped point four times in Write mode.
	/// </summary>
	public class CfDBPoint : CfEntity, IDBPoint
	{
		public CfDBPoint(Pelretec.Graphics.Interface.DatabaseServices.IDBPoint wrappee) : base(wrappee)
		{
		}

		/// <summary>
		/// The id goes unchanged to the CfEntity constructor, which decides how it is turned into
		/// an object.
		/// </summary>
		public CfDBPoint(Pelretec.Graphics.Interface.DatabaseServices.IObjectId wrappee) : base(wrappee)
		{
		}

		/// <summary>
		/// Creates a new point through the factory. Application.Instance returns null when no
		/// loaded class carries ApplicationAttribute, and in that case this constructor throws a
		/// NullReferenceException.
		/// </summary>
		public CfDBPoint() : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateDBPoint())
		{
		}

		/// <summary>
		/// Same as the parameterless constructor, except that the factory receives position for the
		/// new point.
		/// </summary>
		public CfDBPoint(Pelretec.Graphics.GeometricProcessor.GePoint3d position) : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateDBPoint(position))
		{
		}

		public override object Clone()
		{
			// The result of CloneWrappedDBObject is cast to IDBPoint, so a returned object of
			// another kind throws InvalidCastException here.
			return new CfDBPoint((Pelretec.Graphics.Interface.DatabaseServices.IDBPoint) this.CloneWrappedDBObject());
		}

		public double EcsRotation
		{
			get
			{
				// The value is taken inside the using block, so the accessor is disposed only
				// after the read, and it is disposed even when the read throws.
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Read)) 
				{
					return dbObjectAccessor.WrappedDBObject.EcsRotation;
				}
			}
			set
			{
				// Write mode is requested on every set, even when value equals the current
				// rotation.
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Write)) 
				{
					dbObjectAccessor.WrappedDBObject.EcsRotation = value;
				}
			}
		}

		public Pelretec.Graphics.GeometricProcessor.GeVector3d Normal
		{
			get
			{
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Read)) 
				{
					return dbObjectAccessor.WrappedDBObject.Normal;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Write)) 
				{
					dbObjectAccessor.WrappedDBObject.Normal = value;
				}
			}
		}

		public Pelretec.Graphics.GeometricProcessor.GePoint3d Position
		{
			get
			{
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Read)) 
				{
					return dbObjectAccessor.WrappedDBObject.Position;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Write)) 
				{
					dbObjectAccessor.WrappedDBObject.Position = value;
				}
			}
		}

		public double Thickness
		{
			get
			{
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Read)) 
				{
					return dbObjectAccessor.WrappedDBObject.Thickness;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint> dbObjectAccessor = 
						   new CfDBObjectAccessor<CfDBPoint, Pelretec.Graphics.Interface.DatabaseServices.IDBPoint>(this, AccessMode.Write)) 
				{
					dbObjectAccessor.WrappedDBObject.Thickness = value;
				}
			}
		}

	}

	/// <summary>
	/// Face facade. Vertex and edge calls take a short index that is passed to the wrapped face
	/// unchanged.
	/// </summary>
	public class CfFace : CfEntity, IFace
	{
		public CfFace(Pelretec.Graphics.Interface.DatabaseServices.IFace wrappee) : base(wrappee)
		{
		}

		public CfFace(Pelretec.Graphics.Interface.DatabaseServices.IObjectId wrappee) : base(wrappee)
		{
		}

		public CfFace() : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateFace())
		{
		}

		/// <summary>
		/// Three-point form. The four flags reach the factory unchanged, just as in the four-point
		/// form below.
		/// </summary>
		public CfFace(Pelretec.Graphics.GeometricProcessor.GePoint3d pointer1, Pelretec.Graphics.GeometricProcessor.GePoint3d pointer2, Pelretec.Graphics.GeometricProcessor.GePoint3d pointer3, bool value1, bool value2, bool value3, bool value4) : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateFace(pointer1, pointer2, pointer3, value1, value2, value3, value4))
		{
		}

		public CfFace(Pelretec.Graphics.GeometricProcessor.GePoint3d pointer1, Pelretec.Graphics.GeometricProcessor.GePoint3d pointer2, Pelretec.Graphics.GeometricProcessor.GePoint3d pointer3, Pelretec.Graphics.GeometricProcessor.GePoint3d pointer4, bool value1, bool value2, bool value3, bool value4) : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateFace(pointer1, pointer2, pointer3, pointer4, value1, value2, value3, value4))
		{
		}

		public override object Clone()
		{
			return new CfFace((Pelretec.Graphics.Interface.DatabaseServices.IFace) this.CloneWrappedDBObject());
		}

		/// <summary>
		/// The index is forwarded with no range check in this class.
		/// </summary>
		public Pelretec.Graphics.GeometricProcessor.GePoint3d GetVertexAt(short value)
		{
			using (CfDBObjectAccessor<CfFace, IFace> dbObjectAccessor = 
					   new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.Read)) 
			{
				return dbObjectAccessor.WrappedDBObject.GetVertexAt(value);
			}
		}

		/// <summary>
		/// Reads in Read mode, so it sees whatever MakeEdgeVisibleAt or MakeEdgeInvisibleAt last
		/// wrote for that index.
		/// </summary>
		public bool IsEdgeVisibleAt(short vertexIndex)
		{
			using (CfDBObjectAccessor<CfFace, IFace> dbObjectAccessor = 
					   new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.Read)) 
			{
				return dbObjectAccessor.WrappedDBObject.IsEdgeVisibleAt(vertexIndex);
			}
		}
  		
		/// <summary>
		/// Changes the wrapped face, so the accessor is opened for Write. Each call opens and
		/// disposes its own accessor.
		/// </summary>
		public void MakeEdgeInvisibleAt(short vertexIndex)
		{
			using (CfDBObjectAccessor<CfFace, IFace> dbObjectAccessor = 
					   new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.Write)) 
			{
				dbObjectAccessor.WrappedDBObject.MakeEdgeInvisibleAt(vertexIndex);
			}
		}
  		
		public void MakeEdgeVisibleAt(short vertexIndex)
		{
			using (CfDBObjectAccessor<CfFace, IFace> dbObjectAccessor = 
					   new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.Write)) 
			{
				dbObjectAccessor.WrappedDBObject.MakeEdgeVisibleAt(vertexIndex);
			}
		}

		/// <summary>
		/// Each call moves one vertex and opens its own Write accessor, so moving every vertex
		/// takes one open per vertex.
		/// </summary>
		public void SetVertexAt(short vertexIndex, Pelretec.Graphics.GeometricProcessor.GePoint3d vertexPosition)
		{
			using (CfDBObjectAccessor<CfFace, IFace> dbObjectAccessor = 
					   new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.Write)) 
			{
				dbObjectAccessor.WrappedDBObject.SetVertexAt(vertexIndex, vertexPosition);
			}
		}
	}
}
