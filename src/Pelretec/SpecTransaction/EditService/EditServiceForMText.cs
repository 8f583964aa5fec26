/*
 * Registered under the SMTE key, this editor builds four grid columns: Name with true as the
 * boolean argument, and Xtext, Ytext and Ztext with false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// SMTE标注文本的编辑
	/// </summary>
	[EditService("SMTE")]
	public sealed class EditServiceForMText : EditServiceBase
	{
		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// The list starts empty, so no inherited columns are added.
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			result.Add(CreateColumnFromProperty(dimSubType, "Name", true, 100));

			// Xtext gets width argument 200, twice that of the other two text columns.
			result.Add(CreateColumnFromProperty(dimSubType, "Xtext", false, 200));
			result.Add(CreateColumnFromProperty(dimSubType, "Ytext", false, 100));
			result.Add(CreateColumnFromProperty(dimSubType, "Ztext", false, 100));

			return result;
		}

		#endregion
	}
}
