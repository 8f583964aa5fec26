/*
 * Lets the user pick new pipe, insulation and trace specs and new head and tail bores for one
 * branch, then passes them to ReslectAllElementOfBranchTrans to reselect the branch's elements.
 * The constructor finds the branch, Init fills the three spec lists, and SetSelect then selects
 * the branch's current values. Choosing a pipe spec refills both bore lists from that spec, so the
 * bore choices follow the pipe spec shown. Button_CE_Click can switch to the active branch, and
 * SetSelect then runs again for it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.PipeTransaction
{
    public partial class ModifyAllBranch : PelretecBaseForm
    {
        /// <summary>
        /// The branch that every handler reads and edits; SetSelect dereferences it, so it must be
        /// set before Init runs.
        /// </summary>
        private Branch m_curBranch;

        public ModifyAllBranch(NodeObject node)
        {
            InitializeComponent();
            // A pipe component stands for the branch that owns it; a branch is used directly.
            if (node is PipeComponent)
            {
                m_curBranch = node.Owner as Branch;
            }
            else if (node is Branch)
            {
                m_curBranch = node as Branch;
            }
            Init();
        }

        private void Init()//初始化显示
        {//等级
            IList<Spec> spec = SpecOperation.GetAllSpec(PelretecEnum.PIPE_SPEC);
            if (spec != null)
            {
                foreach (Spec s in spec)
                {
                    if (s.Name != null)
                    {
                        // Items hold names with the prefix removed, and Button_OK_Click turns this
                        // text back into an id through GetIdByName.
                        m_cmbSpecSelect.Items.Add(SpecNameTrans.RemovePrefix(s.Name));
                    }
                }
            }

            spec = SpecOperation.GetAllSpec(PelretecEnum.INSULATION_SPEC);
            if (spec != null)
            {
                foreach (Spec s in spec)
                {
                    if (s.Name != null)
                    {
                        m_cmbIspecSelect.Items.Add(SpecNameTrans.RemovePrefix(s.Name));
                    }
                }
            }

            spec = SpecOperation.GetAllSpec(PelretecEnum.TRACE_SPEC);
            if (spec != null)
            {
                foreach (Spec s in spec)
                {
                    if (s.Name != null)
                    {
                        m_cmbTspecSelect.Items.Add(SpecNameTrans.RemovePrefix(s.Name));
                    }
                }
            }

            //当前等级
            SetSelect();

        }

        private void SetSelect()
        {
            int specIndex = m_cmbSpecSelect.FindStringExact(SpecNameTrans.GetUINameById(m_curBranch.Pspec), -1);
            // Setting SelectedIndex to its current value raises no SelectedIndexChanged, so when
            // Button_CE_Click loads a branch whose pipe spec is at the same index, the handler is
            // called by hand to refill the bores for the new branch.
            bool specUnchanged = specIndex >= 0 && specIndex == m_cmbSpecSelect.SelectedIndex;
            m_cmbSpecSelect.SelectedIndex = specIndex;
            if (specUnchanged)
            {
                SpecSelect_SelectedIndexChanged(m_cmbSpecSelect, EventArgs.Empty);
            }
            // FindStringExact returns -1 when the name is absent, which leaves the list with no
            // selection.
            m_cmbIspecSelect.SelectedIndex = m_cmbIspecSelect.FindStringExact(SpecNameTrans.GetUINameById(m_curBranch.Ispec), -1);
            m_cmbTspecSelect.SelectedIndex = m_cmbTspecSelect.FindStringExact(SpecNameTrans.GetUINameById(m_curBranch.Tspec), -1);

            // Each load resets the choice to manual; Button_OK_Click passes the state of the auto
            // radio button to Reselect.
            m_rdManul.Checked = true;
            m_lblName.Text = m_curBranch.GetPdmsName();
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                //获得选择的等级
                ObjectId pspec = SpecNameTrans.GetIdByName(m_cmbSpecSelect.Text);
                ObjectId ispec = SpecNameTrans.GetIdByName(m_cmbIspecSelect.Text);
                ObjectId tspec = SpecNameTrans.GetIdByName(m_cmbTspecSelect.Text);

                // Empty or non-numeric bore text throws here, and the catch below reports it
                // without running the transaction.
                double head =  Convert.ToDouble(m_cmbHeadBore.Text);
                double tail = Convert.ToDouble(m_cmbTailBore.Text);

                ReslectAllElementOfBranchTrans trans = new ReslectAllElementOfBranchTrans(m_curBranch, pspec, ispec, tspec, head, tail);
                trans.Reselect(m_rdAuto.Checked);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eOnlyOnce);
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private  void  SpecSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both bore lists are rebuilt from the newly selected pipe spec and then matched by
            // exact text against the branch's head and tail port bores.
            m_cmbHeadBore.Items.Clear();
            m_cmbTailBore.Items.Clear();
            //显示公称直径
            IList<String> listBore = SpecOperation.GetAllBoreBySpec(SpecNameTrans.GetIdByName(m_cmbSpecSelect.Text));
            foreach (String pl in listBore)
            {
                m_cmbHeadBore.Items.Add(pl.Trim());
                m_cmbTailBore.Items.Add(pl.Trim());
            }

            m_cmbHeadBore.SelectedIndex = m_cmbHeadBore.FindStringExact(m_curBranch.GetBranchHeadPort().Bore.ToString(), -1);
            m_cmbTailBore.SelectedIndex = m_cmbTailBore.FindStringExact(m_curBranch.GetBranchTailPort().Bore.ToString(), -1);

        }

        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;

            if (node == null)
            {
                return;
            }

            // Unlike the constructor, this rejects a pipe component with a message instead of
            // using its owner; a null active object is ignored.
            if (node is Branch)
            {
                m_curBranch = node as Branch;
                SetSelect();
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        
    }
}
