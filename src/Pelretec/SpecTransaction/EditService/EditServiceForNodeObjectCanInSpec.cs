/*
 * Provides a base grid edit service whose rows can be added to or removed from the current spec
 * through the row context menu. Each row carries a TagOfRowCanInSpec with its node and the Spco
 * that places it in a spec, plus pending NodeTemp and SpcoTemp values. After a transaction,
 * UpdateRowStatus commits or drops those pending values and recolours the cells. Each time the
 * menu opens, OnRowContextMenuOpening recomputes the menu's label and enabled state. The click
 * handler then calls the abstract AddToSpec or calls RemoveFromSpec, choosing by that label.
 * RemoveFromSpec runs one ComboMultiTransaction and, on success, resets the row tags and raises
 * eSpecTransactionOccurred.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;

namespace Pelretec.SpecTransaction.EditService
{
    public abstract class EditServiceForNodeObjectCanInSpec : EditServiceBase
    {
        #region Fileds
        private ToolStripMenuItem m_menuItemSpec;
        private ToolStripMenuItem m_menuItemBrowseSpec;

        #endregion
        #region Methods
        /// <summary>
        /// Rows start with a null Spco; UpdateRow is where the Spco is looked up.
        /// </summary>
        public override TagOfRow CreateRowTag(NodeObject obj)
        {
            return new TagOfRowCanInSpec(obj, null);
        }         

        /// <summary>
        /// After a save attempt, removes rows marked eDelete. For every other row, the pending
        /// NodeTemp and SpcoTemp become Node and Spco only when ret is eSeccessful and the row
        /// isn't eIgnore. The temp fields are cleared either way, so they never carry over into the
        /// next save.
        /// </summary>
        public override void UpdateRowStatus(ComboMultiTransaction.ExecuteResulte ret)
        {            
            for (int i = 0; i < DataGridView.Rows.Count; ++i)
            {
                DataGridViewRow row = DataGridView.Rows[i];
                if (!row.IsNewRow)
                {
                    TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;

                    if (tag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                    {
                        // The post-decrement rechecks the row that slid into the freed slot. For
                        // example, removing row 3 of 5 makes the old row 4 the next one checked,
                        // as row 3.
                        DataGridView.Rows.RemoveAt(i--);
                    }
                    else
                    {
                        #region Update Node
                        if (tag.NodeTemp != null)
                        {
                            if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful && tag.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                            {
                                tag.Node = tag.NodeTemp;
                            }
                            tag.NodeTemp = null;
                        }
                        #endregion

                        #region Update Spco
                        if (tag.SpcoTemp != null)
                        {
                            if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful && tag.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                            {
                                tag.Spco = tag.SpcoTemp;
                            }
                            tag.SpcoTemp = null;
                        }
                        #endregion
                        UpdateCellBackColor(row, tag, ret);
                    }
                }
            }                      
        }

        /// <summary>
        /// An invalid cell only gets its error text and keeps its colour. Otherwise cells are reset
        /// only when the row wasn't ignored and the save didn't fail. A changed value then becomes
        /// the cell tag's new baseline, and ColorBeforModified follows every colour set here.
        /// </summary>
        private void UpdateCellBackColor(DataGridViewRow row, TagOfRowCanInSpec tag, ComboMultiTransaction.ExecuteResulte ret)
        {            
            foreach (DataGridViewCell c in row.Cells)
            {
                string msg = null;
                TagOfCell tagc = (TagOfCell)c.Tag;
                if (!IsCellValid(c, out msg))
                {
                    c.ErrorText = msg;
                    continue;
                }

                //不是忽略提交的结果而且提交的结果没有错误
                if (tag.eSaveStatus != TagOfRow.SaveStatus.eIgnore && ret != ComboMultiTransaction.ExecuteResulte.eUnsuccessful)
                {
                    c.ErrorText = string.Empty;

                    if (tagc.IsCellValueChanged())
                    {
                        tagc.Value = c.Value;
                        c.ToolTipText = string.Empty;
                    }

                    if (tag.Spco != null)
                    {
                        // A row with a Spco takes the spec colour regardless of the column's
                        // NotNull flag.
                        c.Style.BackColor = Config.ColorScomInSpec;
                        tagc.ColorBeforModified = c.Style.BackColor;
                        continue;
                    }

                    // Rows still at eNone keep their current colour; only rows that went through a
                    // save are reset to the column's colour.
                    if (tag.eSaveStatus != TagOfRow.SaveStatus.eNone)
                    {
                        bool bNotNull = ((TagOfColumn)c.OwningColumn.Tag).NotNull;

                        if (bNotNull)
                        {
                            c.Style.BackColor = Config.ColorCellNotNull;
                        }
                        else
                        {
                            c.Style.BackColor = Config.ColorCellDefault;
                        }

                        tagc.ColorBeforModified = c.Style.BackColor;
                    }
                }                
            }
        }

        /// <summary>
        /// Refreshes the row's spec membership each time the row is updated, by asking the config
        /// service which Spco the object resides in.
        /// </summary>
        protected override void UpdateRow(DataGridViewRow row, NodeObject obj)
        {
            UpdateRowDefault(row, obj);
            TagOfRowCanInSpec tr = (TagOfRowCanInSpec)row.Tag;
            tr.Spco = ApplicationService.ConfigService.GetBoltResideSpco(obj);            
        }
        
        /// <summary>
        /// Inserts the browse item, a separator and the add/remove item at positions 1 to 3, after
        /// the base menu's first item. The order matters because each insert shifts the items after
        /// it.
        /// </summary>
        protected override void InitializeRowContextMenu()
        {
            base.InitializeRowContextMenu();
            
            m_menuItemBrowseSpec = new ToolStripMenuItem("定位等级(&S)");
            m_menuItemBrowseSpec.Click += new EventHandler(m_menuItemBrowseSpec_Click);

            m_menuItemSpec = new ToolStripMenuItem("添加到等级(&A)");
            m_menuItemSpec.Click +=new EventHandler(contextMenuItemAddOrRemoveFromSpec_Click);
            
            m_contextMenuOfRow.Items.Insert(1, m_menuItemBrowseSpec);
            m_contextMenuOfRow.Items.Insert(2, new ToolStripSeparator());
            m_contextMenuOfRow.Items.Insert(3, m_menuItemSpec);            
        }
        
        /// <summary>
        /// Browses to the Spco of the first selected row. OnRowContextMenuOpening enables this item
        /// only when exactly one row is selected and that row has a Spco. Exceptions are logged
        /// rather than thrown from the handler.
        /// </summary>
        private void m_menuItemBrowseSpec_Click(object sender, EventArgs e)
        {
            try
            {
                Spco spco = ((TagOfRowCanInSpec)DataGridView.SelectedRows[0].Tag).Spco;
                if (spco != null && spco.Accessor != null)
                {
                    spco.Accessor.Owner.Owner.MainForm.Browse(spco);
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Counts the selected rows that have a Spco and checks that every selected row has a node;
        /// the base class may cancel the opening first.
        /// </summary>
        protected override void OnRowContextMenuOpening(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                base.OnRowContextMenuOpening(e);

                if (e.Cancel) return;

                bool bAllHasNode = true;
                int iSpcoCount = 0;
                foreach (DataGridViewRow row in DataGridView.SelectedRows)
                {
                    TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;

                    // Once any row lacks a node, the flag stays false and the check is skipped for
                    // the remaining rows.
                    if (bAllHasNode)
                    {
                        if (tag == null || tag.Node == null)
                        {
                            bAllHasNode = false;
                        }
                    }

                    if (tag != null && tag.Spco != null)
                    {
                        iSpcoCount++;
                    }
                    
                }

                int iRowSelected = DataGridView.SelectedRows.Count;

                m_menuItemBrowseSpec.Enabled = iRowSelected == 1 && iSpcoCount == 1;

                // The label set here later decides the action. It offers add when no selected row
                // is in a spec, and remove otherwise.
                m_menuItemSpec.Text = iSpcoCount == 0 ? "添加到等级(&A)" : "从等级移除(&R)";
                // Enabled only for a uniform selection (none or all in a spec) where every row has
                // a node and a current spec exists. For example, with 3 rows selected and 2 having
                // a Spco, iSpcoCount is 2, which is neither 0 nor 3, so the item is disabled.
                m_menuItemSpec.Enabled = (iSpcoCount == 0 || iSpcoCount == iRowSelected) && bAllHasNode != false && ApplicationService.ConfigService.CurrentSpec != null;                                        
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);    
            }            
        }

        private void contextMenuItemAddOrRemoveFromSpec_Click(object sender, EventArgs e)
        {
            try
            {
                // Snapshots the selected rows into an array before any action changes the grid.
                int iCountOfSelectedRow = DataGridView.SelectedRows.Count;
                DataGridViewRow[] rows = new DataGridViewRow[iCountOfSelectedRow];
                DataGridView.SelectedRows.CopyTo(rows, 0);

                Spec specToAddOrRemove = ApplicationService.ConfigService.CurrentSpec;

                // Text containing the add word means add; any other label means remove.
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                 //添加选中元件到等级
                if (item.Text.IndexOf("添加") >= 0)
                {
                    AddToSpec(rows, specToAddOrRemove);
                }
                else //从等级移除选中的元件
                {
                    // Removal needs OK in a confirmation showing the spec name and row count;
                    // Cancel does nothing.
                    DialogResult ret = MessageBox.Show(string.Format("即将从等级'{0}'移除选定的元件(共{1}项)。\n\n确定进行该操作吗？", specToAddOrRemove.Name, rows.Length), "从等级移除", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                    if (ret == DialogResult.OK)
                    {
                        RemoveFromSpec(rows, specToAddOrRemove);
                    }                    
                }                
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }            
        }

        /// <summary>
        /// Subclasses define how the given rows are placed into the spec.
        /// </summary>
        protected abstract void AddToSpec(DataGridViewRow[] rows, Spec specToAdd);

        /// <summary>
        /// For each selected row, marks its Spco and climbs its owners, stopping below the SPEC
        /// node. An ancestor is marked only when all of its children are already marked, so
        /// containers emptied by the removal go as well. Example: a Spco whose parent has only that
        /// child marks the parent, then the grandparent is checked the same way.
        /// </summary>
        protected virtual void RemoveFromSpec(DataGridViewRow[] rows, Spec specToRemoveFrom)
        {
            ComboMultiTransaction trans = new ComboMultiTransaction();

            List<NodeObject> objectsToDelete = new List<NodeObject>();
            foreach (DataGridViewRow row in rows)
            {
                TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;

                if (tag != null && tag.Spco != null)
                {
                    NodeObject spco = tag.Spco;
                    NodeObject parent = spco.Owner;

                    objectsToDelete.Add(spco);
                    
                    while (parent != null && parent.Type != "SPEC")
                    {
                        if (parent.SubObjects.Count == 1)
                        {
                            objectsToDelete.Add(parent);
                            spco = parent; 
                            parent = spco.Owner;
                        }
                        else
                        {
                            // With several children, the parent is marked only if every sibling is
                            // already marked. Because each row's climb rechecks, the sibling
                            // processed last is the one that marks the shared parent.
                            bool bAllSubObjectMarkedAsDelete = true;
                            foreach (NodeObject no in parent.SubObjects)
                            {
                                if (!objectsToDelete.Contains(no))
                                {
                                    bAllSubObjectMarkedAsDelete = false;
                                    break;
                                }
                            }

                            if (bAllSubObjectMarkedAsDelete)
                            {
                                objectsToDelete.Add(parent);
                                spco = parent;
                                parent = spco.Owner;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Drops every marked object that has a marked ancestor, leaving each subtree once
            // under its highest marked node. i-- keeps the index on the item that slid down.
            for (int i = 0; i < objectsToDelete.Count; i++)
            {
                NodeObject no = objectsToDelete[i];
                for (NodeObject run = no.Owner; run != null; run = run.Owner)
                {
                    if (objectsToDelete.Contains(run))
                    {
                        objectsToDelete.RemoveAt(i--);
                        break;
                    }
                }
            }
            
            //将要移除的对象添加到回收站
            SpecRecycleBin recycleBin = new SpecRecycleBin(objectsToDelete);
            // The recycle bin's transaction is added before the deletes.
            trans.Add(recycleBin.Trans);            

            foreach (NodeObject no in objectsToDelete)
            {
                // SPCO objects get no explicit delete; they go only through the recycle bin
                // transaction.
                if (no.Type != "SPCO")
                {
                    trans.AddDelete(no);
                }
            }

            if (trans.Execute() == ComboMultiTransaction.ExecuteResulte.eSeccessful)
            {
                #region Update Grid Row Display Status
                foreach (DataGridViewRow row in rows)
                {
                    TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;
                    if (tag != null && tag.Spco != null)
                    {
                        tag.Spco = null;
                        tag.SpcoTemp = null;
                        // The tag is set to eSaved rather than eNone, so UpdateCellBackColor swaps
                        // the spec colour for the column's NotNull or default colour.
                        tag.eSaveStatus = TagOfRow.SaveStatus.eSaved;
                    }
                }

                UpdateRowStatus(ComboMultiTransaction.ExecuteResulte.eSeccessful);
                #endregion

                ApplicationService.WriteMessageToStatus("移除操作成功。");
                // rows.Length counts every selected row, including any without a Spco.
                ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, string.Format("从等级'{0}'移除了{1}个{2}。", specToRemoveFrom.Name, rows.Length, GetComponentName()));
                InvokeSpecTransactionOccurred();
            }
            else
            {
                ApplicationService.WriteMessageToStatus("从等级移除" + GetComponentName() + "失败，详情请查看Pdmax日志记录(使用命令'OpenLog')。");
                ApplicationService.WriteMessage(WriteType.eOutputForm, InfoType.eTransactionInfo, string.Format("从'{0}(ID{1})'移除{2}失败，详情请查看Pdmax日志记录(使用命令'OpenLog')。", specToRemoveFrom.GetNavigationName(), specToRemoveFrom.Id, GetComponentName()));
            }
        }

        /// <summary>
        /// Noun used in the removal messages; subclasses override it to name their own kind of
        /// component.
        /// </summary>
        protected virtual string GetComponentName()
        {
            return "元件";
        }
        #endregion

        #region Event
        public event dSpecTransactionOccurred eSpecTransactionOccurred;
        protected void InvokeSpecTransactionOccurred()
        {
            if (eSpecTransactionOccurred != null)
            {
                eSpecTransactionOccurred();
            }
        }
        #endregion
        #region Support routine
        /// <summary>
        /// Reports whether any handler on the event has obj as its target, which can be used to
        /// avoid subscribing twice. Static handlers have a null Target, so a null obj matches them.
        /// </summary>
        public bool IsEventSpecTransactionOccurredAttached(object obj)
        {
            if (eSpecTransactionOccurred != null)
            {
                Delegate[] gates = eSpecTransactionOccurred.GetInvocationList();
                if (gates != null)
                {
                    foreach (Delegate g in gates)
                    {
                        if (g.Target == obj)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion            
    }

    /// <summary>
    /// Node is the committed object of a row. NodeTemp holds a pending replacement that
    /// UpdateRowStatus promotes or discards.
    /// </summary>
    public class TagOfRow
    {
        /// <summary>
        /// eDelete rows are removed from the grid, eIgnore rows skip commit and recolouring, and
        /// eNone rows keep their colours.
        /// </summary>
        public enum SaveStatus { eNone, eDelete, eSaved, eIgnore };
        public TagOfRow.SaveStatus eSaveStatus;

        public NodeObject Node;
        public NodeObject NodeTemp;

        public TagOfRow()
        {
            
        }
        public TagOfRow(NodeObject tag)
        {
            Node = tag;
        }
    }

    /// <summary>
    /// Adds the same committed/pending pair for the row's Spco; a null Spco means the row's node is
    /// in no spec.
    /// </summary>
    public class TagOfRowCanInSpec : TagOfRow
    {
        public Spco Spco;
        public Spco SpcoTemp;

        public TagOfRowCanInSpec()
        {
            
        }

        public TagOfRowCanInSpec(NodeObject node, Spco spco)
            : base(node)
        {
            Spco = spco;
        }
    }
}
