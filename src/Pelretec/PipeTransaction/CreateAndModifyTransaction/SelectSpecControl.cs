/*
 * A Windows Forms panel that lets the user pick a pipe spec grouped by trade, plus optional
 * insulation and tracing specs for the active pipe run. InitPipeSpec loads every spec for the
 * module, groups them in m_dicTrade2Speclist under the owning Spwl's display text, and fills the
 * trade list. It then preselects the active Branch's insulation and tracing specs. Choosing a
 * trade refills the spec list, and choosing a spec stores it in m_SelectSpec and raises
 * OnChangeSpecEvent. Every lookup matches specs by display text (name without prefix, or the Id as
 * text), so all parts must turn specs into text by that same rule.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    // OnChangeSpecEvent (raised with the pipe spec chosen in the list box; may be null): PointEvents.cs

    public class SelectSpecControl : UserControl
    {
        /// <summary>
        /// InitializeComponent does not create this container, so Dispose skips it while it is
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public ComboBox m_cmbTspec;
        public System.Windows.Forms.ListBox m_lstTrade;
        public System.Windows.Forms.ListBox m_specListBox;
        public ComboBox m_cmbIspec;
        public Label label7;
        public CheckBox m_ckTspec;
        public CheckBox m_ckIspec;
        public Label label2;
        public Label label3;
        public Label label1;
        public OnChangeSpecEvent m_OnChangeSpec;
        /// <summary>
        /// The setter replaces any earlier handler, so only one listener receives spec changes at a
        /// time.
        /// </summary>
        public OnChangeSpecEvent OnChangeSpecEvent
        {
            set { m_OnChangeSpec = value; }
            get { return m_OnChangeSpec; }
        }
        /// <summary>
        /// Filled by InitPipeSpec in the same order as m_cmbIspec's items, so combo index j is
        /// IspecList[j].
        /// </summary>
        private IList<Spec> IspecList;
        /// <summary>
        /// Filled in the same order as m_cmbTspec's items, so combo index j is TspecList[j].
        /// </summary>
        private IList<Spec> TspecList;
        /// <summary>
        /// Maps each trade's display text to its specs in GetAllSpec order. The trade list shows
        /// the keys in the dictionary's enumeration order.
        /// </summary>
        public Dictionary<string, List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>();
        private Spec m_SelectSpec;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks four handlers: SelectedIndexChanged on both list boxes and CheckedChanged on both
        /// checkboxes. The combos use DropDownList, so their Text is either one of the added item
        /// strings or empty, which is what GetCurSelSpec compares against.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cmbTspec = new System.Windows.Forms.ComboBox();
            this.m_lstTrade = new System.Windows.Forms.ListBox();
            this.m_specListBox = new System.Windows.Forms.ListBox();
            this.m_cmbIspec = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_ckTspec = new System.Windows.Forms.CheckBox();
            this.m_ckIspec = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cmbTspec
            // 
            this.m_cmbTspec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_cmbTspec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTspec.FormattingEnabled = true;
            this.m_cmbTspec.Location = new System.Drawing.Point(64, 112);
            this.m_cmbTspec.Name = "m_cmbTspec";
            this.m_cmbTspec.Size = new System.Drawing.Size(95, 20);
            this.m_cmbTspec.TabIndex = 8;
            // 
            // m_lstTrade
            // 
            this.m_lstTrade.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lstTrade.FormattingEnabled = true;
            this.m_lstTrade.ItemHeight = 12;
            this.m_lstTrade.Location = new System.Drawing.Point(6, 18);
            this.m_lstTrade.Name = "m_lstTrade";
            this.m_lstTrade.Size = new System.Drawing.Size(153, 52);
            this.m_lstTrade.TabIndex = 15;
            this.m_lstTrade.SelectedIndexChanged += new System.EventHandler(this.m_lstTrade_SelectedIndexChanged);
            // 
            // m_specListBox
            // 
            this.m_specListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_specListBox.FormattingEnabled = true;
            this.m_specListBox.ItemHeight = 12;
            this.m_specListBox.Location = new System.Drawing.Point(178, 19);
            this.m_specListBox.Name = "m_specListBox";
            this.m_specListBox.Size = new System.Drawing.Size(151, 112);
            this.m_specListBox.TabIndex = 6;
            this.m_specListBox.SelectedIndexChanged += new System.EventHandler(this.m_specListBox_SelectedIndexChanged);
            // 
            // m_cmbIspec
            // 
            this.m_cmbIspec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_cmbIspec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbIspec.FormattingEnabled = true;
            this.m_cmbIspec.Location = new System.Drawing.Point(64, 87);
            this.m_cmbIspec.Name = "m_cmbIspec";
            this.m_cmbIspec.Size = new System.Drawing.Size(95, 20);
            this.m_cmbIspec.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "行    业：";
            // 
            // m_ckTspec
            // 
            this.m_ckTspec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ckTspec.AutoSize = true;
            this.m_ckTspec.Location = new System.Drawing.Point(162, 116);
            this.m_ckTspec.Name = "m_ckTspec";
            this.m_ckTspec.Size = new System.Drawing.Size(15, 14);
            this.m_ckTspec.TabIndex = 12;
            this.m_ckTspec.UseVisualStyleBackColor = true;
            this.m_ckTspec.CheckedChanged += new System.EventHandler(this.m_ckTspec_CheckedChanged);
            // 
            // m_ckIspec
            // 
            this.m_ckIspec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ckIspec.AutoSize = true;
            this.m_ckIspec.Location = new System.Drawing.Point(162, 91);
            this.m_ckIspec.Name = "m_ckIspec";
            this.m_ckIspec.Size = new System.Drawing.Size(15, 14);
            this.m_ckIspec.TabIndex = 13;
            this.m_ckIspec.UseVisualStyleBackColor = true;
            this.m_ckIspec.CheckedChanged += new System.EventHandler(this.m_ckIspec_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "伴热等级：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(175, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "管道等级：";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "保温等级：";
            // 
            // SelectSpecControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_cmbTspec);
            this.Controls.Add(this.m_lstTrade);
            this.Controls.Add(this.m_specListBox);
            this.Controls.Add(this.m_cmbIspec);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_ckTspec);
            this.Controls.Add(this.m_ckIspec);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "SelectSpecControl";
            this.Size = new System.Drawing.Size(339, 140);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The parameterless constructor leaves the lists empty until Init is called with a module.
        /// </summary>
        private PelretecEnum m_eModule = PelretecEnum.PIPE;

        public SelectSpecControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controls must exist before Init, because InitPipeSpec fills them.
        /// </summary>
        public SelectSpecControl(PelretecEnum eModule)
        {
            InitializeComponent();
            Init(eModule);
        }

        /// <summary>
        /// This constructor already loads the lists, so an instance built with it should not be
        /// given Init again.
        /// </summary>
        public void Init(PelretecEnum eModule)
        {
            this.m_eModule = eModule;
            Init();
        }

        private void Init()
        {
            try
            {
                // The bool result is ignored. A false return still leaves whatever trades and
                // specs were added before it.
                InitPipeSpec();
            }
            catch (Exception err)
            {
                // Load errors are logged here, so the panel shows whatever was filled before the
                // failure.
                ErrorManager.Error(err, ErrorManager.eAssert);
            }
        }
        public Spec SelectSpec
        {
            set
            {
                Spec pSpec = value;
                // A null value is ignored and leaves the current selection as it is.
                if (pSpec == null) return;
                Spwl spwl = pSpec.Owner as Spwl;
                // The trade key must be built exactly as in InitPipeSpec: the name without its
                // prefix, or the Id as text when the name is null. A different rule finds no trade
                // in the dictionary.
                string strSpwl = spwl.Name == null ? spwl.Id.ToString() : SpecNameTrans.RemovePrefix(spwl.Name);
                // Setting SelectedIndex raises m_lstTrade_SelectedIndexChanged, which fills the
                // list and selects the active branch's spec. The lines below then refill the list
                // and select pSpec instead.
                m_lstTrade.SelectedIndex = m_lstTrade.FindStringExact(strSpwl);
                // Clearing and refilling here makes the list match strSpwl even if FindStringExact
                // returned -1 and no trade handler ran.
                m_specListBox.Items.Clear();
                List<Spec> specList = null;
                m_dicTrade2Speclist.TryGetValue(strSpwl, out specList);
                // When the trade is not in the dictionary, the spec list stays empty and nothing
                // is selected.
                if (specList == null) return;
                foreach (Spec spec in specList)
                {
                    string strSpec = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                    m_specListBox.Items.Add(strSpec);
                }
                {
                    string str = pSpec.Name == null ? pSpec.Id.ToString() : SpecNameTrans.RemovePrefix(pSpec.Name);
                    // FindStringExact returns -1 when no item matches, which leaves no spec
                    // selected. Any change raises m_specListBox_SelectedIndexChanged, which
                    // updates SelectSpec and notifies the host.
                    m_specListBox.SelectedIndex = m_specListBox.FindStringExact(str);
                }
            }
            // Only m_specListBox_SelectedIndexChanged sets this value, so assigning a spec counts
            // only once the list box selection has changed.
            get { return m_SelectSpec; }
        }

        /// <summary>
        /// Call once per instance. A second call appends every spec to its trade again and adds
        /// every trade to the list box a second time.
        /// </summary>
        private bool InitPipeSpec()
        {
            PelretecEnum eModule = m_eModule;
            // Example: specs A and B owned by Spwl "X" and spec C owned by "Y" give {X: [A, B], Y:
            // [C]} and the trade list X, Y.
            IList<Spec> specList = SpecOperation.GetAllSpec(eModule);
            // Returns false when nothing is loaded, when no pipe run or pipe part is active, or
            // when the run's pipe spec is not found. The insulation and tracing lists then stay
            // empty.
            if (specList == null || specList.Count <= 0) return false;
            foreach (Spec spec in specList)
            {
                Spwl spwl = spec.Owner as Spwl;
                // The trade is the owning Spwl's name, turned into text by the same rule as the
                // spec names.
                string sTrade = spwl.Name == null ? spwl.Id.ToString() : SpecNameTrans.RemovePrefix(spwl.Name);
                if (m_dicTrade2Speclist.ContainsKey(sTrade))
                {
                    List<Spec> tempList;
                    // tempList is the same List instance that is stored under sTrade. After Add,
                    // the Remove and re-Add put that same instance back under the same key.
                    m_dicTrade2Speclist.TryGetValue(sTrade, out tempList);
                    tempList.Add(spec);
                    m_dicTrade2Speclist.Remove(sTrade);
                    m_dicTrade2Speclist.Add(sTrade, tempList);
                }
                else
                {
                    List<Spec> tempList = new List<Spec>();
                    tempList.Add(spec);
                    m_dicTrade2Speclist.Add(sTrade, tempList);
                }
            }
            // Trades are added before the active object is checked, so the trade list is filled
            // even when the method returns false below.
            foreach (string trade in m_dicTrade2Speclist.Keys)
            {
                m_lstTrade.Items.Add(trade);
            }


            // Both a Branch and a component owned by a Branch are accepted. Anything else stops
            // the load after the trade list is filled.
            NodeObject curObject = GetCurActiveObject();
            Branch branch = null;
            if (curObject is Branch)
            {
                branch = curObject as Branch;
            }
            else if (curObject is PipeComponent)
            {
                branch = curObject.Owner as Branch;
            }
            else
            {
                return false;
            }


            // Only the insulation and tracing defaults need the branch. The pipe spec itself is
            // reselected later, when a trade is picked.
            Spec pSpec = SpecOperation.GetSpecById(branch.Pspec);
            if (pSpec == null) return false;
            // The CONNECTION module gets only the pipe spec lists, with no insulation or tracing.
            if (m_eModule == PelretecEnum.CONNECTION) return true;
            {
                IspecList = SpecOperation.GetAllSpec(PelretecEnum.INSSPEC);
                if (IspecList != null)
                {
                    foreach (Spec spec in IspecList)
                    {
                        string str = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                        m_cmbIspec.Items.Add(str);
                    }
                    // Because combo items follow IspecList order, the matching list index j is
                    // also the combo index.
                    int iIspec = -1;
                    for (int j = 0; j < IspecList.Count; j++)
                    {
                        if (IspecList[j].Id == branch.Ispec)
                        {
                            iIspec = j;
                            // Setting Checked raises CheckedChanged, which enables the combo. When
                            // no spec matches, the checkbox is left as it is.
                            m_ckIspec.Checked = true;
                            break;
                        }
                    }
                    // With -1 the combo shows nothing.
                    m_cmbIspec.SelectedIndex = iIspec;
                }
            }
            {
                // Same steps as the insulation block, using TspecList, m_cmbTspec and the branch's
                // Tspec.
                TspecList = SpecOperation.GetAllSpec(PelretecEnum.TRACESPEC);
                if (TspecList != null)
                {
                    foreach (Spec spec in TspecList)
                    {
                        string str = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                        m_cmbTspec.Items.Add(str);
                    }
                    int iTspec = -1;
                    for (int j = 0; j < TspecList.Count; j++)
                    {
                        if (TspecList[j].Id == branch.Tspec)
                        {
                            iTspec = j;
                            m_ckTspec.Checked = true;
                            break;
                        }
                    }
                    m_cmbTspec.SelectedIndex = iTspec;
                }
            }

            return true;
        }

        /// <summary>
        /// Read fresh on every call, so each trade change uses whatever object is active at that
        /// moment.
        /// </summary>
        private NodeObject GetCurActiveObject()
        {
            return Pelretec.FrameWork.Application.Instance().ActiveObject;
        }
        private void m_lstTrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_specListBox.Items.Clear();
                // Text is the selected trade string, which is also the dictionary key because both
                // come from the same conversion.
                string strTrade = m_lstTrade.Text;
                List<Spec> tempList = null;
                m_dicTrade2Speclist.TryGetValue(strTrade, out tempList);
                if (tempList == null) return;
                foreach (Spec spec in tempList)
                {
                    string strSpec = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                    m_specListBox.Items.Add(strSpec);
                }

                #region 初始化管道等级
                {
                    // Same Branch lookup as in InitPipeSpec. The spec list is already filled, so
                    // an early return here leaves it filled with nothing selected.
                    NodeObject curObject = GetCurActiveObject();
                    Branch branch = null;
                    if (curObject is Branch)
                    {
                        branch = curObject as Branch;
                    }
                    else if (curObject is PipeComponent)
                    {
                        branch = curObject.Owner as Branch;
                    }
                    else
                    {
                        return;
                    }
                    Spec pSpec = SpecOperation.GetSpecById(branch.Pspec);
                    if (pSpec == null) return;
                    string specName = pSpec.Name == null ? pSpec.Id.ToString() : SpecNameTrans.RemovePrefix(pSpec.Name);
                    // Reselects the run's own pipe spec only if it belongs to the trade just
                    // chosen. Otherwise the index is -1 and nothing is selected.
                    m_specListBox.SelectedIndex = m_specListBox.FindStringExact(specName);
                }
                #endregion
            }
            catch (Exception err)
            {
                // Errors are only logged. The spec list may then be partly filled.
                ErrorManager.Error(err, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// Only toggles Enabled. The combo keeps its selected item, and GetCurSelSpec still finds
        /// it.
        /// </summary>
        private void m_ckIspec_CheckedChanged(object sender, EventArgs e)
        {
            m_cmbIspec.Enabled = m_ckIspec.Checked;
        }

        private void m_ckTspec_CheckedChanged(object sender, EventArgs e)
        {
            m_cmbTspec.Enabled = m_ckTspec.Checked;
        }

        /// <summary>
        /// Runs on every index change, including the -1 set by FindStringExact, so the host may be
        /// notified with null.
        /// </summary>
        private void m_specListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Resolves the spec again from the trade and list box texts, not from the list
                // index.
                Spec pSpec = GetCurSelSpec(SPECTYPE.ePSPEC);
                // pSpec can be null when no spec matches the list box text, and the host's handler
                // then receives null.
                m_SelectSpec = pSpec;
                if (OnChangeSpecEvent != null)
                {
                    OnChangeSpecEvent(pSpec);
                }
            }
            catch (Exception err)
            {
                // Unlike the other handlers, this one shows a message box as well as logging the
                // error.
                System.Windows.Forms.MessageBox.Show("等级筛选时出错！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                ErrorManager.Error(err);
            }
        }

        /// <summary>
        /// Finds the spec by its shown text, so two specs with the same text resolve to the first
        /// one. Returns null when nothing matches.
        /// </summary>
        internal Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            // Each case walks its list in order and returns the first spec whose display text
            // equals the control's Text.
            switch (eSpecType)
            {
                case SPECTYPE.ePSPEC:
                    List<Spec> tempList = null;
                    // Pipe specs are looked up only within the trade currently shown, not across
                    // all trades.
                    m_dicTrade2Speclist.TryGetValue(m_lstTrade.Text, out tempList);
                    if (tempList == null) return null;
                    foreach (Spec spec in tempList)
                    {
                        string strSpec = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                        if (strSpec == m_specListBox.Text)
                        {
                            return spec;
                        }
                    }
                    break;
                // Ignores m_ckIspec, so a caller that needs to know whether insulation is chosen
                // must read the checkbox itself.
                case SPECTYPE.eISPEC:
                    if (IspecList == null) return null;
                    foreach (Spec spec in IspecList)
                    {
                        string str = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                        if (str == m_cmbIspec.Text)
                            return spec;
                    }
                    break;
                // Like the insulation case, this ignores m_ckTspec.
                case SPECTYPE.eTSPEC:
                    if (TspecList == null) return null;
                    foreach (Spec spec in TspecList)
                    {
                        string str = spec.Name == null ? spec.Id.ToString() : SpecNameTrans.RemovePrefix(spec.Name);
                        if (str == m_cmbTspec.Text)
                            return spec;
                    }
                    break;
                default:
                    break;
            }
            // Reached when no text matches, or when an unknown SPECTYPE is passed.
            return null;
        }
    }
}
