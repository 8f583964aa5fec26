/*
 * Stops a command from acting on a node its project no longer holds. The check walks from the node
 * through its accessor's owner chain to the Project. A null anywhere in that chain, or a node the
 * project does not report, throws.
 */
namespace Pelretec.CommonTransaction
{
    using NHibernate;
    using Pelretec.FrameWork;
    using System;

    internal class CheckNodeobject
    {
        public static void CheckNodeObjectExist(NodeObject node)
        {
            if (((node != null) && (node.Accessor != null)) && ((node.Accessor.Owner != null) && (node.Accessor.Owner.Owner != null)))
            {
                Project project = node.Accessor.Owner.Owner;
                if (project.IsNodeObjectExist(node))
                {
                    return;
                }
            }
            throw new Exception("操作的节点已经被删除");
        }
    }
}
