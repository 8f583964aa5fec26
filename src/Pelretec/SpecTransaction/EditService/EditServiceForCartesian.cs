/*
 * Registered under the PTCA key, this editor extends the inherited point columns with
 * Ptcdirection, Px, Py and Pz, and relies on the base class for row editing and the change event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;


namespace Pelretec.SpecTransaction.EditService
{
	/// <summary>
	/// PTCA管点编辑器
	/// </summary>
	[EditService("PTCA")]
	public class EditServiceForCartesian : EditServiceForGTPPoint
	{
		#region 列的创建

		/// <summary>
		/// 创建行
		/// </summary>
		/// <param name="dimSubType">子类型</param>
		/// <returns></returns>
		public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
		{
			// The base list comes first, so Number, Pbore and the other shared point columns lead
			// the row.
			List<DataGridViewColumn> result = base.CreateColumns(owner, dimSubType);

			result.Add(CreateColumnFromProperty(dimSubType, "Ptcdirection", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Px", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Py", true, 80));
			result.Add(CreateColumnFromProperty(dimSubType, "Pz", true, 80));

			return result;
		}
		#endregion
	}
}
