/*
 * Provides grid editing for category nodes. It builds the column set, copies values between a
 * Category and the row cells in both directions, turns a new row into a ComboMultiTransaction, and
 * refreshes rows after a save. The DataPropertyName given to each column in CreateColumns is the
 * key that UpdateCell switches on. Columns it does not handle fall through to reflection in
 * ApplyRowNew. UpdateRow marks rows whose category appears in the configured spec-reference list
 * with a shared Spco. UpdateRowStatus then colours those rows with the in-spec colour and commits
 * or discards the node each row built before the save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.ValueTypes;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// The service is tagged through EditServiceAttribute with the single key "CATE", while the
    /// derived in-spec editor uses "CATE" plus "SPEC".
    /// </summary>
    [EditServiceAttribute("CATE")]
    public class EditServiceForCate : EditServiceForSubEditable
    {
        /// <summary>
        /// In this class the instance is used only as a non-null marker on row tags;
        /// UpdateRowStatus tests tag.Spco for null and never reads its contents.
        /// </summary>
        private static readonly Spco SPCOTAG = new Spco();
        /// <summary>
        /// 构建数据列.
        /// </summary>
        /// <returns>数据列集合。</returns>
        public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
        {
            // The caller's type argument is overwritten, so the columns always come from
            // Category's properties whatever type is passed.
            dimSubType = typeof(Category);
            //创建数据列
            List<DataGridViewColumn> to_return = new List<DataGridViewColumn>();
            //名称 ,0
            to_return.Add(CreateColumnFromProperty(dimSubType, "Name", true, (int)COLUMNWIDTH.eWidth80));
            //类型, 1
            to_return.Add(CreateColumnFromProperty(dimSubType, "GType", true, 60));
            // "-STYP" is not a Category property, so this column is built by hand; its
            // DataPropertyName is the key UpdateCell matches to read and write the extra text.
            DataGridViewColumn dc = new DataGridViewTextBoxColumn();
            dc.HeaderText = Category.GetExtraPropertyName("-STYP");
            dc.DataPropertyName = "-STYP";
            dc.Width = (int)COLUMNWIDTH.eWidth80;
            dc.ValueType = typeof(string);
            // Config may be null while columns are built, so the default back colour is set only
            // when it exists.
            if (Config != null)
            {
                dc.DefaultCellStyle.BackColor = Config.ColorCellDefault;
            }
            // The TagOfColumn holds the help text; UpdateRowStatus later reads the same column
            // tag's NotNull flag to pick the cell colour.
            dc.Tag = new TagOfColumn("元件的具体类型，如: 类型属性为'VALV'，则小类型可能为'截止阀'");
            dc.ToolTipText = CreateToolTip(dc);
            to_return.Add(dc);
            // 用途, 3
            to_return.Add(CreateColumnFromProperty(dimSubType, "Purpose", false, 60));
            //材质， 4
            to_return.Add(CreateColumnFromProperty(dimSubType, "Cstandard", false, (int)COLUMNWIDTH.eWidth80));
            //元件标准，5
            dc = new DataGridViewTextBoxColumn();
            // Same hand-built pattern as the "-STYP" column, keyed "-STAND" so UpdateCell stores
            // it as a separate extra text.
            dc.HeaderText = Category.GetExtraPropertyName("-STAND");
            dc.DataPropertyName = "-STAND";
            dc.Width = (int)COLUMNWIDTH.eWidth80;
            dc.ValueType = typeof(string);
            if (Config != null)
            {
                dc.DefaultCellStyle.BackColor = Config.ColorCellDefault;
            }
            dc.Tag = new TagOfColumn("元件的标准系列，如: GB/T12459-1990");
            dc.ToolTipText = CreateToolTip(dc);
            to_return.Add(dc);
            //描述, 6
            to_return.Add(CreateColumnFromProperty(dimSubType, "Description", false, 160));
            //元件详细--7
            to_return.Add(CreateColumnFromProperty(dimSubType, "Cdetail", false, (int)COLUMNWIDTH.eWidth90));
            //数据集合--8
            to_return.Add(CreateColumnFromProperty(dimSubType, "Dtref", false, (int)COLUMNWIDTH.eWidth90));
            //端口集合--9
            to_return.Add(CreateColumnFromProperty(dimSubType, "Ptref", false, (int)COLUMNWIDTH.eWidth90));
            //几何图元集合--10
            to_return.Add(CreateColumnFromProperty(dimSubType, "Gmref", false, (int)COLUMNWIDTH.eWidth90));
            //额定压力--11
            to_return.Add(CreateColumnFromProperty(dimSubType, "Rating", false, (int)COLUMNWIDTH.eWidth80));
            //连接形式--12
            to_return.Add(CreateColumnFromProperty(dimSubType, "Cconnect", false, (int)COLUMNWIDTH.eWidth80));
            //输出代码--13
            to_return.Add(CreateColumnFromProperty(dimSubType, "Skey", false, (int)COLUMNWIDTH.eWidth70));

            // The list order is the display order, and the index notes above follow it, with the
            // two hand-built text columns at positions 2 and 5.
            return to_return;
        }

        public override TagOfRow CreateRowTag(NodeObject obj)
        {
            // UpdateRowStatus casts every row tag to TagOfRowCanInSpec and UpdateRow may set its
            // Spco later, so rows must carry this tag type; the Spco argument starts as null.
            return new TagOfRowCanInSpec(obj, null);
        }

        /// <summary>
        /// Runs after a transaction has executed; ret only decides whether a row's pending NodeTemp
        /// becomes its Node, while removal, error texts and colours are updated in every case.
        /// </summary>
        public override void UpdateRowStatus(ComboMultiTransaction.ExecuteResulte ret)
        {
            for (int i = 0; i < DataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = DataGridView.Rows[i];
                if (row.IsNewRow)
                    continue;

                TagOfRowCanInSpec tag = (TagOfRowCanInSpec)row.Tag;
                if (tag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                {
                    // The post-decrement makes the loop revisit the same index, because the next
                    // row has shifted into it; for example, when rows 2 and 3 are both deleted,
                    // row 3 moves to index 2 and is checked next instead of being skipped.
                    DataGridView.Rows.RemoveAt(i--);
                    continue;
                }

                // NodeTemp holds the node built by ApplyRowNew; it replaces Node only on a
                // successful run for a row that was not ignored, and it is cleared either way so a
                // later save starts fresh.
                if (tag.NodeTemp != null)
                {
                    if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful && tag.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                    {
                        tag.Node = tag.NodeTemp;
                    }
                    tag.NodeTemp = null;
                }

                row.ErrorText = (tag.eSaveStatus == TagOfRow.SaveStatus.eIgnore) ? "该行数据因填写不合法，保存修改时已被忽略。" : string.Empty;

                foreach (DataGridViewCell cell in row.Cells)
                {
                    string strErr = null;
                    // An invalid cell keeps its error text and skips the baseline and colour
                    // updates below, so it still shows as modified.
                    if (IsCellValid(cell, out strErr) == false)
                    {
                        cell.ErrorText = strErr;
                        continue;
                    }
                    cell.ErrorText = string.Empty;
                    TagOfCell tagInCell = (TagOfCell)cell.Tag;
                    // On a saved row, a changed cell's value becomes the new baseline and its
                    // pre-edit colour is restored; otherwise the colour chosen below is also
                    // stored as the cell's baseline colour.
                    if (tag.eSaveStatus == TagOfRow.SaveStatus.eSaved && tagInCell.IsCellValueChanged())
                    {
                        tagInCell.Value = cell.Value;
                        cell.Style.BackColor = tagInCell.ColorBeforModified;
                        cell.ToolTipText = string.Empty;
                    }
                    else if (tag.Spco != null)
                    {
                        tagInCell.ColorBeforModified = cell.Style.BackColor = Config.ColorScomInSpec;
                    }
                    else
                    {
                        // For rows outside a spec, the column's NotNull flag decides between the
                        // not-null and default colours; columns without a TagOfColumn keep their
                        // current colour.
                        TagOfColumn tagAbout = cell.OwningColumn.Tag as TagOfColumn;
                        if (tagAbout != null)
                        {
                            tagInCell.ColorBeforModified = cell.Style.BackColor = tagAbout.NotNull ? Config.ColorCellNotNull : Config.ColorCellDefault;
                        }
                    }
                }
            }
        }

        protected override void UpdateRow(DataGridViewRow row, NodeObject obj)
        {
            // Cells are filled first; the in-spec marker is then added only when the configured
            // list exists and contains this node.
            UpdateRowDefault(row, obj);

            List<NodeObject> list = ApplicationService.ConfigService.AllCateReferSpec;
            if (list != null && list.Contains(obj))
            {
                TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;
                tag.Spco = SPCOTAG;
            }
        }

        /// <summary>
        /// When bToCell is true, values flow from the category into the cell; when false, from the
        /// cell into the category. Only "-STYP" and "-STAND" on an attached category return a
        /// transaction; the reference columns are assigned directly and return null. bHandled is
        /// false only for unknown columns, so the caller can fall back.
        /// </summary>
        protected override ComboMultiTransaction UpdateCell(DataGridViewCell cell, NodeObject obj, bool bToCell, ref bool bHandled)
        {
            Category theCate = obj as Category;
            bHandled = true;
            string theFieldName = cell.OwningColumn.DataPropertyName;
            switch (theFieldName)
            {
                /////////////////////////// 设置元件规格中元件类型描述(添加2008-07-15) /////////////////////////
                case "-STYP":
                // Each extra property is a Text sub-node named from the category name plus the
                // field key, so a category "G1" with "-STYP" gets a Text named "G1-STYP".
                case "-STAND":
                    {
                        if (bToCell)
                        {
                            Text text = theCate.GetExtraPropertyText(theFieldName);
                            cell.Value = text == null ? null : text.Stext;
                            return null;
                        }
                        // Without an Accessor or an Owner, the Text is attached straight to the
                        // category and no transaction is returned.
                        if (theCate.Accessor == null || theCate.Owner == null)
                        {
                            Text newText = new Text();
                            newText.Name = string.Format("{0}{1}", theCate.Name, theFieldName);
                            newText.Stext = cell.Value as string;
                            theCate.AddSub(newText);
                            return null;
                        }
                        Text twCate = theCate.GetExtraPropertyText(theFieldName);
                        if (twCate != null)
                        {
                            // The edit goes onto a clone so the stored Text stays unchanged until
                            // the transaction applies the old and new pair.
                            Text onCate = (Text)twCate.Clone();
                            onCate.Stext = cell.Value as string;
                            ComboMultiTransaction tbCate = new ComboMultiTransaction();
                            tbCate.AddModify(twCate, onCate);
                            return tbCate;
                        }
                        else
                        {
                            // No Text exists yet, so a new one is queued for creation under the
                            // category instead of being modified.
                            twCate = new Text();
                            twCate.Name = string.Format("{0}{1}", obj.Name, theFieldName);
                            twCate.Stext = cell.Value as string;

                            ComboMultiTransaction combo = new ComboMultiTransaction();
                            combo.AddCreated(twCate, obj);
                            return combo;
                        }
                    }
                // The four reference columns share one pattern: toward the cell, the category's
                // current target is wrapped in a ReferrenceType; from the cell, the cell's
                // ReferrenceType is written straight onto the property, giving null if the cell
                // holds any other type.
                case "Cdetail":
                    {
                        if (bToCell)
                        {
                            cell.Value = new ReferrenceType(theCate.GetDetailText());
                                                        break;
                        }

                        ReferrenceType refTyp = cell.Value as ReferrenceType;
                        theCate.Cdetail = refTyp;
                        break;
                    }
                case "Dtref":
                    {
                        if (bToCell)
                        {
                            cell.Value = new ReferrenceType(theCate.GetDataSet());
                            break;
                        }

                        ReferrenceType refTyp = cell.Value as ReferrenceType;
                        theCate.Dtref = refTyp;
                        break;
                    }
                case "Ptref":
                    {
                        if (bToCell)
                        {
                            cell.Value = new ReferrenceType(theCate.GetPortSet());
                            break;
                        }

                        ReferrenceType refTyp = cell.Value as ReferrenceType;
                        theCate.Ptref = refTyp;
                        break;
                    }
                case "Gmref":
                    {
                        if (bToCell)
                        {
                            cell.Value = new ReferrenceType(theCate.GetGeometrySet());
                            break;
                        }

                        ReferrenceType refTyp = cell.Value as ReferrenceType;
                        theCate.Gmref = refTyp;
                        break;
                    }
                // Columns not listed here are left to the caller, which in ApplyRowNew sets them
                // by reflection.
                default:
                    bHandled = false;
                    break;
            }

            return null;
        }
        
        /// <summary>
        /// Builds a node of type strNodeType from a new row and returns the transaction that
        /// creates it, or null when the type cannot be instantiated. Each cell goes first through
        /// UpdateCell and then through a public property of the same name; a cell that cannot be
        /// applied is reported on the output form and does not stop the rest.
        /// </summary>
        protected override ComboMultiTransaction ApplyRowNew(string strNodeType, DataGridViewRow row, NodeObject owner)
        {
            NodeObject newNode = NodeObject.CreateInstance(strNodeType);
            if (newNode == null)
            {
                return null;
            }

            Type nodeType = newNode.GetType();
            ComboMultiTransaction combo = new ComboMultiTransaction();
            foreach (DataGridViewCell cell in row.Cells)
            {
                bool bHandled = false;
                // With bToCell false, UpdateCell writes the cell into newNode, and its transaction
                // is merged into the row's combined one.
                ComboMultiTransaction comb = UpdateCell(cell, newNode, false, ref bHandled);
                if (bHandled)
                {
                    combo.Add(comb);
                    continue;
                }

                string strPropName = cell.OwningColumn.DataPropertyName;
                if (strPropName == null || strPropName == string.Empty)
                {
                    ApplicationService.WriteMessage(WriteType.eOutputForm, InfoType.eException, string.Format("类型{0}，列{1}，无法处理数据更新！",
                        nodeType.FullName, cell.OwningColumn.HeaderText));
                }
                try
                {
                    // Reflection covers columns bound to plain properties, such as "Name" or
                    // "Rating"; a value of the wrong type makes SetValue throw, which is logged,
                    // and the message below is also written because bHandled stays false.
                    PropertyInfo info = nodeType.GetProperty(strPropName);
                    if (info != null)
                    {
                        info.SetValue(newNode, cell.Value, null);
                        bHandled = true;
                    }
                }
                catch (Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                }
                if (bHandled == false)
                {
                    ApplicationService.WriteMessage(WriteType.eOutputForm, InfoType.eException, string.Format("类型{0}，列{1}，无法处理数据更新！",
                        nodeType.FullName, cell.OwningColumn.HeaderText));
                }
            }

            // The new node stays pending on the row until UpdateRowStatus moves it to Node after a
            // successful save.
            TagOfRow tag = (TagOfRow)row.Tag;
            tag.NodeTemp = newNode;
            Category theCate = newNode as Category;
            NodeObject theDataSet = null;
            NodeObject thePortSet = null;
            NodeObject theGMSet = null;
            // Each null reference gets a new child set named after the category; for a category
            // named "V1" this gives "V1-DESE", "V1-PT" and "V1-GM".
            if (Pelretec.FrameWork.ObjectId.IsNull(theCate.Dtref))
            {
                theDataSet = NodeObject.CreateInstance("DTSE");
                theDataSet.Name = string.Format("{0}-DESE", theCate.Name);
                theCate.AddSub(theDataSet);
            }
            if (Pelretec.FrameWork.ObjectId.IsNull(theCate.Ptref))
            {
                thePortSet = NodeObject.CreateInstance("PTSE");
                thePortSet.Name = string.Format("{0}-PT", theCate.Name);
                theCate.AddSub(thePortSet);
            }
            if (Pelretec.FrameWork.ObjectId.IsNull(theCate.Gmref))
            {
                theGMSet = NodeObject.CreateInstance("GMSE");
                theGMSet.Name = string.Format("{0}-GM", theCate.Name);
                theCate.AddSub(theGMSet);
            }
            // Any new child set means the category and its sets are created together through one
            // MultiCreateOperate; otherwise a plain creation of the node under the owner is
            // queued.
            if (theDataSet != null || thePortSet != null || theGMSet != null)
            {
                owner.AddSub(theCate);
                // The category is attached to the owner and BuildObjectsId runs before the set Ids
                // are copied into its references below.
                owner.Accessor.BuildObjectsId(theCate);

                // Only references to newly created sets are filled in; references already
                // entered are kept.
                if (theDataSet != null) theCate.Dtref = theDataSet.Id;
                if (thePortSet != null) theCate.Ptref = thePortSet.Id;
                if (theGMSet != null) theCate.Gmref = theGMSet.Id;

                MultiCreateOperate mco = new MultiCreateOperate();
                mco.IsImport = true;
                mco.SaveOnly = true;
                mco.Add(theCate, owner);
                combo.Add(mco);
            }
            else
                {combo.AddCreated(newNode, owner);}
                        // The returned transaction holds both the per-cell transactions and the
                        // creation step.
                        return combo;
        }
    }
}
