/*
 * Exposes a lightweight 2D polyline through the facade. Each member opens a CfDBObjectAccessor on
 * this object, in Read mode to query or Write mode to change, forwards one call to the wrapped
 * IDBLightweightPolyline2d, and disposes the accessor at the end of the using block. Each vertex's
 * point, bulge, start width and end width are read and written by index. The three AddVertexAt
 * overloads all funnel into the five-argument one, so inserting a vertex takes a single write
 * access. ConvertFrom fills this polyline from another entity while both objects are held at once.
 * Clone copies the wrapped object and wraps the copy in a new facade.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.Runtime;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfLightweightPolyline2d : CfCurve, IDBLightweightPolyline2d
	{
		/// <summary>
		/// Wraps an existing polyline; both factory-based constructors chain here with the object
		/// the factory returns.
		/// </summary>
		public CfLightweightPolyline2d(IDBLightweightPolyline2d polyine)
			: base(polyine)
		{
		}

		/// <summary>
		/// Wraps by object id; what is done with the id is left to the base constructor.
		/// </summary>
		public CfLightweightPolyline2d(IObjectId wrappee)
			: base(wrappee)
		{
		}

		public CfLightweightPolyline2d()
			: this(Application.Instance.DBObjectFactory.CreateLightweightPolyline())
		{
		}

		/// <summary>
		/// vertexCount is passed to the factory unchanged; what the count means for the new
		/// polyline is decided there.
		/// </summary>
		public CfLightweightPolyline2d(int vertexCount)
			: this(Application.Instance.DBObjectFactory.CreateLightweightPolyline(vertexCount))
		{
		}

		public void ConvertFrom(CfEntity entity, bool transferId)
		{
			// This polyline is held in write mode and the source entity in read mode at the same
			// time; because the read accessor is nested, the write accessor is opened first and
			// released last.
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				using (CfDBObjectAccessor<CfEntity, IEntity> entityObjAccessor = new CfDBObjectAccessor<CfEntity, IEntity>(entity, AccessMode.Read, true, true))
				{
					// transferId is passed through unchanged; whatever it does to object identity
					// happens inside the wrapped polyline.
					objAccessor.WrappedDBObject.ConvertFrom(entityObjAccessor.WrappedDBObject, transferId);
				}
			}
		}

		public override object Clone()
		{
			// If the cloned object is not an IDBLightweightPolyline2d, "as" yields null, and that
			// null is handed to the wrapping constructor.
			return new CfLightweightPolyline2d(CloneWrappedDBObject() as IDBLightweightPolyline2d);

		}

		#region IDBLightweightPolyline2d interface implementation

		/// <summary>
		/// "new" hides the inherited Closed so that the setter can go through this type's write
		/// accessor, while the getter still reads base.Closed; reads and writes therefore take
		/// different paths.
		/// </summary>
		public new bool Closed
		{
			get
			{
				return base.Closed;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
				{

					objAccessor.WrappedDBObject.Closed = value;
				}
			}
		}

		public double ConstantWidth
		{
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.ConstantWidth;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
				{
					objAccessor.WrappedDBObject.ConstantWidth = value;
				}
			}
		}

		public double Elevation
		{
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.Elevation;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
				{
					objAccessor.WrappedDBObject.Elevation = value;
				}
			}
		}

		public bool HasBulges
		{
			// HasBulges, HasWidth and IsOnlyLines have no setter; each read asks the wrapped
			// polyline afresh, and the facade keeps no copy.
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.HasBulges;
				}
			}
		}

		public bool HasWidth
		{
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.HasWidth;
				}
			}
		}

		public bool IsOnlyLines
		{
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.IsOnlyLines;
				}
			}
		}

		public GeVector3d Normal
		{
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.Normal;
				}
			}

			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
				{
					objAccessor.WrappedDBObject.Normal = value;
				}
			}
		}

		public int NumberOfVertices
		{
			get
			{
				// Fetched on every call, so a loop bound taken once goes stale if vertices are
				// added or removed inside that loop.
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.NumberOfVertices;
				}
			}
		}

		public bool Plinegen
		{
            get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.Plinegen;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
				{
					objAccessor.WrappedDBObject.Plinegen = value;
				}
			}
		}

		public double Thickness
		{
			get
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
				{
					return objAccessor.WrappedDBObject.Thickness;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
				{
					objAccessor.WrappedDBObject.Thickness = value;
				}
			}
		}

		public void AddVertexAt(int index, GePoint3d pt)
		{
			// Forwards bulge 0 and -1 for both widths to the five-argument overload; how -1 is
			// treated is up to the wrapped polyline.
			AddVertexAt(index, pt, 0, -1, -1);
		}

		public void AddVertexAt(int index, GePoint3d pt, double bulge)
		{
			// Same as the two-argument overload, but with the given bulge; both widths still go
			// through as -1.
			AddVertexAt(index, pt, bulge, -1, -1);
		}
	
		public void AddVertexAt(int index, GePoint3d pt, double bulge, double startWidth, double endWidth)
		{
			// The only AddVertexAt overload that reaches the wrapped polyline; any check on index
			// is made there.
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				objAccessor.WrappedDBObject.AddVertexAt(index, pt, bulge, startWidth, endWidth);
			}
		}

		public void RemoveVertexAt(int index)
		{
			// The index is forwarded as given under one write access; any renumbering of later
			// vertices is the wrapped polyline's concern.
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				objAccessor.WrappedDBObject.RemoveVertexAt(index);
			}
		}

		public void Reset(bool reuse, int vertices)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				// Both arguments go through unchanged in a single write access, and their effect
				// is defined by the wrapped polyline.
				objAccessor.WrappedDBObject.Reset(reuse, vertices);
			}
		}

		public GePoint3d GetPoint3dAt(int value)
		{
			// Returns a 3D point from the 2D polyline; the int argument is forwarded unchanged, as
			// in the other per-vertex getters.
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
			{
				return objAccessor.WrappedDBObject.GetPoint3dAt(value);
			}
		}

		public double GetBulgeAt(int index)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
			{
				return objAccessor.WrappedDBObject.GetBulgeAt(index);
			}
		}

		public double GetStartWidthAt(int index)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
			{
				return objAccessor.WrappedDBObject.GetStartWidthAt(index);
			}
		}

		public double GetEndWidthAt(int index)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Read, true, true))
			{
				return objAccessor.WrappedDBObject.GetEndWidthAt(index);
			}
		}

		public void SetPointAt(int index, GePoint3d pt)
		{
			// Each per-vertex setter opens its own write accessor, so setting the point, bulge and
			// both widths of one vertex takes four separate accesses, whereas AddVertexAt supplies
			// all four in one.
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				objAccessor.WrappedDBObject.SetPointAt(index, pt);
			}
		}

		public void SetBulgeAt(int index, double bulge)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				objAccessor.WrappedDBObject.SetBulgeAt(index, bulge);
			}
		}

		public void SetStartWidthAt(int index, double startWidth)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				objAccessor.WrappedDBObject.SetStartWidthAt(index, startWidth);
			}
		}

		public void SetEndWidthAt(int index, double endWidth)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d> objAccessor = new CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, AccessMode.Write, true, true))
			{
				objAccessor.WrappedDBObject.SetEndWidthAt(index, endWidth);
			}
		}

		public void ConvertFrom(IEntity entity, bool transferId)
		{
			// An entity that is not a CfEntity becomes null through "as" before it reaches the
			// other overload, which then builds its read accessor on that null.
			ConvertFrom(entity as CfEntity, transferId);
		}

        #endregion //IDBLightweightPolyline2d interface implementation

        #region private interface

        internal IDBLightweightPolyline2d WrappedPolyline
		{
			get
			{
				// Uses "as" on WrappedDBObject, so it yields null rather than throwing when the
				// wrapped object is not an IDBLightweightPolyline2d.
				return WrappedDBObject as IDBLightweightPolyline2d;
			}
		}
 
        #endregion

    }
}
