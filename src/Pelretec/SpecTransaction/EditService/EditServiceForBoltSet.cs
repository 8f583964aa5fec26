/*
 * Registered under the BTSE key, this editor builds nine grid columns from the subtype's
 * properties, from Name through Description.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// BTSE 螺纹连接集合的编辑器
	/// </summary>
	[EditService("BTSE")]
	public class EditServiceForBoltSet : EditServiceForSubEditable
	{

		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// The list starts empty rather than calling base.CreateColumns, so no inherited
			// columns are included.
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			result.Add(CreateColumnFromProperty(dimSubType, "Name", true, 120));

			// Every column after Name is created with false as the boolean argument and width
			// argument 80. Name gets true and 120.
			result.Add(CreateColumnFromProperty(dimSubType, "Btype", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Noff", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Bdiameter", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Bthkness", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Function", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Purpose", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Gtype", false, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Description", false, 80));


			return result;
		}

		#endregion
	}
}
