/*
 * Dialog that picks a pipe's main grade, and for the Tubi module also its insulation and tracing
 * grades, then writes the chosen ids back to the pipe. Main grades are grouped by the display name
 * of their owning Spwl into a trade-to-grades map: the trade list shows the map's keys, and the
 * grade list shows the grades of the chosen trade. In create mode the given pipe is edited in
 * place and the owning PipeForm is refreshed; otherwise a clone is edited and then committed with
 * ModifyNodeBy against the original. Every grade is shown and matched by the same display name,
 * which is its Name with the prefix removed, or its Id when Name is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.PipeTransaction
{
    public partial class PipeSpecification : PelretecBaseForm
    {
        private PelretecEnum m_eModule = PelretecEnum.Spwl;
        /// <summary>
        /// Key is the display name of the owning Spwl; each value keeps its grades in the order
        /// GetAllSpec returned them. The map is filled once, during construction.
        /// </summary>
        Dictionary<String, List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>();
        /// <summary>
        /// The pipe whose grades are changed: the caller's own pipe in create mode, or a clone in
        /// modify mode, where m_pipeBack holds the original for ModifyNodeBy.
        /// </summary>
        private Pipe m_pipe = null;
        private Pipe m_pipeBack = null;
        private TranType m_transType;
        /// <summary>
        /// These stay null unless the module is Tubi, which makes GetCurSelSpec return null for
        /// insulation and tracing.
        /// </summary>
        IList<Spec> IspecList;
        IList<Spec> TspecList;
        /// <summary>
        /// True only while the constructor runs, so the trade list's SelectedIndexChanged handler
        /// does not refill the grade list that InitSpecification is filling itself.
        /// </summary>
        private bool m_bInitDlagFlag;

        public PipeSpecification(Pipe pipe, PelretecEnum eModule, TranType eTransType)
        {
            try
            {
                m_bInitDlagFlag = true;
                InitializeComponent();
                if (eTransType == TranType.eCreate)
                {
                    m_pipe = pipe;
                }
                else
                {
                    m_pipe = pipe.Clone() as Pipe;
                    m_pipeBack = pipe;
                }

                m_transType = eTransType;
                m_eModule = eModule;
                InitSpecificationAndInsulate(eModule);
            }
            catch (Exception)
            { }
            finally
            {
                // Cleared in finally so that, even when setup throws, later trade clicks refill
                // the grade list.
                m_bInitDlagFlag = false;
            }
        }

        private void InitSpecificationAndInsulate(PelretecEnum eModule)
        {
            //初始化等级
            InitSpecification(eModule);

            // Modules other than Tubi get only the main grade, and their insulation and tracing
            // boxes stay empty.
            if (eModule != PelretecEnum.Tubi) //Pipe等级
            {
                return;
            }

            #region 初始化保温等级
            IspecList = SpecOperation.GetAllSpec(PelretecEnum.Ispwl);
            if (IspecList != null)
            {
                foreach (Spec item in IspecList)
                {
                    string name = item.Name == null ? item.Id.ToString() : SpecNameTrans.RemovePrefix(item.Name);
                    m_cmbInsulation.Items.Add(name);
                }
                int selIndex = -1;
                for (int i = 0; i < IspecList.Count; i++)
                {
                    if (IspecList[i].Id == m_pipe.Ispec)
                    {
                        selIndex = i;
                        break;
                    }
                }
                // Stays -1 when the pipe's Ispec matches no listed grade, which leaves the box
                // with no selection.
                m_cmbInsulation.SelectedIndex = selIndex;
            }
            #endregion


            #region 初始化伴热等级
            TspecList = SpecOperation.GetAllSpec(PelretecEnum.Twpl);
            if (TspecList != null)
            {
                foreach (Spec item in TspecList)
                {
                    string name = item.Name == null ? item.Id.ToString() : SpecNameTrans.RemovePrefix(item.Name);
                    m_cmbTracing.Items.Add(name);
                }

                int selIndex = -1;
                for (int i = 0; i < TspecList.Count; i++)
                {
                    if (TspecList[i].Id == m_pipe.Tspec)
                    {
                        selIndex = i;
                        break;
                    }
                }
                m_cmbTracing.SelectedIndex = selIndex;

            }
            #endregion
        }

        private void InitSpecification(PelretecEnum eSpec)
        {
            m_listBoxSpec.Items.Clear();
            this.m_lstboxTrade.Items.Clear();
            IList<Spec> specList = SpecOperation.GetAllSpec(eSpec);
            if (specList == null || specList.Count <= 0)
            {
                return;
            }

            foreach (Spec spec in specList)
            {
                Spwl specTra = spec.Owner as Spwl;
                string name = specTra.Name == null ? specTra.Id.ToString() : SpecNameTrans.RemovePrefix(specTra.Name);
                // Example: grades g1, g2 and g3 whose owners display as X, Y and X give X→[g1, g3]
                // and Y→[g2].
                if (m_dicTrade2Speclist.ContainsKey(name))//包含        
                {
                    //获取此行业等级列表
                    List<Spec> v;
                    m_dicTrade2Speclist.TryGetValue(name, out v);
                    v.Add(spec);//在已有基础上，添加等级
                    m_dicTrade2Speclist.Remove(name);//主键不可重复添加
                    m_dicTrade2Speclist.Add(name, v);
                }
                else
                {
                    List<Spec> v = new List<Spec>();
                    v.Add(spec);
                    m_dicTrade2Speclist.Add(name, v);
                }

            }

            //初始化行业
            foreach (string strTrande in m_dicTrade2Speclist.Keys)
            {
                this.m_lstboxTrade.Items.Add(strTrande);
            }

            //等级
            Spec newSpec = SpecOperation.GetSpecById(m_pipe.Pspec);
            if (newSpec != null)
            {
                Spwl specTra = newSpec.Owner as Spwl;
                string name = specTra.Name == null ? specTra.Id.ToString() : SpecNameTrans.RemovePrefix(specTra.Name);
                // FindStringExact returns -1 when the trade is not listed, which leaves no trade
                // selected.
                this.m_lstboxTrade.SelectedIndex = this.m_lstboxTrade.FindStringExact(name);
            }

            List<Spec> listSpec;
            // The change handler is suppressed during construction, so the grade list for the
            // selected trade is filled here directly.
            if (m_dicTrade2Speclist.TryGetValue(m_lstboxTrade.Text, out listSpec))
            {
                foreach (Spec spec in listSpec)
                {
                    string name = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                    m_listBoxSpec.Items.Add(name);
                }
            }

            if (newSpec != null)
            {
                string nameTmp = newSpec.Name == null ? newSpec.Id.ToString() : SpecNameTrans.RemovePrefix(newSpec.Name);
                m_listBoxSpec.SelectedIndex = m_listBoxSpec.FindStringExact(nameTmp);
            }

        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // An empty grade list text means no main grade is selected, so nothing is written.
            if (m_listBoxSpec.Text == "")
            {
                MessageBox.Show("请选择等级！");
                return;
            }

            Spec specP = GetCurSelSpec(SPECTYPE.ePSPEC);
            Spec specI = GetCurSelSpec(SPECTYPE.eISPEC);
            Spec specT = GetCurSelSpec(SPECTYPE.eTSPEC);


            // A null result clears the field, so for modules other than Tubi, Ispec and Tspec are
            // always written as null.
            m_pipe.Pspec = (specP == null) ? null : specP.Id;
            m_pipe.Ispec = (specI == null) ? null : specI.Id;
            m_pipe.Tspec = (specT == null) ? null : specT.Id;

            // Create mode has already changed the caller's pipe in place, so the owner form only
            // needs to reload it; this requires the dialog's Owner to be a PipeForm. Modify mode
            // must commit the clone against the original instead.
            if (m_transType == TranType.eCreate)
            {
                PipeForm parentForm = this.Owner as PipeForm;
                parentForm.Init();
            }
            else
            {

                // On failure the dialog stays open, so the user can retry or cancel.
                if (!CommonTransInterface.ModifyNodeBy(m_pipeBack, m_pipe, false))
                {
                    MessageBox.Show("修改Pipe等级失败！");
                    return;
                }
            }

            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_lstboxTrade_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (m_bInitDlagFlag)
            {
                return;
            }
            this.m_listBoxSpec.Items.Clear();
            List<Spec> listSpec = null;
            // Leaves the grade list empty when the selected text is not a trade key.
            if (!m_dicTrade2Speclist.TryGetValue(m_lstboxTrade.Text, out listSpec))
            {
                return;
            }

            foreach (Spec spec in listSpec)
            {
                string name = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                m_listBoxSpec.Items.Add(name);
            }

            // The pipe's current grade is selected again only if it belongs to the chosen trade;
            // otherwise FindStringExact gives -1 and nothing is selected.
            Spec firSelSpec = SpecOperation.GetSpecById(m_pipe.Pspec);
            if (firSelSpec != null)
            {
                string nameTmp = firSelSpec.Name == null ? firSelSpec.Id.ToString() : SpecNameTrans.RemovePrefix(firSelSpec.Name);
                m_listBoxSpec.SelectedIndex = m_listBoxSpec.FindStringExact(nameTmp);
            }
        }

        /// <summary>
        /// Maps the text currently shown in one of the three controls back to its Spec by comparing
        /// display names. It returns the first match, or null when the list is missing or nothing
        /// matches, so grades with equal display names in one list cannot be told apart.
        /// </summary>
        private Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            switch (eSpecType)
            {
                case SPECTYPE.ePSPEC:
                    {
                        List<Spec> listSpec = null;
                        // Only the grades of the selected trade are searched, so the same name
                        // under another trade is not matched.
                        if (!m_dicTrade2Speclist.TryGetValue(m_lstboxTrade.Text, out listSpec))
                        {
                            return null;
                        }

                        foreach (Spec spec in listSpec)
                        {
                            string name = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                            if (name == m_listBoxSpec.Text)
                            {
                                return spec;
                            }
                        }
                        break;
                    }
                case SPECTYPE.eISPEC:
                    {
                        if (IspecList == null)
                        {
                            return null;
                        }
                        foreach (Spec spec in IspecList)
                        {
                            string name = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                            if (name == m_cmbInsulation.Text)
                            {
                                return spec;
                            }
                        }
                        break;
                    }
                case SPECTYPE.eTSPEC:
                    {
                        if (TspecList == null)
                        {
                            return null;
                        }
                        foreach (Spec spec in TspecList)
                        {
                            string name = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                            if (name == m_cmbTracing.Text)
                            {
                                return spec;
                            }
                        }
                        break;
                    }
            }

            return null;
        }

    }
}
