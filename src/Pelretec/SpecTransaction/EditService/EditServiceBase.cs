/*
 * Binds an editable grid to the child nodes of one owner node and turns the user's edits into a
 * ComboMultiTransaction. SetContent fills one row per node, using reflection on each column's
 * DataPropertyName, and builds columns from registered editor info merged with columns generated
 * from the node type's properties. ApplyModify walks the rows, records create, modify and delete
 * operations, and marks each row's TagOfRow save status. UpdateRowStatus takes the transaction's
 * result, commits or discards those marks, removes deleted rows and restores cell colours. The
 * DataGridView, Config and ObjType must be set before SetContent, and ApplyModify must run before
 * UpdateRowStatus because it gives every row a TagOfRow. Row and cell context menus add copy and
 * paste through a static clipboard shared by all editors, delete marking, and setting of
 * reference-typed cells.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.SpecTransaction.UI;
using Pelretec.FrameWork;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.ValueTypes;

namespace Pelretec.SpecTransaction.EditService
{
    public class EditServiceBase
    {
        /// <summary>
        /// Both menus are built here, while DataGridView is still null, so their handlers reach the
        /// grid only when they fire. Virtual InitializeRowContextMenu runs before any derived
        /// constructor body, so an override cannot rely on state set there.
        /// </summary>
        public EditServiceBase()
        {
            this.InitializeRowContextMenu();
            this.InitializeCellContextMenu();
        }

        //! 剪切板
        static protected List<DataGridViewRow> ms_listClipboard = null;
        /// <summary>
        /// 剪切板(用来保存复制的信息)
        /// 其中的数据行，只会保存相应当前版本的属性信息，数据表格的列并不保存到剪切板中
        /// 粘贴数据的时候，需要考虑这种情况
        /// </summary>
        static public List<DataGridViewRow> ClipBoard
        {
            // The list is created on first access and never replaced, so every editor instance
            // reads and writes the same clipboard.
            get
            {
                if (ms_listClipboard == null)
                {
                    ms_listClipboard = new List<DataGridViewRow>();
                }
                return ms_listClipboard;
            }
        }

        /// <summary>
        /// 为了使用方便， 定义了两个静态变量
        /// </summary>
        public static readonly System.Type TYPE_OBJECTID =      typeof(ObjectId);
        /// <summary>
        /// Properties declared as ObjectId are shown in columns whose ValueType is ReferrenceType,
        /// and cells of that type get the reference-setting menu.
        /// </summary>
        public static readonly System.Type TYPE_REFERRENCE =    typeof(ReferrenceType);

        public string GType;
        /// <summary>
        /// Node type used to generate default columns in SetContentDefault and to look up
        /// properties when a reference is set. If it is null, CreateColumns returns an empty list,
        /// the grid gets no columns and no rows are loaded.
        /// </summary>
        public System.Type ObjType;

        //! 上下文菜单，右键点击某一行时的菜单
        protected ContextMenuStrip m_contextMenuOfRow = null;
        /// <summary>
        /// 上下文菜单，右键点击某一行时的菜单
        /// </summary>
        public ContextMenuStrip ContextMenuOfRow
        {
            get
            {
                return m_contextMenuOfRow;
            }
        }
        //! 配置参数类
        private Config m_config;
        //! 编辑的对象
        protected NodeObject m_theEditionOwner;
        //! 显示的类型
        protected string m_strSubNodeType = null;
        //! 保存该表格对应的数据源
        private ControlDataGridViewEx m_dataGridView = null;
        /// <summary>
        /// 保存该模块类对应的数据源
        /// </summary>
        public ControlDataGridViewEx DataGridView
        {
            get { return m_dataGridView; }
            set { m_dataGridView = value; }
        }
        /// <summary>
        /// 该模块的配置信息
        /// </summary>
        public Config Config
        {
            get { return this.m_config; }
            set { this.m_config = value; }
        }

        //! 设置是否允许用户加入新的对象
        private bool m_bCanCreate = true;
        /// <summary>
        /// 设置是否允许用户加入新的对象
        /// </summary>
        public bool AllowUserCreateItem
        {
            get
            {
                return this.m_bCanCreate;
            }
            // The value is mirrored to the grid only if one is attached. SetContentDefault copies
            // it again, so a value set before the grid exists still takes effect.
            set
            {
                this.m_bCanCreate = value;
                if (null != this.DataGridView)
                {
                    this.DataGridView.AllowUserToAddRows = value;
                }
            }
        }
        //! 设置是否允许用户删除对象
        private bool m_bCanDelete = true;
        /// <summary>
        /// 设置是否允许用户删除对象
        /// </summary>
        public bool AllowUserDeleteItem
        {
            get
            {
                return this.m_bCanDelete;
            }
            set
            {
                // Same pattern as AllowUserCreateItem. The flag also decides whether the row
                // menu's delete item can be enabled.
                this.m_bCanDelete = value;
                if (null != this.DataGridView)
                {
                    this.DataGridView.AllowUserToDeleteRows = value;
                }
            }
        }
        //! 表示是否有数据已经被修改了
        //! 该事件会被连接到每个编辑器的该事件上
        //! 如果该事件被激发，那么相应的标签页上会有一个红色的星号来警示
        //! 用户当前数据已经修改
        /// <summary>
        /// 表示是否有数据已经被修改了
        /// 该事件会被连接到每个编辑器的该事件上
        /// 如果该事件被激发，那么相应的标签页上会有一个红色的星号来警示
        /// 用户当前数据已经修改
        /// </summary>
        public event dContentModified eContentModified;
        /// <summary>
        /// Handlers receive bValue, which the delete toggle uses to say whether unsaved changes
        /// remain on the toggled rows.
        /// </summary>
        protected void InvokeContentModified(bool bValue)
        {
            if (null != this.eContentModified)
            {
                this.eContentModified(bValue);
            }
        }
        /// <summary>
        /// 检查事件方法eContentModified，是否引用到某对象
        /// </summary>
        public bool IsEventContentModifyAttached(object obj)
        {
            // Compares each handler's Target by reference with obj. A handler that is a static
            // method has a null Target, so passing null finds such handlers.
            bool bRet = false;
            if (null != this.eContentModified)
            {
                Delegate[] delList = this.eContentModified.GetInvocationList();
                if (null != delList)
                {
                    foreach (Delegate vDel in delList)
                    {
                        if (vDel.Target == obj)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }
            return bRet;
        }

        //! 处理事件
        /// <summary>
        /// 某对象的行头上的鼠标双击事件
        /// </summary>
        public virtual void OnRowHeadMouseDoubleClicked(DataGridViewRow row)
        {
            
        }
        /// <summary>
        /// 某对象的某格子(某行某列)上的鼠标单击事件
        /// </summary>
        public virtual void OnCellContentClicked(int nColumnIndex, int nRowIndex)
        {

        }
        /// <summary>
        /// 对象的某格子变动选择状态
        /// </summary>
        public virtual void OnCellSelectionStateChanged(DataGridViewCell cell, ref bool bHandled)
        {
            // Only columns whose ValueType is ReferrenceType or derives from it are handled. For
            // them bHandled is set even on deselection, and the cell menu is attached only while
            // the cell is selected. Other columns leave bHandled as the caller set it.
            Type valueType = cell.OwningColumn.ValueType;
            if (null != valueType)
            {
                //处理引用类型事件
                if (valueType == TYPE_REFERRENCE || valueType.IsSubclassOf(TYPE_REFERRENCE))
                {
                    bHandled = true;
                    if (cell.Selected)
                    {
                        cell.ContextMenuStrip = this.m_menuOfCell;
                    }
                    else
                    {
                        cell.ContextMenuStrip = null;
                    }
                }
            }
        }
        /// <summary>
        /// 某对象的某格子发生变化的事件
        /// </summary>
        public virtual void OnCellValueChanging(DataGridViewCell cell, ref bool bCancel)
        {

        }

        /// <summary>
        /// 创建列为某属性的Tag
        /// </summary>
        public virtual TagOfColumn CreateColumnTag(string strDes, bool bNotNull)
        {
            // Factory hook. CreateColumnFromProperty calls it before building the tooltip, so an
            // override's tag is what CreateToolTip reads.
            return new TagOfColumn(strDes,bNotNull);
        }
        /// <summary>
        /// 创建行为某对象的Tag
        /// </summary>
        public virtual TagOfRow CreateRowTag(NodeObject obj)
        {
            // Factory hook used when a row is loaded, and with null when ApplyModify meets a row
            // without a tag, which makes that row count as a new node.
            return new TagOfRow(obj);
        }

        //! 设置编辑器的内容
        /// <summary>
        /// 设置编辑器的内容
        /// </summary>
        /// <param name="owner">编辑的对象(是个专业)</param>
        /// <param name="strSubNodeType">该编辑器编辑的子对象类型(该专业下的某种设备类型)</param>
        /// <param name="subNodes">编辑器可选参数，当前要显示的该专业下的该设备</param>
        /// <param name="bRefreshColumns">是否重新生成列</param>
        public virtual void SetContent(NodeObject owner, string strSubNodeType, List<NodeObject> subNodes, bool bRefreshColumns)
        {
            // Owner and sub-node type are kept because ApplyModify later creates new nodes of this
            // type under this owner.
            m_theEditionOwner = owner;
            m_strSubNodeType = strSubNodeType;
            SetContentDefault(owner, strSubNodeType, subNodes, bRefreshColumns);
        }
        //! 生成列
        /// <summary>
        /// 生成列
        /// </summary>
        public virtual List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
        {
            // Returns an empty list when no type is given and null after logging an exception.
            // InitializeDataGridViewColumns treats null as a failure only when no custom columns
            // exist.
            try
            {
                List<DataGridViewColumn> columnList = new List<DataGridViewColumn>();
                if (null != dimSubType)
                {
                    //根据模块类类型生成列
                    this.CreateDefaultColumns(dimSubType, columnList);
                }
                return columnList;
            }
            catch (Exception e)
            {
                ApplicationService.WriteMessageOfException(e);
                return null;
            }
        }
        //! 更新行的状态
        /// <summary>
        /// 更新行的状态
        /// </summary>
        public virtual void UpdateRowStatus(ComboMultiTransaction.ExecuteResulte ret)
        {
            this.UpdateRowStatusDefault(ret);
        }

        //! 保存数据
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="nRowsIgnored">该编辑器内容，忽略的行数</param>
        /// <param name="nNodeCreated">该编辑器内容，新建的节点个数</param>
        /// <param name="nNodeModified">该编辑器内容，被修改的节点个数</param>
        /// <param name="nNodeDeleted">该编辑器内容，被删除的节点个数</param>
        public virtual ComboMultiTransaction ApplyModify(out int nRowsIgnored, out int nNodeCreated, out int nNodeModified, out int nNodeDeleted)
        {
            // The counters are reset before the loop. The returned transaction is only collected
            // here; the caller executes it and passes the result to UpdateRowStatus.
            nRowsIgnored = 0;
            nNodeCreated = 0;
            nNodeDeleted = 0;
            nNodeModified = 0;
            ComboMultiTransaction dims = new ComboMultiTransaction();
            foreach (DataGridViewRow row in this.DataGridView.Rows)
            {
                // The user's placeholder row for adding items never becomes a node.
                if(row.IsNewRow)continue;
                //! 获取该行对应的数据类型
                TagOfRow rowTag = row.Tag as TagOfRow;
                if (null == rowTag)
                {
                    // A row with no TagOfRow gets one with a null Node, so it is treated as a
                    // creation below.
                    row.Tag = rowTag = this.CreateRowTag(null);
                }

                CommonTransaction.ComboMultiTransaction multis;

                if (rowTag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                {
                    //! 删除
                    multis = this.ApplyRowDelete(row);
                    if (null != multis)
                    {
                        dims.Add(multis);
                        nNodeDeleted++;
                    }
                    continue;
                }
                //! 检查格子内容的格式是否正确
                if (this.IsRowValid(row))
                {
                    //! 修改或新建
                    bool bCreate = null == rowTag.Node;
                    // A new row is always applied. An existing row is applied only when
                    // IsRowContentChanged finds a TagOfCell that reports a change.
                    bool bChanged = bCreate ? true : EditServiceBase.IsRowContentChanged(row);
                    if (bCreate || bChanged)
                    {
                        multis = bCreate ? this.ApplyRowNew(this.m_strSubNodeType, row, this.m_theEditionOwner) : this.ApplyRowModify(row, this.m_theEditionOwner);
                        // A null result, or the shared Empty instance, means nothing can be saved
                        // for the row. Example: ApplyRowNewDefault returns null when the node type
                        // cannot be instantiated, so the row becomes eIgnore and nRowsIgnored
                        // grows by one.
                        if (null != multis && !object.ReferenceEquals(multis, ComboMultiTransaction.Empty))
                        {
                            dims.Add(multis);
                            // eSaved is set before the transaction runs. UpdateRowStatusDefault
                            // later checks only for eIgnore and eDelete, so this mark alone does
                            // not prove the save succeeded.
                            rowTag.eSaveStatus = TagOfRow.SaveStatus.eSaved;
                            if (bCreate)
                            {
                                nNodeCreated++;
                            }
                            else
                            {
                                nNodeModified++;
                            }
                        }
                        else
                        {
                            rowTag.eSaveStatus = TagOfRow.SaveStatus.eIgnore;
                            nRowsIgnored++;
                        }
                    }
                    else
                    {
                        // Example: four rows, one new and valid, one edited, one untouched and one
                        // marked for deletion with a node, give nNodeCreated 1, nNodeModified 1,
                        // nNodeDeleted 1 and nRowsIgnored 0. The untouched row is set to eNone.
                        rowTag.eSaveStatus = TagOfRow.SaveStatus.eNone;
                    }
                }
                else
                {
                    //! 忽略
                    rowTag.eSaveStatus = TagOfRow.SaveStatus.eIgnore;
                    nRowsIgnored++;
                }
            }
            return dims;
        }
        //! 修改或者初始化格子
        /// <summary>
        /// 修改或者初始化格子
        /// </summary>
        protected virtual ComboMultiTransaction UpdateCell(DataGridViewCell cell, NodeObject obj, bool bToCell, ref bool bHandled)
        {
            // Per-cell hook. bToCell true copies node to cell (loading), false copies cell to node
            // (saving). An override that sets bHandled takes over the cell and skips the
            // reflection path; when saving, its returned transaction is added to the row's
            // transaction.
            return null;
        }
        //! 修改或者初始化行
        /// <summary>
        /// 修改或者初始化行
        /// </summary>
        protected virtual void UpdateRow(DataGridViewRow row, NodeObject obj)
        {
            // Loads one node into a row. SetContent creates the TagOfCell objects after this call,
            // so an override must fill the cells before returning.
            this.UpdateRowDefault(row, obj);
        }
        //! 新建或者修改行
        /// <summary>
        /// 新建或者修改行
        /// </summary>
        protected virtual ComboMultiTransaction ApplyRowNew(string strNodeType, DataGridViewRow row, NodeObject owner)
        {
            return this.ApplyRowNewDefault(strNodeType, row, owner);
        }
        //! 修改行
        /// <summary>
        /// 修改行
        /// </summary>
        protected virtual ComboMultiTransaction ApplyRowModify(DataGridViewRow row, NodeObject owner)
        {
            return this.ApplyRowModifyDefault(row, owner);
        }
        //! 删除行
        /// <summary>
        /// 删除行
        /// </summary>
        protected virtual ComboMultiTransaction ApplyRowDelete(DataGridViewRow row)
        {
            // Deleting only needs the existing node. The row's cells are not read or validated.
            TagOfRow rowTag = row.Tag as TagOfRow;
            if (null == rowTag || null == rowTag.Node)
            {
                return null;
            }
            ComboMultiTransaction dims = new ComboMultiTransaction();
            dims.AddDelete(rowTag.Node);
            return dims;
        }

        /// <summary>
        /// 工具泡泡信息
        /// </summary>
        protected virtual string CreateToolTip(DataGridViewColumn column)
        {
            // Builds three lines: data type, whether the field is required, and the column
            // description. The type text is the ValueType name, replaced by a
            // ValueTypeDescriptionAttribute declared directly on that type, or a fixed placeholder
            // when the column has no ValueType. A column without a TagOfColumn gets an empty
            // tooltip.
            Debug.Assert(null != column);
            if (null == column || !(column.Tag is TagOfColumn))
            {
                return string.Empty;
            }
            TagOfColumn colTag = (TagOfColumn)column.Tag;
            StringBuilder builder = new StringBuilder();

            string strTypeDes = "(未知)";
            Type columnType = column.ValueType;
            if (null != columnType)
            {
                strTypeDes = columnType.Name;
                //! 检查是否有描述信息
                object[] attribs = columnType.GetCustomAttributes(typeof(ValueTypeDescriptionAttribute), false);
                if (null != attribs && attribs.Length > 0)
                {
                    strTypeDes = ((ValueTypeDescriptionAttribute)attribs[0]).Description;
                }
            }
            //! 申明类型
            builder.Append("数据类型: ").AppendLine(strTypeDes);
            //! 是否一定要填写
            builder.Append("必须填写: ").AppendLine(colTag.NotNull ? "是" : "否");
            //! 同时显示额外的信息 
            builder.Append("描述信息: ").Append(colTag.Description);
            return builder.ToString();
        }
        /// <summary>
        /// 检查当前某对象的全部属性，是否全部都符合要求
        /// </summary>
        protected bool IsRowValid(DataGridViewRow row)
        {
            // Stops at the first invalid cell, and the error text is dropped.
            // UpdateRowStatusDefault later shows the per-cell messages.
            string strErrorText = null;
            foreach (DataGridViewCell obj in row.Cells)
            {
                if (!this.IsCellValid(obj, out strErrorText))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查当前某对象的某个属性，是否符合要求
        /// </summary>
        protected virtual bool IsCellValid(DataGridViewCell cell, out string strErrorText)
        {
            // The only rule checked is the required-value rule from TagOfColumn.NotNull. Null and
            // DBNull fail, while an empty string passes. Cells in columns without a TagOfColumn
            // are always valid, and read-only columns are checked here too.
            strErrorText = string.Empty;
            if (cell.OwningColumn.Tag is TagOfColumn)
            {
                TagOfColumn colTag = (TagOfColumn)cell.OwningColumn.Tag;
                //! 是否为空数据 检查
                if (colTag.NotNull)
                {
                    if (null == cell.Value || cell.Value is DBNull)
                    {
                        strErrorText = "该项不能为空！";
                        return false;
                    }
                }
            }
            return true;
        }
               
        //! 比较某行的数据是否发生了变化
        /// <summary>
        /// 比较某行的数据是否发生了变化
        /// </summary>
        static public bool IsRowContentChanged(DataGridViewRow row)
        {
            // Null rows and the placeholder row never count as changed. A row marked for deletion
            // always counts as changed, whatever its cells hold.
            if (null == row || row.IsNewRow)
            {
                return false;
            }
            TagOfRow tag;
            if (row.Tag is TagOfRow)
            {
                tag = (TagOfRow)row.Tag;
                if (tag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                {
                    //! 删除
                    return true;
                }
            }
            foreach (DataGridViewCell cell in row.Cells)
            {
                // Cells without a TagOfCell, such as pasted cells, are never counted here. Pasted
                // rows have a null Node, so ApplyModify treats them as creations anyway.
                if (cell.Tag is TagOfCell && ((TagOfCell)cell.Tag).IsCellValueChanged())
                {
                    //! 只要有一个格子的值改变，那么就认为该行被修改
                    return true;
                }
            }
            return false;
        }

        //! 根据属性，生成列
        /// <summary>
        /// 根据属性，生成列
        /// </summary>
        static public DataGridViewColumn CreateColumnFromProperty(EditServiceBase service, Type dimType, Type valueType, string strPropertyName, bool bNotNull, int nWidth)
        {
            // strPropertyName must name a public property of dimType. Otherwise GetProperty yields
            // null and the overload it calls fails when it reads the property's name.
            PropertyInfo propertyInfo = dimType.GetProperty(strPropertyName);
            return EditServiceBase.CreateColumnFromProperty(service, propertyInfo, valueType, bNotNull, nWidth);
        }
        //! 根据属性，生成列
        /// <summary>
        /// 根据属性，生成列
        /// </summary>
        static public DataGridViewColumn CreateColumnFromProperty(EditServiceBase service, Type dimType, string strPropertyName, bool bNotNull, int nWidth)
        {
            PropertyInfo propertyInfo = dimType.GetProperty(strPropertyName);
            // An ObjectId property is given a ReferrenceType column; any other property type is
            // used as the column type unchanged.
            Type type = propertyInfo.PropertyType == TYPE_OBJECTID ? TYPE_REFERRENCE : propertyInfo.PropertyType;
            return EditServiceBase.CreateColumnFromProperty(service, propertyInfo, type, bNotNull, nWidth);
        }
        /// <summary>
        /// 根据属性，生成本服务的列 (the form the services call)
        /// </summary>
        protected DataGridViewColumn CreateColumnFromProperty(Type dimType, string strPropertyName, bool bNotNull, int nWidth)
        {
            // Shorthand for derived services: it passes this service so its Config colours and tag
            // and tooltip overrides are used.
            return EditServiceBase.CreateColumnFromProperty(this, dimType, strPropertyName, bNotNull, nWidth);
        }
        static public DataGridViewColumn CreateColumnFromProperty(EditServiceBase service, PropertyInfo property, bool bNotNull, int nWidth)
        {
            Type type = property.PropertyType == TYPE_OBJECTID ? TYPE_REFERRENCE : property.PropertyType;
            return EditServiceBase.CreateColumnFromProperty(service, property, type, bNotNull, nWidth);
        }
        /// <summary>
        /// Reads ReadOnlyAttribute, DisplayNameAttribute and DescriptionAttribute, including
        /// inherited ones. If an attribute appears more than once, the last one read wins.
        /// </summary>
        static public DataGridViewColumn CreateColumnFromProperty(EditServiceBase service, PropertyInfo property, Type valueType, bool bNotNull, int nWidth)
        {
            bool bReadOnly = false;
            //! 显示名 如果没有设置DisplayNameAttribute，那么默认为属性名
            string strHeaderText = property.Name;
            string strDescription = string.Empty;
            object[] attribs = property.GetCustomAttributes(true);
            foreach (object t in attribs)
            {
                if (t is ReadOnlyAttribute)
                {
                    bReadOnly = ((ReadOnlyAttribute)t).IsReadOnly;
                }
                else if (t is DisplayNameAttribute)
                {
                    strHeaderText = ((DisplayNameAttribute)t).DisplayName;
                    //! 保证字符串中不出现回车
                    if (null != strHeaderText)
                    {
                        // Cuts the header at the first newline. Example: "Rated\nVoltage" becomes
                        // "Rated". A newline at index 0 is not cut, because only a positive index
                        // is handled.
                        int i = strHeaderText.IndexOf('\n');
                        if (i > 0)
                        {
                            strHeaderText = strHeaderText.Substring(0, i);
                        }
                    }
                }
                else if (t is DescriptionAttribute)
                {
                    strDescription = ((DescriptionAttribute)t).Description;
                }
            }
            DataGridViewColumn colum = new DataGridViewTextBoxColumn();
            colum.Width = nWidth;
            colum.ReadOnly = bReadOnly;
            colum.DataPropertyName = property.Name;
            colum.ValueType = valueType;
            colum.HeaderText = strHeaderText;
            // Programmatic sort mode means clicking the header does not sort the rows; only code
            // can sort them.
            colum.SortMode = DataGridViewColumnSortMode.Programmatic;

            if (null != service.Config)
            {
                // Required columns get the Config colour for required cells, others the default
                // colour. Without a Config the grid's default style stays.
                colum.DefaultCellStyle.BackColor = bNotNull ? service.Config.ColorCellNotNull : service.Config.ColorCellDefault;
            }
            // The tag must be set before CreateToolTip, which returns an empty string unless the
            // column's Tag is a TagOfColumn.
            colum.Tag = service.CreateColumnTag(strDescription, bNotNull);
            colum.ToolTipText = service.CreateToolTip(colum);
            return colum;
        }
        //! 设置编辑器的内容
        /// <summary>
        /// 设置编辑器的内容
        /// </summary>
        protected void SetContentDefault(NodeObject owner, string strSubNodeType, List<NodeObject> subNodes, bool bRefreshColumns)
        {
            // Without a grid nothing happens, not even storing the content. SetContent has already
            // recorded owner and type.
            if (null == this.DataGridView)
                return;
            //! 测试
            this.DataGridView.AllowUserToAddRows = this.AllowUserCreateItem;
            this.DataGridView.AllowUserToDeleteRows = this.AllowUserDeleteItem;
            //! 清除除去标头的所有行和列
            this.DataGridView.Rows.Clear();

            //! 保证该改动能够立即看到
            if (bRefreshColumns)
            {
                this.DataGridView.Columns.Clear();
            }
            // A null owner leaves the grid empty and, if columns were refreshed, without columns.
            if (null == owner)
            {
                return;
            }
            //! 如果没有动态指定对象，那么使用当前节点
            if (null == subNodes)
            {
                // With no explicit nodes, an empty or null sub-type leaves the grid with no rows.
                // Otherwise only direct children whose Type string equals strSubNodeType are
                // shown.
                if (null == strSubNodeType || string.Empty == strSubNodeType)
                {
                    return;
                }
                subNodes = new List<NodeObject>();
                //遍历owner的子节点，找到(节点类型相同的)subObj加入subNodes
                foreach (NodeObject subObj in owner.SubObjects)
                {
                    if (subObj.Type == strSubNodeType)
                    {
                        subNodes.Add(subObj);
                    }
                }
            }
            // Columns are generated only when none exist, from ObjType rather than from the type
            // of the listed nodes.
            if (this.DataGridView.Columns.Count == 0)
            {
                //! 装入列，一般情况下，编辑器使用的节点类型不会改变(CateTool是按变电站布连组织树的，不同的变电站设备树看起来会有偏差)，
                //! 这样列可以使用默认的。
                //! 一般会由模块类生成，因为在模块类的构造函数里面已经生成并加入
                this.InitializeDataGridViewColumns(owner, this.ObjType);
            }
            // Rows are loaded only if column generation produced at least one column.
            if (this.DataGridView.Columns.Count > 0)
            {
                this.SetContent(subNodes);
            }
        }
        /// <summary>
        /// 设置编辑器的内容
        /// </summary>
        protected void SetContent(List<NodeObject> subNodes)
        {
            // All rows are added in one call and then filled by index from 0. Rows were cleared
            // just before, so indices 0 to Count-1 are the new rows, ahead of any placeholder row.
            if (subNodes.Count > 0)
            {
                this.DataGridView.Rows.Add(subNodes.Count);
                int nRow = 0;
                foreach (NodeObject obj in subNodes)
                {
                    DataGridViewRow row = this.DataGridView.Rows[nRow++];
                    //! 生成行
                    this.UpdateRow(row, obj);
                    //! 生成格子Tag信息
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Each TagOfCell is created after UpdateRow has filled the cell, so it is
                        // built from the loaded value, which serves as the baseline for later
                        // change checks.
                        cell.Tag = new TagOfCell(cell);
                    }
                }
            }
        }
        /// <summary>
        /// Skips properties that cannot be written, any property named "Item", and any property
        /// carrying a ReadOnlyAttribute or BrowsableAttribute at all, whatever the attribute's
        /// value. Each remaining property becomes an optional column 120 pixels wide.
        /// </summary>
        protected void CreateDefaultColumns(Type dimType, List<DataGridViewColumn> columns)
        {
            columns.Clear();
            PropertyInfo[] arrInfos = dimType.GetProperties();
            foreach (PropertyInfo info in arrInfos)
            {
                //! 只读属性不显示
                if (!info.CanWrite)
                {
                    continue;
                }
                if (info.Name == "Item")
                {
                    continue;
                }
                //! 自定义属性为只读
                object[] attribs = info.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
                if (null != attribs && attribs.Length > 0)
                {
                    continue;
                }
                //! 自定义属性为隐藏
                attribs = info.GetCustomAttributes(typeof(BrowsableAttribute), true);
                if (null != attribs && attribs.Length > 0)
                {
                    continue;
                }
                columns.Add(EditServiceBase.CreateColumnFromProperty(this, info, false, 120));
            }
        }
        /// <summary>
        /// The UpdateCell hook is tried first for each cell. If it does not handle the cell, the
        /// public property named by the column's DataPropertyName is read from the node's runtime
        /// type.
        /// </summary>
        protected void UpdateRowDefault(DataGridViewRow row, NodeObject obj)
        {
            Type type = obj.GetType();
            bool bHandled;
            foreach (DataGridViewCell cell in row.Cells)
            {
                bHandled = false;
                this.UpdateCell(cell, obj, true, ref bHandled);
                if (!bHandled)
                {
                    string strPropertyName = cell.OwningColumn.DataPropertyName;
                    if (null == strPropertyName || string.Empty == strPropertyName)
                    {
                        ApplicationService.WriteMessage(
                            WriteType.eOutputForm,
                            InfoType.eException,
                            string.Format("类型{0}，列{1}，无法处理数据显示！",
                            type.FullName,
                            cell.OwningColumn.HeaderText));
                    }
                    //! 通常是通过属性名关联设备对象的属性
                    try
                    {
                        PropertyInfo propertyInfo = type.GetProperty(strPropertyName);
                        if (null != propertyInfo)
                        {
                            cell.Value = propertyInfo.GetValue(obj, null);
                            bHandled = true;
                        }
                    }
                    catch (AmbiguousMatchException e)
                    {
                        ApplicationService.WriteMessageOfException(e);
                    }
                }
                // A cell neither path could fill is left empty and reported to the output form;
                // loading goes on with the next cell.
                if (!bHandled)
                {
                    ApplicationService.WriteMessage(
                            WriteType.eOutputForm,
                            InfoType.eException,
                            string.Format("类型{0}，列{1}，无法处理数据显示！",
                            type.FullName,
                            cell.OwningColumn.HeaderText));
                }
            }
            // The row tag is replaced with a fresh one for this node, which drops any earlier save
            // status of the row.
            row.Tag = this.CreateRowTag(obj);
        }
        //! 更新行的状态
        /// <summary>
        /// 更新行的状态
        /// </summary>
        protected void UpdateRowStatusDefault(ComboMultiTransaction.ExecuteResulte ret)
        {
            // Index loop because rows are removed while iterating: after RemoveAt, i is
            // decremented so the next row, now at the same index, is not skipped.
            for (int i = 0; i < this.DataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = this.DataGridView.Rows[i];
                if (row.IsNewRow)
                {
                    continue;
                }
                // The hard cast requires every non-placeholder row to have a TagOfRow, which
                // ApplyModify guarantees; run this only after ApplyModify.
                TagOfRow rowTag = (TagOfRow)row.Tag;

                // Rows marked for deletion are dropped from the grid only when the result is
                // eSeccessful. For any other result they stay, still marked.
                if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                {
                    //! 移除被标记为删除的数据行
                    if (rowTag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                    {
                        this.DataGridView.Rows.RemoveAt(i--);
                        continue;
                    }
                }

                //! 更改行对应的对象(如果有修改)
                if (null != rowTag.NodeTemp)
                {
                    if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                    {
                        //! 保存状态
                        if (rowTag.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                        {
                            rowTag.Node = rowTag.NodeTemp;
                        }
                    }
                    rowTag.NodeTemp = null;
                }
                // Ignored rows show a row-level error; any other status clears it.
                row.ErrorText = (
                    rowTag.eSaveStatus == TagOfRow.SaveStatus.eIgnore ?
                    "该行数据因填写不合法，保存修改时已被忽略。" :
                    string.Empty);

                //! 修改或添加的单元格用原来的颜色显示
                foreach (DataGridViewCell cell in row.Cells)
                {
                    string strErrorText = null;
                    // Read-only columns keep their style and error text untouched.
                    if (cell.OwningColumn.ReadOnly)
                    {
                        continue;
                    }
                    if (!this.IsCellValid(cell, out strErrorText))
                    {
                        cell.ErrorText = strErrorText;
                        continue;
                    }
                    cell.ErrorText = string.Empty;
                    TagOfCell cellTag = cell.Tag as TagOfCell;
                    if (null == cellTag)
                    {
                        cell.Tag = cellTag = new TagOfCell(cell);
                    }
                    // A changed cell keeps its highlight and old baseline unless the save
                    // succeeded and the row was not ignored. Example: if the transaction fails,
                    // the cell still reports a change and is saved again next time.
                    bool bChanged = cellTag.IsCellValueChanged();
                    if (bChanged)
                    {
                        if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                        {
                            if (rowTag.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                            {
                                //! 保存状态
                                cellTag.Value = cell.Value;

                                cell.Style.BackColor = cellTag.ColorBeforModified;
                                cell.ToolTipText = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        DataGridViewColumn column = cell.OwningColumn;
                        TagOfColumn colTag = column.Tag as TagOfColumn;
                        if (null != colTag)
                        {
                            // Unchanged cells are reset to the column's colour, and that colour is
                            // also stored as the restore colour. This requires Config to be
                            // non-null for columns that have a TagOfColumn.
                            cell.Style.BackColor = cellTag.ColorBeforModified = (colTag.NotNull ? this.Config.ColorCellNotNull : this.Config.ColorCellDefault);
                        }
                    }
                }
            }
        }
        //! 新建或者修改行
        /// <summary>
        /// 新建或者修改行
        /// </summary>
        protected ComboMultiTransaction ApplyRowNewDefault(string strNodeType, DataGridViewRow row, NodeObject owner)
        {
            // The node is created from the type string given to SetContent. If creation yields
            // null, the whole row produces no transaction and ApplyModify counts it as ignored.
            NodeObject obj = NodeObject.CreateInstance(strNodeType);
            if (null == obj)
            {
                return null;
            }
            Type type = obj.GetType();
            ComboMultiTransaction dims = new ComboMultiTransaction();
            foreach (DataGridViewCell cell in row.Cells)
            {
                bool bHandled = false;
                ComboMultiTransaction newDims = this.UpdateCell(cell, obj, false, ref bHandled);
                if (bHandled)
                {
                    dims.Add(newDims);
                }
                else
                {
                    string strPropertyName = cell.OwningColumn.DataPropertyName;
                    if (null == strPropertyName || string.Empty == strPropertyName)
                    {
                        ApplicationService.WriteMessage(
                            WriteType.eOutputForm,
                            InfoType.eException,
                            string.Format("类型{0}，列{1}，无法处理数据更新！",
                            type.FullName,
                            cell.OwningColumn.HeaderText));
                    }
                    //! 通常是通过属性名关联设备对象的属性
                    try
                    {
                        PropertyInfo propertyInfo = type.GetProperty(strPropertyName);
                        if (null != propertyInfo)
                        {
                            // A failing SetValue, such as a value of the wrong type, is logged and
                            // the cell is skipped, but the node is still created with the
                            // remaining values.
                            propertyInfo.SetValue(obj, cell.Value, null);
                            bHandled = true;
                        }
                    }
                    catch (Exception e)
                    {
                        ApplicationService.WriteMessageOfException(e);
                    }
                }
                if (!bHandled)
                {
                    ApplicationService.WriteMessage(
                            WriteType.eOutputForm,
                            InfoType.eException,
                            string.Format("类型{0}，列{1}，无法处理数据更新！",
                            type.FullName,
                            cell.OwningColumn.HeaderText));
                }
            }
            // The new node is stored as NodeTemp, not as Node, so the row becomes bound to it only
            // after UpdateRowStatusDefault sees a successful result.
            TagOfRow rowTag = (TagOfRow)row.Tag;
            rowTag.NodeTemp = obj;
            dims.AddCreated(obj, owner);
            return dims;
        }
        //! 修改行
        /// <summary>
        /// 修改行
        /// </summary>
        protected ComboMultiTransaction ApplyRowModifyDefault(DataGridViewRow row, NodeObject owner)
        {
            TagOfRow rowTag = (TagOfRow)row.Tag;
            NodeObject oldObj = rowTag.Node;
            ComboMultiTransaction dims = new ComboMultiTransaction();
            Type type = oldObj.GetType();

            // Every cell, changed or not, is written into a clone, and the original is paired with
            // the clone. This method never returns null or the Empty instance, so a valid edited
            // row always counts as modified in ApplyModify.
            NodeObject newObj = (NodeObject)oldObj.Clone();
            foreach (DataGridViewCell cell in row.Cells)
            {
                bool bHandled = false;
                ComboMultiTransaction newDims = this.UpdateCell(cell, newObj, false, ref bHandled);
                if (bHandled)
                {
                    dims.Add(newDims);
                }
                else
                {
                    string strPropertyName = cell.OwningColumn.DataPropertyName;
                    if (null == strPropertyName || string.Empty == strPropertyName)
                    {
                        ApplicationService.WriteMessage(
                            WriteType.eOutputForm,
                            InfoType.eException,
                            string.Format("类型{0}，列{1}，无法处理数据更新！",
                            type.FullName,
                            cell.OwningColumn.HeaderText));
                    }
                    //! 通常是通过属性名关联设备对象的属性
                    try
                    {
                        // Properties are looked up on the original's runtime type and set on the
                        // clone. This assumes Clone returns an object of that same type.
                        PropertyInfo propertyInfo = type.GetProperty(strPropertyName);
                        if (null != propertyInfo)
                        {
                            propertyInfo.SetValue(newObj, cell.Value, null);
                            bHandled = true;
                        }
                    }
                    catch (Exception e)
                    {
                        ApplicationService.WriteMessageOfException(e);
                    }
                }
                if (!bHandled)
                {
                    ApplicationService.WriteMessage(
                            WriteType.eOutputForm,
                            InfoType.eException,
                            string.Format("类型{0}，列{1}，无法处理数据更新！",
                            type.FullName,
                            cell.OwningColumn.HeaderText));
                }
            }
            dims.AddModify(oldObj, newObj);
            return dims;
        }

        //! 初始化DataGridView的列
        /// <summary>
        /// 初始化DataGridView的列
        /// </summary>
        protected void InitializeDataGridViewColumns(NodeObject owner, Type subType)
        {
            List<DataGridViewColumn> columnList = null;

            EditServiceManager.EditServiceInfo info = null;
            // Custom columns come from editor info registered for this service. Each one needs a
            // TagOfColumn when a Config is set, because the colour loop reads NotNull without a
            // null check.
            EditServiceManager.Instance.TryGetEditServiceInfo(this, out info);
            if (null != info)
            {
                //! 查找自己设定的column信息，用于生成列
                columnList = info.ToColumnList(this);
                if (null != columnList && null != this.Config)
                {
                    //! !? 和ToColumnList冲突
                    foreach (DataGridViewColumn vColumn in columnList)
                    {
                        TagOfColumn vTagOfColumn = vColumn.Tag as TagOfColumn;
                        vColumn.DefaultCellStyle.BackColor = vTagOfColumn.NotNull ? this.Config.ColorCellNotNull : this.Config.ColorCellDefault;
                    }
                }
            }

            bool bHasCustomColumn = null != columnList && columnList.Count > 0;

            //! 没有设定节点编辑器信息，生成自动信息
            List<DataGridViewColumn> defaultColumnList = this.CreateColumns(owner, subType);
            // 初始化列
            if (!bHasCustomColumn)
            {
                columnList = defaultColumnList;
            }
            else
            {
                if (null != defaultColumnList && defaultColumnList.Count > 0)
                {
                    //! 把默认生成的列填入定制的列中, 但不包括定制中已经有的列
                    foreach (DataGridViewColumn dstColum in defaultColumnList)
                    {
                        if ((null == dstColum.DataPropertyName || string.Empty == dstColum.DataPropertyName))
                        {
                            columnList.Add(dstColum);
                        }
                    }
                }
            }
            // Only null is a failure here. An empty list still clears the grid's columns and
            // leaves it with none.
            if (null == columnList)
            {
                ApplicationService.WriteMessage(
                    WriteType.eOutputForm,
                    InfoType.eCommon,
                    string.Format("生成类型'{0}'的列信息失败，很可能该类型的事物编辑器不正确！",
                    subType.FullName));
                return;
            }
            //! 清除原来的列信息
            this.DataGridView.Columns.Clear();
            //! 装入全部列信息
            this.DataGridView.Columns.AddRange(columnList.ToArray());
        }
        //! 初始化行的右键菜单
        protected virtual void InitializeRowContextMenu()
        {
            // Runs from the base constructor, so the menu items exist before any other member uses
            // them.
            this.InitializeRowContextMenuDefault();
        }
        //! 行菜单即将被弹出
        protected virtual void OnRowContextMenuOpening(CancelEventArgs e)
        {
            this.OnRowContextMenuOpeningDefault(e);
        }
        //! 处理右键菜单功能
        private void InitializeRowContextMenuDefault()
        {
            m_contextMenuOfRow = new ContextMenuStrip();
            m_contextMenuOfRow.Items.Add(this.m_menuItemBrowse = new ToolStripMenuItem("定位到导航栏(&B)"));
            m_contextMenuOfRow.Items.Add(new ToolStripSeparator());
            m_contextMenuOfRow.Items.Add(this.m_menuItemCopy = new ToolStripMenuItem("复制(&C)"));
            this.m_menuItemCopy.ToolTipText = "复制界面上的数据信息(不是复制节点)";
            m_contextMenuOfRow.Items.Add(this.m_menuItemPaste = new ToolStripMenuItem("粘贴(&P)"));
            this.m_menuItemPaste.ToolTipText = "在选定行下一行粘贴复制的数据(不是粘贴复制的节点)";
            m_contextMenuOfRow.Items.Add(new ToolStripSeparator());
            m_contextMenuOfRow.Items.Add(this.m_menuItemDelete = new ToolStripMenuItem("置为删除(&D)"));
            // Handlers are wired to this instance's grid through the DataGridView property, read
            // when they fire, so the menu works once a grid is attached.
            m_contextMenuOfRow.Opening += new CancelEventHandler(this.ContextMenuOfRow_Opening);
            this.m_menuItemBrowse.Click += new EventHandler(this.contextMenuItemBrowseTo_Click);
            this.m_menuItemCopy.Click += new EventHandler(this.contextMenuItemCopy_Click);
            this.m_menuItemPaste.Click += new EventHandler(this.contextMenuItemPaste_Click);
            this.m_menuItemDelete.Click += new EventHandler(this.contextMenuItemAboutDelete_Click);
        }
        //! 行菜单即将被弹出
        private void OnRowContextMenuOpeningDefault(CancelEventArgs e)
        {
            ToolStripMenuItem menuItemBrowse = m_menuItemBrowse;
            ToolStripMenuItem menuItemCopy = m_menuItemCopy;
            ToolStripMenuItem menuItemPaste = m_menuItemPaste;
            ToolStripMenuItem menuItemDelete = m_menuItemDelete;

            int selectedRowCount = DataGridView.SelectedRows.Count;
            //! 弹出条件相关
            if (selectedRowCount == 0 || (selectedRowCount == 1 && DataGridView.SelectedRows[0].IsNewRow))
            {
                // No menu is shown when nothing is selected or only the new-item placeholder row
                // is selected.
                e.Cancel = true;
                return;
            }

            DataGridViewRow row = DataGridView.SelectedRows[0];
            //! 事件
            menuItemBrowse.Enabled = (selectedRowCount == 1 && row.Tag is TagOfRow && null != ((TagOfRow)row.Tag).Node);
            //! 拷贝
            menuItemCopy.Enabled = true;
            // Paste needs create permission, exactly one selected row as the insert point, and a
            // non-empty clipboard shared across editors.
            menuItemPaste.Enabled = this.AllowUserCreateItem && (selectedRowCount == 1 && ClipBoard.Count > 0);

            if (!this.AllowUserDeleteItem)
            {
                menuItemDelete.Enabled = false;
                return;
            }
            //! 以下为选择了至少一条数据行
            //! 删除是相关的菜单项
            int nRows = 0;
            // Counts selected rows already marked for deletion, to decide whether the item marks,
            // unmarks or is disabled. Example: three rows selected, all marked, gives the unmark
            // text; one of three marked disables it.
            foreach (DataGridViewRow selRow in DataGridView.SelectedRows)
            {
                if (selRow.Tag is TagOfRow && ((TagOfRow)selRow.Tag).eSaveStatus == TagOfRow.SaveStatus.eDelete)
                {
                    nRows++;
                }
            }

            //! 删除菜单
            if (nRows == 0)
            {
                //! 没有一个行是被标记为删除的，菜单的动作应该是全部置为删除
                menuItemDelete.Enabled = true;
                menuItemDelete.Text = "置为删除(&D)";
            }
            else if (nRows == DataGridView.SelectedRows.Count)
            {
                //! 全是被标记为删除的，菜单的动作应该是全部取消删除
                menuItemDelete.Enabled = true;
                menuItemDelete.Text = "取消删除(&D)";
            }
            else
            {
                //! 一部分被标记为删除，一部分没有被标记为删除，菜单应该如何显示(一般操作这种情况不好判断， 所以就禁用了)
                menuItemDelete.Enabled = false;
            }
        }
        //! 右键菜单准备弹出
        private void ContextMenuOfRow_Opening(object sender, CancelEventArgs e)
        {
            // Exceptions are logged rather than thrown, so a fault while preparing the menu does
            // not escape the UI event.
            try
            {
                OnRowContextMenuOpening(e);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //! 复制某行
        private void CopyRow(DataGridViewRow dim, DataGridViewRow src)
        {
            // Cells are matched by position up to the shorter row. Example: a 5-cell clipboard row
            // pasted into a 3-cell grid fills only the first 3 cells.
            int nCount = dim.Cells.Count < src.Cells.Count ? dim.Cells.Count : src.Cells.Count;
            for (int i = 0; i < nCount; i++)
            {
                //! !? 基础类表格，可能只有一列，之后再增加列?
                //! 长度是按照复制源为准，列也要按照复制源为准
                DataGridViewCell srcCell = src.Cells[i];
                DataGridViewCell dimCell = dim.Cells[i];
                // A value is copied only when the source cell and the target column declare the
                // same ValueType. Cells of differing type stay empty.
                if (srcCell.ValueType == dimCell.OwningColumn.ValueType)
                {
                    dimCell.Value = srcCell.Value;
                }
            }
            // The pasted row gets a tag with no node, so saving creates a new node from it. The
            // source node is never linked.
            dim.Tag = this.CreateRowTag(null);
        }
        //! 设置为删除
        private void contextMenuItemAboutDelete_Click(object sender, EventArgs e)
        {
            try
            {
                bool bFound = false;

                // Each selected row's mark is toggled on its own, so a selection with mixed marks
                // would be flipped both ways. The opening handler disables the item in that case.
                foreach (DataGridViewRow selRow in DataGridView.SelectedRows)
                {
                    if (selRow.IsNewRow)
                    {
                        continue;
                    }

                    TagOfRow rowTag = selRow.Tag as TagOfRow;
                    if (null == rowTag)
                    {
                        selRow.Tag = rowTag = new TagOfRow();
                    }

                    // Toggle between eDelete and eNone. Unmarking drops any previous status such
                    // as eIgnore.
                    rowTag.eSaveStatus = (rowTag.eSaveStatus == TagOfRow.SaveStatus.eDelete ?
                        TagOfRow.SaveStatus.eNone : TagOfRow.SaveStatus.eDelete);

                    bFound = rowTag.eSaveStatus == TagOfRow.SaveStatus.eDelete ? true : bFound;

                    foreach (DataGridViewCell cell in selRow.Cells)
                    {
                        //! 改表格线显示
                        cell.Style.ForeColor = rowTag.eSaveStatus == TagOfRow.SaveStatus.eDelete ? this.Config.ColorScomToDelete : DataGridView.ForeColor;
                        //! 检查该行是否修改过，很可能删除的这一行正好修改过
                        if (!bFound)
                        {
                            // For rows left unmarked, a cell without a TagOfCell, as in pasted
                            // rows, or with a changed value still counts as a pending change, so
                            // the event reports true.
                            if (!(cell.Tag is TagOfCell) || ((TagOfCell)cell.Tag).IsCellValueChanged())
                            {
                                bFound = true;
                            }
                        }
                    }
                }
                this.InvokeContentModified(bFound);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //! 定位到导航栏
        private void contextMenuItemBrowseTo_Click(object sender, EventArgs e)
        {
            try
            {
                TagOfRow tag = DataGridView.SelectedRows[0].Tag as TagOfRow;
                if (null != tag && null != tag.Node && null != tag.Node.Accessor)
                {
                    // Browsing goes through the node's Accessor chain to the main form. Any
                    // failure along it, including an empty selection, is logged by the catch.
                    tag.Node.Accessor.Owner.Owner.MainForm.Browse(tag.Node);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //! 复制
        private void contextMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // The clipboard holds detached copies of the rows with their cell values and types,
                // and is shared by every editor through the static field.
                ClipBoard.Clear();
                foreach (DataGridViewRow row in DataGridView.SelectedRows)
                {
                    DataGridViewRow copy = (DataGridViewRow)row.Clone();
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        // The type is copied before the value so that each copied cell's ValueType
                        // matches its source.
                        copy.Cells[i].ValueType = row.Cells[i].ValueType;
                        copy.Cells[i].Value = row.Cells[i].Value;
                    }
                    ClipBoard.Add(copy);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //! 粘贴
        private void contextMenuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClipBoard.Count == 0 || DataGridView.SelectedRows.Count == 0)
                {
                    return;
                }
                int nCount = ClipBoard.Count;
                // Blank rows are inserted right below the first selected row, then filled in
                // reverse clipboard order. Example: with clipboard [A, B, C], row nPos gets C,
                // nPos+1 gets B and nPos+2 gets A.
                int nPos = DataGridView.SelectedRows[0].Index + 1;
                DataGridView.Rows.Insert(nPos, nCount);
                for (int i = 0; i < nCount; i++)
                {
                    this.CopyRow(DataGridView.Rows[nPos + i], ClipBoard[nCount - 1 - i]);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        //! 右键格子菜单
        private void InitializeCellContextMenu()
        {
            //! 关于单元格的右键菜单
            this.m_menuOfCell = new ContextMenuStrip();
            // The cell menu is never attached to the grid as a whole; OnCellSelectionStateChanged
            // hands it to selected reference cells.
            this.m_menuOfCell.Opening += new System.ComponentModel.CancelEventHandler(this.m_menuOfCell_Opening);
            this.m_menuItemBrowseRef = new ToolStripMenuItem("定位到导航栏(&B)");
            this.m_menuItemBrowseRef.ToolTipText = "定位引用节点到导航栏";
            this.m_menuItemBrowseRef.Click += new EventHandler(this.m_menuItemBrowseRef_Click);
            this.m_menuItemSetRef = new ToolStripMenuItem("设置引用");
            this.m_menuItemSetRefToActiveObject = new ToolStripMenuItem("导航栏活动节点(&A)");
            this.m_menuItemSetRefToActiveObject.ToolTipText = "设置引用节点为 将导航栏当前选中的节点为";
            this.m_menuItemSetRefToActiveObject.Click += new EventHandler(this.m_menuItemSetRefToActiveObject_Click);
            this.m_menuItemSetRefByInputTBox = new ToolStripTextBox();
            this.m_menuItemSetRefByInputTBox.ToolTipText = "设置引用节点为输入的名称或节点ID，按回车键确认";
            // The text box applies its text only when Enter is pressed; see the KeyPress handler.
            this.m_menuItemSetRefByInputTBox.KeyPress += new KeyPressEventHandler(this.m_menuItemSetRefByInputTBox_KeyPress);

            this.m_menuItemSetRef.DropDownItems.Add(this.m_menuItemSetRefToActiveObject);
            this.m_menuItemSetRef.DropDownItems.Add(new ToolStripSeparator());
            this.m_menuItemSetRef.DropDownItems.Add(this.m_menuItemSetRefByInputTBox);
            this.m_menuOfCell.Items.Add(this.m_menuItemSetRef);
            this.m_menuOfCell.Items.Add(new ToolStripSeparator());
            this.m_menuOfCell.Items.Add(this.m_menuItemBrowseRef);

        }
        //! 单元格菜单即将被弹出
        protected virtual void OnMenuOfCellOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // For one selected cell, browsing is enabled only for a reference that points to a
            // node with an Accessor, and setting is always enabled. For several cells, browsing is
            // disabled and setting is enabled only when all cells are in the same column.
            DataGridViewSelectedCellCollection cells = DataGridView.SelectedCells;
            if (cells.Count == 1)
            {
                ReferrenceType value = cells[0].Value as ReferrenceType;
                this.m_menuItemBrowseRef.Enabled = null != value && null != value.Value && null != value.Value.Accessor;
                m_menuItemSetRef.Enabled = true;
                return;
            }
            this.m_menuItemBrowseRef.Enabled = false;
            //! 检查所有被选择的格子是否来自于同一列
            DataGridViewColumn column = cells[0].OwningColumn;
            for (int i = 1; i < cells.Count; i++)
            {
                if (cells[i].OwningColumn != column)
                {
                    column = null;
                    break;
                }
            }
            m_menuItemSetRef.Enabled = column != null;
        }
        /// <summary>
        /// 创建该属性引用类型的值
        /// </summary>
        public virtual ReferrenceType CreateRefValueForCell(string strPropertyName, NodeObject refObj)
        {
            // Hook for building a reference value per property name. The default ignores the name
            // and wraps the node directly.
            Debug.Assert(refObj != null);
            return new ReferrenceType(refObj);
        }

        protected virtual void SetRefByText(string strText)
        {
            DataGridViewCell outputCell = DataGridView.SelectedCells[0];
            Type columnType = outputCell.OwningColumn.ValueType;
            // Parsing always uses the parser registered for ReferrenceType, and the first selected
            // cell is the validation context.
            ITypePraser praser = ITypePraserManager.Instance.GetPraser(TYPE_REFERRENCE);
            string strError = null;
            bool bValid = praser.IsInputValid(strText, outputCell, out strError);
            if (!bValid)
            {
                // When the input is invalid, a message box is shown and no cell changes.
                MessageBox.Show(DataGridView,string.Format("未能设置'{0}'为引用节点，信息：\n\n{1}",strText,strError),
                            "设置引用失败",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                return;
            }
            // The one parsed object is assigned to every selected cell, so all those cells hold
            // the same instance.
            ReferrenceType value = praser.ParsingFrom(strText, outputCell) as ReferrenceType;
            foreach (DataGridViewCell cell in DataGridView.SelectedCells)
            {
                cell.Value = value;
            }
        }

        //! 菜单事件
        private void m_menuOfCell_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                OnMenuOfCellOpening(sender, e);
            }
            catch(Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        private void m_menuItemBrowseRef_Click(object sender, EventArgs e)
        {
            try
            {
                // Assumes the opening handler enabled this item only for a reference with a node
                // and Accessor. Any other case throws and is logged by the catch.
                ReferrenceType value = DataGridView.SelectedCells[0].Value as ReferrenceType;
                value.Value.Accessor.Owner.Owner.MainForm.Browse(value.Value);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        private void m_menuItemSetRefToActiveObject_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewSelectedCellCollection cells = DataGridView.SelectedCells;
                Pelretec.FrameWork.Project project = ApplicationService.ConfigService.CurrentProject;
                // The reference target is the node currently selected in the navigation tree of
                // the current project's active module.
                NodeObject refObj = project.ActiveModule.ActiveObject;
                if (null == refObj)
                {
                    MessageBox.Show(DataGridView,
                        string.Format("CataTool的当前工作工程'{0}'的导航栏，没有选择节点，无法设置引用！", project.Name),
                        "设置引用",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                //! 获取该属性的名称
                string strPropertyName = cells[0].OwningColumn.DataPropertyName;
                // A column without a DataPropertyName names its property through the string stored
                // in its TagOfColumn's Tag. The property is then looked up on ObjType, not on a
                // node's runtime type.
                if (null == strPropertyName || string.Empty.Equals(strPropertyName.Trim()))
                {
                    TagOfColumn ctagOfColumn = cells[0].OwningColumn.Tag as TagOfColumn;
                    strPropertyName = ctagOfColumn.Tag as string;
                }
                Type objType = this.ObjType;
                PropertyInfo propertyInfo = objType.GetProperty(strPropertyName);

                // If the property carries ReferenceType attributes, the node's Type must equal one
                // of their NodeType values. Without such attributes, any node is accepted.
                object[] attrs = propertyInfo.GetCustomAttributes(typeof(Pelretec.PropertyEditor.Attributes.ReferenceType), false);
                if (null != attrs && attrs.Length > 0)
                {
                    string strNodeTypes = null;
                    foreach (object obj in attrs)
                    {
                        Pelretec.PropertyEditor.Attributes.ReferenceType curNode = obj as Pelretec.PropertyEditor.Attributes.ReferenceType;
                        // Allowed type names are joined with a separator for the error text. A
                        // match returns at once, so the full list is shown only when nothing
                        // matched.
                        strNodeTypes = strNodeTypes != null ? strNodeTypes + "、" + curNode.NodeType : curNode.NodeType;

                        if (null != curNode && refObj.Type == curNode.NodeType)
                        {
                            foreach (DataGridViewCell cell in cells)
                            {
                                // A new value is created per cell, unlike SetRefByText, which
                                // shares one parsed object.
                                cell.Value = this.CreateRefValueForCell(strPropertyName, refObj);
                            }
                            return;
                        }
                    }
                    MessageBox.Show(DataGridView,string.Format("设置引用失败，节点类型不匹配！\n\n该属性需要'{0}'类型的节点，\n" +
                                                        "工程 '{1}' 的导航栏当前选中节点'{2}'为'{3}'类型，不是相匹配的节点类型！",
                                                        strNodeTypes, project.Name, refObj.GetNavigationName(), refObj.Type),
                                                        "设置引用失败",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Information);
                    return;
                }
                foreach (DataGridViewCell cell in cells)
                {
                    cell.Value = this.CreateRefValueForCell(strPropertyName, refObj);
                }

            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        private void m_menuItemSetRefByInputTBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter applies the text. The menu is closed first so that any message box from
            // SetRefByText is not hidden behind it.
            if (e.KeyChar == '\r')
            {
                try
                {
                    this.m_menuOfCell.Close(ToolStripDropDownCloseReason.ItemClicked);
                    this.SetRefByText(this.m_menuItemSetRefByInputTBox.Text);
                }
                catch (Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                }
            }
        }

        [Conditional("DEBUG")]
        private void AssertSetRefCondition()
        {
            if (null == DataGridView)
            {
                return;
            }
            DataGridViewSelectedCellCollection cells = DataGridView.SelectedCells;
            if (cells.Count == 0)
            {
                return;
            }
            DataGridViewColumn column = cells[0].OwningColumn;
            for (int i = 1; i < cells.Count; i++)
            {
                if (cells[i].OwningColumn != column)
                {
                    column = null;
                    return;
                }
            }
        }

        /// <summary>
        /// Row menu items, created in InitializeRowContextMenuDefault; the opening handler updates
        /// their enabled state and text.
        /// </summary>
        private ToolStripMenuItem m_menuItemBrowse;
        private ToolStripMenuItem m_menuItemCopy;
        private ToolStripMenuItem m_menuItemPaste;
        private ToolStripMenuItem m_menuItemDelete;


        private ContextMenuStrip m_menuOfCell = null;
        /// <summary>
        /// Protected so derived services can adjust the reference menu items; the cell menu itself
        /// stays private.
        /// </summary>
        protected ToolStripMenuItem m_menuItemBrowseRef;
        protected ToolStripMenuItem m_menuItemSetRef;
        protected ToolStripMenuItem m_menuItemSetRefToActiveObject;
        protected ToolStripTextBox m_menuItemSetRefByInputTBox;
    }
}
