/*
 * Covers two things: an in-spec variant of the category grid editor, and the state shared by the
 * category editing screens. EditServiceForCateWitchInSpec reloads the grid with user row creation
 * and deletion turned off. CateEditorInfo holds the current component and current point and raises
 * change events for them. It also keeps a working copy of the component, with temporary data and
 * port sets, and links to the category and geometry editors. Its update and highlight methods
 * rebuild or highlight that copy in the CAD view and then return focus to the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.ValueTypes;
using Pelretec.SpecTransaction.UI;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.SpecTransaction.EditService
{
    [EditServiceAttribute("CATE", "SPEC")]
    public class EditServiceForCateWitchInSpec : EditServiceForCate
    {
        /// <summary>
        /// Returns at once without a grid. Otherwise it turns off user row creation and deletion,
        /// records the owner, clears the rows, rebuilds the columns when asked or when there are
        /// none, and loads subNodes through the one-argument overload. The columns are built from
        /// ObjType, not strSubNodeType.
        /// </summary>
        public override void SetContent(NodeObject owner, string strSubNodeType, List<NodeObject> subNodes, bool bRefreshColumns)
        {
            if(DataGridView == null)
            {
                return;
            }

            AllowUserCreateItem = false;
            DataGridView.AllowUserToDeleteRows = false;

            m_theEditionOwner = owner;

            DataGridView.Rows.Clear();

            if (bRefreshColumns || DataGridView.Columns.Count == 0)
            {
                InitializeDataGridViewColumns(owner, ObjType);
            }

            SetContent(subNodes);
        }
    }

    public sealed class CateEditorInfo
    {
        public CateEditorInfo()
        {
        }

        /// <summary>
        /// One signature serves both events; the argument is the newly set value, which may be
        /// null.
        /// </summary>
        public delegate void dCurrentItemChanged(NodeObject obj);
        
        /// <summary>
        /// The explicit add/remove accessors keep the raise in this class; it happens only in
        /// SetCurrentScom and only when the value actually changes.
        /// </summary>
        private event dCurrentItemChanged m_eCurrentScomChanged;
        public event dCurrentItemChanged CurrentScomChanged
        {
            add
            {
                m_eCurrentScomChanged += value;
            }
            remove
            {
                m_eCurrentScomChanged -= value;
            }
        }

        /// <summary>
        /// Raised only from SetCurrentPoint, under the same change-only rule.
        /// </summary>
        private event dCurrentItemChanged m_eCurrentPointChanged;
        public event dCurrentItemChanged CurrentPointChanged
        {
            add
            {
                m_eCurrentPointChanged += value;
            }
            remove
            {
                m_eCurrentPointChanged -= value;
            }
        }

        public DataSet TempDataSet { get { return m_TempDataSet; } set { m_TempDataSet = value; } }
        private DataSet m_TempDataSet = null;
        public CatalogueComponent TempCatalogueComponent { get { return m_TempCatalogueComponent; } set { m_TempCatalogueComponent = value; } }
        private CatalogueComponent m_TempCatalogueComponent = null;
        public GTPortSet TempPortSet { get { return m_TempPortSet; } set { m_TempPortSet = value; } }
        private GTPortSet m_TempPortSet = null;
        public CatalogueComponent CurrentScom { get { return m_objCurrentScom; } }
        private CatalogueComponent m_objCurrentScom = null;
        public NodeObject CurrentPoint { get { return m_objCurrentPoint; } }
        private NodeObject m_objCurrentPoint = null;
        /// <summary>
        /// The event fires only when the value differs from the stored one. The working copy is
        /// replaced by a fresh clone on every call, even with the same value, so edits on the
        /// earlier copy are dropped. Exceptions, including those from event handlers, are logged
        /// rather than thrown.
        /// </summary>
        internal void SetCurrentScom(CatalogueComponent value)
        {
            try
            {
                if (m_objCurrentScom != value)
                {
                    m_objCurrentScom = value;
                    if (m_eCurrentScomChanged != null)
                    {
                        m_eCurrentScomChanged(value);
                    }
                }

                // The 'as' cast yields null if Clone returns something other than a
                // CatalogueComponent, and a null value clears the working copy.
                TempCatalogueComponent = value == null ? null : value.Clone() as CatalogueComponent;
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        internal void SetCurrentPoint(NodeObject value)
        {
            try
            {
                if (m_objCurrentPoint != value)
                {
                    m_objCurrentPoint = value;
                    if (m_eCurrentPointChanged != null)
                    {
                        m_eCurrentPointChanged(value);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        public FormCateEditor EditorForCategory;
        public ControlGmEditor EditorForGeometrySet;
        public NodeObject ActivePortOrPrimitive;
        /// <summary>
        /// Stops early when there is no category editor or it has no active component. Otherwise
        /// the working copy becomes that component, takes the last geometry set (when a geometry
        /// editor exists) and TempPortSet (even when null), is updated and highlighted, and focus
        /// then moves to the CAD view and back to LastFocusedControl.
        /// </summary>
        internal void UpdateRepresentationForCurrentCatalogueComponent(Control LastFocusedControl)
        {
            try
            {
                if (EditorForCategory == null)
                { return; }

                TempCatalogueComponent = EditorForCategory.GetActiveCatalogueComponent();
                if (TempCatalogueComponent == null)
                { return; }

                if (EditorForGeometrySet != null)
                {
                    TempCatalogueComponent.GeometrySet = EditorForGeometrySet.GetLastGeometrySet();
                }

                TempCatalogueComponent.PortSet = TempPortSet;
                TempCatalogueComponent.Update();

                if (ActivePortOrPrimitive != null)
                {
                    TempCatalogueComponent.Highlight(ActivePortOrPrimitive, null);
                }

                // Focus goes to the CAD view first so the refreshed component is shown there, then
                // returns to the control so keyboard input stays in the panel.
                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();

                if (LastFocusedControl != null)
                {
                    LastFocusedControl.Focus();
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Only re-highlights the existing working copy without rebuilding it; unlike the two
        /// methods above, exceptions here are not caught and reach the caller.
        /// </summary>
        internal void HighlightPrimitiveForCurrentCatalogueComponent(Control LastFocusedControl)
        {
            if (TempCatalogueComponent != null && ActivePortOrPrimitive != null)
            {
                TempCatalogueComponent.Highlight(ActivePortOrPrimitive, null);
                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
                if (LastFocusedControl != null)
                {
                    LastFocusedControl.Focus();
                }
            }
        }
    }
}
