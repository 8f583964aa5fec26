using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.ImportGEDI
{
    /// <summary>
    /// 节点创建或修改接口
    /// </summary>
    internal partial interface INodeCreateOrModifyStrategy
    {
#if false // the same members as INodeCreateOrModifyStrategy.cs declares
        /// <summary>
        /// 项目创建的接口函数
        /// </summary>
        /// <param name="strType">类型</param>
        /// <param name="strNewName">名称</param>
        /// <param name="data">PML项目的列数据</param>
        /// <param name="parent">父节点</param>
        NodeObject Create(string strType, string strNewName, RowData data, NodeObject parent);

        /// <summary>
        /// 项目修改的接口函数
        /// </summary>
        /// <param name="srcNode">修改的Node节点</param>
        /// <param name="strType">类型</param>
        /// <param name="data">PML项目的列数据</param>
        /// <param name="strName">名称</param>
        /// <param name="parent">父节点</param>
        NodeObject Modify(NodeObject srcNode, string strType, string strName, RowData data, NodeObject parent);
        /// <summary>
        /// 设定UI修改属性状态
        /// </summary>
        void SetCommandProperty();
#endif
    }
}
