using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.Design.Equip;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.DesignTransaction.EquipTrans
{
    /// <summary>
    /// IDPoint设备原点控制: the origin of an equipment (or sub-equipment) is moved to a key point
    /// picked in the drawing, its members staying where they are (as the explicit origin command).
    /// </summary>
    public class IDPointEquipOrigin
    {
        private bool m_bParent;
        private NodeObject m_node;
        private GePoint3d m_location;

        /// <param name="bParent">true for an equipment, false for a sub-equipment</param>
        public IDPointEquipOrigin(bool bParent, NodeObject node)
        {
            m_bParent = bParent;
            m_node = node;
        }

        /// <summary>
        /// Asks for the key point of the new origin; false when none was picked.
        /// </summary>
        public bool IdPointValue()
        {
            IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            editor.SetFocusToCad();
            PromptKeyPointResult result = editor.GetKeyPointAndPickedObject(m_bParent ? "\n请选择设备新原点所在的关键点" : "\n请选择子设备新原点所在的关键点");
            if (result.Status != PromptStatus.OK || result.KeyPoint == null)
            {
                return false;
            }
            m_location = result.KeyPoint.Axis.Location;
            return true;
        }

        /// <summary>
        /// Moves the origin to the picked point and the members back by the same shift, in one
        /// change.
        /// </summary>
        public void Execute()
        {
            Equipment eq = m_node as Equipment;
            GeTransformation3d gat = GeTransformation3d.Translation(eq.GetPos() - m_location);
            Equipment cloned = eq.DeepClone() as Equipment;
            foreach (NodeObject sub in cloned.SubObjects)
            {
                if (sub is DesignNodeObject)
                {
                    (sub as DesignNodeObject).TransformBy(gat);
                }
            }
            cloned.SetPos(m_location);
            CommonTransInterface.DeepModifyNodeBy(eq, cloned, true);
        }
    }
}
