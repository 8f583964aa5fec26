/*
 * Wraps a database 3D polyline behind IPolyline3d. Vertex insertion, closing, type changes, spline
 * fitting and straightening are forwarded to the wrapped polyline inside a CfDBObjectAccessor
 * opened in READ or WRITE mode for each call. Vertices are passed as CfPolylineVertex3d facades,
 * and the interface overloads cast their arguments and route to those. Most members use the
 * two-argument accessor constructor, but Closed adds two true flags. New polylines come from the
 * application's DBObjectFactory, either empty or built from a type, a vertex list and a closed
 * flag.
 */
using System.Collections.Generic;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using System.Collections;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfPolyline3d : CfCurve, IPolyline3d
	{
		public CfPolyline3d(IPolyline3d wrappee)
			: base(wrappee)
		{
		}

		public CfPolyline3d(IObjectId wrappee)
			: base(wrappee)
		{
		}

		public CfPolyline3d()
			:
			this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreatePolyline3d())
		{
		}

		/// <summary>
		/// The type, vertex list and closed flag go to the factory unchanged; this constructor
		/// neither copies nor checks the list.
		/// </summary>
		public CfPolyline3d(Poly3dType type, IList<GePoint3d> vertices, bool closed)
			:
			this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreatePolyline3d(type, vertices, closed))
		{
		}

		public override object Clone()
		{
			return new CfPolyline3d(CloneWrappedDBObject() as IPolyline3d);
		}

		#region IPolyline3d Members

		/// <summary>
		/// The facade itself, not its wrapped vertex, is handed to the wrapped polyline; this works
		/// because CfPolylineVertex3d implements IPolylineVertex3d. The returned id is computed
		/// inside the block, and the accessor is disposed as the method returns.
		/// </summary>
		public IObjectId AppendVertex(CfPolylineVertex3d vertexToAppend)
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				return accessor.WrappedDBObject.AppendVertex(vertexToAppend);
			}
		}

		/// <summary>
		/// Forwards the reference vertex id and the new vertex facade, and returns whatever id the
		/// wrapped polyline reports.
		/// </summary>
		public IObjectId InsertVertexAt(IObjectId indexVertexId, CfPolylineVertex3d newVertex)
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				return accessor.WrappedDBObject.InsertVertexAt(indexVertexId, newVertex);
			}
		}

		/// <summary>
		/// Same forwarding as the id overload, but the reference vertex is given as a facade and
		/// nothing is returned.
		/// </summary>
		public void InsertVertexAt(CfPolylineVertex3d indexVertex, CfPolylineVertex3d newVertex)
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				accessor.WrappedDBObject.InsertVertexAt(indexVertex, newVertex);
			}
		}

		/// <summary>
		/// Unlike this class's other members, Closed builds its accessors with the two extra true
		/// arguments, matching the lightweight polyline facade.
		/// </summary>
		public bool Closed
		{
			get
			{
				bool res = false;
				using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.READ, true, true))
				{
					res = accessor.WrappedDBObject.Closed;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE, true, true))
				{
					accessor.WrappedDBObject.Closed = value;
				}
			}
		}


		public Poly3dType PolyType
		{
			get
			{
				// CubicSplinePoly only gives res a definite value; the wrapped polyline's type
				// replaces it before return.
				Poly3dType res = Poly3dType.CubicSplinePoly;
				using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.READ))
				{
					res = accessor.WrappedDBObject.PolyType;
				}
				return res;
			}
			set
			{
				using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
				{
					accessor.WrappedDBObject.PolyType = value;
				}
			}
		}
		#endregion

		#region IPolyline3d Members

		/// <summary>
		/// The as cast gives the argument the static type CfPolylineVertex3d, so the call binds to
		/// the other overload instead of to itself; a vertex that is not a CfPolylineVertex3d
		/// arrives there as null.
		/// </summary>
		public IObjectId AppendVertex(IPolylineVertex3d vertexToAppend)
		{
			return AppendVertex(vertexToAppend as CfPolylineVertex3d);
		}

		public void ConvertToPolyType(Poly3dType newVal)
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				accessor.WrappedDBObject.ConvertToPolyType(newVal);
			}
		}

		/// <summary>
		/// Hands back the wrapped polyline's own vertex enumerator, obtained under a READ access.
		/// </summary>
		public IEnumerator<IPolylineVertex3d> GetEnumerator()
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.READ))
			{
				return accessor.WrappedDBObject.GetEnumerator();
			}
		}

		/// <summary>
		/// Same cast-and-route pattern as AppendVertex: a vertex that is not a facade becomes null.
		/// </summary>
		public IObjectId InsertVertexAt(IObjectId indexVertexId, IPolylineVertex3d newVertex)
		{
			return InsertVertexAt(indexVertexId, newVertex as CfPolylineVertex3d);
		}

		/// <summary>
		/// Both arguments are cast, so the call binds to the facade overload; either one that is
		/// not a CfPolylineVertex3d is passed as null.
		/// </summary>
		public void InsertVertexAt(IPolylineVertex3d indexVertex, IPolylineVertex3d newVertex)
		{
			InsertVertexAt(indexVertex as CfPolylineVertex3d,
				newVertex as CfPolylineVertex3d);
		}

		public void SplineFit()
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				accessor.WrappedDBObject.SplineFit();
			}
		}

		/// <summary>
		/// The type and segment count go to the wrapped polyline unchanged; nothing here checks the
		/// range of segments.
		/// </summary>
		public void SplineFit(Poly3dType value, int segments)
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				accessor.WrappedDBObject.SplineFit(value, segments);
			}
		}
		/// <summary>
		/// Forwards to the wrapped polyline under one WRITE access, like SplineFit.
		/// </summary>
		public void Straighten()
		{
			using (CfDBObjectAccessor<CfPolyline3d,
					IPolyline3d> accessor = new
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>(this,
					CfDBObjectAccessor<CfPolyline3d, IPolyline3d>.WRITE))
			{
				accessor.WrappedDBObject.Straighten();
			}
		}
		#endregion
	}
}
