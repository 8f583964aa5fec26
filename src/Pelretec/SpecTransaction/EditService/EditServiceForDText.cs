/*
 * Registered under the SDTE key, this editor builds eight grid columns from the subtype's
 * properties, with Name first and a wide Rtext column second.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// SDTE动态文本型元件的编辑器
	/// </summary>
	[EditService("SDTE")]
	public sealed class EditServiceForDText : EditServiceBase
	{
		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// The list starts empty, so the row has only the columns added below, in this order.
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			result.Add(CreateColumnFromProperty(dimSubType, "Name", true, 100));

            // Rtext gets the largest width argument, 280. All columns after Name pass false as the
            // boolean argument.
            result.Add(CreateColumnFromProperty(dimSubType, "Rtext", false, 280));

			result.Add(CreateColumnFromProperty(dimSubType, "Stext", false, 100));
            result.Add(CreateColumnFromProperty(dimSubType, "Ttext", false, 100));
            result.Add(CreateColumnFromProperty(dimSubType, "Skey", false, 70));
			result.Add(CreateColumnFromProperty(dimSubType, "Cspc", false, 80));
			
			result.Add(CreateColumnFromProperty(dimSubType, "Scode", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Dpfname", false, 80));
			

			return result;
		}

		#endregion
	}
}
