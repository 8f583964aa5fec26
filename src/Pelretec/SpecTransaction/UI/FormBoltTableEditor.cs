/*
 * Edits bolt tables in two tabs: one shows the BLIS children of the current bolt table, the BLIS
 * nodes tied to the current spec, and the SBOL children of a series opened from either list; the
 * other lists the length tables under the current bolt table and edits the chosen one in the DTAB
 * grid. OnFirstLoad gives each grid an edit service from EditServiceManager, subscribes to their
 * events, and fills everything from CurrentConfigService. Later bolt-table changes, spec changes,
 * a series opened for editing, and spec transactions raised by the SBOL service all go back
 * through the Update methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.CommonTransaction;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.SpecTransaction.EditService;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 螺栓表编辑器
    /// </summary>
    public partial class FormBoltTableEditor : FormEventHandler
    {
        /// <summary>
        /// Both names are read once, when the type is first used, and appended to the grid header
        /// labels.
        /// </summary>
        private static readonly string BLIS_NAME = ClassRelationManager.Instance.GetNameByType("BLIS");
        private static readonly string SBOL_NAME = ClassRelationManager.Instance.GetNameByType("SBOL");
        #region 字段属性
        /// <summary>
        /// New length tables made by the browse button are created under this object.
        /// </summary>
        private BoltTable m_currentBlta;
        /// <summary>
        /// 当前螺栓表
        /// </summary>
        public BoltTable CurrentBlta
        {
            get { return m_currentBlta; }
            set
            {
                m_currentBlta = value;
            }
        }

        protected override bool IsUpdataing
        {
            get { return base.IsUpdataing; }
            set { base.IsUpdataing = value; }
        }

        //是否螺栓长度表改变了
        private bool m_bDTABChanged;
        //是否螺栓改变了
        private bool m_bSBOLChanged;
        #endregion

        public FormBoltTableEditor()
        {
            InitializeComponent();
            // Bolt-table changes reported by the config service rebuild the BLIS grid and the
            // length-table list through OnCurrentBltaChanged.
            ApplicationService.ConfigService.eCurrentBltaChanged += OnCurrentBltaChanged;
        }
        #region 初始化
        protected override void OnFirstLoad()
        {
            Config config = CurrentConfigService.Config;

            // The cast with as yields null if the service has another type, and the next line
            // would then throw a NullReferenceException.
            EditServiceForSubEditable subEditableEditor = EditServiceManager.Instance.GetEditService("BLIS") as EditServiceForSubEditable;
            subEditableEditor.eOnEditSub += new EditServiceForSubEditable.dOnEditSub(subEditableEditor_eOnEditSub);
            this.m_dgViewOfBlisInBlta.Initialize(config, subEditableEditor);

            // This second lookup is keyed by both "BLIS" and "SPEC", giving the spec-related grid
            // its own service. Both services raise eOnEditSub into the same handler, so opening a
            // series from either grid fills the SBOL grid.
            subEditableEditor = EditServiceManager.Instance.GetEditService("BLIS", "SPEC") as EditServiceForSubEditable;
            subEditableEditor.eOnEditSub += new EditServiceForSubEditable.dOnEditSub(subEditableEditor_eOnEditSub);
            this.m_dgViewOfBlisInSpec.Initialize(config, subEditableEditor);

            this.m_dgViewOfDtab.Initialize(config, EditServiceManager.Instance.GetEditService("LTAB"));

            EditServiceForSbol ltabSubSbolEditor = (EditServiceManager.Instance.GetEditService("SBOL") as EditServiceForSbol);
            ltabSubSbolEditor.eSpecTransactionOccurred += OnEditor_eSpecTransactionOccurred;
            this.m_dgViewOfSbol.Initialize(config, ltabSubSbolEditor);

            this.m_dgViewOfBlisInBlta.ShowApplyButton = true;
            this.m_dgViewOfBlisInSpec.ShowApplyButton = true;
            this.m_dgViewOfDtab.ShowApplyButton = true;
            this.m_dgViewOfSbol.ShowApplyButton = true;

            // CurrentBlta is set before UpdateLTABList is called, because that call takes it as
            // its argument.
            this.CurrentBlta = CurrentConfigService.CurrentBlta;
            UpdateAllBlis();
            UpdateLTABList(CurrentBlta);
        }

        protected override void OnCurrentSpecChanged(NodeObject spec)
        {
            UpdateAllBlis();
        }

        protected void OnCurrentBltaChanged(NodeObject obj)
        {
            try
            {
                // An obj that is not a BoltTable leaves CurrentBlta null. The next two calls still
                // receive obj itself, so the grid and the list are filled from it.
                this.CurrentBlta = obj as BoltTable;
                UpdateBlisInBlta(obj);
                UpdateLTABList(obj);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        protected void OnEditor_eSpecTransactionOccurred()
        {
            // InitializeForSpec runs before UpdateAllBlis, which reads CurrentBlta, CurrentSpec
            // and AllBlisReferSpec from the same service.
            this.CurrentConfigService.InitializeForSpec();
            UpdateAllBlis();
        }

        private void UpdateBlisInBlta(NodeObject blta)
        {
            if (blta != null)
            {
                this.m_dgViewOfBlisInBlta.SetContent(blta, "BLIS", null, true, false);
                m_labelBlisInBlta.Text =blta.GetNavigationName()+ " 下的" + BLIS_NAME;
            }
            else
            {
                // With no bolt table, the SBOL grid is emptied as well, and the header falls back
                // to the library-wide text.
                this.m_dgViewOfBlisInBlta.SetContentNull();
                this.m_dgViewOfSbol.SetContentNull();
                m_labelBlisInBlta.Text = "元件库中的" + BLIS_NAME;
            }
        }

        private void UpdateBlisInSpec(NodeObject spec)
        {
            // The listed nodes come from the config service, not from spec. Spec only decides
            // whether the grid is shown and supplies the header name; if either value is null, the
            // grid is cleared.
            List<NodeObject> nodesToList = CurrentConfigService.AllBlisReferSpec;
            if (nodesToList != null &&  spec != null)
            {
                this.m_dgViewOfBlisInSpec.SetContent(null, null,nodesToList, true, false);
                m_labelBlisInSpec.Text = spec.GetNavigationName() + " 相关的" + BLIS_NAME;
            }
            else
            {
                this.m_dgViewOfBlisInSpec.SetContentNull();
                m_labelBlisInSpec.Text = "等级中的" + BLIS_NAME;
            }
        }

        private void UpdateAllBlis()
        {
            UpdateBlisInBlta(CurrentConfigService.CurrentBlta);
            UpdateBlisInSpec(CurrentConfigService.CurrentSpec);
        }

        private void UpdateLTABList(NodeObject blta)
        {
            // Items are cleared first, so no old tables remain. For a bolt table with three
            // BoltLengthTable children among other children, only those three are listed and index
            // 0 is selected, which loads the first one through SelectedIndexChanged.
            m_comboBoxLTAB.Items.Clear();
            if (blta == null)
            {
                this.m_dgViewOfDtab.SetContentNull();
                return;
            }

            foreach (NodeObject node in blta.SubObjects)
            {
                if (node is BoltLengthTable)
                {
                    m_comboBoxLTAB.Items.Add(new ComboBoxItem(
                        string.Format("{0}",node.GetNavigationName()),
                        node));
                }
            }
            if (m_comboBoxLTAB.Items.Count > 0)
            {
                m_comboBoxLTAB.SelectedIndex = 0;
            }
            else
            {
                this.m_dgViewOfDtab.SetContentNull();
            }
        }

        private void UpdateLTAB(BoltLengthTable ltab)
        {
            // IsUpdataing is true only while the DTAB grid is being refilled.
            this.IsUpdataing = true;

            this.m_dgViewOfDtab.SetContent(ltab,"DTAB" ,true);

            this.IsUpdataing = false;
        }
        #endregion

        #region 事件处理
        void subEditableEditor_eOnEditSub(NodeObject node)
        {
            try
            { 
                // A null node clears the SBOL grid and resets its header to the plain display
                // name.
                if (node != null)
                {
                    // The spec data is initialized again before the SBOL grid is filled, as it is
                    // after a spec transaction.
                    CurrentConfigService.InitializeForSpec();
                    this.m_dgViewOfSbol.SetContent(node, "SBOL", null, true, true);
                    m_labelSbol.Text = node.GetNavigationName() + " 下的" + SBOL_NAME;
                }
                else
                {
                    this.m_dgViewOfSbol.SetContentNull();
                    m_labelSbol.Text = SBOL_NAME;
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        #endregion

        private void m_comboBoxLTAB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag holds the node that UpdateLTABList stored. An item whose Tag is not a
            // BoltLengthTable is ignored.
            ComboBoxItem cbi = m_comboBoxLTAB.SelectedItem as ComboBoxItem;
            if (cbi == null)
                return;

            if (cbi.Tag is BoltLengthTable)
            {
                UpdateLTAB((BoltLengthTable)cbi.Tag);
            }
        }

        private void m_btnBrowseLTAB_Click(object sender, EventArgs e)
        {
            try
            {
                NameForm f = new NameForm();
                f.Text = "螺栓标准长度表";
                // A new LTAB node is created only on OK, using the entered name, under
                // CurrentBlta. Rebuilding the list afterwards selects the first length table, not
                // necessarily the new one.
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    NodeObject newLtab = NodeObject.CreateInstance(PdmsTypeManager.LTAB);
                    newLtab.Name = f.NodeObjectName;
                    CommonTransInterface.CreateNodeToParent(newLtab, CurrentBlta, false);

                    UpdateLTABList(this.CurrentBlta);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
    }
}
