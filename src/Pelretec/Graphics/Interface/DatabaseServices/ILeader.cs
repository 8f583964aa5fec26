/*
 * Describes a leader as a curve built from an ordered list of vertices, with dimension-style
 * settings, arrowhead and hook-line flags, and a linked annotation object. Vertices are added at
 * the end, read or replaced by index, and removed only from the end.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.GeometricModel;

    public interface ILeader : IDBCurve
    {
        bool AppendVertex(GePoint3d pointToAdd);
        void EvaluateLeader();
        void RemoveLastVertex();
        void SetPlane(GePlane value);
        bool SetVertexAt(int index, GePoint3d pointValue);
        GePoint3d VertexAt(int value);

        bool Dimsah { get; set; }
        int Dimtad { get; set; }
        double Dimasz { get; set; }
        double Dimgap { get; set; }
        double Dimscale { get; set; }
        double Dimtxt { get; set; }
        IObjectId Dimtxsty { get; set; }
        IObjectId Dimldrblk { get; set; }
        IObjectId DimensionStyle { get; set; }
        LineWeight Dimlwd { get; set; }
        IDimStyleTableRecord DimstyleData { get; set; }
        Color Dimclrd { get; set; }

        bool HasArrowHead { get; set; }
        /// <summary>
        /// HasHookLine has only a getter, unlike HasArrowHead, so it can't be set through this
        /// contract.
        /// </summary>
        bool HasHookLine { get; }
        bool IsSplined { get; set; }

        int NumVertices { get; }
        double AnnoHeight { get; }
        double AnnoWidth { get; }
        GePoint3d FirstVertex { get; }
        GePoint3d LastVertex { get; }
        GeVector3d Normal { get; }
        GeVector3d AnnotationOffset { get; set; }
        /// <summary>
        /// The annotation is held as an object ID, and its offset is a vector rather than a point.
        /// </summary>
        IObjectId Annotation { get; set; }
        AnnotationType AnnoType { get; }
    }
}
