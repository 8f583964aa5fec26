namespace Pelretec.Graphics.Interface.DatabaseServices
{
    #region Imports

    using Pelretec.Graphics.GeometricProcessor;

    #endregion

    /// <summary>
    /// Faces are standalone entities that represent a face in a solid or surface object.
    /// </summary>
    public interface IFace : IEntity
    {
        #region Methods

        /// <summary>
        /// Vertex positions are addressed by a short index, the same index type used by the edge
        /// visibility methods below.
        /// </summary>
        GePoint3d GetVertexAt(short value);
        /// <summary>
        /// Edge visibility is keyed by the vertex index the edge starts from.
        /// </summary>
        bool IsEdgeVisibleAt(short vertexIndex);
        void MakeEdgeInvisibleAt(short vertexIndex);
        void MakeEdgeVisibleAt(short vertexIndex);
        void SetVertexAt(short vertexIndex, GePoint3d vertexPosition);

        #endregion
    }
}
