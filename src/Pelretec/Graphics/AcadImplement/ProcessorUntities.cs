/*
 * Collects the graphic entities of a node and all its non-proxy descendants from the current
 * document's graphic space, either as a composite object or as their combined geometric extents.
 * Both public methods use the same depth-first walk, which adds each node's graphics before those
 * of its children. For each node the walk looks up two graphics: the one stored under the full
 * name and the one stored under the tube key. A single shared instance is exposed through
 * Instance.
 */
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.AcadImplement.Assistant;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;

namespace Pelretec.Graphics.AcadImplement
{
    public class ProcessorUntities
    {
        /// <summary>
        /// Created once when the type is initialised and handed out by Instance.
        /// </summary>
        private static ProcessorUntities m_Instance = new ProcessorUntities();

        public static ProcessorUntities Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public GrCompositeGraphicObject IGrentitiesFromNode(NodeObject curNode)
        {
            GrCompositeGraphicObject grCompositeGraphicObject = new GrCompositeGraphicObject();
            // The walk fills the composite's Items list directly, so the result holds every found
            // entity in visiting order.
            SearchIGrEntities(grCompositeGraphicObject.Items, curNode);
            return grCompositeGraphicObject;
        }

        public GeExtents3d ExtentsFromNode(NodeObject curNode)
        {
            GrCompositeGraphicObject grCompositeGraphicObject = new GrCompositeGraphicObject();
            SearchIGrEntities(grCompositeGraphicObject.Items, curNode);
            // The entities are copied into an entity set so that its GeomExtents yields one
            // bounding box around all of them.
            GrEntitySet grEntitySet = new GrEntitySet();
            foreach (IGrEntity current in grCompositeGraphicObject.Items)
            {
                grEntitySet.Items.Add(current);
            }
            return grEntitySet.GeomExtents;
        }

        private void SearchIGrEntities(IList<IGrEntity> list, NodeObject node)
        {
            // A null node adds nothing, so a null curNode gives an empty composite.
            if (node == null)
            {
                return;
            }
            IGrEntity entityForLeafElement = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(node.GetFullName());
            if (entityForLeafElement != null)
            {
                list.Add(entityForLeafElement);
            }
            // A node can have a second graphic stored under its full name plus a bell-character
            // separator and TUBE (its tube's name). It is collected alongside the main graphic.
            entityForLeafElement = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(node.GetFullName() + "\a" + PdmsTypeManager.TUBE);
            if (entityForLeafElement != null)
            {
                list.Add(entityForLeafElement);
            }
            foreach (NodeObject current in node.SubObjects)
            {
                // A proxy child is skipped together with its whole subtree, so none of its
                // graphics are collected.
                if (!current.IsProxy())
                {
                    SearchIGrEntities(list, current);
                }
            }
        }
    }
}
