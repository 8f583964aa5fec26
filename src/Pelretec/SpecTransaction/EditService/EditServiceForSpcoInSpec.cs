/*
 * Edits the SPCO items under a SPEC as rows of a DataGridView, with one answer column per entry in
 * QuestionList followed by seven Spco property columns. QuestionList must be set before
 * CreateColumns runs. UpdateRow then fills each row by matching each column's question key against
 * the question and answer chains that GetQuestionList and GetAnswerList read from the Spco's
 * owners. ApplyModify sorts the rows into deleted, ignored, unchanged and changed, queues deletes
 * trimmed by PreDeleteTree, and then queues Spco modifies and Sele create or cut steps in a
 * MultiTransactionWithRelation. A changed answer on a Sele ancestor moves the Spco onto a matching
 * or newly created branch instead of editing the shared Sele, while CreateModify and its helpers
 * build a ComboMultiTransaction that can edit Seles in place where a path has no branches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Windows.Forms;
using Pelretec.SpecTransaction.ValueTypes;
using System.ComponentModel;
using System.Reflection;
using Pelretec.CommonTransaction;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// - EditServiceFor SPCOInSPEC 是为SPEC所设计的编辑服务。
    /// - 在确定编辑服务时，如果方法比较长，最好讲方法提取出来放到这里。
    /// </summary>
    [EditServiceAttribute("SPCO", "SPEC")]
    public class EditServiceForSpcoInSpec : EditServiceBase
    {
        /// <summary>
        /// Cells whose ValueType is this type are treated as question answers throughout
        /// ApplyModify; every other editable cell is written to a Spco property.
        /// </summary>
        private static readonly Type TYPE_SPECANSWER = typeof(SpecAnswer);
        /// <summary>
        /// Value type of the reference property columns, whose cells hold a ReferrenceType that is
        /// converted back to ObjectId when written.
        /// </summary>
        private static readonly Type TYPE_REFTYPE = typeof(ReferrenceType);

        /// <summary>
        /// Ordered question keys that define the answer columns; CreateColumns produces no columns
        /// while this is null.
        /// </summary>
        private List<string> m_questionList;
        public List<string> QuestionList
        {
            get { return m_questionList; }
            set { m_questionList = value; }
        }

        #region createColumns
        /// <summary>
        /// 创建一个新列。
        /// </summary>
        public override TagOfColumn CreateColumnTag(string strDes, bool bNotNull)
        {
            // Columns in this service carry TagOfColumnSpcoInSpec tags built in CreateColumns, so
            // the generic column-tag factory throws on any call.
            throw new Exception("__调用本函数为非法操作__");
        }

        /// <summary>
        /// 创建行。
        /// </summary>
        public override TagOfRow CreateRowTag(NodeObject obj)
        {
            return new TagOfRow(obj);
        }

        /// <summary>
        /// 创建所需的列。
        /// - 此处创建主要是对于规格和规格行下的列，对于SPCO属性的列需要先读取SPEC的Question列表，然后再根据Question列表创建SPCO对应的列。
        /// </summary>
        public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
        {
            // Without a question list no columns are returned at all, not even the property
            // columns.
            if (QuestionList == null)
            {
                return null;
            }

            List<DataGridViewColumn> listColumns = new List<DataGridViewColumn>();
            // The question index starts at -1 and is incremented before use, so the first question
            // column gets index 0.
            int nColumnIndex = -1;
            foreach (string strQ in QuestionList)
            {
                nColumnIndex++;
                // A null key becomes an empty string, the same substitution GetQuestionList makes,
                // so a null question still lines up with its column in UpdateRow.
                string questionKey = strQ;
                if (questionKey == null)
                {
                    questionKey = string.Empty;
                }
                // The display name and description shown for the column come from the hierarchy
                // manager's entry for the key, not from the key itself.
                SpecHiberarchyManager.HiberarchyInfo info = SpecHiberarchyManager.Instance.GetQuestionInfo(questionKey);

                DataGridViewColumn col;
                col = new DataGridViewTextBoxColumn();
                col.Width = 60;
                col.HeaderText = info.DisplayName;
                col.ValueType = typeof(SpecAnswer);
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                // The tag stores the key, its description and its position; GroupModifiedCell
                // later compares that position with the last index of a Spco's own question list.
                col.Tag = TagOfColumnSpcoInSpec.CreateSpecAnswerTag(questionKey, info.Description, nColumnIndex);
                col.ToolTipText = CreateToolTip(col);
                if (this.Config != null)
                {
                    // Answer columns use the not-null colour, while the property columns below use
                    // the default colour.
                    col.DefaultCellStyle.BackColor = this.Config.ColorCellNotNull;
                }
                listColumns.Add(col);
            }

            // Example: with QuestionList ["A","B"] the grid gets A (index 0), B (index 1), then
            // Name through Tmpref, nine columns in all. The private UpdateRow picks the cell value
            // by these same seven names, so a property added here needs a matching case there or
            // its cells show "-" and become read-only.
            listColumns.Add(CreateSpcoStandardPropertyColumn("Name", typeof(string)));
            listColumns.Add(CreateSpcoStandardPropertyColumn("Catref", TYPE_REFTYPE));
            listColumns.Add(CreateSpcoStandardPropertyColumn("Detref", TYPE_REFTYPE));
            listColumns.Add(CreateSpcoStandardPropertyColumn("Matxt", TYPE_REFTYPE));
            listColumns.Add(CreateSpcoStandardPropertyColumn("Cmpref", TYPE_REFTYPE));
            listColumns.Add(CreateSpcoStandardPropertyColumn("Bltref", TYPE_REFTYPE));
            listColumns.Add(CreateSpcoStandardPropertyColumn("Tmpref", TYPE_REFTYPE));

            return listColumns;
        }

        /// <summary>
        /// 创建SPCO的属性列。
        /// </summary>
        private DataGridViewColumn CreateSpcoStandardPropertyColumn(string strPropertyName, Type cellValueType)
        {
            Type type = typeof(Spco);
            // The name must be a public property of Spco; GetProperty returns null otherwise, and
            // the attribute lookup below would then throw.
            PropertyInfo attInfo = type.GetProperty(strPropertyName);

            string strDes = string.Empty;
            string strDisplayName = strPropertyName;

            // The header falls back to the raw property name when there is no DisplayName
            // attribute, and the tooltip description falls back to an empty string.
            object[] attributes = attInfo.GetCustomAttributes(typeof(DisplayNameAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                strDisplayName = (attributes[0] as DisplayNameAttribute).DisplayName;
            }

            attributes = attInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                strDes = (attributes[0] as DescriptionAttribute).Description;
            }

            DataGridViewColumn col;
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = strDisplayName;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.ValueType = cellValueType;
            col.Tag = TagOfColumnSpcoInSpec.CreateSpcoRefAttTag(strPropertyName, strDes);
            col.ToolTipText = CreateToolTip(col);
            if (this.Config != null)
            {
                col.DefaultCellStyle.BackColor = this.Config.ColorCellDefault;
            }
            return col;
        }

        #endregion createColumn

        #region SetContent

        public override void SetContent(NodeObject owner, string strSubNodeType, List<NodeObject> subNodes, bool bRefreshColumns)
        {
            // The owner is remembered for later use, and user row creation is switched off because
            // this service never creates Spco nodes from new rows.
            m_theEditionOwner = owner;
            AllowUserCreateItem = false;

            DataGridView.Rows.Clear();

            // Columns are rebuilt only when requested or when none exist yet, so a change to
            // QuestionList takes effect only after a refresh with bRefreshColumns set.
            if (bRefreshColumns || DataGridView.Columns.Count == 0)
            {
                InitializeDataGridViewColumns(owner, ObjType);
            }
            SetContent(subNodes);
        }

        /// <summary>
        /// 更新SPCO的行。
        /// </summary>
        protected override void UpdateRow(DataGridViewRow row, NodeObject obj)
        {
            // Both lists are built from the Spco's ancestors and reversed so that the top comes
            // first, which lets a question's position select its answer by the same index.
            Spco spco = obj as Spco;
            // 得到SPCO的问题列表
            List<string> qs = GetQuestionList(spco);
            // 得到SPCO的回答列表
            List<string> anses = GetAnswerList(spco);

            row.Tag = CreateRowTag(obj);

            foreach (DataGridViewCell cell in row.Cells)
            {
                TagOfColumnSpcoInSpec tag = cell.OwningColumn.Tag as TagOfColumnSpcoInSpec;
                string q = tag.Question;

                // A question column that is not on this Spco's own ancestor chain gets no index
                // and goes to the property handler, where it falls through to the read-only "-"
                // cell.
                int nAsIdx = qs.IndexOf(q);
                if (nAsIdx >= 0)
                {
                    cell.Value = new SpecAnswer(anses[nAsIdx]);
                }
                else
                {
                    UpdateRow(cell, q, spco);
                }
            }
        }

        private void UpdateRow(DataGridViewCell cell, string strQ, Spco spco)
        {
            // The column's question key doubles as the property name for the seven standard
            // columns.
            switch (strQ)
            {
                case "Name":
                    cell.Value = spco.Name;
                    break;
                case "Catref":
                    cell.Value = CreateRefCellValue(spco, spco.Catref);
                    break;
                case "Detref":
                    cell.Value = CreateRefCellValue(spco, spco.Detref);
                    break;
                case "Matxt":
                    cell.Value = CreateRefCellValue(spco, spco.Matxt);
                    break;
                case "Cmpref":
                    cell.Value = CreateRefCellValue(spco, spco.Cmpref);
                    break;
                case "Bltref":
                    cell.Value = CreateRefCellValue(spco, spco.Bltref);
                    break;
                case "Tmpref":
                    cell.Value = CreateRefCellValue(spco, spco.Tmpref);
                    break;
                default:
                    // Answer columns for questions this Spco's path does not ask are shown as "-"
                    // and locked, so ApplyModify skips them as read-only.
                    cell.Value = new SpecAnswer("-");
                    cell.ReadOnly = true;
                    break;
            }
        }

        private ReferrenceType CreateRefCellValue(Spco spco, ObjectId refId)
        {
            // The stored object id is resolved through the Spco's accessor and wrapped for
            // display; ModifySpco later casts the wrapper back to ObjectId.
            return new ReferrenceType(spco.Accessor.Get(refId));
        }

        #endregion SetContent

        #region ApplyModify

        public override ComboMultiTransaction ApplyModify(out int nRowsIgnored, out int nNodeCreated, out int nNodeModified, out int nNodeDeleted)
        {
            // Only nRowsIgnored and nNodeDeleted are updated on this path; nNodeModified is not
            // incremented anywhere below.
            nRowsIgnored = 0;
            nNodeCreated = 0;    // 这个值对于这个编辑服务永远返回0.
            nNodeDeleted = 0; ;
            nNodeModified = 0;

            List<DataGridViewRow> rowsToDelete = new List<DataGridViewRow>();
            List<DataGridViewRow> rowsToModify = new List<DataGridViewRow>();

            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                // The grid's placeholder row for new input is skipped because user row creation is
                // off.
                if (row.IsNewRow)
                {
                    continue;
                }

                // 只处理有效行
                TagOfRow rowTag = row.Tag as TagOfRow;
                // Rows flagged for deletion are collected before any validity check, so an invalid
                // row can still be deleted.
                if (rowTag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                {
                    // 将行标记为 删除。
                    rowsToDelete.Add(row);
                    continue;
                }
                else if (!IsRowValid(row))           // 不是被删除的，但是不符合编辑要求，则忽略
                {
                    // Invalid rows are flagged so the grid can show them as not saved, and they
                    // are counted in nRowsIgnored.
                    rowTag.eSaveStatus = TagOfRow.SaveStatus.eIgnore;
                    nRowsIgnored++;
                    continue;
                }
                else
                {
                    // Rows whose content did not change produce no transaction.
                    if (!IsRowContentChanged(row))
                    {
                        continue;
                    }

                    rowsToModify.Add(row);
                }
            }

            // Deletes are queued before modifies, so the relation-aware transaction already knows
            // about removed nodes when the Sele paths are resolved.
            MultiTransactionWithRelation multiTransaction = new MultiTransactionWithRelation();
            {
                // Delete
                List<NodeObject> topNodesToDel = GetNodesToDelete(rowsToDelete, out nNodeDeleted);
                foreach (NodeObject objToDelete in topNodesToDel)
                {
                    multiTransaction.AddDelete(objToDelete);
                }
                //  Modify
                GetModifyTransaction(multiTransaction, rowsToModify);

                return multiTransaction.ComboMultiTransaction;
            }
        }

        /// <summary>
        /// 生成修改的事务
        /// </summary>
        private void GetModifyTransaction(MultiTransactionWithRelation multiTransaction, List<DataGridViewRow> rowsToModify)
        {
            // 注意选项的逻辑关系不应简单，必须从上往下的创建事务，而不能按照列的顺序来建
            foreach (DataGridViewRow row in rowsToModify)
            {
                TagOfRow tag = row.Tag as TagOfRow;
                Spco spco = tag.Node as Spco;
                // Example: with a SPEC owning SeleA, SeleA owning SeleB and SeleB owning the Spco,
                // seles becomes cleared copies [SeleA, SeleB] in top-down order, matching the
                // order in which question answers are indexed.
                List<string> qs = GetQuestionList(spco);        // SPCO的问题列表
                List<Sele> seles = new List<Sele>();            // 写入回答列表
                for (NodeObject obj = spco.Owner; obj != null && obj is Sele; obj = obj.Owner)
                {
                    Sele s = (obj as Sele).Clone() as Sele;
                    s.Clear();
                    seles.Insert(0, s);
                }

                // The copy collects every Spco-level edit; it is queued only if at least one such
                // cell changed.
                Spco modifiedSpco = spco.Clone() as Spco;              // 只有SPCO的属性改变时才创建，如果是SELE属性改变则只创建
                bool bCreateSpco = false;

                // 补充：SeleList与SPCO的BLTREF、CATREF、CMPREF、MATXT（SPCO的MATXT无法写入）、DETREF对应的SPEC属性不能被写入
                //       暂停SPCO列对应的SPEC属性的通知
                //       暂停创建SPEC的Bombt
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Read-only cells, such as "-" cells of questions not on this path, are never
                    // written back.
                    if (cell.ReadOnly)
                    {
                        // 不管
                        continue;
                    }

                    TagOfCell tagCell = cell.Tag as TagOfCell;
                    if (!tagCell.IsCellValueChanged())
                    {
                        continue;
                    }
                    if (cell.ValueType == TYPE_SPECANSWER)
                    {
                        // Answer index i of a question list of length n: i == n - 1 is the Spco's
                        // own answer, and smaller i selects seles[i]. For example with three
                        // questions, index 2 edits the Spco and index 1 edits the copy of SeleB.
                        int index = qs.IndexOf(GetColumnInfo(cell).Question);
                        if (index == qs.Count - 1)
                        {
                            ModifySpco(modifiedSpco, cell);
                            bCreateSpco = true;
                        }
                        else
                        {
                            // Sele 的属性
                            Sele sele = seles[index];
                            ModifySele(sele, cell);
                        }
                    }
                    else
                    {
                        // Spco的属性
                        ModifySpco(modifiedSpco, cell);
                        bCreateSpco = true;
                    }
                }
                
                // The original node and its edited copy are queued as a modify pair only when a
                // Spco property or the Spco's own answer changed.
                if(bCreateSpco)
                {
                   // 没有写入的创建
                    multiTransaction.AddModify(spco, modifiedSpco);
                }

                // This runs even when no Sele answer changed; in that case each copy is expected
                // to match an existing child, and no cut results unless the final node differs
                // from the Spco's owner.
                CreateOrModifySele(seles, spco, multiTransaction);
            }
        }

        private void ModifySele(Sele sele, DataGridViewCell cell)
        {
            if (cell.ValueType == TYPE_SPECANSWER)
            {
                SpecAnswer sa = cell.Value as SpecAnswer;
                // A numeric answer also raises Maxanswer when it falls below the new answer. For
                // example, Maxanswer 10 with a new answer of 12 becomes 12, while a new answer of
                // 8 leaves 10.
                if (sa.IsDouble)
                {
                    sele.Answer = sa.ValueD;
                    if (sele.Maxanswer < sele.Answer)
                    {
                        sele.Maxanswer = sele.Answer;
                    }
                }
                else
                {
                    // A text answer clears the numeric answer to 0, so FindExistSele compares the
                    // pair consistently.
                    sele.Tanswer = sa.Value;
                    sele.Answer = 0;
                }
            }
        }

        private void ModifySpco(Spco spco, DataGridViewCell cell)
        {
           // SPCO特殊属性
            if (cell.ValueType == TYPE_SPECANSWER)
            {
                // As with Sele, a text answer resets the numeric Answer to 0, and Maxanswer is not
                // touched for a Spco.
                SpecAnswer sa = cell.Value as SpecAnswer;
                if (sa.IsDouble)
                {
                    spco.Answer = sa.ValueD;
                }
                else
                {
                    spco.Tanswer = sa.Value;
                    spco.Answer = 0;
                }
            }
            else
            {
                TagOfColumn tagCell = cell.OwningColumn.Tag as TagOfColumn;
                string strProp = tagCell.Tag as string;
                // The property name is read from the Tag of the column's tag object, and the
                // property is looked up on the runtime type of the clone.
                PropertyInfo prop = spco.GetType().GetProperty(strProp);
                if (prop != null)
                {
                    if (cell.Value is ReferrenceType)
                    {
                        // Reference cells hold a ReferrenceType, which is cast to ObjectId before
                        // it is stored; other values are set as they are.
                        prop.SetValue(spco, (ObjectId)(cell.Value as ReferrenceType), null);
                    }
                    else
                    {
                        prop.SetValue(spco, cell.Value, null);
                    }
                }
                else
                {
                    // An unknown property only writes an exception message to the output form, and
                    // the rest of the row is still applied.
                    ApplicationService.WriteMessageToOutputForm(InfoType.eException, "不存在的SPCO属性: " + strProp + "，对该列的处理已被忽略！");
                }
            }
        }

        private void CreateOrModifySele(List<Sele> list, Spco spco, MultiTransactionWithRelation multiTransaction)
        {
            // A Spco with no Sele ancestors has nothing to re-home.
            if (list.Count == 0)
            {
                return;
            }

            // The walk starts at the owning SPEC and descends one level per Sele copy, reusing or
            // creating a node at each level.
            NodeObject curttop = spco.GetOwnerSpec();
            foreach (Sele sele in list)
            {
                // Children are taken from the transaction rather than the tree, so branches
                // created for earlier rows in the same apply can be reused.
                List<NodeObject> children = multiTransaction.GetChildren(curttop);
                Sele seleExist = FindExistSele(sele, children);
                if (seleExist == null)
                {
                    // When no equal child exists, the copy is queued for creation and becomes the
                    // parent for the next level, so every later level is created new as well.
                    multiTransaction.AddCreated(sele, curttop);
                    curttop = sele;

                    
                }
                else
                {
                    curttop = seleExist;
                }
            }

            // The Spco is cut to the end of the resolved path only when that path differs from its
            // current owner.
            if (curttop != spco.Owner)
            {
                multiTransaction.AddCut(spco, curttop);
            }
        }

        private Sele FindExistSele(Sele curSele, List<NodeObject> children)
        {
            foreach (NodeObject child in children)
            {
                if (child is Sele)
                {
                    Sele s = child as Sele;
                    // Two Seles are equal here when Question, Tanswer and Answer all match;
                    // Qualifier is not compared.
                    if (curSele.Question == s.Question && curSele.Tanswer == s.Tanswer && curSele.Answer == s.Answer)
                    {
                        return s;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 创建修改事务
        /// </summary>
        private ComboMultiTransaction CreateModify(List<DataGridViewRow> rowsToModify, List<NodeObject> topNodesToDel,
            List<NodeObject> topNodesToCreated, ref int nNodeModified)
        {

            // This builds a ComboMultiTransaction with Spco edits first and then the Sele path
            // edits, sharing the cut and modified lists across all rows so later rows see earlier
            // decisions.
            ComboMultiTransaction multiTransaction = new ComboMultiTransaction();

            List<NodeObject> listCutedNode = new List<NodeObject>();
            List<NodeObject> listModifiedNode = new List<NodeObject>();

            foreach (DataGridViewRow row in rowsToModify)
            {
                TagOfRow tag = row.Tag as TagOfRow;
                Spco spco = tag.Node as Spco;

                List<DataGridViewCell> modifiedCellsForSeleProperty = new List<DataGridViewCell>();
                List<DataGridViewCell> modifiedCellsForSpcoProperty = new List<DataGridViewCell>();

                // 得到修改过的单元格，并且将单元格分成两类：写入Spco属性的、写入Spco 的属性
                GroupModifiedCell(row, spco, modifiedCellsForSeleProperty, modifiedCellsForSpcoProperty);
                // Each row with a changed Spco property counts as one modified node; Sele edits
                // are added to the count once at the end.
                if (modifiedCellsForSpcoProperty.Count > 0)
                {
                    nNodeModified++;
                }

                // 先处理Spco， 这个Spco 自然不会被删除和剪切的
                CreateModifyForSpco(modifiedCellsForSpcoProperty, spco, multiTransaction);

                // 在处理路径
                CreateModifyForSelePath(modifiedCellsForSeleProperty, spco, multiTransaction, topNodesToDel,
                    listCutedNode, listModifiedNode,
                    topNodesToCreated);
            }

            // Modified Seles are counted once per AddModify, so the count also rises when the same
            // Sele is recorded from two rows.
            nNodeModified += listModifiedNode.Count;
            return multiTransaction;
        }

        /// <summary>
        /// 把修改单元格分组，分为写入Spco自身的和写入写入Spco 下路径中的。
        /// </summary>
        private void GroupModifiedCell(DataGridViewRow row, Spco spco, List<DataGridViewCell> modifiedCellsForSeleProperty,
            List<DataGridViewCell> modifiedCellsForSpcoProperty)
        {
            // Cells are visited in column order, and answer columns come first in question order,
            // so the last answer cell in the Sele list holds the highest question index.
            List<string> qs = GetQuestionList(spco);        // SPCO的问题列表

            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.ReadOnly)
                {
                    // 不管
                    continue;
                }

                TagOfCell tagCell = cell.Tag as TagOfCell;
                if (!tagCell.IsCellValueChanged())
                {
                    continue;
                }

                // Every changed answer cell is first treated as a Sele edit; only the last one may
                // be moved to the Spco list below.
                if (cell.ValueType == TYPE_SPECANSWER)      // 路径SELE的属性被修改
                {
                    modifiedCellsForSeleProperty.Add(cell);
                }
                else
                {
                    modifiedCellsForSpcoProperty.Add(cell);
                }
            }

            // 注意应该先写入Spco的属性，再写入路径的属性，而CreateModifyForSelePath是从上往下的创建事务，
            // 所以先把可能影响Spco属性的列单独提出来放到后面写入。

            // 最后一个和Spco属性对应的Sele属性可能会影响到Spco的属性，先放入写Spco属性的列表
            int nCount = modifiedCellsForSeleProperty.Count;
            if (nCount > 0)
            {
                DataGridViewCell lastSpcoQuestionCell = modifiedCellsForSeleProperty[nCount - 1];
                int index = GetColumnInfo(lastSpcoQuestionCell).QuestionIndex;
                // Example: with four questions, a last changed cell whose column QuestionIndex is
                // 3 is the Spco's own answer, so it moves to the Spco list and is not handled as a
                // Sele edit.
                if (index == qs.Count - 1)
                {
                    modifiedCellsForSpcoProperty.Add(lastSpcoQuestionCell);
                    // 从写入Sele属性的列表中去掉该单元格
                    modifiedCellsForSeleProperty.Remove(lastSpcoQuestionCell);
                }
            }
        }

        /// <summary>
        /// 对单元格修改创建事务
        /// 问题：暂未考虑不写入SPCO，却将SPCO自己剪切的问题。
        ///       暂停SPCO列对应的SPEC属性的通知
        ///       暂停创建SPEC的Bombt
        ///       补充：SeleList与SPCO的BLTREF、CATREF、CMPREF、MATXT（SPCO的MATXT无法写入）、DETREF对应的SPEC属性不能被写入
        /// </summary>
        private void CreateModifyForSpco(List<DataGridViewCell> modifiedCellsForSpcoProperty, Spco spco, ComboMultiTransaction transModify)
        {
            // 写入spco的属性
            if (modifiedCellsForSpcoProperty.Count == 0)
            {
                return;
            }

            // All Spco-level cells of the row are applied to a single copy, giving one modify pair
            // per row.
            Spco newSpco = spco.Clone() as Spco;
            Type type = typeof(Spco);
            foreach (DataGridViewCell cell in modifiedCellsForSpcoProperty)
            {
                if (cell.ValueType == TYPE_SPECANSWER)
                {
                    SpecAnswer sa = cell.Value as SpecAnswer;
                    if (sa.IsDouble)
                    {
                        newSpco.Answer = sa.ValueD;
                    }
                    else
                    {
                        // Unlike ModifySpco, a text answer here leaves the numeric Answer as it
                        // was.
                        newSpco.Tanswer = sa.Value;
                    }
                }
                else
                {
                    TagOfColumn tagCell = cell.OwningColumn.Tag as TagOfColumn;
                    string strProp = tagCell.Tag as string;
                    PropertyInfo prop = type.GetProperty(strProp);
                    if (prop != null)
                    {
                        if (cell.Value is ReferrenceType)
                        {
                            prop.SetValue(newSpco, (ObjectId)(cell.Value as ReferrenceType), null);
                        }
                        else
                        {
                            prop.SetValue(newSpco, cell.Value, null);
                        }
                    }
                    else
                    {
                        ApplicationService.WriteMessageToOutputForm(InfoType.eException, "不存在的SPCO属性: " + strProp + "，对该列的处理已被忽略！");
                    }
                }
            }

            transModify.AddModify(spco, newSpco);
        }

        private void CreateModifyForSelePath(List<DataGridViewCell> modifiedCellsForSeleProperty, Spco spco, ComboMultiTransaction transModify,
            List<NodeObject> topNodesToDel, List<NodeObject> listCutedNode, List<NodeObject> listModifiedNode, List<NodeObject> listCreatedNode)
        {
            // A row with only Spco-level changes leaves the Sele path untouched.
            if (modifiedCellsForSeleProperty.Count == 0)
            {
                return;
            }

            Sele topModifiedSele = null;

            // The question list comes from the Spco's own GetQuestions here, not from
            // GetQuestionList.
            List<string> qs = spco.GetQuestions();
            Dictionary<Sele, SpecAnswer> modify = new Dictionary<Sele, SpecAnswer>();   // 将要被写入的属性

            foreach (DataGridViewCell cell in modifiedCellsForSeleProperty)
            {
                Sele sele = FindSeleNode(cell, spco, qs);
                SpecAnswer ans = cell.Value as SpecAnswer;
                // Each Sele can appear only once, because Dictionary.Add throws on a repeated key.
                modify.Add(sele, ans);

                // The first changed cell is the highest changed Sele because cells arrive in
                // column order; everything from it down to the Spco's owner gets reprocessed.
                if (topModifiedSele == null)
                {
                    topModifiedSele = sele;
                }
            }

            // 获取将要修改的路径，从此Sele一直到Spco
            NodeObject THEowner = topModifiedSele.Owner;
            // New Seles attached below THEowner are not added to the transaction one by one; only
            // the first one is passed to AddToCreatedList after the loop.
            NodeObject curCreated = null;                                     // 记录第一个被新建的Sele，此Sele和其之下的Sele生成的事务先不添加，最后处理
            // Only the first cut is recorded, and TryDeleteParent later checks whether that node's
            // original parent is left with nothing.
            NodeObject curOwner = null;                                       // 记录第一个被剪切的Sele，在修改处理完毕后检查父节点
            // Single means no node from the top changed Sele downward has more than one child, so
            // no other Spco shares this path and nodes can be edited in place.
            bool single = IsSinglePath(topModifiedSele);                      // 该节点时修改节点之下是不是只有单路径
            // The path runs top-down from the top changed Sele to the Spco's owner.
            List<Sele> list = GetSelePath(spco, topModifiedSele);
            foreach (Sele sele in list)
            {
                bool bNeedModify = modify.ContainsKey(sele);

                // 顶部修改若存在相应路径就直接移动
                if (single)
                {
                    // On a single path, if the top Sele's answer already exists as a sibling under
                    // the same parent, processing switches to that sibling and the top node itself
                    // is not modified.
                    if (sele == topModifiedSele)
                    {
                        SpecAnswer sa = null;
                        if (bNeedModify)
                        {
                            sa = modify[sele];
                        }
                        else
                        {
                            sa = new SpecAnswer(sele);
                        }

                        // The lookup rejects nodes already deleted, modified or cut in this apply,
                        // so two rows cannot both claim the same node.
                        Sele dst = FindExistSele(THEowner, sele, sa, topNodesToDel, listCutedNode, listModifiedNode);
                        if (dst != null)
                        {
                            THEowner = dst;
                            continue;
                        }
                    }
                    // Once THEowner has moved to an existing sibling, the first node processed
                    // afterwards is cut under it and curOwner blocks any further cuts.
                    if (bNeedModify)
                    {
                        // 将要修改
                        SpecAnswer sa = modify[sele];
                        Sele newSele = sele.Clone() as Sele;
                        // The edited copy's Name is set to the answer text, and then either Answer
                        // or Tanswer is set.
                        newSele.Name = sa.Value;
                        if (sa.IsDouble)
                        {
                            newSele.Answer = sa.ValueD;
                        }
                        else
                        {
                            newSele.Tanswer = sa.Value;
                        }
                        listModifiedNode.Add(sele);     // 记录被修改的节点
                        transModify.AddModify(sele, newSele);

                        if (curOwner == null && THEowner != topModifiedSele.Owner)
                        {
                            curOwner = sele;
                            transModify.AddCut(sele, THEowner);
                            listCutedNode.Add(sele);
                        }
                    }
                    else if (curOwner == null && THEowner != topModifiedSele.Owner)
                    {
                        curOwner = sele;
                        transModify.AddCut(sele, THEowner);
                        listCutedNode.Add(sele);     // 记录被剪切的节点
                    }
                }
                else
                {
                    // On a branched path each level is checked on its own: levels with a single
                    // path below are edited or cut in place, and shared levels are matched to an
                    // existing sibling or copied.
                    bool subSingle = IsSinglePath(sele);
                    if (bNeedModify)
                    {
                        SpecAnswer sa = modify[sele];
                        // The only branched level that passes this test here is the last one with
                        // more than one child below it.
                        if (subSingle)
                        {
                            // 易知，此节点就是 sele == topModifiedSele
                            Sele newSele = sele.Clone() as Sele;
                            newSele.Name = sa.Value;
                            if (sa.IsDouble)
                            {
                                newSele.Answer = sa.ValueD;
                            }
                            else
                            {
                                newSele.Tanswer = sa.Value;
                            }
                            listModifiedNode.Add(sele);     // 记录被修改的节点
                            transModify.AddModify(sele, newSele);

                            // 此时之前不存在被剪切的节点
                            if (!single && curOwner == null)
                            {
                                curOwner = sele;
                                transModify.AddCut(sele, THEowner);
                                listCutedNode.Add(sele);
                            }
                        }
                        else
                        {
                            // A shared Sele with a new answer is not edited, because other Spcos
                            // depend on it; the path goes to an existing match or to a new copy
                            // instead.
                            Sele objMoveTo = FindExistSele(THEowner, sele, sa, topNodesToDel, listCutedNode, listModifiedNode);
                            if (objMoveTo != null)
                            {
                                THEowner = objMoveTo;
                            }
                            else
                            {
                                // The copy is cleared and given the new answer before it is
                                // attached, so the new branch starts empty below it.
                                Sele newSele = sele.Clone() as Sele;
                                newSele.Clear();
                                newSele.Name = sa.Value;

                                if (sa.IsDouble)
                                {
                                    newSele.Answer = sa.ValueD;
                                }
                                else
                                {
                                    newSele.Tanswer = sa.Value;
                                }
                                // The new Sele is attached directly with AddSub and then becomes
                                // the parent for the next level.
                                THEowner.AddSub(newSele);
                                THEowner = newSele;
                                if (curCreated == null)
                                {
                                    curCreated = newSele;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An unchanged level with a single path below is moved whole by one cut to
                        // the current parent.
                        if (subSingle)
                        {
                            if (curOwner == null)
                            {
                                curOwner = sele;
                                transModify.AddCut(sele, THEowner);
                                listCutedNode.Add(sele);
                            }
                        }
                        else
                        {
                            // An unchanged shared level is copied with cleared contents into the
                            // new branch, keeping the original for the other Spcos.
                            Sele newSele = sele.Clone() as Sele;
                            newSele.Clear();
                            THEowner.AddSub(newSele);
                            THEowner = newSele;
                            if (curCreated == null)
                            {     
                                curCreated = newSele;
                            }
                        }
                    }
                }
            }

            // Only the top of a newly built branch is recorded, since the nodes under it were
            // attached by AddSub.
            if (curCreated != null)
            {
                AddToCreatedList(curCreated, listCreatedNode);
            }

            // After a cut, the old parent may be left empty and removed.
            if (curOwner != null)
            {
                TryDeleteParent(curOwner, transModify, listCutedNode, topNodesToDel);
            }
        }

        private void TryDeleteParent(NodeObject objFistCuted, ComboMultiTransaction transModify,
            List<NodeObject> listCutedNode, List<NodeObject> topNodesToDel)
        {
            bool can = true;
            NodeObject p = objFistCuted.Owner;
            // The parent is deleted only if every child is either cut or scheduled for deletion.
            // For example, with children X and Y, cutting X while Y is already being deleted
            // deletes the parent.
            foreach (NodeObject obj in p.SubObjects)
            {
                if (!listCutedNode.Contains(obj) && !topNodesToDel.Contains(obj))
                {
                    can = false;
                    break;
                }
            }

            // A deleted parent is also added to topNodesToDel, so later rows neither match nor
            // reuse it.
            if (can)
            {
                transModify.AddDelete(p);
                topNodesToDel.Add(p);
            }
        }

        private void AddToCreatedList(NodeObject objFirstCreated, List<NodeObject> listCreatedNode)
        {
            // The first branch top is always recorded.
            if (listCreatedNode.Count == 0)
            {
                listCreatedNode.Add(objFirstCreated);
                return;
            }

            bool add = true;
            // A branch top is skipped when it or any ancestor is already recorded, because
            // creating that ancestor already brings it along.
            for (NodeObject obj = objFirstCreated; obj != null; obj = obj.Owner)
            {
                if (listCreatedNode.Contains(obj))
                {
                    add = false;
                    break;
                }
            }

            if (add)
            {
                listCreatedNode.Add(objFirstCreated);
            }
        }

        /// <summary>
        /// 查找与修改之后之前的Sele的节点，如果不存在返回空
        /// 补充：1、非顶部节点应该与修改之前的一致，若顶部节点则他们可以不一致
        ///       2、修改之前的节点本身不存在的情况下也应该返回空
        /// </summary>
        private Sele FindExistSele(NodeObject objToMoveTo, Sele sele, SpecAnswer ans, List<NodeObject> topNodesToDel, List<NodeObject> listCutedNode, List<NodeObject> listModifiedNode)
        {
            // Candidates are siblings under objToMoveTo with the same Question and Qualifier whose
            // numeric or text answer equals the new one; either value matching is enough.
            foreach (NodeObject obj in objToMoveTo.SubObjects)
            {
                Sele destSele = obj as Sele;
                if (destSele != null)
                {
                    // 比较Question, Qualifier, Answer, Tanswer
                    if (destSele.Question == sele.Question && destSele.Qualifier == sele.Qualifier)
                    {
                        // Because either answer may match, a text answer whose ValueD equals a
                        // sibling's numeric Answer also counts as a match.
                        if (destSele.Answer == ans.ValueD || destSele.Tanswer == ans.Value)
                        {
                            // 应该存在节点且不符合修改历史就认为有该路径，那么节点如果已经被修改、删除或要被剪切的都应该返回空
                            if (!topNodesToDel.Contains(destSele)
                                && !listModifiedNode.Contains(destSele) 
                                && !listCutedNode.Contains(destSele))
                            {
                                return destSele;
                            }
                        }
                    }
                }
            }

            return null;

        }

        /// <summary>
        /// 获取sele到其owner路径上的sel列表, 如果顶级节点不是sel类型，则这个列表不包含该节点。
        /// </summary>
        private List<Sele> GetSelePath(Spco spco, Sele topModifedSele)
        {
            List<Sele> list = new List<Sele>();

            // The walk goes up from the Spco's owner and stops at the top changed Sele, so that
            // Sele must be one of the Spco's ancestors.
            for (NodeObject obj = spco.Owner; (obj != topModifedSele); obj = obj.Owner)
            {
                list.Add(obj as Sele);
            }

            list.Add(topModifedSele);
            // Reversing gives the top-down order that CreateModifyForSelePath relies on for
            // parents being set before children.
            list.Reverse();

            return list;
        }

        /// <summary>
        /// All columns of this service carry TagOfColumnSpcoInSpec, so the cast yields null only
        /// for foreign columns.
        /// </summary>
        private TagOfColumnSpcoInSpec GetColumnInfo(DataGridViewCell cell)
        {
            return cell.OwningColumn.Tag as TagOfColumnSpcoInSpec;
        }

        private Sele FindSeleNode(DataGridViewCell cell, Spco spco, List<string> questions)
        {
            TagOfColumnSpcoInSpec columnInfo = GetColumnInfo(cell);
            int nEqIdx = questions.IndexOf(columnInfo.Question);            // 找到对应的答案 
            // The result is the number of steps above the Spco's owner. For example, with four
            // questions, index 1 gives 4 - 1 - 2 = 1 step and reaches the owner's owner, while
            // index 2 gives 0 steps and reaches the owner itself.
            nEqIdx = questions.Count - nEqIdx - 2;                          // Sele的路径数量

            NodeObject pParent = spco.Owner;
            // The loop has an empty body and only climbs; a count at or below 0 leaves pParent at
            // the Spco's owner, and reaching the root leaves null.
            for (; nEqIdx > 0 && pParent != null; nEqIdx--, pParent = pParent.Owner)
            {
            }

            return pParent as Sele;
        }

        /// <summary>
        /// This recurses down while each node has exactly one child; a leaf returns true and any
        /// node with two or more children returns false.
        /// </summary>
        private bool IsSinglePath(NodeObject obj)
        {
            if (obj.SubObjects.Count == 0)
            {
                return true;
            }

            if (obj.SubObjects.Count > 1)
            {
                return false;
            }

            return IsSinglePath(obj.SubObjects[0]);
        }
        #endregion

        #region ApplyModify --DELETE  create
        /// <summary>
        /// 生成要删除的节点，将节点的删除路径也添加进去。
        /// </summary>
        private List<NodeObject> GetNodesToDelete(List<DataGridViewRow> rowsToDelete, out int nNodeDeleted)
        {
            // Every row with a node counts as one deleted node, even when PreDeleteTree widens it
            // to an ancestor or skips it as already covered.
            nNodeDeleted = 0;
            List<NodeObject> nodesToDelete = new List<NodeObject>();
            foreach (DataGridViewRow row in rowsToDelete)
            {
                TagOfRow tag = row.Tag as TagOfRow;
                // Rows without a node are skipped and not counted.
                if (tag.Node != null)
                {
                    nNodeDeleted++;
                    PreDeleteTree(tag.Node, nodesToDelete, "SPEC");
                }
            }

            return nodesToDelete;
        }

        /// <summary>
        /// Example: a Sele S under a SPEC owns spcoA and spcoB. Deleting A adds A alone because B
        /// remains; deleting B then finds no surviving sibling, removes A and B from the list, and
        /// recurses on S, whose parent is of the stop type, so the list ends as [S]. The node must
        /// have an owner.
        /// </summary>
        public static void PreDeleteTree(NodeObject nodeToDelete, List<NodeObject> nodesToDelete, string strStopAtType)
        {
            // 如果父节点在删除列表中，则忽略
            for (NodeObject parentNode = nodeToDelete; parentNode != null; parentNode = parentNode.Owner)
            {
                // If the node or any of its ancestors is already listed, deleting that ancestor
                // already covers it.
                bool bContain = nodesToDelete.Contains(parentNode);

                if (bContain)
                {
                    return;
                }
            }

            // 从父上开始
            NodeObject parent = nodeToDelete.Owner;

            // 判断父节点是否除了次节点之外还有别的子节点，如果有那么只删除此节点，否则删除到顶层
            foreach (NodeObject eachNode in parent.SubObjects)
            {
                bool bContain = nodesToDelete.Contains(eachNode);
                // && binds before ||, so the node is added alone when some other sibling is not
                // yet listed, or always when the parent is of the stop type, which keeps the stop
                // node itself from being deleted.
                if (!bContain && eachNode != nodeToDelete || parent.Type == strStopAtType)
                {
                    // 如果有兄弟节点则只删除该节点
                    nodesToDelete.Add(nodeToDelete);
                    return;
                }
            }

            // 如果没有兄弟节点，则应该删除父节点，但是先删除其下为删除的节点
            foreach (NodeObject eachNode in parent.SubObjects)
            {
                // 这里可能包括 nodeToDelete
                nodesToDelete.Remove(eachNode);
            }

            // 然后处理
            PreDeleteTree(parent, nodesToDelete, strStopAtType);
        }

        #endregion ApplyModify

        /// <summary>
        /// The walk climbs from the Spco's owner while each owner provides a question, collecting
        /// keys from the bottom up and reversing them at the end.
        /// </summary>
        public static List<string> GetQuestionList(Spco spco)
        {
            List<string> list = new List<string>();

            ISpecQuestionType p = spco.Owner as ISpecQuestionType;
            while(p != null)
            {
                string strQ = p.Question;
                // A non-zero qualifier is appended to the question, so "T" with qualifier 2 gives
                // the key "T2".
                if (p.Qualifier != 0)
                {
                    strQ = string.Format("{0}{1}", p.Question, p.Qualifier);
                }

                // A null key becomes an empty string, matching the substitution made in
                // CreateColumns.
                if (strQ == null)
                {
                    strQ = string.Empty;
                }

                // Repeated keys get a numeric suffix. For example, if "A" is asked at two levels,
                // the lower one keeps "A" and the upper one becomes "A_1", because keys are
                // collected from the bottom before the list is reversed.
                if (list.Contains(strQ))
                {
                    int i = 1;
                    string dup = strQ;
                    while (list.Contains(dup))
                    {
                        dup = strQ + "_" + i++;
                    }

                    list.Add(dup);
                }
                else
                {
                    list.Add(strQ);
                }

                
                p = (p as NodeObject).Owner as ISpecQuestionType;
            }

            // After reversal the top question comes first, and the last entry is the question
            // answered by the Spco itself.
            list.Reverse();
            return list;
        }

        /// <summary>
        /// Unlike GetQuestionList, this starts at the Spco itself, so after reversal the last entry
        /// is the Spco's own answer, and each index lines up with the question of the same index.
        /// </summary>
        public static List<string> GetAnswerList(Spco spco)
        {
            List<string> list = new List<string>();

            ISpecAnswerType p = spco;
            while (p != null)
            {
                // Each level contributes one string built from its numeric and text answers by
                // SpecAnswer.GetAnswer.
                list.Add(SpecAnswer.GetAnswer(p.Answer, p.Tanswer));
                p = (p as NodeObject).Owner as ISpecAnswerType;
            }
            // Top-down order is needed so that UpdateRow can use one index for both lists.
            list.Reverse();
            return list;
        }

    }
}
