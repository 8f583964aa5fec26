using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design.Primitives.Transaction
{
    /// <summary>
    /// IP连接: a key point of the element (an equipment primitive or a component) and then a key
    /// point of any other element are picked in the drawing; the element is moved and turned so its
    /// point lies on the other one, facing against it.
    /// </summary>
    public class IPPointConnectTransaction
    {
        private NodeObject m_node;

        public IPPointConnectTransaction(NodeObject node)
        {
            m_node = node;
        }

        public void Execute()
        {
            IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            editor.SetFocusToCad();
            PromptKeyPointResult own = editor.GetKeyPointAndPickedObject("\n请选择当前元件上的连接点");
            if (own.Status != PromptStatus.OK || own.KeyPoint == null || own.PickedObject != m_node)
            {
                MessageBox.Show("你没有选到当前元件上的关键点");
                return;
            }
            PromptKeyPointResult target = editor.GetKeyPointAndPickedObject("\n请选择要连接到的关键点");
            if (target.Status != PromptStatus.OK || target.KeyPoint == null)
            {
                return;
            }
            Connect(m_node as DesignNodeObject, own.KeyPoint.Number, target.KeyPoint);
        }

        /// <summary>
        /// Moves and turns the node so that its key point nPoint lies on the target point with the
        /// opposite direction; false when the node has no key points or the change is refused.
        /// </summary>
        public static bool Connect(DesignNodeObject node, int nPoint, GmPPoint target)
        {
            IPPointComponent cloned = node.Clone() as IPPointComponent;
            if (cloned == null)
            {
                return false;
            }
            cloned.SetCoorSystem(nPoint, target.Axis.Location, target.Axis.Direction.Reversed());
            return CommonTransInterface.ModifyNodeBy(node, cloned as NodeObject, true);
        }
    }
}
