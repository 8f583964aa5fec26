/*
 * Registered under the BLTP key, this editor builds a fixed list of six grid columns from
 * properties of the given subtype, starting with Name and Number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// BLTP型螺栓单元的编辑器
	/// </summary>
	[EditService("BLTP")]
	public class EditServiceForBoltPort : EditServiceBase
	{
		

		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// It starts from an empty list instead of a base list, so only the columns added below
			// appear, in this order.
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			result.Add(CreateColumnFromProperty(dimSubType, "Name", true, 120));

			result.Add(CreateColumnFromProperty(dimSubType, "Number", true, 80));
			// From here on the boolean argument is false, while Name and Number above get true.
			result.Add(CreateColumnFromProperty(dimSubType, "Btype", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Bdiameter", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Bthkness", false, 160));
			result.Add(CreateColumnFromProperty(dimSubType, "Description", false, 240));


			return result;
		}

		#endregion
	}
}
