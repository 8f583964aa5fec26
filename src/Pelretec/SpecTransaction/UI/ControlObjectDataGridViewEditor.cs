/*
 * Hosts an editable grid of child nodes and hands most grid behaviour to an EditServiceBase, while
 * tracking whether the user has changed anything and committing those changes as one transaction.
 * Callers pass in a Config and a service through Initialize, then load data with SetContent, which
 * gives the owner and sub-nodes to the service. User edits raise grid events that color changed
 * cells and set ContentModified, which enables the save button. ApplyModify gets a
 * ComboMultiTransaction from the service, executes it, refreshes row status and raises count
 * events. The shared m_bUpdating flag keeps changes the control makes itself from counting as
 * edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction.EditService;
using Pelretec.SpecTransaction.ValueTypes;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using ExecuteResulte = Pelretec.CommonTransaction.ComboMultiTransaction.ExecuteResulte;
using System.Drawing;

namespace Pelretec.SpecTransaction.UI
{
    public class ControlObjectDataGridViewEditor : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public so callers can reach the grid directly; the constructor subscribes to events on
        /// the instance created in InitializeComponent, so another instance placed in this field
        /// would raise none of those handlers.
        /// </summary>
        public ControlDataGridViewEx DataGridViewEx;
        private System.Windows.Forms.Button m_btnApplyModify;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Passed to each newly assigned edit service and used for the modified-cell color.
        /// </summary>
        private Config m_config = null;//配置
        private EditServiceBase m_EditService = null;
        private NodeObject m_nodeOwner;
        private string m_strSubNodeType;

        /// <summary>
        /// Set while the control itself loads, clears, filters or restyles the grid; the
        /// ContentModified setter and the column and cell-value handlers check it, so those
        /// programmatic changes are not taken as user edits.
        /// </summary>
        private bool m_bUpdating = false;
        /// <summary>
        /// Backing flag for ContentModified, written only by its setter so that the event and the
        /// save button's enabled state stay in step with it.
        /// </summary>
        private bool m_bContentModified = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the save button starts disabled and hidden, and the constructor and
        /// scroll-bar handler move it from its designed location to the bottom-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlObjectDataGridViewEditor));
            this.m_btnApplyModify = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.DataGridViewEx = new Pelretec.SpecTransaction.UI.ControlDataGridViewEx();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewEx)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnApplyModify
            // 
            this.m_btnApplyModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnApplyModify.Enabled = false;
            this.m_btnApplyModify.Image = ((System.Drawing.Image)(resources.GetObject("m_btnApplyModify.Image")));
            this.m_btnApplyModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnApplyModify.Location = new System.Drawing.Point(342, 185);
            this.m_btnApplyModify.Margin = new System.Windows.Forms.Padding(3, 3, 15, 15);
            this.m_btnApplyModify.Name = "m_btnApplyModify";
            this.m_btnApplyModify.Size = new System.Drawing.Size(54, 23);
            this.m_btnApplyModify.TabIndex = 1;
            this.m_btnApplyModify.Text = "&Save";
            this.m_btnApplyModify.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.m_btnApplyModify, "保存更改到数据库");
            this.m_btnApplyModify.UseVisualStyleBackColor = true;
            this.m_btnApplyModify.Visible = false;
            this.m_btnApplyModify.Click += new System.EventHandler(this.m_btnApplyModify_Click);
            // 
            // DataGridViewEx
            // 
            this.DataGridViewEx.AllowUserToOrderColumns = true;
            this.DataGridViewEx.AllowUserToResizeRows = false;
            this.DataGridViewEx.BackColorOfModifiedCell = System.Drawing.Color.LightSkyBlue;
            this.DataGridViewEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewEx.FillingData = false;
            this.DataGridViewEx.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewEx.Name = "DataGridViewEx";
            this.DataGridViewEx.RowTemplate.Height = 23;
            this.DataGridViewEx.Size = new System.Drawing.Size(414, 226);
            this.DataGridViewEx.TabIndex = 0;
            // 
            // ControlObjectDataGridViewEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_btnApplyModify);
            this.Controls.Add(this.DataGridViewEx);
            this.Name = "ControlObjectDataGridViewEditor";
            this.Size = new System.Drawing.Size(414, 226);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewEx)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 是否是更新循环
        /// </summary>
        public bool IsUpdating
        {
            get
            {
                return m_bUpdating;
            }
        }

        /// <summary>
        /// The node events are raised only from ApplyModify and only with counts greater than zero.
        /// </summary>
        public event dContentModified eContentModified;//内容是否有更改
        public event dTextMessage eTextMessage;
        public event dNodeTransactionOccured eNodeCreated;//创建了节点
        public event dNodeTransactionOccured eNodeModified;//修改了节点
        public event dNodeTransactionOccured eNodeDeleted;//删除了节点
        public event dNodeTransactionOccured eNodeTransactionOccured;//数据库发生了节点数据事物改变

        /// <summary>
        /// Every grid handler is attached once here, after InitializeComponent has created the
        /// grid, so the handlers live as long as the control.
        /// </summary>
        public ControlObjectDataGridViewEditor()
        {
            InitializeComponent();

            DataGridViewEx.SelectionChanged += new EventHandler(DataGridViewEx_SelectionChanged);
            DataGridViewEx.RowsAdded += new DataGridViewRowsAddedEventHandler(DataGridViewEx_RowsAdded);
            DataGridViewEx.UserAddedRow += new DataGridViewRowEventHandler(DataGridViewEx_UserAddedRow);
            DataGridViewEx.RowsRemoved += new DataGridViewRowsRemovedEventHandler(DataGridViewEx_RowsRemoved);
            DataGridViewEx.CellValueChanged += new DataGridViewCellEventHandler(DataGridViewEx_CellValueChanged);
            DataGridViewEx.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnDisplayIndexChanged);
            DataGridViewEx.ColumnWidthChanged += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnWidthChanged);
            DataGridViewEx.RowHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(DataGridViewEx_RowHeaderMouseDoubleClick);
            DataGridViewEx.CellContentClick += new DataGridViewCellEventHandler(DataGridViewEx_CellContentClick);

            DataGridViewEx.ScrollBarVisibleChanged += new EventHandler(DataGridViewEx_ScrollBarVisibleChanged);

            // Puts the button one pixel in from the bottom-right corner; with the designed 414x226
            // size and 54x23 button this gives (359, 202).
            m_btnApplyModify.Location = new Point(this.Width - m_btnApplyModify.Width - 1, this.Height - m_btnApplyModify.Height - 1);
            DataGridViewEx.CellSelectionStateChanged += new ControlDataGridViewEx.dOnCellSelectionStateChanged(DataGridViewEx_CellSelectionStateChanged);

        }

        /// <summary>
        /// The service decides whether the selection change was handled by setting bWorked; with no
        /// service the flag is passed back unchanged.
        /// </summary>
        void DataGridViewEx_CellSelectionStateChanged(DataGridViewCell cell, ref bool bWorked)
        {
            if (EditService != null)
                EditService.OnCellSelectionStateChanged(cell, ref bWorked);
        }
        /// <summary>
        /// Moves the button up and left by the width or height of any visible scroll bar so it does
        /// not sit over them; with only the vertical bar shown, X drops by
        /// SystemInformation.VerticalScrollBarWidth and Y stays at the corner value.
        /// </summary>
        void DataGridViewEx_ScrollBarVisibleChanged(object sender, EventArgs e)
        {
            int nOffsetX = DataGridViewEx.IsVerticalScrollBarVisible ? SystemInformation.VerticalScrollBarWidth : 0;
            int nOffsetY = DataGridViewEx.IsHorizontalScrollBarVisible ? SystemInformation.HorizontalScrollBarHeight : 0;
            m_btnApplyModify.Location = new Point(this.Width - m_btnApplyModify.Width - 1 - nOffsetX, this.Height - m_btnApplyModify.Height - 1 - nOffsetY);

        }


        /// <summary>
        /// Column-header clicks arrive with RowIndex -1, and the range check drops them before the
        /// row is looked up.
        /// </summary>
        void DataGridViewEx_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if ((EditService != null)
                    && (e.RowIndex >= 0)
                    && (e.RowIndex < DataGridViewEx.Rows.Count))
                {
                    DataGridViewRow row = DataGridViewEx.Rows[e.RowIndex];
                    EditService.OnRowHeadMouseDoubleClicked(row);
                }

            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Column layout changes made by the user are handed to EditServiceManager.UpdateService;
        /// the m_bUpdating check skips those made while the control rebuilds the grid.
        /// </summary>
        void DataGridViewEx_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                if (m_bUpdating == false && EditService != null)
                {
                    EditServiceManager.Instance.UpdateService(EditService);
                    m_btnApplyModify.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);

            }
        }
        void DataGridViewEx_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                if (m_bUpdating == false && EditService != null)
                {
                    EditServiceManager.Instance.UpdateService(EditService);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        void DataGridViewEx_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (EditService != null)
                {
                    EditService.OnCellContentClicked(e.ColumnIndex, e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }



        /// <summary>
        /// Any exception from a subscriber is logged rather than passed back to the caller.
        /// </summary>
        protected void OutputMessage(string strText)
        {
            try
            {
                if (eTextMessage != null)
                    eTextMessage(strText);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        /// <summary>
        /// Raises eContentModified only when the value actually changes, false to true or true to
        /// false, and mirrors the value onto the save button. While m_bUpdating is set, writes are
        /// ignored entirely, so callers that must clear the flag do so before raising m_bUpdating.
        /// </summary>
        protected bool ContentModified
        {
            get
            {
                return m_bContentModified;
            }
            set
            {
                if (m_bUpdating == false)
                {
                    try
                    {
                        if (m_bContentModified && (value == false) && (eContentModified != null))
                            eContentModified(false);
                        else if (m_bContentModified == false)
                        {
                            if (value && (eContentModified != null))
                                eContentModified(true);
                        }

                        m_bContentModified = value;
                        m_btnApplyModify.Enabled = value;

                    }
                    catch (Exception ex)
                    {
                        ApplicationService.WriteMessageOfException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// A zero count raises nothing, so subscribers see only operations that actually happened.
        /// </summary>
        protected void InokeNodeCreated(int nCount)
        {
            try
            {
                if ((nCount > 0) && (eNodeCreated != null))
                    eNodeCreated(nCount);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        protected void InokeNodeModified(int nCount)
        {
            try
            {
                if ((nCount > 0) && (eNodeModified != null))
                    eNodeModified(nCount);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        protected void InokeNodeDeleted(int nCount)
        {
            try
            {
                if ((nCount > 0) && (eNodeDeleted != null))
                    eNodeDeleted(nCount);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        protected void InokeNodeTransactionOccured(int nCount)
        {
            try
            {
                if ((nCount > 0) && (eNodeTransactionOccured != null))
                    eNodeTransactionOccured(nCount);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //返回true表示取消当前操作
        private bool AskSave(bool bAskSave)
        {
            if (bAskSave && ContentModified)
            {
                DialogResult dr = AskSave();
                if (dr == DialogResult.Cancel)
                    return true;
                else if (dr == DialogResult.Yes)
                    ApplyModify();
            }
            return false;
        }


        /// <summary>
        /// 获取或设置当前的编辑服务
        /// </summary>
        public EditServiceBase EditService
        {
            get
            {
                return m_EditService;
            }
            set
            {
                if (m_EditService != value)
                {
                    m_EditService = value;

                    if (value != null)
                    {
                        DataGridViewEx.RowContextMenuStrip = value.ContextMenuOfRow;
                        DataGridViewEx.EditService = value;
                        value.Config = CurrentConfig;
                        value.DataGridView = DataGridViewEx;
                        if (value.IsEventContentModifyAttached(this) == false)
                            value.eContentModified += new dContentModified(EditService_ContentModified);
                    }

                }
            }
        }
        /// <summary>
        /// 获取或设置当前配置信息
        /// </summary>
        public Config CurrentConfig
        {
            get
            {
                return m_config;
            }
            set
            {
                m_config = value;
                if (value != null)
                {
                    DataGridViewEx.BackColorOfModifiedCell = value.ColorCellValueChanged;
                }
            }
        }
        /// <summary>
        /// 获取当前编辑的对象
        /// </summary>
        public NodeObject OwnerObject
        {
            get
            {
                return m_nodeOwner;
            }
        }
        /// <summary>
        /// 设置或获取是否显示应用更改按钮
        /// </summary>
        [Description("是否显示提交修改按钮"), DisplayName("显示提交按钮"), DefaultValue(true)]
        public bool ShowApplyButton
        {
            get
            {
                return m_btnApplyModify.Visible;
            }
            set
            {
                m_btnApplyModify.Visible = value;
            }
        }
        /// <summary>
        /// 设置或获取是否显示占用行序号，值为true表示显示，否则表示不显示行序号
        /// </summary>
        [Description("是否显示行号"), DisplayName("显示行号"), DefaultValue(true)]
        public bool ShowRowIndex
        {
            get
            {
                return DataGridViewEx.DrawRowIndex;
            }
            set
            {
                DataGridViewEx.DrawRowIndex = value;
            }
        }
        /// <summary>
        /// 初始化服务及配置信息
        /// </summary>
        public void Initialize(Config config, EditServiceBase editService)
        {
            this.CurrentConfig = config;
            this.EditService = editService;
        }
        public void SetContentNull()
        {
            // Clearing rows raises RowsRemoved and related events, and the flag keeps them from
            // marking the editor modified. The modified flag is cleared before the updating
            // flag is raised, because the setter ignores writes while it is raised.
            ContentModified = false;
            m_bUpdating = true;
            DataGridViewEx.Rows.Clear();
            DataGridViewEx.Columns.Clear();
            DataGridViewEx.Tag = null;
            m_bUpdating = false;
        }
        /// <summary>
        /// Returns early without loading when the user cancels the save prompt. The service must
        /// already be set: with none, the call throws and the exception is logged. The finally
        /// block lowers m_bUpdating even when the service throws, so later user edits are tracked
        /// again.
        /// </summary>
        public void SetContent(NodeObject owner, string strSubNodeType, List<NodeObject> subNodes, bool bAskSave, bool bRefreshColumns)
        {
            try
            {
                bool bFlag = AskSave(bAskSave);
                if (bFlag)
                {
                    return;
                }
                ContentModified = false;
                m_bUpdating = true;
                m_strSubNodeType = strSubNodeType;
                m_nodeOwner = owner;

                this.EditService.SetContent(owner, strSubNodeType, subNodes, bRefreshColumns);
                // Row status is refreshed with eNoTransaction after loading, and this still runs
                // under m_bUpdating so any cell restyling does not mark the content modified.
                this.EditService.UpdateRowStatus(ExecuteResulte.eNoTransaction);

            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                m_bUpdating = false;
            }
        }

        /// <summary>
        /// Loads with no sub-node list and without rebuilding columns.
        /// </summary>
        public void SetContent(NodeObject owner, string strSubNodeType, bool bAskSave)
        {
            SetContent(owner, strSubNodeType, null, bAskSave, false);
        }


        /// <summary>
        /// 提交修改
        /// </summary>
        public void ApplyModify()
        {
            try
            {
                // Nothing is committed when there are no edits or when CheckApply finds the owning
                // project closed; the user is told, and the message is logged.
                bool bCanDoJob = CheckApply();
                if (bCanDoJob == false)
                {
                    MessageBox.Show(this, "无修改，或，正在被编辑的节点所在的工程已关闭，无法进行事物操作！", "提交事务", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, "无修改，或，正在被编辑的节点所在的工程已关闭，无法进行事物操作！");
                    return;
                }

                int nError;
                int nNodeCreated;
                int nNodeDeleted;
                int nNodeModified;
                ComboMultiTransaction comboMulti = EditService.ApplyModify(out nError, out nNodeCreated, out nNodeModified, out nNodeDeleted);
                // With no transaction there is nothing to save. The result is eNoTransaction, and the
                // rows are still refreshed and the counts still reported.
                ExecuteResulte result = comboMulti != null ? comboMulti.Execute() : ExecuteResulte.eNoTransaction;//保存修改
                //设置已执行标志并恢复颜色
                m_bUpdating = true;
                EditService.UpdateRowStatus(result);
                m_bUpdating = false;

                string strExceptionMessage = string.Empty;
                switch (result)
                {
                    case ExecuteResulte.eSeccessful:
                        // Only a fully successful run clears ContentModified; when some rows
                        // failed, the flag stays set and the save button stays enabled for another
                        // attempt.
                        if (nError == 0)
                        {
                            ApplicationService.WriteMessageToStatus("提交修改成功。");
                            ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("成功执行对'{0}(ID{1})'子节点的操作——{2}创建，{3}修改，{4}删除。",
                                m_nodeOwner != null ? m_nodeOwner.GetNavigationName() : string.Empty, m_nodeOwner != null ? m_nodeOwner.Id.ToString() : string.Empty, nNodeCreated, nNodeModified, nNodeDeleted));
                            ContentModified = false;
                        }
                        else
                        {
                            strExceptionMessage = "部分修改保存未成功。总计" + nError + "行信息保存失败，失败原因请查看行标题提示信息。";
                            ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("成功执行对'{0}(ID{1})'子节点的操作——{2}创建，{3}修改，{4}删除， {5}忽略。",
                            m_nodeOwner != null ? m_nodeOwner.GetNavigationName() : string.Empty, m_nodeOwner != null ? m_nodeOwner.Id.ToString() : string.Empty, nNodeCreated, nNodeModified, nNodeDeleted, nError));
                        }
                        break;
                    // On failure only a message is built here; the count events below are still
                    // raised with the counts the service returned.
                    case ExecuteResulte.eUnsuccessful:
                        strExceptionMessage = "保存修改发生错误。详情请查看Pdmax日志记录(使用CAD命令'OpenLog')。";
                        break;
                    case ExecuteResulte.eNoTransaction:
                        break;
                    default:
                        break;
                }
                if (strExceptionMessage != string.Empty)
                {
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, strExceptionMessage);
                    MessageBox.Show(this, strExceptionMessage, "保存修改", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                //激发事件
                InokeNodeCreated(nNodeCreated);
                InokeNodeModified(nNodeModified);
                InokeNodeDeleted(nNodeDeleted);

                //所有的事物数是已经成功执行的创建，修改，删除数量之和，再减出去忽略的事物数量
                InokeNodeTransactionOccured(nNodeCreated + nNodeDeleted + nNodeModified - nError);

            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                m_bUpdating = false;
            }
        }

        /// <summary>
        /// Returns true only when there are edits and the project holding the edited nodes is open.
        /// The project is taken from the owner node when there is one, otherwise from the node in
        /// the first row's TagOfRow. An empty grid, or a first row without such a tag, gives false.
        /// </summary>
        private bool CheckApply()
        {
            if (ContentModified == false)
                return false;
            else if (m_nodeOwner != null)
            {
                Project project = m_nodeOwner.Accessor.Owner.Owner;
                return Pelretec.FrameWork.Application.Instance().IsProjectOpened(project.Name, project.Type);
            }
            else if (DataGridViewEx.Rows.Count > 0)
            {
                DataGridViewRow row = DataGridViewEx.Rows[0];
                if (row.Tag is TagOfRow)
                {
                    TagOfRow tagInfo = row.Tag as TagOfRow;
                    if (tagInfo != null && tagInfo.Node != null)
                    {
                        Project project = tagInfo.Node.Accessor.Owner.Owner;
                        return Pelretec.FrameWork.Application.Instance().IsProjectOpened(project.Name, project.Type);
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// 弹出消息框询问是否保存
        /// </summary>
        /// <returns></returns>
        public DialogResult AskSave()
        {
            if (ContentModified == false)
                return DialogResult.None;
            string strOwner = m_nodeOwner != null ? m_nodeOwner.GetNavigationName() : "";
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("'{0}'内容已被修改，即将进行的操作将会使修改信息丢失。\n", strOwner);
            builder.AppendLine("在操作进行前保存这些修改吗？");
            builder.AppendLine("\n");
            builder.AppendLine("点击 '是'，保存修改后继续；");
            builder.AppendLine("点击 '否'，放弃保存，继续当前进行操作；");
            builder.AppendLine("点击 '取消'，取消当前操作，返回继续修改。");

            return MessageBox.Show(this, builder.ToString(), string.Format("保存'{0}'", strOwner), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

        }

        /// <summary>
        /// 按指定文字搜索子节点
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="bIgnoreCase"></param>
        public void SearchByText(string strText, bool bIgnoreCase)
        {
            try
            {
                m_bUpdating = true;
                int nMatche = 0;
                int nTotal = 0;
                // Matching uses current-culture comparison, with or without case.
                StringComparison sc = bIgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
                // A null search text makes every row visible again. Otherwise only rows that are
                // already visible are tested, so each search narrows the one before it. For
                // example, with rows Pump, Valve and a hidden Pipe, an ignore-case search for "p"
                // counts 2 rows and keeps only Pump.
                foreach (DataGridViewRow row in DataGridViewEx.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    // The new-row placeholder is skipped, so it is never hidden and never counted.
                    if (strText == null)
                        row.Visible = true;
                    else if (row.Visible)
                    {
                        nTotal++;
                        bool bFind = false;
                        //遍历所有的单元格查看是否匹配
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            // A row matches when the ToString of any non-null cell value contains
                            // the text; the first match ends the scan of that row.
                            if (cell.Value != null)
                            {
                                string strValue = cell.Value.ToString();
                                //是否匹配
                                if (strValue.IndexOf(strText, sc) >= 0)
                                {
                                    nMatche++;
                                    bFind = true;
                                    break;
                                }
                            }
                        }

                        row.Visible = bFind;

                    }
                }//end foreach

                if (strText != null)
                {
                    string strSubType = null;
                    // An instance of the service's object type is created only to look up the
                    // class-relation name used in the summary message; if none can be created, the
                    // name is left null.
                    NodeObject no = TypeDescriptor.CreateInstance(null, EditService.ObjType, null, null) as NodeObject;
                    if (no != null)
                        strSubType = Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(no.Type);
                    if (m_nodeOwner != null && m_nodeOwner.Accessor != null)
                        ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eCommon, string.Format("'{4}'下的 {0} 个'{1}'子节点中，共找到 {2} 个符合查询'{3}'。", nTotal, strSubType, nMatche, strText, m_nodeOwner.GetNavigationName()));
                    else
                        ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eCommon, string.Format("{0} 个'{1}'节点中，共找到 {2} 个符合查询'{3}'。", nTotal, strSubType, nMatche, strText));
                }


            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                m_bUpdating = false;
            }
        }

        /// <summary>
        /// Refreshes row status as if nothing had been committed.
        /// </summary>
        public void UpdateDataGridView()
        {
            if (EditService != null)
                EditService.UpdateRowStatus(ExecuteResulte.eNoTransaction);
        }

        /// <summary>
        /// 设置行选中
        /// </summary>
        /// <param name="nRowIndex"></param>
        public void SetRowSelected(int nRowIndex)
        {
            int nRowCount = DataGridViewEx.Rows.Count;
            if (nRowIndex >= 0 && nRowIndex < nRowCount)
            {
                DataGridViewEx.ClearSelection();
                DataGridViewEx.Rows[nRowIndex].Selected = true;
                DataGridViewEx.FirstDisplayedScrollingRowIndex = nRowIndex > 2 ? nRowIndex - 2 : nRowIndex;
            }

        }
        /// <summary>
        /// Scans rows until the first changed one, so the flag clears only when every row matches
        /// its loaded content.
        /// </summary>
        protected void UpdateModifyStatus()
        {
            bool bModify = false;
            foreach (DataGridViewRow row in DataGridViewEx.Rows)
            {
                if (EditServiceBase.IsRowContentChanged(row))
                {
                    bModify = true;
                    break;
                }
            }

            ContentModified = bModify;
        }


        #region Data Grid View Event Handler
        /// <summary>
        /// Runs only for edits the control did not make itself. The cell's TagOfCell, set when rows
        /// are added, decides whether the value differs from the one it was loaded with.
        /// </summary>
        void DataGridViewEx_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {//m_bUpdating为true表示由程序内部激发的此事件，不应该作用于ContentModify
                if ((m_bUpdating == false) && (EditService != null))
                {
                    DataGridViewCell cell = DataGridViewEx[e.ColumnIndex, e.RowIndex];
                    TagOfCell cellInfo = cell.Tag as TagOfCell;
                    if (cellInfo.IsCellValueChanged())
                    {

                        // When the entered value's type differs from the cell's ValueType, a
                        // registered parser converts it. Invalid input keeps the raw value, shows
                        // the parser's error on the cell, and is still marked modified below.
                        // Assigning the parsed value raises this handler again for the same cell.
                        if ((cell.ValueType != null)
                            && (cell.Value != null)
                            && !(cell.Value is DBNull)
                            && cell.Value.GetType() != cell.ValueType)
                        {
                            ITypePraser praser = ITypePraserManager.Instance.GetPraser(cell.ValueType);
                            if (praser != null)
                            {
                                string strError = null;
                                bool bValid = praser.IsInputValid(cell.Value, cell, out strError);
                                if (bValid)
                                {
                                    cell.ErrorText = string.Empty;
                                    cell.Value = praser.ParsingFrom(cell.Value, cell);
                                }
                                else
                                {
                                    cell.ErrorText = strError;
                                }

                            }
                        }

                        // The service can set handled to take over the change, in which case the
                        // cell is not colored and ContentModified is left as it is.
                        bool handled = false;
                        if (EditService != null)
                        {
                            EditService.OnCellValueChanging(cell, ref handled);
                        }

                        if (handled == false)
                        {
                            cell.Style.BackColor = EditService.Config.ColorCellValueChanged;
                            cell.ToolTipText = string.Format("修改之前值为: {0}", cellInfo);
                            ContentModified = true;
                        }
                    }
                    else
                    {
                        // Setting a value back to its loaded one restores the cell's earlier
                        // color, then rescans all rows, because other rows may still hold changes.
                        cell.ToolTipText = string.Empty;
                        cell.Style.BackColor = cellInfo.ColorBeforModified;
                        UpdateModifyStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Any removal counts as a change; removals the control makes under m_bUpdating are dropped
        /// by the setter.
        /// </summary>
        void DataGridViewEx_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            ContentModified = true;
        }

        /// <summary>
        /// Tags are assigned even while m_bUpdating is set, so rows loaded in code also get a
        /// service row tag and one TagOfCell per cell, which the value-change handler depends on.
        /// </summary>
        void DataGridViewEx_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                ContentModified = true;
                for (int i = 0; i < e.RowCount; i++)
                {
                    DataGridViewRow row = DataGridViewEx.Rows[e.RowIndex + i];
                    if (EditService != null)
                        row.Tag = EditService.CreateRowTag(null);

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Tag = new TagOfCell(cell);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }

        }

        /// <summary>
        /// Mono raises no RowsAdded for a row the user adds, only UserAddedRow: such a row, and the
        /// new placeholder after it, get their tags here.
        /// </summary>
        void DataGridViewEx_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Checks the row before the new one and the new one; when e.Row.Index is 5 that is
            // rows 4 and 5, and when it is 0 only row 0. Rows that already have a tag are left as
            // they are.
            for (int i = Math.Max(e.Row.Index - 1, 0); i <= e.Row.Index; i++)
            {
                if (DataGridViewEx.Rows[i].Tag == null)
                {
                    DataGridViewEx_RowsAdded(sender, new DataGridViewRowsAddedEventArgs(i, 1));
                }
            }
        }

        /// <summary>
        /// Keeps the new-row placeholder out of the selection by deselecting it whenever it becomes
        /// selected.
        /// </summary>
        void DataGridViewEx_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow rowDeleteDefualtRow = null;
            foreach (DataGridViewRow row in DataGridViewEx.SelectedRows)
            {
                if (row.IsNewRow)
                {
                    rowDeleteDefualtRow = row;
                    break;
                }
            }
            if (rowDeleteDefualtRow != null)
                rowDeleteDefualtRow.Selected = false;
        }
        #endregion
        /// <summary>
        /// Relays the service's modified state; like any other write it is ignored while
        /// m_bUpdating is set.
        /// </summary>
        void EditService_ContentModified(bool bModified)
        {
            ContentModified = bModified;
        }

        /// <summary>
        /// Focus goes back to the grid after saving, whatever the result.
        /// </summary>
        private void m_btnApplyModify_Click(object sender, EventArgs e)
        {
            ApplyModify();
            DataGridViewEx.Focus();
        }
    }

}
