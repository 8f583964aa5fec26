// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.AttributeCollection):
// a block reference's attributes (enumerated as their object ids, as the CAD system does).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AttributeCollection : IEnumerable
    {
        readonly List<AttributeReference> m_attributes = new List<AttributeReference>();
        readonly BlockReference m_owner;

        internal AttributeCollection(BlockReference owner)
        {
            m_owner = owner;
        }

        public int Count { get { return m_attributes.Count; } }

        /// <summary>Adds the attribute; it goes into the reference's database when the reference is in one; its id.</summary>
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            m_attributes.Add(attribute);
            if (m_owner.Database != null && attribute.IsNewObject)
                return attribute.AddToDatabase(m_owner.Database, m_owner.ObjectId);
            return attribute.ObjectId;
        }

        internal IEnumerable<AttributeReference> Attributes { get { return m_attributes; } }

        public IEnumerator GetEnumerator()
        {
            foreach (AttributeReference attribute in m_attributes)
                yield return attribute.ObjectId;
        }
    }
}
