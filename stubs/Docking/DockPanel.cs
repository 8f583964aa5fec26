using System.Drawing;
using System.Windows.Forms;

// Stand-in for the docking library's DockPanel: the work area of a window. Documents are shown
// as tab pages filling the panel; contents docked to a side sit in a strip on that side; floating
// contents are top-level windows owned by the panel's form.
namespace Pelretec.Windows.Forms
{
    public class DockPanel : Panel
    {
        private TabControl m_documents;
        private DocumentStyles m_documentStyle = DocumentStyles.DockingMdi;
        private DockContent m_activeAutoHideContent;

        public DockPanel()
        {
            m_documents = new TabControl();
            m_documents.Dock = DockStyle.Fill;
            m_documents.Visible = false;
            Controls.Add(m_documents);
        }

        /// <summary>
        /// The auto-hide content shown at the moment (the stand-in has no auto-hide strips, so it
        /// only keeps what is set).
        /// </summary>
        public DockContent ActiveAutoHideContent
        {
            get { return m_activeAutoHideContent; }
            set { m_activeAutoHideContent = value; }
        }

        /// <summary>
        /// How documents are shown. The stand-in keeps the style the window chose; it shows
        /// documents as tabs in every style.
        /// </summary>
        public DocumentStyles DocumentStyle
        {
            get { return m_documentStyle; }
            set { m_documentStyle = value; }
        }

        internal void ShowContent(DockContent content, DockState state)
        {
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;

            Control host;
            if (state == DockState.Document || state == DockState.Unknown)
            {
                TabPage page = new TabPage(content.TabText);
                m_documents.TabPages.Add(page);
                m_documents.Visible = true;
                m_documents.SelectedTab = page;
                host = page;
            }
            else
            {
                Panel side = new Panel();
                side.Dock = SideOf(state);
                if (side.Dock == DockStyle.Left || side.Dock == DockStyle.Right)
                {
                    side.Width = Width / 4;
                }
                else
                {
                    side.Height = Height / 4;
                }
                Controls.Add(side);
                // Side strips come after the document area in z-order, so they take their edge
                // first and the documents fill what is left.
                m_documents.BringToFront();
                host = side;
            }
            host.Controls.Add(content);
            content.Host = host;
            content.Visible = true;
        }

        internal void RemoveContent(DockContent content)
        {
            Control host = content.Host;
            if (host == null)
            {
                return;
            }
            content.Host = null;
            host.Controls.Remove(content);
            TabPage page = host as TabPage;
            if (page != null)
            {
                m_documents.TabPages.Remove(page);
                m_documents.Visible = m_documents.TabPages.Count > 0;
            }
            else
            {
                Controls.Remove(host);
            }
            host.Dispose();
        }

        internal void SelectContent(DockContent content)
        {
            TabPage page = content.Host as TabPage;
            if (page != null)
            {
                m_documents.SelectedTab = page;
            }
        }

        private static DockStyle SideOf(DockState state)
        {
            switch (state)
            {
                case DockState.DockLeft:
                case DockState.DockLeftAutoHide:
                    return DockStyle.Left;
                case DockState.DockRight:
                case DockState.DockRightAutoHide:
                    return DockStyle.Right;
                case DockState.DockTop:
                case DockState.DockTopAutoHide:
                    return DockStyle.Top;
                default:
                    return DockStyle.Bottom;
            }
        }
    }
}
