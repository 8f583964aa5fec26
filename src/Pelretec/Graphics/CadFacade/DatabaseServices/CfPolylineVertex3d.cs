/*
 * Wraps a 3D polyline vertex. The constructors either take an existing IPolylineVertex3d or object
 * id, or create a vertex through the application factory. Position and VertexType forward to the
 * wrapped vertex inside a CfDBObjectAccessor opened for read or write. These accessors are built
 * with only the object and the mode, without the two extra true arguments used by the ellipse and
 * polyline wrappers.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.Runtime;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfPolylineVertex3d : CfVertex, IPolylineVertex3d
	{
		public CfPolylineVertex3d(IPolylineVertex3d wrappee)
			: base(wrappee)
		{
		}

		public CfPolylineVertex3d(IObjectId wrappee)
			: base(wrappee)
		{
		}

		public CfPolylineVertex3d()
			: this(Application.Instance.DBObjectFactory.CreatePolylineVertex3d())
		{
		}

		public CfPolylineVertex3d(GePoint3d position)
			: this(Application.Instance.DBObjectFactory.CreatePolylineVertex3d(position))
		{
		}

		public override object Clone()
		{
			// Copies the wrapped vertex and wraps the copy; "as" gives null if the copy is not an
			// IPolylineVertex3d.
			return new CfPolylineVertex3d(CloneWrappedDBObject() as IPolylineVertex3d);
		}

		public GePoint3d Position
		{
			get
			{
				using (CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d> objAccessor = new CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>(this, AccessMode.Read))
				{
					return objAccessor.WrappedDBObject.Position;
				}
			}
			set
			{
				using (CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d> objAccessor = new CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>(this, AccessMode.Write))
				{
					objAccessor.WrappedDBObject.Position = value;
				}
			}
		}

		public Vertex3dType VertexType
		{
			get
			{
				// Has no setter here, so the vertex type is only reported by the wrapped vertex,
				// never changed through this facade.
				using (CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d> objAccessor = new CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>(this, AccessMode.Read))
				{
					return objAccessor.WrappedDBObject.VertexType;
				}
			}
		}
	}
}
