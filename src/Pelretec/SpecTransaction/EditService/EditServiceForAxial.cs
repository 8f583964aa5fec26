/*
 * Registered under the PTAX key, this editor takes the point columns from EditServiceForGTPPoint
 * and appends Pdistance and Paxis. Row editing and the change event come from that base class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// PTAX坐标类型管点的编辑器
	/// </summary>
	[EditService("PTAX")]
	public class EditServiceForAxial : EditServiceForGTPPoint
	{
		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			List<DataGridViewColumn> result = base.CreateColumns(owner, dimSubType);

			// These columns come after the inherited ones, so they appear last in the grid.
			result.Add(CreateColumnFromProperty(dimSubType, "Pdistance", true, 120));
			result.Add(CreateColumnFromProperty(dimSubType, "Paxis", true, 80));

			return result;
		}
		#endregion
	}
}
