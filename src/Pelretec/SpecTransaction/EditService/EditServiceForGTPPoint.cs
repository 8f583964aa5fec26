/*
 * Base editor for point-type nodes: it supplies the shared point columns and turns an edited grid
 * row into a node object. When a cell changes, the row's cells are copied by property name onto a
 * clone of the row's node, or onto a new instance of ObjType. Subscribers to OnGTPPointModifyed
 * receive the result. If any column marked NotNull holds no value, nothing is raised. Derived
 * editors append their own columns after the ones built here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// 管口元件的编辑服务类
	/// </summary>
	public abstract class EditServiceForGTPPoint : EditServiceBase
	{
		#region OnGTPPointModifyed

		/// <summary>
		/// 管道改变的事件代理，此为定义原形
		/// </summary>
		/// <param name="obj"></param>
		public delegate void dOnGTPPointModifyed(NodeObject obj);

		/// <summary>
		/// Backing field for the public event. Keeping it private lets this class both raise it and
		/// inspect its handler list.
		/// </summary>
		private event dOnGTPPointModifyed m_eOnGTPPointModifyed;

		public event dOnGTPPointModifyed OnGTPPointModifyed
		{
			add { m_eOnGTPPointModifyed += value; }
			remove { m_eOnGTPPointModifyed -= value; }
		}

		/// <summary>
		/// 判断将要触发的事件有没有被实现
		/// </summary>
		/// <param name="obj">EditService，避免了所有EditService都在监听事件</param>
		/// <returns></returns>
		public bool IsEventOnGTPPointModifyedAttached(object obj)
		{
			// With no handlers at all, nothing can match.
			if (m_eOnGTPPointModifyed == null) return false;

			Delegate[] delegates = m_eOnGTPPointModifyed.GetInvocationList();

			foreach (Delegate delegatetemp in delegates)
			{
				// Targets are compared by reference. A static handler has a null Target, so
				// passing null matches any static handler.
				if (delegatetemp.Target == obj)
					return true;
			}
			return false;
		}
		#endregion

		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// These seven columns form the start of every derived editor's row, since the derived
			// classes call this method first.
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			result.Add(CreateColumnFromProperty(dimSubType, "Number", true, 60));
			result.Add(CreateColumnFromProperty(dimSubType, "Pbore", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Pconnect", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Pskey", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Pvifilter", false, 60));
			result.Add(CreateColumnFromProperty(dimSubType, "Pwidth", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Pheight", false, 80));

			return result;
		}

		#endregion


		#region 处理值改变的过程

		/// <summary>
		/// 单元格值改变
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="bCancel">是否取消事件</param>
		public override void OnCellValueChanging(DataGridViewCell cell, ref bool bCancel)
		{
			try
			{
				// A null result means a required cell was empty, and then no event is raised.
				NodeObject node = OnCellValueChanged(cell);
				if (node != null)
				{
					//调用事件监听程序处理相关过程，
					if (m_eOnGTPPointModifyed != null)
						m_eOnGTPPointModifyed(node);
				}
			}
			catch(Exception exp)
			{
				// Errors are logged and not rethrown. bCancel is never changed here, so the edit
				// is not cancelled.
				ApplicationService.WriteMessageOfException(exp);
			}
		}

		/// <summary>
		/// 单元格的值改变
		/// </summary>
		/// <param name="cell"></param>
		/// <returns></returns>
		private NodeObject OnCellValueChanged(DataGridViewCell cell)
		{
			//获取将要改变的Node
			NodeObject node = null;
			// The row's Tag must be a TagOfRow. Otherwise tag is null, the next line throws, and
			// the error is logged by the caller.
			TagOfRow tag = cell.OwningRow.Tag as TagOfRow;
			if (tag.Node != null)
			{
				// Values are written onto the object Clone returns, not onto tag.Node itself.
				node = tag.Node.Clone() as NodeObject;
			}
			else
			{
				// A row with no node yet gets a new instance of ObjType, created by its default
				// constructor.
				node = System.ComponentModel.TypeDescriptor.CreateInstance(null, this.ObjType, null, null) as NodeObject;
			}

			//获取类型，准备赋值
			Type subType = node.GetType();

			//循环行列设置
			foreach (DataGridViewCell cellitem in cell.OwningRow.Cells)
			{
				// Each cell has its own try block, so one failing property assignment is logged
				// and the remaining cells are still copied.
				try
				{
					//获取列引用
					TagOfColumn columnTag = cellitem.OwningColumn.Tag as TagOfColumn;

					//按当前不为空不等于空检查情况不为空
					if (columnTag.NotNull)
					{
						//如果为空则终止设置
						if (cellitem.Value == null || cellitem.Value is DBNull) return null;

						//如果类型为字符串而且为空则终止设置
						if (cellitem.Value is string && (string)cellitem.Value == string.Empty) return null;
					}

					//属性名
					string propertyname = cellitem.OwningColumn.DataPropertyName;

					//获取属性
					System.Reflection.PropertyInfo info = subType.GetProperty(propertyname);

					// Columns whose DataPropertyName has no matching property on the node's type
					// are skipped.
					if (info != null)
					{
						// The cell value is assigned as is. A value the property's type cannot
						// take throws and is caught below.
						info.SetValue(node, cellitem.Value, null);
					}
				}
				catch(Exception exp)
				{
					ApplicationService.WriteMessageOfException(exp);
				}
			}

			// If an empty required cell ended the loop early, the partly filled node was already
			// discarded by the null return above.
			return node;
		}
		#endregion
	}
}
