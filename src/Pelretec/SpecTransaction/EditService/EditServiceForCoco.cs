/*
 * Registered under the COCO key, this editor builds three grid columns, Name, Frist and Second,
 * all created with true as the boolean argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// COCO元件的编辑器
	/// </summary>
	[EditService("COCO")]
	public sealed class EditServiceForCoco : EditServiceBase
	{

		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// A fresh list with no inherited columns, so these three are the whole row.
			List<DataGridViewColumn> result = new List<DataGridViewColumn>();

			result.Add(CreateColumnFromProperty(dimSubType, "Name", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Frist", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Second", true, 80));


			return result;
		}

		#endregion
	}
}
