/*
 * Lets the user pick a pipe spec by first choosing the Spwl that owns it, and shows insulation and
 * trace specs in combo boxes, each gated by a check box. Init builds m_dicTrade2Speclist from
 * every spec of the chosen catalogue, keyed by the owner's display name, and fills the group list.
 * It then reads the active branch to preselect its insulation and trace specs. Choosing a group
 * refills the spec list and selects its first entry, which stores that spec in m_SelectSpec and
 * raises HvacOnChangeSpecEvent. GetCurSelSpec turns the text shown in each list back into its Spec
 * by comparing display names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.CommandUI;
using Pelretec.Design.Pipe;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    public partial class HvacSelectSpecControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Maps each Spwl display name (prefix removed, or its Id when unnamed) to the specs it
        /// owns; InitPipeSpec fills it, and every lookup that turns group or spec text back into a
        /// Spec reads it.
        /// </summary>
        public Dictionary<string, List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>();
        /// <summary>
        /// Catalogue whose specs fill the group and spec lists; the parameterless constructor keeps
        /// PIPE_CATALOGUE until Init(eModule) is called.
        /// </summary>
        private PelretecEnum m_eModule = PelretecEnum.PIPE_CATALOGUE;        

        /// <summary>
        /// Leaves all lists empty; Init(eModule) must be called before the control shows any specs.
        /// </summary>
        public HvacSelectSpecControl()
        {
            InitializeComponent();
        }
        public HvacSelectSpecControl(PelretecEnum eModule)
        {
            InitializeComponent();
            Init(eModule);
        }

        public void Init(PelretecEnum eModule)
        {
            this.m_eModule = eModule;
            this.Init();
        }

        /// <summary>
        /// An exception from loading is reported through ErrorManager rather than thrown, so the
        /// control can come up with partly filled lists.
        /// </summary>
        private void Init()
        {
            try
            {
                this.InitPipeSpec();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex,ErrorManager.eAssert);
            }
        }
        /// <summary>
        /// Set only by the m_specListBox selection handler; the SelectSpec setter reaches it
        /// indirectly by changing that selection.
        /// </summary>
        private Spec m_SelectSpec = null;
        public Spec SelectSpec
        {
            get { return m_SelectSpec; }
            // Shows the value in the lists instead of storing it: it selects the owning Spwl,
            // refills the spec list and selects the value's name, and that selection change
            // updates m_SelectSpec and raises HvacOnChangeSpecEvent. A null value is ignored.
            set { 
                Spec curSpec = value;
                if (curSpec == null) return;
                Pelretec.Catalogue.CatalogueDomain.Spwl OwnerSpwl = curSpec.Owner as Pelretec.Catalogue.CatalogueDomain.Spwl;
                string sSPWL = OwnerSpwl.Name != null ? SpecNameTrans.RemovePrefix(OwnerSpwl.Name) : OwnerSpwl.Id.ToString();
                // Changing the group selection fires m_lstTrade_SelectedIndexChanged, which fills
                // the spec list and selects its first entry; the lines below clear and refill it
                // so the requested spec can be selected instead. FindStringExact gives -1 for an
                // absent name, which clears the selection.
                m_lstTrade.SelectedIndex = m_lstTrade.FindStringExact(sSPWL);
                m_specListBox.Items.Clear();
                List<Spec> lst;
                if (!m_dicTrade2Speclist.TryGetValue(sSPWL, out lst) || lst == null) return;
                foreach (Spec spc in lst)
                {
                    string sSpec = spc.Name != null ? SpecNameTrans.RemovePrefix(spc.Name) : spc.Id.ToString();
                    m_specListBox.Items.Add(sSpec);
                }
                string sDateSPec = curSpec.Name != null ? SpecNameTrans.RemovePrefix(curSpec.Name) : curSpec.Id.ToString();
                // An index of -1 here means the name was not found and no spec is selected.
                m_specListBox.SelectedIndex = m_specListBox.FindStringExact(sDateSPec);
            }
        }

        /// <summary>
        /// Returns false when the catalogue has no specs, the active object is neither a Branch nor
        /// a PipeComponent, or the branch's Pspec does not resolve; in those cases the insulation
        /// and trace combo boxes stay empty.
        /// </summary>
        private bool InitPipeSpec()
        {
            PelretecEnum eCatglogueType = m_eModule;
            IList<Spec> pipeingSpecs = SpecOperation.GetAllSpec(eCatglogueType);
            if (null == pipeingSpecs || pipeingSpecs.Count <= 0)
            {
                return false;
            }
            foreach (Spec spc in pipeingSpecs)
            {
                // Specs are grouped by the owner's display name, so two Spwls giving the same text
                // after RemovePrefix share one entry.
                Spwl OwnerSpwl = spc.Owner as Spwl;
                string sSPWL = OwnerSpwl.Name != null ? SpecNameTrans.RemovePrefix(OwnerSpwl.Name) : OwnerSpwl.Id.ToString();
                if (this.m_dicTrade2Speclist.ContainsKey(sSPWL))
                {
                    List<Spec>pipinglist ;
                    this.m_dicTrade2Speclist.TryGetValue(sSPWL, out pipinglist );
                    pipinglist.Add(spc);
                    m_dicTrade2Speclist.Remove(sSPWL);
                    this.m_dicTrade2Speclist.Add(sSPWL, pipinglist);
                }
                else
                {
                    List<Spec> NewPipeinglist = new List<Spec>();
                    NewPipeinglist.Add(spc);
                    this.m_dicTrade2Speclist.Add(sSPWL, NewPipeinglist);
                }
            }
            {
                foreach (string item in m_dicTrade2Speclist.Keys)
                {
                    this.m_lstTrade.Items.Add(item);
                }
            }
            // A PipeComponent is resolved to the Branch that owns it, so both kinds of selection
            // read the same branch attributes.
            NodeObject activer = this.GetCurActiveObject();
            Pelretec.Design.Pipe.Branch OwnerBranch = null;
            if (activer is Pelretec.Design.Pipe.Branch)
                OwnerBranch = activer as Pelretec.Design.Pipe.Branch;
            else if (activer is Pelretec.Design.Pipe.PipeComponent)
                OwnerBranch = activer.Owner as Pelretec.Design.Pipe.Branch;
            else
                return false;
            Spec curSpec = SpecOperation.GetSpecById(OwnerBranch.Pspec);
            if (curSpec == null) return false;
            #region ISpec
            // Combo items are added in list order, so combo index i matches IspecList[i]; the
            // preselection loop below relies on that pairing.
            this.IspecList = SpecOperation.GetAllSpec(PelretecEnum.INSULATION_CATALOGUE);
            if (this.IspecList != null)
            {
                foreach (Spec spc in IspecList)
                {
                    string sISpec = spc.Name != null ? SpecNameTrans.RemovePrefix(spc.Name) : spc.Id.ToString();
                    m_cmbIspec.Items.Add(sISpec);
                }
                int index = -1;
                for (int i = 0; i < this.IspecList.Count; i++)
                {
                    if (IspecList[i].Id == OwnerBranch.Ispec)
                    {
                        index = i;
                        // Checking the box fires m_ckIspec_CheckedChanged, which enables the combo
                        // box.
                        this.m_ckIspec.Checked = true;
                        break;
                    }
                }
                // Stays -1 when the branch's Ispec matches no insulation spec, leaving the combo
                // without a selection and the box as it was.
                this.m_cmbIspec.SelectedIndex = index;
            }
            #endregion
            #region TSpec
            // Same index pairing as the insulation block, using TspecList and the branch's Tspec.
            this.TspecList = SpecOperation.GetAllSpec(PelretecEnum.TRACE_CATALOGUE);
            if (this.TspecList != null)
            {
                foreach (Spec spc in TspecList)
                {
                    string sTSpec = spc.Name != null ? SpecNameTrans.RemovePrefix(spc.Name) : spc.Id.ToString();
                    m_cmbTspec.Items.Add(sTSpec);
                }
                int index = -1;
                for (int i = 0; i < this.TspecList.Count; i++)
                {
                    if (TspecList[i].Id == OwnerBranch.Tspec)
                    {
                        index = i;
                        this.m_ckTspec.Checked = true;
                        break;
                    }
                }
                this.m_cmbTspec.SelectedIndex = index;
            }
            #endregion
            return true;
        }

        NodeObject GetCurActiveObject()
        {
            return Pelretec.FrameWork.Application.Instance().ActiveObject;
        }

        /// <summary>
        /// Kept so GetCurSelSpec can map combo text back to Spec objects; null if the lookup
        /// returned nothing or loading stopped before reaching it.
        /// </summary>
        private IList<Spec> IspecList;
        private IList<Spec> TspecList;
        /// <summary>
        /// Refills the spec list from the group named by m_lstTrade.Text and selects the first
        /// spec, which fires m_specListBox_SelectedIndexChanged; an unknown or empty group leaves
        /// the spec list empty.
        /// </summary>
        private void m_lstTrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_specListBox.Items.Clear();
                string curTrade = this.m_lstTrade.Text;
                List<Spec> curspecList = null;
                this.m_dicTrade2Speclist.TryGetValue(curTrade, out curspecList);
                if (curspecList == null || curspecList.Count == 0)
                    return;
                foreach (Spec spec in curspecList)
                {
                    string sSpec = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                    m_specListBox.Items.Add(sSpec);
                }
                m_specListBox.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// Only gates whether the combo can be changed; GetCurSelSpec reads the combo text whether
        /// or not the box is checked.
        /// </summary>
        private void m_ckIspec_CheckedChanged(object sender, EventArgs e)
        {
            this.m_cmbIspec.Enabled = m_ckIspec.Checked;
        }

        private void m_ckTspec_CheckedChanged(object sender, EventArgs e)
        {
            this.m_cmbTspec.Enabled = m_ckTspec.Checked;
        }


        /// <summary>
        /// Delegate called with the newly selected pipe spec; the HvacOnChangeSpecEvent property
        /// reads and writes this same field.
        /// </summary>
        public HvacOnChangeSpecEvent m_HvacOnChangeSpec;
        public HvacOnChangeSpecEvent HvacOnChangeSpecEvent
        {
            get
            {
                return m_HvacOnChangeSpec;
            }
            set
            {
                m_HvacOnChangeSpec = value;
            }

        }


        
      
        /// <summary>
        /// Stores the matched spec, which is null when the text matches no spec in the current
        /// group, and passes it to the delegate; any failure shows a message box and is logged.
        /// </summary>
        private void m_specListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Spec sp = this.GetCurSelSpec(SPECTYPE.ePSPEC);
                m_SelectSpec = sp;
                if (HvacOnChangeSpecEvent != null)
                {
                    HvacOnChangeSpecEvent(sp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("等级筛选时出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorManager.Error(ex);
            }
        }
        /// <summary>
        /// Rebuilds each candidate's display name the same way the lists were filled and returns
        /// the first spec whose name equals the shown text, so duplicate names resolve to the
        /// earliest in list order; no match or an unknown kind returns null. Pipe specs are
        /// searched only within the group named by m_lstTrade.Text.
        /// </summary>
        internal Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            switch (eSpecType)
            {
                case SPECTYPE.ePSPEC:
                    List<Spec> specList = null;
                    this.m_dicTrade2Speclist.TryGetValue(m_lstTrade.Text, out specList);
                    if (specList == null)
                        return null;
                    foreach (Spec spec in specList)
                    {
                        string sSpec = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                        if (sSpec == this.m_specListBox.Text)
                        {
                            return spec;
                        }
                    }
                    return null;
                case SPECTYPE.eISPEC:
                    if (this.IspecList == null)
                        return null;
                    foreach (Spec spec in IspecList)
                    {
                        string sSpec = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                        if (sSpec == this.m_cmbIspec.Text)
                        {
                            return spec;
                        }
                    }
                    return null;
                case SPECTYPE.eTSPEC:
                    if (this.TspecList == null)
                        return null;
                    foreach (Spec spec in TspecList)
                    {
                        string sSpec = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                        if (sSpec == this.m_cmbTspec.Text)
                        {
                            return spec;
                        }
                    }
                    return null;
                default:
                    return null;
            }                  
        }
    }
}
