/*
 * A dockable panel for editing the direct children of one NodeObject, grouped by child type.
 * SetEdition fills the type combo with each distinct child type and leaves nothing selected.
 * Picking a type gets that type's edit service and passes the matching children to the grid
 * editor. The panel empties itself when the application reports that the project owning the edited
 * node has closed. When the user closes it and it is not modal, it is hidden instead of closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.SpecTransaction.EditService;
using Pelretec.Windows.Forms;

namespace Pelretec.SpecTransaction.UI
{
    public partial class FormPelretecNodeEditor : DockContent
    {
        private ComboBoxItem m_lastSelectedType;
        /// <summary>
        /// The node whose children are edited; null means the panel is empty, and CurrentProject is
        /// derived from it.
        /// </summary>
        private NodeObject m_theEdition;

        public FormPelretecNodeEditor()
        {
            InitializeComponent();
            // Overrides the designer's false setting, so the Apply button is shown here.
            m_Editor.ShowApplyButton = true;

            // Subscribes to an application-wide event; the handler reacts only when the sender is
            // this panel's project.
            Pelretec.FrameWork.Application.Instance().ProjectClosed +=
                FormPelretecNodeEditor_ProjectClosed;
        }

        /// <summary>
        /// Walks from the edited node to its module and then to the module's owner; returns null if
        /// there is no edited node or no module.
        /// </summary>
        public Project CurrentProject
        {
            get
            {
                if (m_theEdition == null)
                {
                    return null;
                }

                Module module = m_theEdition.GetModule();
                if (module == null)
                {
                    return null;
                }
                return module.Owner;
            }
        }

        private void FormPelretecNodeEditor_ProjectClosed(object sender, EventArgs e)
        {
            try
            {
                // sender is typed object, so this is a reference comparison with the owning
                // project.
                if (CurrentProject == sender)
                {
                    Clear();
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        public void SetEdition(NodeObject obj)
        {
            try
            {
                // Clears first, so a null argument leaves an empty editor rather than the previous
                // node.
                Clear();
                if (obj != null)
                {
                    m_theEdition = obj;
                    List<string> types = new List<string>();
                    // Deduplicates by type. For example, children of types X, X and Y give two
                    // items, "name(X)" and "name(Y)", each tagged with its raw type string.
                    foreach (NodeObject tmp in obj.SubObjects)
                    {
                        if (!types.Contains(tmp.Type))
                        {
                            types.Add(tmp.Type);
                            m_cBoxNodeType.Items.Add(new ComboBoxItem(String.Format("{0}({1})",
                                                                                    ClassRelationManager.Instance.
                                                                                        GetNameByType(tmp.Type), 
                                                                                    tmp.Type),
                                                                      tmp.Type));
                        }
                    }

                    TabText =  Text = String.Format("编辑'{0}'子节点",
                                                   obj.GetNavigationName());
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        public void Clear()
        {
            m_Editor.SetContentNull();
            m_cBoxNodeType.SelectedItem = null;
            m_cBoxNodeType.Items.Clear();
            Text = "子节点编辑器";
            m_theEdition = null;
            m_lastSelectedType = null;
        }

        private void m_cBoxNodeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Null when the selection was cleared, for example by Clear, so nothing is loaded.
                ComboBoxItem type = m_cBoxNodeType.SelectedItem as ComboBoxItem;
                if (type != null)
                {
                    string strType = type.Tag as string;
                    m_lastSelectedType = type;
                    EditServiceBase editservice =
                        EditServiceManager.Instance.GetEditService(strType);
                    if (editservice != null)
                    {
                        m_Editor.Initialize(ApplicationService.ConfigService.Config,
                            editservice);
                        List<NodeObject> objs = new List<NodeObject>();
                        // m_theEdition is set here, because the combo only has items after
                        // SetEdition has assigned it.
                        foreach (NodeObject sub in m_theEdition.SubObjects)
                        {
                            if (sub != null && sub.Type == strType)
                            {
                                objs.Add(sub);
                            }
                        }
                        m_Editor.SetContent(m_theEdition, strType, objs, true, true);
                        ApplicationService.WriteMessageToStatus(String.Format("'{0}'下共{1}个{2}({3})", 
                            m_theEdition.GetNavigationName(),objs.Count,
                            ClassRelationManager.Instance.GetNameByType(strType),strType));
                    }
                    else
                    {
                        // A type with no registered edit service empties the grid instead of
                        // showing its children.
                        m_Editor.SetContentNull();
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void m_btnSetEditionCE_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject act = Pelretec.FrameWork.Application.Instance().ActiveObject;
                // Reference check, so re-clicking on the same node does not reload it; a null
                // active object clears the panel through SetEdition.
                if (act != m_theEdition)
                {
                    SetEdition(act);
                }

            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }


        private void FormPelretecNodeEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close of a non-modal panel is cancelled, so the panel keeps its state
            // and can be shown again; other close reasons proceed.
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
            }
        }
    }
}
