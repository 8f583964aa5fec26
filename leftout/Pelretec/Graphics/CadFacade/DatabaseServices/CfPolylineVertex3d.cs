/*
 * Wraps a database 3D polyline vertex behind IPolylineVertex3d. Each call reads the vertex type or
 * position, or writes the position, through a CfDBObjectAccessor opened in READ or WRITE mode.
 * Unlike the lightweight polyline facade, it uses the two-argument accessor constructor. New
 * vertices come from the application's DBObjectFactory, optionally created from a given point.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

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

        public CfPolylineVertex3d() :
            this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreatePolylineVertex3d())
        {
        }

        /// <summary>
        /// param0 goes to the factory unchanged.
        /// </summary>
        public CfPolylineVertex3d(GePoint3d param0) :
            this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreatePolylineVertex3d(param0))
        {
        }

        #region IPolylineVertex3d Members

        /// <summary>
        /// Wraps the copy made by CloneWrappedDBObject; a copy of another type becomes null through
        /// the as cast.
        /// </summary>
        public override object Clone()
        {
            return new CfPolylineVertex3d(CloneWrappedDBObject() as IPolylineVertex3d);
        }

        /// <summary>
        /// Read-only; kSplineVertex only gives res a definite value, and the wrapped vertex's type
        /// replaces it before return.
        /// </summary>
        public Vertex3dType VertexType
        {
            get
            {
                Vertex3dType res = Vertex3dType.kSplineVertex;
                using (CfDBObjectAccessor<CfPolylineVertex3d,
                    IPolylineVertex3d> accessor = new
                    CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>(this,
                    CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>.READ))
                {
                    res = accessor.WrappedDBObject.VertexType;
                }
                return res;
            }
        }

        #endregion

        #region IPolylineVertex3d Members


		public GePoint3d Position
		{
			get
			{
				GePoint3d res = GePoint3d.kOrigin;
				using (CfDBObjectAccessor<CfPolylineVertex3d,
					IPolylineVertex3d> accessor = new
					CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>(this,
					CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>.READ))
				{
					res = accessor.WrappedDBObject.Position;
				}
				return res;
			}
			// Writes open the vertex in WRITE mode; the wrapped vertex stores the new position,
			// and the facade keeps no copy.
			set
			{
				using (CfDBObjectAccessor<CfPolylineVertex3d,
					IPolylineVertex3d> accessor = new
					CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>(this,
					CfDBObjectAccessor<CfPolylineVertex3d, IPolylineVertex3d>.WRITE))
				{
					accessor.WrappedDBObject.Position = value;
				}
			}
		}

		#endregion
    }
}
