// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord):
// a block definition (model space, paper space or a named block) holding its entities in order.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTableRecord : SymbolTableRecord, IEnumerable, GraphicsInterface.Drawable
    {
        public static readonly string ModelSpace = "*Model_Space";
        public static readonly string PaperSpace = "*Paper_Space";

        List<ObjectId> m_entities = new List<ObjectId>();
        Point3d m_origin;
        string m_comments = "";

        public BlockTableRecord() { }

        public Point3d Origin
        {
            get { return m_origin; }
            set { m_origin = value; }
        }

        public string Comments
        {
            get { return m_comments; }
            set { m_comments = value; }
        }

        public bool IsLayout { get { return Name.StartsWith("*Model_Space", System.StringComparison.OrdinalIgnoreCase) || Name.StartsWith("*Paper_Space", System.StringComparison.OrdinalIgnoreCase); } }
        public bool IsAnonymous { get { return Name.StartsWith("*") && !IsLayout; } }

        public bool HasAttributeDefinitions
        {
            get
            {
                foreach (ObjectId id in m_entities)
                    if (!id.IsErased && id.Object is AttributeDefinition)
                        return true;
                return false;
            }
        }

        /// <summary>Adds the entity to this block and to the block's database; its id.</summary>
        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "block is not in a database");
            Database.TransactionManager.Changing(this);
            ObjectId id = entity.AddToDatabase(Database, ObjectId);
            m_entities.Add(id);
            return id;
        }

        /// <summary>The block references of this block in its database (directOnly: not those nested in other blocks' references).</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            // forceValidity is only passed on to the nested calls and never acted on in this stub,
            // while AutoCAD uses it to force the block reference list to be validated first.
            ObjectIdCollection ids = new ObjectIdCollection();
            if (Database == null)
                return ids;
            foreach (ObjectId bid in Database.BlockTable)
                foreach (ObjectId eid in (BlockTableRecord)bid.Object)
                {
                    BlockReference br = eid.Object as BlockReference;
                    if (br != null && br.BlockTableRecord == ObjectId)
                        ids.Add(eid);
                }
            if (!directOnly)
                foreach (ObjectId rid in ids.ToArray())
                {
                    BlockTableRecord owner = ((Entity)rid.Object).BlockId.Object as BlockTableRecord;
                    if (owner != null && !owner.IsLayout)
                        foreach (ObjectId outer in owner.GetBlockReferenceIds(false, forceValidity))
                            if (!ids.Contains(outer))
                                ids.Add(outer);
                }
            return ids;
        }

        /// <summary>The ids of the block's entities that aren't erased.</summary>
        public BlockTableRecordEnumerator GetEnumerator()
        {
            List<ObjectId> ids = new List<ObjectId>();
            foreach (ObjectId id in m_entities)
                if (!id.IsErased)
                    ids.Add(id);
            return new BlockTableRecordEnumerator(ids);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
