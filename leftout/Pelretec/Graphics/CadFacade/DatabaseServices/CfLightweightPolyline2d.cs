/*
 * Wraps a database lightweight polyline behind IDBLightweightPolyline2d, so callers work with a
 * facade object instead of the database object. Each member that touches the polyline opens it
 * through a CfDBObjectAccessor in a using block. Queries use READ mode and changes use WRITE mode.
 * The call then goes to the accessor's WrappedDBObject, and the accessor is disposed as soon as
 * that single call returns. The parameterless and vertex-count constructors get a new polyline
 * from the application's DBObjectFactory, while the other two wrap an existing object or object id
 * through CfCurve. The IEntity overload of ConvertFrom casts its argument and routes to the
 * CfEntity overload.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfLightweightPolyline2d : CfCurve, IDBLightweightPolyline2d
	{
		/// <summary>
		/// Wraps an existing polyline object; the argument goes straight to CfCurve.
		/// </summary>
		public CfLightweightPolyline2d(IDBLightweightPolyline2d polyine) :
			base(polyine)
		{
		}

		/// <summary>
		/// Wraps the database object behind an id and leaves resolving it to CfCurve.
		/// </summary>
		public CfLightweightPolyline2d(IObjectId wrappee) : base(wrappee)
		{
		}

		/// <summary>
		/// Asks the application-wide factory for a new polyline and wraps it, so
		/// Application.Instance and its DBObjectFactory must be available when this runs.
		/// </summary>
		public CfLightweightPolyline2d() :
			this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateLightweightPolyline())
		{
		}

		/// <summary>
		/// Same as the parameterless constructor, but vertexCount goes to the factory unchanged.
		/// </summary>
		public CfLightweightPolyline2d(int vertexCount) :
			this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateLightweightPolyline(vertexCount))
		{
		}

		#region IDBLightweightPolyline2d Members
		/// <summary>
		/// Opens this polyline for writing first, then the source entity for reading, and lets the
		/// wrapped polyline convert from the wrapped entity; transferId passes through unchanged.
		/// The inner accessor is disposed before the outer one, so the source is released before
		/// this polyline.
		/// </summary>
		public void ConvertFrom(CfEntity entity, bool transferId)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				using (CfDBObjectAccessor<CfEntity, IEntity> entityAccessor = new
				  CfDBObjectAccessor<CfEntity, IEntity>(entity, CfDBObjectAccessor<CfEntity, IEntity>.READ, true, true))
				{
					accessor.WrappedDBObject.ConvertFrom(entityAccessor.WrappedDBObject, transferId);
				}
			}
		}

		/// <summary>
		/// Wraps the copy made by CloneWrappedDBObject in a new facade; if the copy is not an
		/// IDBLightweightPolyline2d, the as cast hands null to the constructor.
		/// </summary>
		public override object Clone()
		{
			return new CfLightweightPolyline2d(CloneWrappedDBObject() as IDBLightweightPolyline2d);
		}

		/// <summary>
		/// Reading goes through CfCurve's Closed, while writing opens this object in WRITE mode and
		/// sets Closed through the IDBCurve view of the wrapped polyline.
		/// </summary>
		public bool Closed
		{
			get
			{
				return base.Closed;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
				{
					((IDBCurve)accessor.WrappedDBObject).Closed = value;
				}
			}
		}

		public double ConstantWidth
		{
			get
			{
				// The initial value only gives res a definite assignment; on every path that
				// returns, the wrapped object's value replaces it. The same holds for the defaults
				// in the other getters.
				double res = 0.0;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.ConstantWidth;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
				{
					accessor.WrappedDBObject.ConstantWidth = value;
				}
			}
		}

		public double Elevation
		{
			get
			{
				double res = 0.0;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.Elevation;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
				{
					accessor.WrappedDBObject.Elevation = value;
				}
			}
		}
		/// <summary>
		/// Read-only here: the facade offers no setter, so the value is whatever the wrapped
		/// polyline reports.
		/// </summary>
		public bool HasBulges
		{
			get
			{
				bool res = false;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.HasBulges;
				}
				return res;
			}
		}

		public bool HasWidth
		{
			get
			{
				bool res = false;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.HasWidth;
				}
				return res;
			}
		}
		public bool IsOnlyLines
		{
			get
			{
				bool res = false;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.IsOnlyLines;
				}
				return res;
			}
		}

		public GeVector3d Normal
		{
			get
			{
				GeVector3d res = GeVector3d.kZAxis;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.Normal;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
				{
					accessor.WrappedDBObject.Normal = value;
				}
			}
		}

		/// <summary>
		/// Read-only count; it changes through AddVertexAt, RemoveVertexAt, Reset and ConvertFrom
		/// rather than through a setter.
		/// </summary>
		public int NumberOfVertices
		{
			get
			{
				int res = 0;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.NumberOfVertices;
				}
				return res;
			}
		}

		public bool Plinegen
		{
			get
			{
				bool res = false;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.Plinegen;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
				{
					accessor.WrappedDBObject.Plinegen = value;
				}
			}
		}

		public double Thickness
		{
			get
			{
				double res = 0.0;
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.Thickness;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfLightweightPolyline2d,
					IDBLightweightPolyline2d> accessor = new
					CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
				{
					accessor.WrappedDBObject.Thickness = value;
				}
			}
		}

		/// <summary>
		/// Forwards to the five-argument overload with bulge 0.0 and -1.0 for both widths, so every
		/// insertion path ends in a single WRITE access.
		/// </summary>
		public void AddVertexAt(int index, GePoint3d pt)
		{
			AddVertexAt(index, pt, 0.0, -1.0, -1.0);
		}

		/// <summary>
		/// Like the two-argument form, but keeps the caller's bulge; both widths still go as -1.0.
		/// </summary>
		public void AddVertexAt(int index, GePoint3d pt, double bulge)
		{
			AddVertexAt(index, pt, bulge, -1.0, -1.0);
		}

		/// <summary>
		/// The index and all values pass unchanged to the wrapped polyline, and this facade checks
		/// none of them.
		/// </summary>
		public void AddVertexAt(int index, GePoint3d pt, double bulge,
			double startWidth, double endWidth)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
			IDBLightweightPolyline2d> accessor = new
			CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.AddVertexAt(index, pt, bulge,
					startWidth, endWidth);
			}
		}

		/// <summary>
		/// The index is not checked here; an out-of-range value reaches the wrapped polyline as it
		/// is.
		/// </summary>
		public void RemoveVertexAt(int index)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
			IDBLightweightPolyline2d> accessor = new
			CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.RemoveVertexAt(index);
			}
		}

		/// <summary>
		/// Both arguments are forwarded untouched under one WRITE access.
		/// </summary>
		public void Reset(bool reuse, int vertices)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.Reset(reuse, vertices);
			}
		}
		#endregion

		#region IDBLightweightPolyline2d Members


		/// <summary>
		/// The parameter named value is the vertex index; the kOrigin default is replaced by the
		/// wrapped result on every path that returns.
		/// </summary>
		public GePoint3d GetPoint3dAt(int value)
		{
			GePoint3d res = GePoint3d.kOrigin;
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
			{
				res = accessor.WrappedDBObject.GetPoint3dAt(value);
			}
			return res;
		}

		/// <summary>
		/// Each per-vertex getter opens its own READ access, so reading the point, bulge and both
		/// widths of one vertex takes four separate open-and-dispose cycles.
		/// </summary>
		public double GetBulgeAt(int index)
		{
			double res = 0.0;
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
			{
				res = accessor.WrappedDBObject.GetBulgeAt(index);
			}
			return res;
		}

		public double GetStartWidthAt(int index)
		{
			double res = 0.0;
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
			{
				res = accessor.WrappedDBObject.GetStartWidthAt(index);
			}
			return res;
		}

		public double GetEndWidthAt(int index)
		{
			double res = 0.0;
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.READ, true, true))
			{
				res = accessor.WrappedDBObject.GetEndWidthAt(index);
			}
			return res;
		}

		/// <summary>
		/// Each per-vertex setter opens its own WRITE access, so setting several values for one
		/// vertex opens and disposes the accessor once per call.
		/// </summary>
		public void SetPointAt(int index, GePoint3d pt)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.SetPointAt(index, pt);
			}
		}

		public void SetBulgeAt(int index, double bulge)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.SetBulgeAt(index, bulge);
			}
		}

		public void SetStartWidthAt(int index, double startWidth)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.SetStartWidthAt(index, startWidth);
			}
		}

		public void SetEndWidthAt(int index, double endWidth)
		{
			using (CfDBObjectAccessor<CfLightweightPolyline2d,
				IDBLightweightPolyline2d> accessor = new
				CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>(this, CfDBObjectAccessor<CfLightweightPolyline2d, IDBLightweightPolyline2d>.WRITE, true, true))
			{
				accessor.WrappedDBObject.SetEndWidthAt(index, endWidth);
			}
		}

		#endregion

		#region IDBLightweightPolyline2d Members


		/// <summary>
		/// The as cast gives the argument the static type CfEntity, which selects the other
		/// overload; without the cast this call would bind to itself. An entity that is not a
		/// CfEntity arrives there as null.
		/// </summary>
		public void ConvertFrom(IEntity entity, bool transferId)
		{
			ConvertFrom(entity as CfEntity, transferId);
		}

		#endregion

		#region IDBLightweightPolyline2d Members


		/// <summary>
		/// Returns the wrapped object directly, without opening an accessor, and gives null if it
		/// is not an IDBLightweightPolyline2d; being internal, it is reachable only within this
		/// assembly.
		/// </summary>
		internal IDBLightweightPolyline2d WrappedPolyline
		{
			get
			{
				return WrappedDBObject as IDBLightweightPolyline2d;
			}
		}

		#endregion
	}
}
