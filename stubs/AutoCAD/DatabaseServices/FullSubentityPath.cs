// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.FullSubentityPath):
// the path from the outermost block reference to an entity (or a part of it).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct FullSubentityPath
    {
        ObjectId[] m_ids;

        public FullSubentityPath(ObjectId[] objectIds)
        {
            m_ids = objectIds;
        }

        public ObjectId[] GetObjectIds() { return m_ids == null ? new ObjectId[0] : (ObjectId[])m_ids.Clone(); }
    }
}
