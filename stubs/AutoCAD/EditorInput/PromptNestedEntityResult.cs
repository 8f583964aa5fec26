// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNestedEntityResult): the answer to a nested-entity prompt: the entity, the picked point and the block references it lies in.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptNestedEntityResult : PromptEntityResult
    {
        readonly ObjectId[] m_containers;

        internal PromptNestedEntityResult(PromptStatus status, string stringResult, ObjectId objectId, Point3d pickedPoint, ObjectId[] containers, Matrix3d transform)
            : base(status, stringResult, objectId, pickedPoint)
        {
            m_containers = containers;
            Transform = transform;
        }

        /// <summary>From the entity's block to world coordinates.</summary>
        public Matrix3d Transform { get; private set; }

        /// <summary>The block references around the entity, innermost first.</summary>
        public ObjectId[] GetContainers() { return (ObjectId[])m_containers.Clone(); }
    }
}
