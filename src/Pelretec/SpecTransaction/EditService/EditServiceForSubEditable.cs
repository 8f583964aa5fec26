/*
 * Base for row editors that hand a row's node to an outside handler. A bold edit item and a
 * separator are inserted at the top of the row context menu. The item is enabled only when exactly
 * one selected row has a tag with a node. Both that menu item and a double click on a row header
 * raise eOnEditSub with the row's node; nothing happens when there is no subscriber.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Windows.Forms;
using Pelretec.CommonTransaction;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// 行可编辑的基类
    /// </summary>
    public class EditServiceForSubEditable : EditServiceBase
    {
        #region 覆盖基类

        /// <summary>
        /// 在 Row 的右键快捷菜单上添加菜单项
        /// </summary>
        protected override void InitializeRowContextMenu()
        {
            // The base menu is built first so m_contextMenuOfRow exists; inserting at 0 and 1
            // places the edit item and separator above the base items.
            base.InitializeRowContextMenu();

            m_menuItemEdit = new ToolStripMenuItem("编辑(&E)");
            m_menuItemEdit.Font = new Font(m_menuItemEdit.Font, FontStyle.Bold);
            m_menuItemEdit.Click += new EventHandler(m_menuItemEdit_Click);

            m_contextMenuOfRow.Items.Insert(0, m_menuItemEdit);
            m_contextMenuOfRow.Items.Insert(1, new ToolStripSeparator());
        }

        /// <summary>
        /// 编辑行头的右键菜单打开之前的操作
        /// </summary>
        /// <param name="e">是否打开关闭菜单</param>
        protected override void OnRowContextMenuOpening(
            System.ComponentModel.CancelEventArgs e)
        {
            base.OnRowContextMenuOpening(e);

            // If the base cancelled the opening, the edit item's state is left untouched.
            if (e.Cancel)
                return;

            // The item starts disabled, so multiple selection, no selection, or a row without a
            // node keeps it off.
            m_menuItemEdit.Enabled = false;

            if (DataGridView.SelectedRows.Count == 1)
            {
                TagOfRow tag = DataGridView.SelectedRows[0].Tag as TagOfRow;
                if (tag != null
                    && tag.Node != null)
                {
                    m_menuItemEdit.Enabled = true;
                }

            }
        }

        /// <summary>
        /// 当用户双击行头时进行的操作
        /// </summary>
        /// <param name="row">发生双击的行</param>
        public override void OnRowHeadMouseDoubleClicked(DataGridViewRow row)
        {
            // A double click uses the clicked row directly and ignores the current selection.
            TagOfRow tag = row.Tag as TagOfRow;
            if (tag != null
                && tag.Node != null
                && eOnEditSub != null)
            {
                eOnEditSub(tag.Node);
            }
        }
        
        #endregion

        #region 可编辑行的额外事件

        /// <summary>
        /// Receives the node of the row to be edited.
        /// </summary>
        public delegate void dOnEditSub(NodeObject node);
        public event dOnEditSub eOnEditSub;

        #endregion

        #region 事件响应方法

        void m_menuItemEdit_Click(object sender, EventArgs e)
        {
            // Any exception, including one thrown by a subscriber, is reported through
            // WriteMessageOfException rather than propagated.
            try
            {
                TagOfRow tag = DataGridView.SelectedRows[0].Tag as TagOfRow;
                if (tag != null
                    && tag.Node != null
                    && eOnEditSub != null)
                {
                    eOnEditSub(tag.Node);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        #endregion

        #region 私有变量

        ToolStripMenuItem m_menuItemEdit;

        #endregion
    }
}
