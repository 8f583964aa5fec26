/*
 * Lets the user pick a key point in the CAD view and accepts it only when the picked object is the
 * current node or lies under it. SelectGmPoint stores the point and picked node in shared fields,
 * then checks them with IsChildNode against m_currentNode, which must be set first.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.CommandUI;
    using Pelretec.FrameWork;
    using Pelretec.Graphics;
    using Pelretec.Graphics.EditorInput;
    using Pelretec.Graphics.GeometricModel;
    using System.Windows.Forms;

    public class EquipMoveBase : PelretecBaseForm
    {
        /// <summary>
        /// If this is null, IsChildNode returns false, so every pick is rejected.
        /// </summary>
        protected NodeObject m_currentNode;
        protected GmPPoint m_ppoint;
        protected NodeObject m_RefNode;

        protected virtual bool IsChildNode(NodeObject child, NodeObject parent)
        {
            if ((child == null) || (parent == null))
            {
                return false;
            }
            // Walks up the Owner links, so the parent itself also counts as a match.
            while (child != null)
            {
                if (child == parent)
                {
                    return true;
                }
                child = child.Owner;
            }
            return false;
        }

        protected virtual bool SelectGmPoint()
        {
            do
            {
                IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                editor.SetFocusToCad();
                PromptKeyPointResult keyPointAndPickedObject = editor.GetKeyPointAndPickedObject("\n正在选择关键点");
                // A cancelled prompt or a pick with no object goes straight to the retry message
                // box.
                if ((keyPointAndPickedObject.Status == PromptStatus.OK) && (keyPointAndPickedObject.PickedObject != null))
                {
                    // These fields are set before the check, so after a rejected pick or a cancel
                    // they still hold the last picked values.
                    this.m_ppoint = keyPointAndPickedObject.KeyPoint;
                    this.m_RefNode = keyPointAndPickedObject.PickedObject as NodeObject;
                    if (this.IsChildNode(this.m_RefNode, this.m_currentNode))
                    {
                        return true;
                    }
                }
            }
            while (MessageBox.Show("你没有选到当前设备上的点", "", MessageBoxButtons.RetryCancel) == DialogResult.Retry);
            // Reached only when the user presses Cancel on the retry prompt.
            return false;
        }
    }
}
