/*
 * Declares what an import strategy offers: creating a node under a parent, modifying an existing
 * node, and setting command properties.
 */
using Pelretec.FrameWork;
namespace Pelretec.SpecTransaction.ImportGEDI
{
    partial interface INodeCreateOrModifyStrategy
    {
        NodeObject Create(string strType,string strMsg, RowData data, NodeObject parent);
        NodeObject Modify(NodeObject srcNode, string strType, string strMsg, RowData data, NodeObject parent);
        void SetCommandProperty();
    }
}
