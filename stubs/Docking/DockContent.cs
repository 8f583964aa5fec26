using System;
using System.Windows.Forms;

// Stand-in for the docking library's DockContent: a form that a DockPanel hosts as a document
// tab or a side strip (see DockPanel), or shows floating.
namespace Pelretec.Windows.Forms
{
    public class DockContent : Form
    {
        private string m_tabText;
        private DockState m_showHint = DockState.Unknown;
        private DockAreas m_dockableAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight
            | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
        private bool m_hideOnClose;
        private DockPanel m_dockPanel;
        private Control m_host;

        /// <summary>
        /// The text of the content's tab; the form's Text while none is set.
        /// </summary>
        public string TabText
        {
            get { return m_tabText ?? Text; }
            set
            {
                m_tabText = value;
                TabPage page = m_host as TabPage;
                if (page != null)
                {
                    page.Text = TabText;
                }
            }
        }

        public DockState ShowHint
        {
            get { return m_showHint; }
            set { m_showHint = value; }
        }

        public DockAreas DockableAreas
        {
            get { return m_dockableAreas; }
            set { m_dockableAreas = value; }
        }

        /// <summary>
        /// When true, closing the content only hides it, so the same instance can be shown again.
        /// </summary>
        public bool HideOnClose
        {
            get { return m_hideOnClose; }
            set { m_hideOnClose = value; }
        }

        internal Control Host
        {
            get { return m_host; }
            set { m_host = value; }
        }

        /// <summary>
        /// Shows the content in the panel where its ShowHint says; Float, or a hint outside its
        /// dockable areas, shows it as a window owned by the panel's form.
        /// </summary>
        public void Show(DockPanel dockPanel)
        {
            if (m_host != null && m_dockPanel == dockPanel)
            {
                Visible = true;
                dockPanel.SelectContent(this);
                return;
            }
            m_dockPanel = dockPanel;
            DockState state = m_showHint;
            if (state == DockState.Float || !IsDockable(state))
            {
                Show(dockPanel.FindForm());
                return;
            }
            dockPanel.ShowContent(this, state);
        }

        /// <summary>
        /// Brings a docked content's tab to the front; a floating content is activated as a window.
        /// </summary>
        public new void Activate()
        {
            if (m_host != null && m_dockPanel != null)
            {
                m_dockPanel.SelectContent(this);
                return;
            }
            base.Activate();
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // A docked content that is hidden leaves the panel; Show puts it back. (A tab that is
            // only not selected does not come here.)
            if (!value && m_host != null && m_dockPanel != null && !Disposing && !IsDisposed)
            {
                m_dockPanel.RemoveContent(this);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (m_hideOnClose && !e.Cancel && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (m_host != null && m_dockPanel != null)
            {
                m_dockPanel.RemoveContent(this);
            }
            base.OnFormClosed(e);
        }

        private bool IsDockable(DockState state)
        {
            switch (state)
            {
                case DockState.Document:
                case DockState.Unknown:
                    return (m_dockableAreas & DockAreas.Document) != 0;
                case DockState.DockLeft:
                case DockState.DockLeftAutoHide:
                    return (m_dockableAreas & DockAreas.DockLeft) != 0;
                case DockState.DockRight:
                case DockState.DockRightAutoHide:
                    return (m_dockableAreas & DockAreas.DockRight) != 0;
                case DockState.DockTop:
                case DockState.DockTopAutoHide:
                    return (m_dockableAreas & DockAreas.DockTop) != 0;
                case DockState.DockBottom:
                case DockState.DockBottomAutoHide:
                    return (m_dockableAreas & DockAreas.DockBottom) != 0;
                default:
                    return false;
            }
        }
    }
}
