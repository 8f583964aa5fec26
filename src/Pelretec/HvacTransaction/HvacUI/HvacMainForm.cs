/*
 * Builds the HVAC main form's two lists from the HvacUIConfig XML (children of MainForm are
 * categories, their children are types) and opens the dialog HvacUIFactory returns for a chosen
 * category and type. Selecting a type first runs CheckNode against the active node, then creates
 * the dialog using m_eOpenModel, which is the one piece of shared state: eCREATE by default, and
 * eMODIFY only while m_btnModifyCE drives the selection in code. The modify button works out the
 * type from the active node, selects the matching category and type, and lets the type list's
 * change handler open the dialog. The other controls offset the active HVAC component's position
 * or call HvacTrans.BranchClose.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design;
using System.Xml;
using Pelretec.CommandUI;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.HvacTransaction.HvacUI
{
    public partial class HvacMainForm : PelretecBaseForm
    {
        /// <summary>
        /// InitializeComponent must run first because InitializeCatetgories fills m_lstCategory,
        /// which only exists after it.
        /// </summary>
        public HvacMainForm()
        {
            InitializeComponent();
            InitializeCatetgories();
        }

        /// <summary>
        /// Read by m_lstAvailableType_SelectedIndexChanged when it asks the factory for a dialog;
        /// m_btnModifyCE_Click sets eMODIFY only around its own programmatic selection.
        /// </summary>
        private OPNEMODEL m_eOpenModel = OPNEMODEL.eCREATE;

        private void InitializeCatetgories()
        {
            XmlNodeList categoryNodeList = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("MainForm/*");
            foreach (XmlNode categoryNode in categoryNodeList)
            {
                // Each category shows its DESC attribute and keeps its TAG for later lookups; a
                // node lacking either attribute throws a NullReferenceException here.
                m_lstCategory.Items.Add(new ListBoxItem(categoryNode.Attributes["DESC"].Value, categoryNode.Attributes["TAG"].Value));
            }

            // Setting the index raises SelectedIndexChanged, which fills the type list; with no
            // category nodes this throws ArgumentOutOfRangeException.
            m_lstCategory.SelectedIndex = 0;
        }

        private void m_lstCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_lstCategory.SelectedIndex < 0)
                return;

            // Clearing first means the type list only ever holds the types of the selected
            // category.
            m_lstAvailableType.Items.Clear();
            string tag = (m_lstCategory.SelectedItem as ListBoxItem).Tag as string;

            XmlNodeList categoryNodeList = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("MainForm/*");
            foreach (XmlNode categoryNode in categoryNodeList)
            {
                // Categories are matched by TAG, and the break keeps only the first match if tags
                // repeat.
                if (categoryNode.Attributes["TAG"].Value == tag)
                {
                    foreach (XmlNode typeNode in categoryNode.ChildNodes)
                    {
                        m_lstAvailableType.Items.Add(new ListBoxItem(typeNode.Attributes["DESC"].Value, typeNode.Attributes["TAG"].Value));
                    }
                    break;
                }
            }
        }

        private void m_lstAvailableType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_lstAvailableType.SelectedIndex < 0)
                return;

            // Selecting a type is what opens a dialog; both CreateComponentByAvailableType and the
            // modify button reach this handler by setting SelectedIndex.
            string subType = (m_lstAvailableType.SelectedItem as ListBoxItem).Tag as string;
            if (!CheckNode(subType))
                return;

            string tag = (m_lstCategory.SelectedItem as ListBoxItem).Tag as string;
            // The category TAG and type TAG together choose the dialog, and m_eOpenModel decides
            // whether it creates or modifies; a null result means nothing is shown.
            Form formToShow = HvacUIFactory.Instance.CreateDialog(tag, subType, m_eOpenModel);
            if (formToShow == null)
                return;

            if (IsWindowExist(formToShow.GetType()))
            {
                // An already open window of the same dialog type is closed before the new one is
                // shown.
                FindWindowCreated(formToShow.GetType()).Close();
            }

            if (formToShow is HvacComponentsBaseDialog)
            {
                formToShow.Text = m_lstAvailableType.Text;

                // Component dialogs can refuse to show through CanShowForm; other forms are always
                // shown, owned by this form.
                if ((formToShow as HvacComponentsBaseDialog).CanShowForm())
                    formToShow.Show(this);
            }
            else
                formToShow.Show(this);
        }

        private void m_lstAvailableType_MouseClick(object sender, MouseEventArgs e)
        {
            // Any mouse click in the type list switches back to create mode. The modify path sets
            // eMODIFY and selects by code, which raises no MouseClick, and restores eCREATE once
            // that selection has been handled.
            m_eOpenModel = OPNEMODEL.eCREATE;
        }

        /// <summary>
        /// Returns false when there is no active node; otherwise applies per-type parent rules and
        /// shows an error box on each rejection.
        /// </summary>
        private bool CheckNode(string subType)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (node == null)
                return false;

            string nodeType = node.Type;

            //暖通风管详细设计
            if (subType == "HvacOptionForm" || subType == "")
                return true;

            if (subType == "HvacForm")
            {
                if (nodeType == PdmsTypeManager.HVAC || nodeType == PdmsTypeManager.ZONE)
                    return true;

                System.Windows.Forms.MessageBox.Show("不能在当前节点下创建HVAC！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (subType == "MBranchFrom" || subType == "SBranchFrom")
            {
                if (nodeType == PdmsTypeManager.HVAC)
                    return true;
                else if (nodeType == PdmsTypeManager.BRAN && node.Owner.Type == PdmsTypeManager.HVAC)
                    return true;

                System.Windows.Forms.MessageBox.Show("不能在当前节点下创建分支！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // && binds tighter than ||: a BRAN owned by HVAC passes, or a PipeComponent whose
            // owner's owner is HVAC.
            if (nodeType == PdmsTypeManager.BRAN && node.Owner.Type == PdmsTypeManager.HVAC || node is PipeComponent && node.Owner.Owner.Type == PdmsTypeManager.HVAC)
                return true;

            System.Windows.Forms.MessageBox.Show("不能在当前节点下创建暖通管件！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private void m_btnCopyByID_Click(object sender, EventArgs e)
        {
        }

        private void m_btnFlip_Click(object sender, EventArgs e)
        {
        }

        private void m_btnCloseBranchTail_Click(object sender, EventArgs e)
        {
            HvacTrans.BranchClose();
        }

        private void m_moveTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter applies the move; other keys fall through to the text box.
            if (e.KeyChar != '\r')
                return;

            if (!m_moveTo.IsValid)
            {
                System.Windows.Forms.MessageBox.Show("输入格式不对，请重新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            NodeObject nodeObj = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (nodeObj is PipeComponent && nodeObj.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                PipeComponent pipeAny = nodeObj as PipeComponent;

                // The three offsets are added to the current position, e.g. Pos (100, 0, 0) with
                // offsets 10, 0, 5 becomes (110, 0, 5).
                pipeAny.Pos = new GePoint3d(pipeAny.Pos.X + m_moveTo.XOffset, pipeAny.Pos.Y + m_moveTo.YOffset, pipeAny.Pos.Z + m_moveTo.ZOffset);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("此功能只作用于暖通下的管件！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        private void m_dirLeaveDir_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void m_distance_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Derives a type TAG from the active node, selects its category and then the type, so that
        /// the type handler opens the dialog in modify mode.
        /// </summary>
        private void m_btnModifyCE_Click(object sender, EventArgs e)
        {
            string subType = "";
            string tag = "";
            //判断是否选中节点，并且该节点是否属于当前模块
            NodeObject nodeObj = Pelretec.FrameWork.Application.Instance().ActiveObject;

            if (nodeObj == null)
            {
                System.Windows.Forms.MessageBox.Show("请选择暖通模块下的节点！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (nodeObj.Type == PdmsTypeManager.HVAC)
            {
                subType = "HvacForm";
            }
            else if (nodeObj.Type == PdmsTypeManager.BRAN && nodeObj.Owner.Type == PdmsTypeManager.HVAC)
            {
                ObjectId headerRef = (nodeObj as Pelretec.Design.Pipe.Branch).Href;
                // A branch with no header reference opens the main-branch dialog; one whose header
                // is one of the listed types opens the sub-branch dialog.
                if (ObjectId.IsNull(headerRef))
                {
                    subType = "MBranchFrom";
                }
                else
                {
                    string headerType = nodeObj.Accessor.Get(headerRef).Type;
                    if (headerType == PdmsTypeManager.BRCO || headerType == PdmsTypeManager.TEE || headerType == PdmsTypeManager.HFAN || headerType == PdmsTypeManager.THRE || headerType == PdmsTypeManager.AHU)
                        subType = "SBranchFrom";
                    else
                        subType = "MBranchFrom";
                }
            }
            else if (nodeObj is PipeComponent && nodeObj.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {

                PipeComponent pipeAny = nodeObj as PipeComponent;
                double shap = pipeAny.GetDesparamByDkey("SHAP");
                double desc = pipeAny.GetDesparamByDkey("DESC");

                // For a component the type TAG is the decoded SHAP value's text followed by the
                // decoded DESC value's text, so config TAGs must match that concatenation.
                subType = StringOperations.DecodeFloat(shap).ToString() + StringOperations.DecodeFloat(desc).ToString();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选择暖通模块下的节点！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Searches every category for a child whose TAG equals subType; tag stays empty when
            // none matches.
            XmlNodeList categoryNodeList = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("MainForm/*");
            foreach (XmlNode categoryNode in categoryNodeList)
            {
                foreach (XmlNode typeNode in categoryNode)
                {
                    if (typeNode.Attributes["TAG"].Value == subType)
                    {
                        tag = categoryNode.Attributes["TAG"].Value;
                        break;
                    }
                }
                if (tag != "")
                    break;
            }

            for (int index = 0; index < m_lstCategory.Items.Count; index++)
            {
                if ((m_lstCategory.Items[index] as ListBoxItem).Tag as string == tag)
                {
                    // Selecting the category raises SelectedIndexChanged synchronously, so the
                    // next loop searches the refilled type list; if no category matched, the
                    // current list is searched instead.
                    m_lstCategory.SelectedIndex = index;
                    break;
                }
            }

            for (int index = 0; index < m_lstAvailableType.Items.Count; index++)
            {
                if ((m_lstAvailableType.Items[index] as ListBoxItem).Tag as string == subType)
                {
                    m_eOpenModel = OPNEMODEL.eMODIFY;

                    //使m_lstAvailableType SelectedIndexChanged事件处理函数得以执行
                    m_lstAvailableType.SelectedIndex = -1;
                    m_lstAvailableType.SelectedIndex = index;
                    m_eOpenModel = OPNEMODEL.eCREATE;

                    // When no type matches, nothing opens and the mode is left as it was.
                    return;
                }
            }
        }

        /// <summary>
        /// 按可选类型打开对应的创建对话框
        /// </summary>
        /// <param name="availableType">可选类型的标记</param>
        public void CreateComponentByAvailableType(string availableType)
        {
            // Searches only the types of the currently selected category, and forces create mode
            // before selecting.
            for (int index = 0; index < m_lstAvailableType.Items.Count; index++)
            {
                if ((m_lstAvailableType.Items[index] as ListBoxItem).Tag as string == availableType)
                {
                    m_eOpenModel = OPNEMODEL.eCREATE;

                    //使m_lstAvailableType SelectedIndexChanged事件处理函数得以执行
                    m_lstAvailableType.SelectedIndex = -1;
                    m_lstAvailableType.SelectedIndex = index;

                    return;
                }
            }
        }
    }
}
