using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Forms
{
    /// <summary>
    /// 属性编辑器的引用选择: the default pick for a reference property is the node chosen in the
    /// navigator, when its type is one the property takes.
    /// </summary>
    public class PropertyEditerMessageHandler
    {
        /// <summary>
        /// A null node stands for the navigator's current node. Gives null when that node is none
        /// of the listed types.
        /// </summary>
        public static ObjectId GetDefaultRefrenceID(List<ReferenceType> reflist, NodeObject node)
        {
            if (node == null)
            {
                node = Application.Instance().ActiveObject;
            }
            if (node == null)
            {
                return null;
            }
            foreach (ReferenceType refType in reflist)
            {
                if (refType.NodeType == node.Type)
                {
                    return node.Id;
                }
            }
            return null;
        }
    }
}
