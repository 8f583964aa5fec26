/*
 * Moves the head or tail end of a branch by a distance along a direction. The form shows the
 * direction of the chosen end, using the head's arrive point or the tail's leave point, and resets
 * the distance to zero whenever the end changes. Apply scales the direction by the distance and
 * hands that offset to DragElementAction.DragSth. The current-node button retargets the form to
 * the active branch.
 */
using System;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.DesignTransaction;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;
using Pelretec.CommandUI;

namespace Pelretec.PipeTransaction.BranchOrientation
{
    public partial class BranchDragDistance : PelretecBaseForm
    {
        public BranchDragDistance(NodeObject node)
        {
            InitializeComponent();

            m_curBranch = node as Branch;

            Init();
        }

        #region Members

        private Branch m_curBranch;

        #endregion

        #region Functions

        private void Init()
        {
            // If the index was already 0, no change event fires, so the direction and distance are
            // filled directly below as well.
            m_cmbHTSel.SelectedIndex = 0;

            GeDirection3d direction = m_curBranch.GetBranchHead().GetArrivePoint().Axis.Direction;

            m_txtDirection.Text = DirectionParse.ParseVectorToString(direction);
            m_txtDistance.Text = "0";
            m_lblName.Text = m_curBranch.GetPdmsName();
        }

        #endregion

        #region EventHandle

        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject active = Pelretec.FrameWork.Application.Instance().ActiveObject;

            if (active == null)
                return;

            if (active is Branch)
            {
                // The selected end is reset to Head by Init.
                m_curBranch = active as Branch;
                Init();
                return;
            }

            MessageBox.Show("不能对该节点进行操作！");
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                BranchEndComponent _compt = null;
                if (m_cmbHTSel.SelectedIndex == 0)
                    _compt = m_curBranch.GetBranchHead();
                else
                    _compt = m_curBranch.GetBranchTail();

                GeDirection3d _direction = DirectionParse.ParseStringToVector(m_txtDirection.Text);
                // A parse or cast failure lands in the catch and is reported in a message box, and
                // nothing is dragged.
                double _distance = (double)m_txtDistance.GetPelretecText();   

                // For example, a Z direction with a distance of 50 drags the end 50 units along Z.
                DragElementAction.DragSth(_compt, _direction * _distance);
            }
            catch (System.Exception ex)
            { 
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void HTSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This default is overwritten in both branches below.
            GeDirection3d direction = GeDirection3d.DZ;
            if (m_cmbHTSel.SelectedIndex == 0)
            {
                GeAxis3d axis = m_curBranch.GetBranchHead().GetArrivePoint().Axis;
                direction = axis.Direction;
            }
            else
            {
                direction = m_curBranch.GetBranchTail().GetLeavePoint().Axis.Direction;
            }
            m_txtDirection.Text = DirectionParse.ParseVectorToString(direction);
            m_txtDistance.Text = "0";
        }

        #endregion

    }
}
