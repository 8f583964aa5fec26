/*
 * Edits both end ports of a pipe branch in one dialog that shows one end at a time. In create mode
 * the form edits the branch it was given; otherwise it edits a clone and keeps the original, so
 * the change can be committed as a modification. Switching the Head/Tail combo first saves the end
 * being left and then loads the other end, rolling the selection back if the save fails. Apply
 * saves the shown end, picks a tube from the branch spec, then creates or modifies the node and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using RalriNo;
using Pelretec.Design.DesignTransaction;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction
{
    public partial class BranchHTSetting : Form
    {
        public BranchHTSetting(Branch branch, NodeObject owner, TranType eTransType)
        {
            InitializeComponent();

            if (TranType.eCreate == eTransType)
            {
                m_branch = branch;
            }
            else
            {
                // Edits go to the copy, and the original stays untouched until ModifyNodeBy
                // receives both objects on Apply; closing without Apply leaves the original as it
                // was.
                m_branch = branch.Clone() as Branch;
                m_branchBack = branch;
            }

            m_parent = owner;
            m_trans = eTransType;

            // Init must run after the fields are set, because it reads m_branch.Pspec and loads
            // the head port into the controls.
            Init();
        }

        #region Members

        Branch m_branch;
        Branch m_branchBack;
        NodeObject m_parent;

        TranType m_trans;

        /// <summary>
        /// Holds the end currently shown, so the selection handler can tell a real switch from an
        /// index change made by this code itself.
        /// </summary>
        string m_strHTSelText;

        #endregion

        #region Functions

        /// <summary>
        /// Any exception is swallowed, so the controls already filled before it keep their values
        /// and the rest keep whatever they showed before.
        /// </summary>
        private void InitHead()
        {
            try
            {
                GmPPoint portHead = m_branch.GetBranchHeadPort();

                SelectPointControl_ForBranchend.Point = portHead.Axis.Location;
                m_txtDirction.Text = DirectionParse.ParseVectorToString(portHead.Axis.Direction);

                //公称直径
                if (portHead.Bore == 0)
                {
                    m_cmbBore.SelectedIndex = 0;
                }
                else
                {
                    // Needs an exact text match against the trimmed bore list, e.g. a bore of 100
                    // matches "100". With no match, FindStringExact returns -1, which clears the
                    // selection.
                    m_cmbBore.SelectedIndex = m_cmbBore.FindStringExact(portHead.Bore.ToString());
                }

                //连接类型
                if (portHead.ConnectionType == null)
                {
                    m_cmbConnetType.SelectedIndex = 0;
                }
                else
                {
                    m_cmbConnetType.SelectedIndex =
                        m_cmbConnetType.FindStringExact(ConnectEndType.Instance.GetFullDescription(portHead.ConnectionType));
                }
            }
            catch (System.Exception)
            {

            }
        }

        private bool SaveHead()
        {
            try
            {
                GmPPoint gmPointHead = new GmPPoint();

                GeAxis3d axis = new GeAxis3d();
                axis.Location = SelectPointControl_ForBranchend.Point;
                axis.Direction = DirectionParse.ParseStringToVector((string)m_txtDirction.GetPelretecText());

                gmPointHead.Axis = axis;

                // The combo shows full descriptions, and the port stores the short form, the
                // reverse of the lookup in InitHead.
                gmPointHead.ConnectionType = ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Text);

                gmPointHead.Bore = System.Convert.ToDouble(m_cmbBore.Text);

                m_branch.SetBranchHeadPort(gmPointHead);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirrors InitHead for the tail port, with the same fallbacks and the same swallowed
        /// exceptions.
        /// </summary>
        private void InitTail()
        {
            try
            {
                GmPPoint portTail = m_branch.GetBranchTailPort();

                SelectPointControl_ForBranchend.Point = portTail.Axis.Location;
                m_txtDirction.Text = DirectionParse.ParseVectorToString(portTail.Axis.Direction);

                //公称直径
                if (portTail.Bore == 0)
                {
                    m_cmbBore.SelectedIndex = 0;
                }
                else
                {
                    m_cmbBore.SelectedIndex = m_cmbBore.FindStringExact(portTail.Bore.ToString());
                }

                //连接类型
                if (portTail.ConnectionType == null)
                {
                    m_cmbConnetType.SelectedIndex = 0;
                }
                else
                {
                    m_cmbConnetType.SelectedIndex =
                        m_cmbConnetType.FindStringExact(ConnectEndType.Instance.GetFullDescription(portTail.ConnectionType));
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors SaveHead, but writes the controls into the tail port.
        /// </summary>
        private bool SaveTail()
        {
            try
            {
                GmPPoint gmPointTail = new GmPPoint();

                GeAxis3d axis = new GeAxis3d();
                axis.Location = SelectPointControl_ForBranchend.Point;
                axis.Direction = DirectionParse.ParseStringToVector((string)m_txtDirction.GetPelretecText());

                gmPointTail.Axis = axis;

                gmPointTail.ConnectionType = ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Text);

                gmPointTail.Bore = System.Convert.ToDouble(m_cmbBore.Text);

                m_branch.SetBranchTailPort(gmPointTail);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示");
                return false;
            }

            return true;

        }

        private void Init()
        {
            // Set before the index so that the SelectedIndexChanged raised by the next line sees
            // no change and returns without saving an end that has not been loaded yet.
            m_strHTSelText = "Head";
            m_cmbHTSelect.SelectedIndex = 0;

            IList<String> listBore = SpecOperation.GetAllBoreBySpec(m_branch.Pspec);

            if (listBore != null)
            {
                foreach (string strBore in listBore)
                {
                    // Trimmed so that FindStringExact in InitHead/InitTail can match
                    // Bore.ToString().
                    m_cmbBore.Items.Add(strBore.Trim());
                }
            }

            foreach (String strConnecttype in ConnectEndType.Instance.ConnectTypeForPIPE)
            {
                m_cmbConnetType.Items.Add(strConnecttype);
            }

            if (m_cmbConnetType.Items.Count > 0)
                m_cmbConnetType.SelectedItem = m_cmbConnetType.Items[0];

            // Runs last, so the bore and connection combos already hold their items when the head
            // port is matched against them.
            InitHead();
        }
        #endregion

        #region EventHandle

        private void HTSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strHTSelText = m_cmbHTSelect.Text;
            if (m_strHTSelText == strHTSelText)
                return;

            m_strHTSelText = strHTSelText;
            // Moving to Head means the tail was on screen, so the tail is saved before the head
            // replaces the control values.
            if (strHTSelText == "Head")
            {
                if (SaveTail())
                {
                    InitHead();
                }
                else
                {
                    // The tracking text is restored before the index, so the event raised by the
                    // reassignment returns early at the equality check instead of saving again.
                    m_strHTSelText = "Tail";
                    m_cmbHTSelect.SelectedIndex = 1;
                }
            }
            else
            {
                if (SaveHead())
                {
                    InitTail();
                }
                else
                {
                    m_strHTSelText = "Head";
                    m_cmbHTSelect.SelectedIndex = 0;
                }
            }
      
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            // Only the displayed end is saved here; the other end was written when the user last
            // switched away from it, if ever.
            if (m_cmbHTSelect.SelectedIndex == 0)
            {
                if (!SaveHead())
                    return;
            }
            else
            {
                if (!SaveTail())
                    return;
            }

            // The tube lookup always uses the head port's bore, even when the tail is on screen.
            // If Select returns null, Hstube keeps its previous value.
            SpcoSelectTrans spco = new SpcoSelectTrans(m_branch.Pspec, "TUBE", m_branch.GetBranchHeadPort().Bore);
            Spco st = spco.Select(false);

            if (st != null)
            {
                m_branch.Hstube = st.Id;
            }

            // On failure the form stays open with its edits, so the user can correct them and
            // apply again.
            if (TranType.eCreate == m_trans)
            {
                if (!CommonTransInterface.CreateNodeToParent(m_branch, m_parent, true))
                {
                    MessageBox.Show("创建分支失败！");
                    return;
                }
            }
            else
            {
                if (!CommonTransInterface.ModifyNodeBy(m_branchBack, m_branch, true))
                {
                    MessageBox.Show("修改分支失败！");
                    return;
                }
            }
            this.Close();
        }

        #endregion

    }
}
