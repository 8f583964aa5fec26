/*
 * Dialog that changes which tube spec a pipe component uses at its leave point. InitSpec fills the
 * combo with the named pipe-catalogue specs, then Init shows the component's name and selects the
 * spec that owns its Spref. Apply picks a TUBE component from the chosen spec for the leave-point
 * bore and hands a modified clone to ModifyNodeBy. The current-node button rebinds the dialog to
 * the active PipeComponent.
 */
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    public partial class ModifyLeaveTubeSpec:Pelretec.CommandUI.PelretecBaseForm
    {
        private PipeComponent m_curCom = null;
        public ModifyLeaveTubeSpec(NodeObject node)
        {            
            InitializeComponent();
            m_curCom = node as PipeComponent;
            // InitSpec must run first so Init can find the component's spec among the combo items.
            this.InitSpec();
            Init();
        }

        private void Init()
        {
            try
            {
                m_lblName.Text = m_curCom.GetPdmsName();
                Spco curSpec = SpecOperation.GetCataMoudle().Accessor.Get(m_curCom.Spref) as Spco;
                if (curSpec == null) return;
                NodeObject owner = curSpec.Owner;
                // Climbs the owner chain to the nearest Spec; if none lies above, owner becomes
                // null and the next step throws, which the empty catch absorbs, leaving the
                // combo's current selection.
                while (!(owner is Spec))
                {
                    owner = owner.Owner;
                }
                Spec curSpec2 = owner as Spec;
                if (curSpec2 == null) return;
                string name = SpecNameTrans.RemovePrefix(curSpec2.Name);       
                this.m_cmbSpec.SelectedIndex = this.m_cmbSpec.FindStringExact(name, -1);
            }
            catch (System.Exception)
            {
            }
        }

        private void InitSpec()
        {
            try
            {
                IList<Spec> listSpec = SpecOperation.GetAllSpec(PelretecEnum.PIPE_CATALOGUE);
                if (listSpec != null)
                {
                    foreach (Spec spec in listSpec)
                    {
                        // Unnamed specs are skipped, so they cannot be chosen here.
                        if (spec.Name != null)
                        {
                            this.m_cmbSpec.Items.Add(SpecNameTrans.RemovePrefix(spec.Name));
                        }
                    }
                    if (this.m_cmbSpec.Items.Count > 0)
                    {
                        this.m_cmbSpec.SelectedIndex = 0;
                    }
                }
            }
            catch (System.Exception)
            {
             
            }
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // Changes go on a clone so the original node is only replaced through
                // ModifyNodeBy.
                PipeComponent newCom = m_curCom.Clone() as PipeComponent;
                if (newCom == null)
                    return;
                ObjectId specId = SpecNameTrans.GetIdByName(m_cmbSpec.Text);
                SpcoSelectTrans spcoSeltranse = new SpcoSelectTrans(specId, "TUBE", newCom.GetLeavePoint().Bore);
                Spco newSpco = spcoSeltranse.Select(true);
                // When the spec has no TUBE for this bore, Lstube is set to an empty ObjectId.
                if (newSpco == null)
                    newCom.Lstube = new ObjectId();
                else
                    newCom.Lstube = new ObjectId(newSpco.Id);
                if (!CommonTransInterface.ModifyNodeBy(m_curCom, newCom, true))
                {
                    System.Windows.Forms.MessageBox.Show("修改管子等级失败！");
                }
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("修改管子等级失败！");
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the name label and selected spec are refreshed; the spec list from InitSpec is
        /// kept. A null active object is ignored silently, and any other non-PipeComponent shows a
        /// message.
        /// </summary>
        private void Button_Ce_Click(object sender, EventArgs e)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (node == null)
                return;
            if (node is PipeComponent)
            {
                m_curCom = node as PipeComponent;
                Init();
                return;
            }
            MessageBox.Show("当前节点不为管件！");
        }
    }
}
