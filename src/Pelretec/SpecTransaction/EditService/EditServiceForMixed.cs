/*
 * Registered under the PTMI key, this editor appends Paxis, Px, Py and Pz to the inherited point
 * columns. Editing and the change event come from EditServiceForGTPPoint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;


namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// PTMI型管点编辑器
	/// </summary>
	[EditService("PTMI")]
	public class EditServiceForMixed : EditServiceForGTPPoint
	{
		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// The shared point columns come first, and these four follow in the order added.
			List<DataGridViewColumn> result = base.CreateColumns(owner, dimSubType);

            result.Add(CreateColumnFromProperty(dimSubType, "Paxis", true, 80));
            result.Add(CreateColumnFromProperty(dimSubType, "Px", true, 80));
            result.Add(CreateColumnFromProperty(dimSubType, "Py", true, 80));
            result.Add(CreateColumnFromProperty(dimSubType, "Pz", true, 80));
			
			return result;
		}
		#endregion
	}
}
