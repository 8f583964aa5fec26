/*
 * Describes a 3D polyline as a curve whose vertices are separate objects, enumerable as
 * IPolylineVertex3d. Vertices can be appended or inserted, located either by ID or by vertex
 * object. The polyline can be spline-fitted or straightened.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using System.Collections.Generic;

    public interface IPolyline3d : IDBCurve
    {
        IObjectId AppendVertex(IPolylineVertex3d vertexToAppend);
        void ConvertToPolyType(Poly3dType newVal);
        IObjectId InsertVertexAt(IObjectId indexVertexId, IPolylineVertex3d newVertex);
        void InsertVertexAt(IPolylineVertex3d indexVertex, IPolylineVertex3d newVertex);
        void SplineFit();
        void SplineFit(Poly3dType value, int segments);
        void Straighten();

        bool Closed { get; set; }
        Poly3dType PolyType { get; set; }

        new IEnumerator<IPolylineVertex3d> GetEnumerator();
    }
}
