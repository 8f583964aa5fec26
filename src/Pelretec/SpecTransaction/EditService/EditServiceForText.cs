/*
 * Registered under the TEXT key, this editor builds two grid columns: Name, created with true, and
 * a wide Stext column created with false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// TEXT文字型元件的编辑服务类
	/// </summary>
	[EditService("TEXT")]
	public class EditServiceForText: EditServiceBase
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
			
			// The list starts empty, so Name and Stext are the only columns.
			result.Add(CreateColumnFromProperty(dimSubType, "Name", true, 120));
			result.Add(CreateColumnFromProperty(dimSubType, "Stext", false, 320));

			return result;
		}

		#endregion
	}
}
