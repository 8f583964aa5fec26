/*
 * Registered under the DATA key, this editor builds eleven grid columns from the subtype's
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// DATA型数据的编辑器
	/// </summary>
	[EditService("DATA")]
	public class EditServiceForData : EditServiceBase
	{
		

		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			// Here Name gets false, while Dtitle, Purpose and Number below get true. This is the
			// reverse of the other editors, which pass true for Name.
			result.Add(CreateColumnFromProperty(dimSubType, "Name", false, 120));

			result.Add(CreateColumnFromProperty(dimSubType, "Dtitle", true, 120));
			result.Add(CreateColumnFromProperty(dimSubType, "Purpose", true, 60));
			result.Add(CreateColumnFromProperty(dimSubType, "Number", true, 60));
			// From DKey on, every column passes false. Pproperty gets the widest width argument,
			// 200.
			result.Add(CreateColumnFromProperty(dimSubType, "DKey", false, 60));


			result.Add(CreateColumnFromProperty(dimSubType, "Pproperty", false, 200));
			result.Add(CreateColumnFromProperty(dimSubType, "Punits", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Dproperty", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Ptype", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Description", false, 90));
			result.Add(CreateColumnFromProperty(dimSubType, "Ruse", false, 60));


			return result;
		}
		#endregion

	}
}
