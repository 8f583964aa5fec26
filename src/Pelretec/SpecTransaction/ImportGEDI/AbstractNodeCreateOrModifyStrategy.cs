/*
 * Forwards node creation and modification to the PDMSTransformService passed to the constructor. A
 * subclass only has to supply SetCommandProperty, and it may override Create or Modify.
 */
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.ImportGEDI
{
    abstract class AbstractNodeCreateOrModifyStrategy:INodeCreateOrModifyStrategy
    {
        /// <summary>
        /// Set once by the constructor. Create and Modify pass all their arguments through to it
        /// unchanged.
        /// </summary>
        private PDMSTransformService m_PDMSTransformService;
        public abstract void SetCommandProperty();
        public AbstractNodeCreateOrModifyStrategy(PDMSTransformService service)
        {
            this.m_PDMSTransformService = service;
        }
        public virtual NodeObject Create(string strType, string strName, RowData data, NodeObject parent)
        {
            return m_PDMSTransformService.Create(strType, strName, data, parent);
        }

        public virtual NodeObject Modify(NodeObject srcNode, string strType, string strName, RowData data, NodeObject parent)
        {
            return m_PDMSTransformService.Modify(srcNode,strType, strName, data, parent);
        }
    }
}
