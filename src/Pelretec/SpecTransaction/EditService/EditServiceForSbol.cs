/*
 * Edits standard-bolt catalogue rows in a grid and adds selected bolts to a spec. CreateColumns
 * defines the columns. UpdateCell moves three properties between a StandardBolt and its cell: the
 * Nstdblength reference and the Bitlength and Bitems comma lists. The row context-menu item sends
 * the selected rows to AddToSpec with the current spec. AddToSpec asks a dialog for bolt type and
 * texts, then has AddScomToSpec build or reuse a BOLT/BDIA selector, a per-diameter BTYP selector
 * and an SPCO under the spec. The topmost new nodes are collected in a map and saved in one
 * ComboMultiTransaction.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction.EditService
{
	[EditService("SBOL")]
	public class EditServiceForSbol:EditServiceForNodeObjectCanInSpec
	{
		/// <summary>
		/// Resolved once, when the type is first initialised; GetComponentName returns this value.
		/// </summary>
		public static readonly string SBOL_NAME = ClassRelationManager.Instance.GetNameByType("SBOL");

		ToolStripMenuItem m_menuItemSpec;//添加到规格ToolStripMenuItem

		ToolStripMenuItem m_menuItemBrowseSpec;//浏览到ToolStripMenuItem

		public override System.Collections.Generic.List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
			columns.Add(CreateColumnFromProperty(dimSubType, "Name", true, 90));

			columns.Add(CreateColumnFromProperty(dimSubType, "Length", false, 80));

			columns.Add(CreateColumnFromProperty(dimSubType, "Xtralength", false, 90));

			// Built by hand rather than through CreateColumnFromProperty so its ValueType is
			// ReferrenceType, which matches the ReferrenceType value UpdateCell puts in this
			// column's cells.
			DataGridViewColumn columnNstdblength = new DataGridViewTextBoxColumn();
			columnNstdblength.HeaderText = "标准长度";
			columnNstdblength.DataPropertyName = "Nstdblength";
			columnNstdblength.ValueType = typeof(Pelretec.SpecTransaction.ValueTypes.ReferrenceType);
			columnNstdblength.Tag = new TagOfColumn("标准螺栓长度引用", true);
			// Programmatic sort mode means a header click does not sort the column by itself.
			columnNstdblength.SortMode = DataGridViewColumnSortMode.Programmatic;
			// With no Config the cell keeps the default background colour.
			if (this.Config!=null)
			{
				columnNstdblength.DefaultCellStyle.BackColor = this.Config.ColorCellNotNull;
			}
			columnNstdblength.ToolTipText = CreateToolTip(columnNstdblength);
			columns.Add(columnNstdblength);

			columns.Add(CreateColumnFromProperty(dimSubType, "Bdiameter", false, 90));

			columns.Add(CreateColumnFromProperty(dimSubType, "Noff", false, 90));

			columns.Add(CreateColumnFromProperty(dimSubType, "Bitems", false, 90));

			columns.Add(CreateColumnFromProperty(dimSubType, "Bitlength", false, 90));

			return columns;
		}

		protected override Pelretec.CommonTransaction.ComboMultiTransaction UpdateCell(DataGridViewCell cell, FrameWork.NodeObject obj, bool bToCell,ref bool bHandled)
		{
			string strPropertyName = cell.OwningColumn.DataPropertyName;
			// Only these three property names set bHandled; any other column leaves bHandled as it
			// was. Every path returns null.
			if (strPropertyName == "Nstdblength")
			{
				bHandled = true;
				// The direct cast requires obj to be a StandardBolt (or null); any other
				// NodeObject throws InvalidCastException.
				Pelretec.Catalogue.CatalogueDomain.StandardBolt theObj = (Pelretec.Catalogue.CatalogueDomain.StandardBolt)obj;
				if (bToCell)
				{
					NodeObject toValue = null;
					// A null object or an unset reference still gives a ReferrenceType, wrapping
					// null, which ReferrenceType.ToString shows as "(空)".
					if (theObj != null)
					{
						if (theObj.Nstdblength != null)
						{
							toValue = theObj.Accessor.Get(theObj.Nstdblength);
						}

					}

					cell.Value = new Pelretec.SpecTransaction.ValueTypes.ReferrenceType(toValue);
				}
				else
				{
					Pelretec.SpecTransaction.ValueTypes.ReferrenceType referrenceValue = cell.Value as Pelretec.SpecTransaction.ValueTypes.ReferrenceType;
					// If the cell does not hold a ReferrenceType, the as-cast yields null and null
					// is assigned.
					theObj.Nstdblength = referrenceValue;
				}
			}
            else if (strPropertyName == "Bitlength")
            {
                bHandled = true;
                Pelretec.Catalogue.CatalogueDomain.StandardBolt theObj = (Pelretec.Catalogue.CatalogueDomain.StandardBolt)obj;
                if (bToCell)
                {
                    string toValue = "";
                    if (theObj.Bitlength != null)
                    {
                        // Only double entries are shown and other entries are skipped, so a list
                        // of 10.0, "x" and 20.5 displays as "10,20.5".
                        foreach (object strItem in theObj.Bitlength)
                        { 
                            if (strItem is double)
                            {
                                toValue += strItem.ToString() + ",";
                            }
                        }
                      
                        // Trimming removes the comma left after the last item; an empty list shows
                        // "".
                        cell.Value = toValue.TrimEnd(new char[]{','});
                    }
                    else
                    {
                        cell.Value = "";
                    }
                    cell.ValueType = typeof(string);
                }
                else
                {
                    // A new list replaces the old one before parsing, so earlier values are
                    // dropped. Parts that fail double.TryParse are dropped silently: "10,abc,20.5"
                    // stores 10 and 20.5, and empty text stores an empty list.
                    StdArrayList nResultList = new StdArrayList();
                    theObj.Bitlength = nResultList;

                    var nlist = cell.Value == null? "":cell.Value.ToString();

                    string[] values = nlist.Split(new char[] { ',' });

                    foreach (string strItem in values)
                    {
                        double value = 0;
                        if (double.TryParse(strItem, out value))
                        {
                            nResultList.Add(value);
                        }
                    }
                }
            }
            else if (strPropertyName == "Bitems")
            {
                bHandled = true;
                Pelretec.Catalogue.CatalogueDomain.StandardBolt theObj = (Pelretec.Catalogue.CatalogueDomain.StandardBolt)obj;
                if (bToCell)
                {
                    string toValue = "";
                    // Unlike Bitlength, every entry is shown, whatever its type.
                    if (theObj.Bitems != null)
                    {
                        foreach (object strItem in theObj.Bitems)
                        {
                            toValue += strItem.ToString() + ",";
                        }

                        cell.Value = toValue.TrimEnd(new char[] { ',' });
                    }
                    else
                    {
                        cell.Value = "";
                    }
                    cell.ValueType = typeof(string);
                }
                else
                {
                    // The parts are stored as strings, unparsed and including empty ones: "a,,b"
                    // stores "a", "" and "b", and empty text stores one empty string.
                    StdArrayList nResultList = new StdArrayList();
                    theObj.Bitems = nResultList;

                    var nlist = "";
                    if(cell.Value != null)
                    {
                        nlist = cell.Value.ToString();
                    }

                    string[] values = nlist.Split(new char[] { ',' });

                    foreach (string strItem in values)
                    {
                        nResultList.Add(strItem);
                    }
                }
            }
			return null;
		}

		protected override string GetComponentName()
		{
			return EditServiceForSbol.SBOL_NAME;
		}

		/// <summary>
		/// The initializer's item is replaced in InitializeRowContextMenu, and only that second
		/// item gets the Click handler.
		/// </summary>
		ToolStripMenuItem m_menuItemBoltOther = new ToolStripMenuItem("添加螺母垫片到等级");

		protected override void InitializeRowContextMenu()
		{
			base.InitializeRowContextMenu();
			m_menuItemBoltOther = new ToolStripMenuItem("添加螺母垫片到等级");
			m_menuItemBoltOther.Click += new EventHandler(m_menuItemBoltOther_Click);
			// Index 4 requires m_contextMenuOfRow to hold at least four items already, otherwise
			// Insert throws.
			this.m_contextMenuOfRow.Items.Insert(4, this.m_menuItemBoltOther);
		}

		void m_menuItemBoltOther_Click(object sender, EventArgs e)
		{
			try
			{
				// The selection is copied to an array and added to the current spec; any exception
				// is reported rather than rethrown.
				int nRowCount = DataGridView.SelectedRows.Count;

				DataGridViewRow[] arrayRow = new DataGridViewRow[nRowCount];
				DataGridView.SelectedRows.CopyTo(arrayRow, 0);

				Spec theSpec = ApplicationService.ConfigService.CurrentSpec;

				this.AddToSpec(arrayRow, theSpec);
			}
			catch (Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
			}
		}

		protected override void AddToSpec(DataGridViewRow[] rows, Pelretec.Catalogue.CatalogueDomain.Spec spec)
		{
			if (rows == null || rows.Length == 0 || spec == null) return;

			// The first row's tag must be a TagOfRowCanInSpec with a Node; that node's owner, as a
			// BoltList, initialises the dialog for all rows.
			TagOfRowCanInSpec rowTag = rows[0].Tag as TagOfRowCanInSpec;

			//选择指定的螺母以及垫圈等级
			FormAddBOLTToSPEC frm = new FormAddBOLTToSPEC();
			frm.Initialize(spec, rowTag.Node.Owner as Pelretec.Catalogue.CatalogueDomain.BoltList, this.DataGridView);
			// Cancelling the dialog leaves the spec untouched.
			if (frm.ShowDialog() != DialogResult.OK)
			{
				return ;
			}

			MaterialText mText = frm.MText;
			DetailText dText = frm.DText;
			string strBoltType = frm.BoltType;
			string DefaultBoltType = frm.DefaultBoltType;

			int nOperateCount = 0;
			// Key: the topmost node created by this batch; value: the existing node it was
			// attached under. Each key becomes one create operation.
			Dictionary<NodeObject, NodeObject> mapTopCreatedNodes = new Dictionary<NodeObject, NodeObject>();
			foreach (DataGridViewRow row in rows)
			{
				// Rows without a tag or node are skipped and not counted, and neither are rows
				// whose bolt type already exists under the spec, so nOperateCount can be below
				// rows.Length.
				rowTag = row.Tag as TagOfRowCanInSpec;

				if (rowTag != null && rowTag.Node != null)
				{
					Spco nSpco = AddScomToSpec(spec,rowTag.Node, strBoltType, DefaultBoltType, dText, mText, mapTopCreatedNodes);

					if (nSpco != null)
					{
						rowTag.SpcoTemp = nSpco;
						nOperateCount++;
					}
				}
			}

			ComboMultiTransaction multiOperate = new ComboMultiTransaction();

			foreach (KeyValuePair<NodeObject, NodeObject> kp in mapTopCreatedNodes)
			{
				// Ids for the new subtree are built through the parent's accessor before the
				// create operation is queued.
				kp.Value.Accessor.BuildObjectsId(kp.Key);

				MultiCreateOperate theMultiOperate = new MultiCreateOperate();
				theMultiOperate.SaveOnly = true;
				theMultiOperate.IsImport = true;
				theMultiOperate.Add(kp.Key, kp.Value);
				multiOperate.Add(theMultiOperate);
			}

			// All create operations run as one combined transaction. On success, 3 rows with 2
			// added give a "部分" (partial) status that points to the output form.
			ComboMultiTransaction.ExecuteResulte result = multiOperate.Execute();
			switch (result)
			{
				case ComboMultiTransaction.ExecuteResulte.eSeccessful:
					{
						ApplicationService.WriteMessageToStatus(
							string.Format("添加螺栓到等级操作{0}成功。{1}",
							nOperateCount < rows.Length ? "部分" : "",
							nOperateCount < rows.Length ? "详情请查看信息输出。" : ""));
						ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, string.Format("添加螺栓到'{0}(ID{1})'，成功添加{2}个元件，总共指定{3}个元件。", spec.GetNavigationName(), spec.Id, nOperateCount, rows.Length));

						InvokeSpecTransactionOccurred();
					}
					break;
				case ComboMultiTransaction.ExecuteResulte.eUnsuccessful:
					ApplicationService.WriteMessageToStatus("添加螺栓到等级失败，详情请查看信息输出。");
					break;
				case ComboMultiTransaction.ExecuteResulte.eNoTransaction:
					ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("添加元件到'{0}(ID{1})'执行失败。详情请查看Pdmax日志记录(使用命令'OpenLog')。", spec.GetNavigationName(), spec.Id));
					break;
				default:
					break;
			}

			// Row status is updated for every result, including failure and no transaction.
			UpdateRowStatus(result);
		}

		
		Spco AddScomToSpec(Spec spec, NodeObject nodeObject, string strBoltType, string strDefaultBoltType, DetailText dText, MaterialText mText, Dictionary<NodeObject, NodeObject> mapTopCreatedNodes)
		{
            // The bolt selector is the first SELE child of the spec with Tanswer "BOLT" and
            // Question "BDIA".
            Sele sbolComp = null;
            foreach(NodeObject obj in spec.SubObjects)
            {
                Sele seleObj = obj as Sele;
                if(seleObj != null)
                {
                    if(seleObj.Tanswer == "BOLT" && seleObj.Question == "BDIA")
                    {
                        sbolComp = obj as Sele;
                        break;
                    }
                }
            }
			
			// The diameter is 0 when the node is not a StandardBolt or its Bdiameter does not
			// parse.
			double dBoltDia = this.GetBoltDia(nodeObject as Pelretec.Catalogue.CatalogueDomain.StandardBolt);

			//规格中没有定义BOLT
			if (sbolComp == null)
			{
				sbolComp = new Sele();
				sbolComp.Type = "SELE";
				sbolComp.Tanswer = "BOLT";
				sbolComp.Tdefault = "NONE";
				sbolComp.Question = "BDIA";

				Sele theSele = new Sele();
				theSele.Type = "SELE";
				theSele.Answer = dBoltDia;
				theSele.Maxanswer = dBoltDia;
				theSele.Tdefault = strDefaultBoltType;
				theSele.Question = "BTYP";

				Spco spco = new Spco();
				spco.Type = "SPCO";
				spco.Tanswer = strBoltType;

                spco.Matxt = mText != null ? mText.Id : null;
                spco.Detref = dText != null ? dText.Id : null;

				spco.Bltref = nodeObject.Id;
				// For example, spec "A", bolt type "B" and diameter 16 give "A/B:16".
				spco.Name = string.Format("{0}/{1}:{2}", spec.Name, strBoltType, dBoltDia);

                spec.AddSub(sbolComp);
                sbolComp.AddSub(theSele);
                theSele.AddSub(spco);

                mapTopCreatedNodes.Add(sbolComp, spec);

                return spco;
			}
			else
			{
				//在现有螺栓下查找相同直径
				Sele sele = null;
				foreach (NodeObject obj in sbolComp.SubObjects)
				{
					Sele s = obj as Sele;

					if (s != null)
					{
						// Diameters are matched by exact double equality.
						if (s.Answer == dBoltDia)
						{
							sele = s;
							break;
						}
					}
				}

				//没有相同直径
				if (sele == null)
				{
					sele = new Sele();
					sele.Type = "SELE";
					sele.Answer = dBoltDia;
					sele.Maxanswer = dBoltDia;
					sele.Tdefault = strDefaultBoltType;
					sele.Question = "BTYP";

					Spco spco = new Spco();
					spco.Type = "SPCO";
					spco.Tanswer = strBoltType;

                    spco.Matxt = mText != null ? mText.Id : null;
                    spco.Detref = dText != null ? dText.Id : null;

					spco.Bltref = nodeObject.Id;
					spco.Name = string.Format("{0}/{1}:{2}", spec.Name, strBoltType, dBoltDia);

					sbolComp.AddSub(sele);
					sele.AddSub(spco);

					// If sbolComp was itself created earlier in this batch, it is already a key
					// and the new sele is saved with its subtree, so sele is not added separately.
					if (!mapTopCreatedNodes.ContainsKey(sbolComp))
					{
						mapTopCreatedNodes.Add(sele, sbolComp);
					}

					return spco;
				}
				else
				{
					Spco nSpcoTest;
					foreach (NodeObject obj in sele.SubObjects)
					{
						// An SPCO with the same bolt type under this diameter counts as a
						// duplicate. Null is returned so the row is not counted.
						nSpcoTest = obj as Spco;
						if (nSpcoTest.Tanswer == strBoltType)
						{
							ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, string.Format("添加螺栓到'{0}'时，'{1}({2})'已存在于该等级！", spec.GetNavigationName(), nodeObject.GetNavigationName(), nodeObject.Id));

							return null;
						}
					}

					Spco spco = new Spco();
					spco.Type = "SPCO";
					spco.Tanswer = strBoltType;

                    spco.Matxt = mText != null ? mText.Id : null;
                    spco.Detref = dText != null ? dText.Id : null;

					spco.Bltref = nodeObject.Id;
					spco.Name = string.Format("{0}/{1}:{2}", spec.Name, strBoltType, dBoltDia);
					sele.AddSub(spco);

					// The SPCO is registered only if neither its selector nor the BDIA selector
					// above it is already a new top node of this batch.
					if (!mapTopCreatedNodes.ContainsKey(sele) && !mapTopCreatedNodes.ContainsKey(sele.Owner))
					{
						mapTopCreatedNodes.Add(spco, sele);
					}

					return spco;
				}
			}
		}

		/// <summary>
		/// Spaces and parentheses are trimmed before parsing, so " (16) " gives 16, while "M16"
		/// fails and gives 0.
		/// </summary>
		private double GetBoltDia(StandardBolt bolt)
		{
			double dBoltDia = 0;
			if (bolt != null)
			{
				if (bolt.Bdiameter != null)
				{
					string strBoltDiaInput = bolt.Bdiameter.Trim(new char[] { ' ', '(', ')' });
					double.TryParse(strBoltDiaInput, out dBoltDia);
				}
			}

			return dBoltDia;
		}
	}
}
