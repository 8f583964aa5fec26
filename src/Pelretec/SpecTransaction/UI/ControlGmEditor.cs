/*
 * Lets the user edit the primitives of a geometry set on a deep copy, so nothing changes in the
 * original until Apply. SetContent clones the set, lists each GTPrimitive of the copy with a
 * picture per type, and drops any earlier pending edits. Selecting a primitive first writes the
 * boxes of the one shown before into the copy (TakeEdits), then builds and fills the boxes from
 * the updater for the new primitive's type. Changed primitives are collected, and Apply writes
 * them back to the original set by their position, all in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.SpecTransaction.EditService;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 形集编辑: the primitives of a category's geometry set in a list (picture per type), the
    /// chosen one's properties in edit boxes (GmPrimitiveUpdater). Edits go to a copy of the set
    /// (GetLastGeometrySet, which the category editor draws while GmEditing is on); Apply saves
    /// the changed primitives in one transaction.
    /// </summary>
    public class ControlGmEditor : UserControl
    {
        public delegate void dBoolValueChanged(bool bValue);

        /// <summary>
        /// Raised with the check box state, but only when the control is not being refilled.
        /// </summary>
        private event dBoolValueChanged m_eGmEditingChanged;
        public event dBoolValueChanged GmEditingChanged
        {
            add { m_eGmEditingChanged += value; }
            remove { m_eGmEditingChanged -= value; }
        }

        private CheckBox m_chkGmEditing;
        private Button m_btnApply;
        private Panel m_panelTop;
        private ListView m_lvPrimitives;
        private ImageList m_imageList;
        private Panel m_panelProperties;
        private Splitter m_splitter;

        /// <summary>
        /// True while SetContent runs; the selection and check box handlers return at once, so
        /// refilling neither writes edits nor raises GmEditingChanged.
        /// </summary>
        private bool m_bUpdataing = false;
        /// <summary>
        /// The original set: read only by Apply, to find each element to modify and to name the set
        /// in the messages.
        /// </summary>
        private GeometrySet m_gmSet;
        /// <summary>
        /// The deep copy that all edits go into; list item tags point into this copy, which is why
        /// Apply can find them with IndexOf.
        /// </summary>
        private GeometrySet m_gmSetLast;
        private CateEditorInfo m_info;
        /// <summary>
        /// The primitive of the copy whose properties fill the panel, or null when the panel is
        /// empty.
        /// </summary>
        private GTPrimitive m_currentPrimitive;
        /// <summary>
        /// Primitives of the copy changed since the last successful Apply, each listed once.
        /// </summary>
        private List<GTPrimitive> m_listModified = new List<GTPrimitive>();

        public ControlGmEditor()
        {
            m_chkGmEditing = new CheckBox();
            m_chkGmEditing.Name = "m_chkGmEditing";
            m_chkGmEditing.Text = "图形编辑";
            m_chkGmEditing.Dock = DockStyle.Left;
            m_chkGmEditing.CheckedChanged += new EventHandler(m_chkGmEditing_CheckedChanged);

            m_btnApply = new Button();
            m_btnApply.Name = "m_btnApply";
            m_btnApply.Text = "应用(&A)";
            m_btnApply.Dock = DockStyle.Right;
            // Stays disabled until TakeEdits records a change.
            m_btnApply.Enabled = false;
            m_btnApply.Click += new EventHandler(m_btnApply_Click);

            m_panelTop = new Panel();
            m_panelTop.Dock = DockStyle.Top;
            m_panelTop.Height = 26;
            m_panelTop.Controls.Add(m_chkGmEditing);
            m_panelTop.Controls.Add(m_btnApply);

            m_imageList = new ImageList();
            // Images are keyed by type name, so each primitive type adds its picture only once.
            m_imageList.ImageSize = new System.Drawing.Size(32, 32);

            m_lvPrimitives = new ListView();
            m_lvPrimitives.Name = "m_lvPrimitives";
            m_lvPrimitives.Dock = DockStyle.Left;
            m_lvPrimitives.Width = 180;
            m_lvPrimitives.View = View.List;
            m_lvPrimitives.MultiSelect = false;
            m_lvPrimitives.HideSelection = false;
            m_lvPrimitives.SmallImageList = m_imageList;
            m_lvPrimitives.SelectedIndexChanged += new EventHandler(m_lvPrimitives_SelectedIndexChanged);

            m_splitter = new Splitter();
            m_splitter.Dock = DockStyle.Left;

            m_panelProperties = new Panel();
            m_panelProperties.Name = "m_panelProperties";
            m_panelProperties.Dock = DockStyle.Fill;
            m_panelProperties.AutoScroll = true;

            // Docking is laid out from the last added control back, so the top panel takes the
            // full width first, then the list and splitter on the left, and the property panel
            // fills the rest; changing this order changes the layout.
            this.Controls.Add(m_panelProperties);
            this.Controls.Add(m_splitter);
            this.Controls.Add(m_lvPrimitives);
            this.Controls.Add(m_panelTop);
        }

        /// <summary>
        /// Whether the category editor draws the component while it is edited.
        /// </summary>
        public bool GmEditing
        {
            get { return m_chkGmEditing.Checked; }
            set { m_chkGmEditing.Checked = value; }
        }

        /// <summary>
        /// While true, the control is being filled and raises no changes.
        /// </summary>
        public bool Updataing
        {
            get { return m_bUpdataing; }
            set { m_bUpdataing = value; }
        }

        /// <summary>
        /// Shows the primitives of gmSet (null empties the control); info is the category
        /// editor's shared state, told that this control edits its geometry.
        /// </summary>
        public void SetContent(GeometrySet gmSet, CateEditorInfo info)
        {
            m_bUpdataing = true;
            try
            {
                m_gmSet = gmSet;
                m_info = info;
                if (m_info != null)
                {
                    m_info.EditorForGeometrySet = this;
                }
                // A null set gives a null copy, and the method returns below with every list and
                // panel empty.
                m_gmSetLast = gmSet == null ? null : gmSet.DeepClone() as GeometrySet;
                m_currentPrimitive = null;
                // Pending edits of a previous set are discarded here, not applied.
                m_listModified.Clear();
                m_btnApply.Enabled = false;
                m_panelProperties.Controls.Clear();
                m_lvPrimitives.Items.Clear();
                m_imageList.Images.Clear();
                if (m_gmSetLast == null)
                {
                    return;
                }
                foreach (NodeObject node in m_gmSetLast.SubObjects)
                {
                    GTPrimitive gm = node as GTPrimitive;
                    // Children that are not primitives get no list item, but the index Apply uses
                    // still counts every child of SubObjects.
                    if (gm == null)
                    {
                        continue;
                    }
                    ListViewItem item = new ListViewItem(gm.GetNavigationName());
                    item.Tag = gm;
                    System.Drawing.Image image = GmPrimitiveImageManager.GetImage(gm.GetType());
                    if (image != null)
                    {
                        if (!m_imageList.Images.ContainsKey(gm.GetType().Name))
                        {
                            m_imageList.Images.Add(gm.GetType().Name, image);
                        }
                        item.ImageKey = gm.GetType().Name;
                    }
                    m_lvPrimitives.Items.Add(item);
                }
            }
            finally
            {
                // Runs on the early return and on exceptions as well, so the handlers never stay
                // blocked.
                m_bUpdataing = false;
            }
        }

        /// <summary>
        /// The edited copy of the geometry set, with what is typed in the edit boxes.
        /// </summary>
        public GeometrySet GetLastGeometrySet()
        {
            // Pulls in values typed but not yet taken, so the returned copy matches the boxes;
            // this can also enable Apply.
            TakeEdits();
            return m_gmSetLast;
        }

        /// <summary>
        /// Writes the edit boxes into the current primitive of the copy.
        /// </summary>
        private void TakeEdits()
        {
            if (m_currentPrimitive == null)
            {
                return;
            }
            // Judging by its two call sites, UpdateData with false writes the boxes into the
            // primitive, and with true fills the boxes from it.
            GmPrimitiveUpdater updater = GmPrimitiveUpdater.GetUpdater(m_currentPrimitive.GetType());
            if (updater.IsModified(m_currentPrimitive))
            {
                updater.UpdateData(m_currentPrimitive, false);
                if (!m_listModified.Contains(m_currentPrimitive))
                {
                    m_listModified.Add(m_currentPrimitive);
                }
                m_btnApply.Enabled = true;
            }
        }

        private void m_lvPrimitives_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bUpdataing)
            {
                return;
            }
            try
            {
                // Saves the boxes of the previously shown primitive before the panel is cleared;
                // otherwise those edits would be lost.
                TakeEdits();
                m_currentPrimitive = null;
                m_panelProperties.Controls.Clear();
                // Clearing the selection leaves the panel empty with no current primitive.
                if (m_lvPrimitives.SelectedItems.Count == 0)
                {
                    return;
                }
                GTPrimitive gm = m_lvPrimitives.SelectedItems[0].Tag as GTPrimitive;
                GmPrimitiveUpdater updater = GmPrimitiveUpdater.GetUpdater(gm.GetType());
                // The updater gets the shared state before it builds its boxes into the panel.
                updater.HostCategoryInfo = m_info;
                updater.InitializeUI(m_panelProperties);
                updater.UpdateData(gm, true);
                m_currentPrimitive = gm;
                if (m_info != null)
                {
                    m_info.ActivePortOrPrimitive = gm;
                    // Highlighting happens only while graphical editing is on; the active
                    // primitive is set either way.
                    if (GmEditing)
                    {
                        m_info.HighlightPrimitiveForCurrentCatalogueComponent(this);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void m_chkGmEditing_CheckedChanged(object sender, EventArgs e)
        {
            // No event is raised when nothing is subscribed.
            if (!m_bUpdataing && m_eGmEditingChanged != null)
            {
                m_eGmEditingChanged(m_chkGmEditing.Checked);
            }
        }

        private void m_btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Picks up edits still in the boxes, so a change typed without leaving the
                // primitive still counts.
                TakeEdits();
                if (m_gmSet == null || m_listModified.Count == 0)
                {
                    return;
                }
                ComboMultiTransaction trans = new ComboMultiTransaction();
                foreach (GTPrimitive edited in m_listModified)
                {
                    // The copy keeps the child order of the original, so an edited primitive at
                    // index 2 in the copy modifies m_gmSet.SubObjects[2]; a clone of the edited
                    // primitive is passed as the new value.
                    int nIndex = m_gmSetLast.SubObjects.IndexOf(edited);
                    NodeObject before = m_gmSet.SubObjects[nIndex];
                    trans.AddModify(before, edited.Clone() as NodeObject);
                }
                // Only a successful run clears the list and disables Apply; after a failure the
                // list is kept, so Apply can be pressed again.
                if (trans.Execute() == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                {
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("修改'{0}(ID{1})'的{2}个基本形成功！", m_gmSet.GetNavigationName(), m_gmSet.Id, m_listModified.Count));
                    m_listModified.Clear();
                    m_btnApply.Enabled = false;
                }
                else
                {
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("修改'{0}(ID{1})'的基本形失败，详细信息请查看Pdmax日志记录(命令'OpenLog')！", m_gmSet.GetNavigationName(), m_gmSet.Id));
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
    }
}
