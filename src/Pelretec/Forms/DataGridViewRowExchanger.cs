/*
 * Moves data between grid rows and domain items. SimpleDataGridViewRowCollection keeps rows in
 * index order and copies their cell values and tags, cloning tag objects where it can.
 * DataGridViewExchanger reflects over the item type's public properties to build text-box columns
 * and records them in a PropertyColumnMapping. ItemToRow and RowToItem then use that map to write
 * property values into cells and read them back, with one column per position for list properties.
 * Columns must be read first to fill the map. Errors are logged through ErrorManager and
 * swallowed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace Pelretec.Forms
{
	/// <summary>
	/// List of grid rows that the copy methods keep in ascending row-index order, so position i in
	/// two collections pairs the i-th rows of each selection.
	/// </summary>
	public class SimpleDataGridViewRowCollection : List<DataGridViewRow>
	{
		public void AddSelectedRows(DataGridViewSelectedRowCollection selectedRows)
		{
			foreach (DataGridViewRow row in selectedRows)
			{
				this.Add(row);
			}
		}

		/// <summary>
		/// Sorting is needed because the selection collection need not list rows in grid order.
		/// </summary>
		public void SetBy(DataGridViewSelectedRowCollection selectedRows)
		{
			this.Clear();
			this.AddSelectedRows(selectedRows);
			this.Sort(CompareRowByIndex);
		}

		/// <summary>
		/// Fills this list with clones of that's rows, so edits to the copies don't reach the
		/// source rows. A failure part way leaves the rows cloned so far.
		/// </summary>
		public void CopyFrom(SimpleDataGridViewRowCollection that)
		{
			try
			{
				this.Clear();
				DataGridViewRow row2Add = null;
				foreach (DataGridViewRow row in that)
				{
					row2Add = CloneRow(row);
					this.Add(row2Add);
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		public void CopyFrom(DataGridViewSelectedRowCollection selectedRows)
		{
			SimpleDataGridViewRowCollection rows = GetSelectedRowsSortedByIndex(selectedRows);
			this.CopyFrom(rows);
		}

		/// <summary>
		/// Pairs rows by position up to the shorter count and writes this list's cell values and
		/// tags into that list's rows. CopyRowData takes the destination first, so that[i] receives
		/// the data. Rows past the shorter count in either list are left untouched.
		/// </summary>
		public void Replace(SimpleDataGridViewRowCollection that)
		{
			try
			{
				int rowCount = Math.Min(that.Count, this.Count);
				for (int i = 0 ; i < rowCount ; i++)
				{
					CopyRowData(that[i], this[i]);

					// dstRow is the row in that, which receives the tag; srcRow is the row in
					// this, which supplies it.
					DataGridViewRow dstRow = that[i];
					DataGridViewRow srcRow = this[i];
					if (srcRow.Tag != null)
					{
						if (srcRow.Tag is SimpleDataGridView.RowTag)
						{
							SimpleDataGridView.RowTag srcTag = srcRow.Tag as SimpleDataGridView.RowTag;
							SimpleDataGridView.RowTag dstTag = dstRow.Tag as SimpleDataGridView.RowTag;
							// When the receiving row has no RowTag, a new one is made; it is
							// attached to the row only at the end of this branch.
							if (dstTag == null)
								dstTag = new SimpleDataGridView.RowTag();

							// A null inner tag leaves the receiving RowTag's inner tag as it was.
							if (srcTag.Tag != null)
							{
                                Pelretec.FrameWork.NodeObject aMo = srcTag.Tag as Pelretec.FrameWork.NodeObject;

								if (aMo != null)
								{
                                    Pelretec.FrameWork.NodeObject newMo = dstTag.Tag as Pelretec.FrameWork.NodeObject;
									// If the receiving side has no node object yet, the source is
									// cloned and cleared and given a fresh ObjectId, so the copy
									// doesn't share the source's identity.
									if (newMo == null)
									{
                                        newMo = aMo.Clone() as Pelretec.FrameWork.NodeObject;
										newMo.Clear();
										newMo.Id = new Pelretec.FrameWork.ObjectId();
										dstTag.Tag = newMo;
									}
									else
									{
										// An existing node object takes over the source's data but
										// gets its own Id back after CopyFrom, so it keeps its
										// identity.
										Pelretec.FrameWork.ObjectId id = newMo.Id;
										newMo.CopyFrom(aMo);
										newMo.Id = id;
									}
								}
								else
								{
									// Other inner tags are cloned when they are ICloneable and
									// otherwise shared by reference.
									ICloneable cloneable = srcTag.Tag as ICloneable;
									if (cloneable != null)
										dstTag.Tag = cloneable.Clone();
									else
										dstTag.Tag = srcTag.Tag;
								}
							}

							dstRow.Tag = dstTag;
						}
						else
						{
							dstRow.Tag = CloneObject(srcRow.Tag);
						}

					}
					else
					{
						// srcRow.Tag is null here, so this clears the receiving row's tag.
						dstRow.Tag = srcRow.Tag;
					}
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		public void Replace(DataGridViewSelectedRowCollection selectedRows)
		{
			SimpleDataGridViewRowCollection rows = GetSelectedRowsSortedByIndex(selectedRows);
			this.Replace(rows);
		}

		/// <summary>
		/// Same result as SetBy, but in a new collection rather than an existing one.
		/// </summary>
		public static SimpleDataGridViewRowCollection GetSelectedRowsSortedByIndex(DataGridViewSelectedRowCollection selectedRows)
		{
			SimpleDataGridViewRowCollection rows = new SimpleDataGridViewRowCollection();
			rows.AddSelectedRows(selectedRows);
			rows.Sort(CompareRowByIndex);
			return rows;
		}

		/// <summary>
		/// Orders rows ascending by Index, and equal indices compare as 0. For example, rows 5, 2
		/// and 9 sort to 2, 5, 9.
		/// </summary>
		public static int CompareRowByIndex(DataGridViewRow x, DataGridViewRow y)
		{
			if (x.Index < y.Index) return -1;
			if (x.Index > y.Index) return 1;
			return 0;
		}

		/// <summary>
		/// Copies cell values by position up to the shorter cell count. A 5-cell destination and a
		/// 3-cell source copy cells 0 to 2 and leave cells 3 and 4 as they were.
		/// </summary>
		public static void CopyRowData(DataGridViewRow destRow, DataGridViewRow srcRow)
		{
			try
			{
				DataGridViewCellCollection newRowCells = destRow.Cells;
				DataGridViewCellCollection rowCells = srcRow.Cells;
				int count = Math.Min(newRowCells.Count, rowCells.Count);
				for (int i = 0 ; i < count ; i++)
				{
					newRowCells[i].Value = rowCells[i].Value;
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// Clones the row, then copies the cell values explicitly and gives the clone its own tag.
		/// A RowTag is replaced by a new RowTag whose inner tag goes through CloneObject. If a step
		/// throws, the error is logged and the clone is still returned with whatever was copied so
		/// far.
		/// </summary>
		public static DataGridViewRow CloneRow(DataGridViewRow row)
		{
			DataGridViewRow newRow = row.Clone() as DataGridViewRow;
			try
			{
				CopyRowData(newRow, row);

				if (row.Tag != null)
				{
					if (row.Tag is SimpleDataGridView.RowTag)
					{
						SimpleDataGridView.RowTag rowTag = row.Tag as SimpleDataGridView.RowTag;
						SimpleDataGridView.RowTag newRowTag = new SimpleDataGridView.RowTag();
						newRow.Tag = newRowTag;

						if (rowTag.Tag != null)
							newRowTag.Tag = CloneObject(rowTag.Tag);
					}
					else
					{
						newRow.Tag = CloneObject(row.Tag);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
			return newRow;
		}

		/// <summary>
		/// ICloneable is tried first, so the NodeObject branch runs only for node objects that
		/// don't implement it; such a clone is cleared and given a fresh ObjectId. Anything else
		/// comes back as the same reference.
		/// </summary>
		public static object CloneObject(object sourceObject)
		{
			ICloneable cloneable = sourceObject as ICloneable;
			if (cloneable != null)
			{
				return cloneable.Clone();
			}
            Pelretec.FrameWork.NodeObject mo = sourceObject as Pelretec.FrameWork.NodeObject;
			if (mo != null)
            {
                Pelretec.FrameWork.NodeObject newMo = mo.Clone() as Pelretec.FrameWork.NodeObject;
                newMo.Clear();
                newMo.Id = new Pelretec.FrameWork.ObjectId();
                return newMo;
            }
			return sourceObject;
		}
	}

	/// <summary>
	/// Base for row exchangers with do-nothing defaults. NewItem and Columns return null, and the
	/// event handlers and the item/row transfers do nothing until overridden.
	/// </summary>
	public abstract class IDataGridViewRowExchanger
	{
		public virtual void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
		}
		public virtual void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
		}
		public virtual void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
		}
		public virtual void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
		}
		public virtual object NewItem()
		{
			return null;
		}
		public virtual void ItemToRow(object data, DataGridViewRow row)
		{
		}
		public virtual void RowToItem(DataGridViewRow row, object data)
		{
		}

		public virtual List<DataGridViewColumn> Columns
		{
			get
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Reflects over ElementType.DomainType. Model is the list of items it reads to size the
	/// columns for list properties.
	/// </summary>
	public class DataGridViewExchanger : IDataGridViewRowExchanger
	{
		public Pelretec.FrameWork.ClassRelation.ElementType ElementType;
		public System.Collections.IList Model;

		/// <summary>
		/// Columns per property. It is filled on the first read of Columns, and ItemToRow and
		/// RowToItem read it.
		/// </summary>
		private PropertyColumnMapping m_PropertyColumnMap = new PropertyColumnMapping();
		public PropertyColumnMapping PropertyColumnMap
		{
			get { return m_PropertyColumnMap; }
		}

		public DataGridViewExchanger(Pelretec.FrameWork.ClassRelation.ElementType theItemType, System.Collections.IList theModel)
		{
			this.ElementType = theItemType;
			this.Model = theModel;
		}

		/// <summary>
		/// Builds the map only while it is empty; once it holds entries, later reads return the
		/// same columns, so Model is sampled only on the first build. Properties marked
		/// Browsable(false) are skipped. A failure part way is logged, and the columns added so far
		/// are returned.
		/// </summary>
		public override List<DataGridViewColumn> Columns
		{
			get
			{
				if (PropertyColumnMap != null && PropertyColumnMap.Count > 0)
				{
					return PropertyColumnMap.GetColumns();
				}

				try
				{
					PropertyInfo[] theProperties = this.ElementType.DomainType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
					foreach (PropertyInfo theProperty in theProperties)
					{
						object[] attris = theProperty.GetCustomAttributes(typeof(BrowsableAttribute), true);
						if (attris != null && attris.Length > 0)
						{
							BrowsableAttribute baAttri = attris[0] as BrowsableAttribute;
							if (!baAttri.Browsable)
							{
								continue;
							}
						}
						
						//值类型
						if (theProperty.PropertyType.IsValueType)
						{
							// Value types get one column each. This test comes before the IList
							// test, so a struct that implements IList still gets just one column.
							PropertyColumnMap.AddColumn(theProperty);
						}
						//数组
						else if (PropertyColumnMapping.IsEnumerable(theProperty))
						{
							// SubObjects is left out of the grid entirely.
							if (theProperty.Name == "SubObjects")
								continue;
								
							// One column per position, up to the longest list in Model. If items
							// hold Param lists of 2 and 3 entries, three columns Param[1] to
							// Param[3] are made. Items whose value isn't an IList count as 0.
							int maxCount = MaximumItemCountOfListProperty(theProperty);
							if (maxCount < 1)
							{
								// An empty column list is still recorded so the property stays in
								// the map. ItemToRow skips it, and RowToItem rebuilds its list
								// from no columns, empty.
								PropertyColumnMap.Add(theProperty, new List<PropertyColumnPair>());
								continue;
							}

							for (int i = 0; i < maxCount; i++)
							{
								// Each call takes the property's current column count as its
								// index, so the indices run 0, 1, 2.
								PropertyColumnMap.AddIndexedColumn(theProperty);
							}
						}
						//引用类型
						else
						{
							// Other reference types get a column only when their TypeConverter
							// converts both from and to string, because the cell is a text box.
							// Other reference types are left out.
							TypeConverter tconv = TypeDescriptor.GetConverter(theProperty.PropertyType);
							if (tconv != null 
								&& tconv.CanConvertFrom(typeof(string))
								&& tconv.CanConvertTo(typeof(string)))
							{
								PropertyColumnMap.AddColumn(theProperty);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ErrorManager.Error(ex);
				}

				return PropertyColumnMap.GetColumns();
			}
		}

		public override object NewItem()
		{
			return ElementType.CreateInstance();
		}

		/// <summary>
		/// Cells are addressed by Column.Index, which is -1 for a column not yet added to a grid.
		/// The map's columns must therefore already be in the row's grid.
		/// </summary>
		public override void ItemToRow(object data, DataGridViewRow row)
		{
			try
			{
				foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in PropertyColumnMap)
				{
					if (kvp.Value == null
						|| kvp.Value.Count < 1)
					{
						continue;
					}

					//数组引用类型需特殊处理
					if (PropertyColumnMapping.IsEnumerable(kvp.Key))
					{
						IList list = kvp.Key.GetValue(data, null) as IList;
						foreach (PropertyColumnPair pcp in kvp.Value)
						{
							// Positions beyond the end of the item's list, or any position when
							// the list is null, show an empty cell. A 2-entry list under three
							// columns leaves the third cell null.
							if (list == null
								|| pcp.ListPropertyIndex >= list.Count)
							{
								row.Cells[pcp.Column.Index].Value = null;
								continue;
							}

							row.Cells[pcp.Column.Index].Value = list[pcp.ListPropertyIndex];
						}
						continue;
					}

					// A plain property uses its first and only pair's column.
					row.Cells[kvp.Value[0].Column.Index].Value = kvp.Key.GetValue(data, null);
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// Reads cells back into the item, the reverse of ItemToRow.
		/// </summary>
		public override void RowToItem(DataGridViewRow row, object data)
		{
			try
			{
				foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in PropertyColumnMap)
				{
					if (kvp.Value == null)
						continue;

					if (PropertyColumnMapping.IsEnumerable(kvp.Key))
					{
						// An array cannot grow, so its items are gathered in a list and set as a new
						// array below (a missing array stays missing when no cell has an item); the
						// array the item holds is not cleared.
						object list = kvp.Key.PropertyType.IsArray ? new ArrayList() : kvp.Key.GetValue(data, null);
						// A null list that isn't an array is created with the property type's
						// parameterless constructor and stored on the item before it is filled.
						if (list == null)
						{
							list = Activator.CreateInstance(kvp.Key.PropertyType);
							kvp.Key.SetValue(data, list, null);
						}

						IList anIlist = list as IList;
						if (anIlist != null)
						{
							// The list is cleared and refilled from the cells in column order.
							// Null cells are skipped, so gaps close up: cells 1, null, 3 give a
							// list of 1, 3.
							anIlist.Clear();
							foreach (PropertyColumnPair pcp in kvp.Value)
							{
								object value = row.Cells[pcp.Column.Index].Value;
								if (value == null)
									continue;
								// For the property named Param, each value is converted to double
								// through its text, using double.Parse and the current culture.
								if (kvp.Key.Name == "Param")
									anIlist.Add(double.Parse(value.ToString()));
								else
									anIlist.Add(value);
							}
						}
						// ToArray casts each gathered value to the array's element type. A value
						// that can't be cast throws, and the catch below then ends the loop for
						// all remaining properties.
						if (kvp.Key.PropertyType.IsArray && kvp.Key.CanWrite
							&& (((ArrayList)list).Count > 0 || kvp.Key.GetValue(data, null) != null))
							kvp.Key.SetValue(data, ((ArrayList)list).ToArray(kvp.Key.PropertyType.GetElementType()), null);
					}
					else if (kvp.Value[0].ListPropertyIndex < 0
						&& kvp.Value[0].Property.CanWrite)
					{
						// Mono's grid keeps the text typed into a cell (it raises no CellParsing), so the
						// text is converted to the property's type here as OnCellParsing converts it.
						object value = row.Cells[kvp.Value[0].Column.Index].Value;
						// Only plain, writable properties are set here; read-only ones are
						// skipped. An empty string becomes null instead of going to the converter.
						TypeConverter converter = TypeDescriptor.GetConverter(kvp.Key.PropertyType);
						if (value is string && !kvp.Key.PropertyType.IsInstanceOfType(value) && converter.CanConvertFrom(typeof(string)))
							value = (string)value == string.Empty ? null : converter.ConvertFrom(value);
						kvp.Value[0].Property.SetValue(data, value, null);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// Converts the edited value to the cell's DesiredType. Each early return leaves
		/// ParsingApplied false, so the grid parses the value itself. That happens for a null
		/// value, for a value already of the right type, and when the converter doesn't accept the
		/// value's type.
		/// </summary>
		public override void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			try
			{
				if (e.Value == null)
					return;

				if (e.Value.GetType() == e.DesiredType)
					return;

				TypeConverter converter = TypeDescriptor.GetConverter(e.DesiredType);
				if (converter == null)
					return;

				if (!converter.CanConvertFrom(e.Value.GetType()))
					return;

				if (e.Value.GetType() == typeof(string))// 此为必须
				{
					// An empty string becomes null, so clearing a cell stores null instead of
					// failing conversion. For an int column, "" gives null and "12" gives 12.
					if ((e.Value as string) == string.Empty)// 此为必须
					{// 此为必须
						e.Value = null;// 此为必须
					}// 此为必须
					else// 此为必须
					{// 此为必须
						e.Value = converter.ConvertFrom(e.Value);// 此为必须
					}// 此为必须
				}// 此为必须
				else// 此为必须
				{
					e.Value = converter.ConvertFrom(e.Value);
				}

				e.ParsingApplied = true;
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// Converts the value to DesiredType for display only when that type's converter accepts
		/// the value's type, and sets FormattingApplied only then. Otherwise the grid formats the
		/// value by its own rules.
		/// </summary>
		public override void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				if (e.Value == null)
					return;

				if (e.Value.GetType() == e.DesiredType)
					return;

				TypeConverter converter = TypeDescriptor.GetConverter(e.DesiredType);
				if (converter == null)
					return;

				if (!converter.CanConvertFrom(e.Value.GetType()))
					return;

				e.Value = converter.ConvertFrom(e.Value);
				
				e.FormattingApplied = true;
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		public override void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
		}
		public override void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
		}

		/// <summary>
		/// Returns the length of the longest IList this property holds across the items in Model.
		/// The result is 0 for an empty Model or when no item holds a list.
		/// </summary>
		private int MaximumItemCountOfListProperty(PropertyInfo thePropertyInfo)
		{
			int count = 0;
			foreach (object obj in Model)
			{
				IList list = thePropertyInfo.GetValue(obj, null) as IList;
				if (list != null)
				{
					if (list.Count > count)
						count = list.Count;
				}
			}
			return count;
		}

	}

	/// <summary>
	/// Links one property to one grid column. ListPropertyIndex -1 means the column shows the whole
	/// property; 0 or above means it shows that position of a list property.
	/// </summary>
	public class PropertyColumnPair
	{
		public PropertyInfo Property;
		public DataGridViewColumn Column;

		int m_ListPropertyIndex = -1;
		public int ListPropertyIndex
		{
			get { return m_ListPropertyIndex; }
			// Setting an index of 0 or more renames the column with a 1-based suffix: index 2
			// gives the name Param[3] and a header of the display name plus [3]. Property and
			// Column must be set first. Setting -1, or the current value, renames nothing.
			set
			{
				if (value == m_ListPropertyIndex)
					return;

				m_ListPropertyIndex = value;

				if (m_ListPropertyIndex < 0)
					return;

				string tffix = "[" + (m_ListPropertyIndex+1).ToString() + "]";
				Column.Name = Property.Name + tffix;

				object[] attris = Property.GetCustomAttributes(typeof(DisplayNameAttribute), true);
				if (attris != null && attris.Length > 0)
				{
					Column.HeaderText = (attris[0] as DisplayNameAttribute).DisplayName + tffix;
				}
				else
				{
					Column.HeaderText = Column.Name;
				}
			}
		}

		int m_DisplayIndex = -1;
		public int DisplayIndex
		{
			get { return m_DisplayIndex; }
		}

		public PropertyColumnPair()
		{
		}

		public PropertyColumnPair(PropertyInfo aProperty, DataGridViewColumn aColumn)
		{
			this.Property = aProperty;
			this.Column = aColumn;
		}
		/// <summary>
		/// The index is assigned last because its setter reads Property and Column.
		/// </summary>
		public PropertyColumnPair(PropertyInfo aProperty, DataGridViewColumn aColumn, int aIndex)
		{
			this.Property = aProperty;
			this.Column = aColumn;
			this.ListPropertyIndex = aIndex;
		}
	}

	/// <summary>
	/// Maps each property to its columns in the order they were added. Plain properties hold one
	/// pair; list properties hold one pair per list position.
	/// </summary>
	public class PropertyColumnMapping : Dictionary<PropertyInfo, List<PropertyColumnPair>>
	{
		public static DataGridViewColumn NewTextBoxColumn(PropertyInfo aPropertyInfo)
		{
			DataGridViewTextBoxColumn textboxColumn = new DataGridViewTextBoxColumn();
			textboxColumn.Name = aPropertyInfo.Name;

			object[] attris = aPropertyInfo.GetCustomAttributes(typeof(DisplayNameAttribute), true);
			if (attris != null && attris.Length > 0)
			{
				textboxColumn.HeaderText = (attris[0] as DisplayNameAttribute).DisplayName;
			}
			else
			{
				textboxColumn.HeaderText = textboxColumn.Name;
			}
			
			textboxColumn.ValueType = aPropertyInfo.PropertyType;
			textboxColumn.SortMode = DataGridViewColumnSortMode.Programmatic;

			return textboxColumn;
		}

		/// <summary>
		/// The column gets no name or header here; the ListPropertyIndex setter supplies them when
		/// the pair is made.
		/// </summary>
		public static DataGridViewColumn NewIndexedTextBoxColumn(PropertyInfo aPropertyInfo)
		{
			DataGridViewTextBoxColumn textboxColumn = new DataGridViewTextBoxColumn();
			textboxColumn.ValueType = typeof(string);
			textboxColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			return textboxColumn;
		}

		/// <summary>
		/// Tests for an interface named IList, which arrays and List&lt;T&gt; implement and string
		/// does not.
		/// </summary>
		public static bool IsEnumerable(PropertyInfo aPropertyInfo)
		{
			return aPropertyInfo.PropertyType.GetInterface("IList", false) != null;
		}

		public PropertyColumnPair AddColumn(PropertyInfo aProperty)
		{
			return AddPropertyColumnPair(aProperty, NewTextBoxColumn(aProperty));
		}

		public PropertyColumnPair AddIndexedColumn(PropertyInfo aProperty)
		{
			return AddIndexedPropertyColumnPair(aProperty, NewIndexedTextBoxColumn(aProperty));
		}

		/// <summary>
		/// Removes the pair for aColumn and shifts later positions down so the indices stay
		/// contiguous. Removing Param[2] from Param[1] to Param[3] renumbers the old Param[3] to
		/// Param[2] and renames its column. aColumn must be in the map, because target is used
		/// without a null check.
		/// </summary>
		public void RemoveColumn(DataGridViewColumn aColumn)
		{
			PropertyColumnPair target = GetPropertyColumnPair(aColumn);
			List<PropertyColumnPair> pcps = null;
			PropertyColumnPair toRemove = null;
			if (TryGetValue(target.Property, out pcps))
			{
				foreach (PropertyColumnPair pcp in pcps)
				{
					if (pcp.Column == aColumn)
					{
						toRemove = pcp;
						break;
					}
				}
				if (toRemove != null)
				{
					pcps.Remove(toRemove);
				}
				foreach (PropertyColumnPair pcp in pcps)
				{
					if (pcp.ListPropertyIndex > target.ListPropertyIndex)
					{
						pcp.ListPropertyIndex--;
					}
				}
			}
		}

		/// <summary>
		/// Adds a plain pair when the property has no columns yet. Otherwise the new column takes
		/// the next list position, which is the current count.
		/// </summary>
		public PropertyColumnPair AddPropertyColumnPair(PropertyInfo aProperty, DataGridViewColumn aColumn)
		{
			int count = GetColumns(aProperty).Count;
			if (count > 0)
			{ // if there is indexed column for the property exist
				return AddIndexedPropertyColumnPair(aProperty, aColumn, count);
			}
			else
			{
				return AddIndexedPropertyColumnPair(aProperty, aColumn, -1);
			}
		}

		public PropertyColumnPair AddIndexedPropertyColumnPair(PropertyInfo aProperty, DataGridViewColumn aColumn)
		{
			return AddIndexedPropertyColumnPair(aProperty, aColumn, GetColumns(aProperty).Count);
		}

		/// <summary>
		/// The property's pair list is created on first use.
		/// </summary>
		public PropertyColumnPair AddIndexedPropertyColumnPair(PropertyInfo aProperty, DataGridViewColumn aColumn, int aIndex)
		{
			PropertyColumnPair pcp = new PropertyColumnPair(aProperty, aColumn, aIndex);
			List<PropertyColumnPair> curPcps = null;
			if (TryGetValue(aProperty, out curPcps))
			{
				curPcps.Add(pcp);
			}
			else
			{
				curPcps = new List<PropertyColumnPair>();
				curPcps.Add(pcp);
				this.Add(aProperty, curPcps);
			}
			return pcp;
		}

		/// <summary>
		/// All columns, grouped by property in the dictionary's enumeration order.
		/// </summary>
		public List<DataGridViewColumn> GetColumns()
		{
			List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
			foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in this)
			{
				foreach (PropertyColumnPair pcp in kvp.Value)
				{
					columns.Add(pcp.Column);
				}
			}

			return columns;
		}

		/// <summary>
		/// Returns an empty list for an unmapped property.
		/// </summary>
		public List<DataGridViewColumn> GetColumns(PropertyInfo aProperty)
		{
			List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
			List<PropertyColumnPair> curPcps = null;
			if (TryGetValue(aProperty, out curPcps))
			{
				foreach (PropertyColumnPair pcp in curPcps)
				{
					columns.Add(pcp.Column);
				}
			}

			return columns;
		}

		/// <summary>
		/// These lookups scan every pair and return the first match, or null. The index overloads
		/// compare Column.Index, so they match only columns that are in a grid.
		/// </summary>
		public PropertyInfo GetProperty(DataGridViewColumn aColumn)
		{
			foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in this)
			{
				foreach (PropertyColumnPair pcp in kvp.Value)
				{
					if (pcp.Column == aColumn)
					{
						return kvp.Key;
					}
				}
			}

			return null;
		}

		public PropertyInfo GetProperty(int aColumnIndex)
		{
			foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in this)
			{
				foreach (PropertyColumnPair pcp in kvp.Value)
				{
					if (pcp.Column.Index == aColumnIndex)
					{
						return kvp.Key;
					}
				}
			}

			return null;
		}

		public PropertyColumnPair GetPropertyColumnPair(DataGridViewColumn aColumn)
		{
			foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in this)
			{
				foreach (PropertyColumnPair pcp in kvp.Value)
				{
					if (pcp.Column == aColumn)
					{
						return pcp;
					}
				}
			}

			return null;
		}

		public PropertyColumnPair GetPropertyColumnPair(int aColumnIndex)
		{
			foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvp in this)
			{
				foreach (PropertyColumnPair pcp in kvp.Value)
				{
					if (pcp.Column.Index == aColumnIndex)
					{
						return pcp;
					}
				}
			}

			return null;
		}
	}
}
