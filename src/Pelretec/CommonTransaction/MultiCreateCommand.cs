using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.CommonTransaction {
	/// <summary>
	/// 带节点保存操作
	/// </summary>
	public class MultiCreateCommand : MultiCreateAndRemoveCommand {
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="operatorList">节点链表容器</param>
		public MultiCreateCommand(MultiCreateOperate operatorList)
			: base() {
			this.m_operateList = operatorList;
		}
		#region IUndoCommand 成员
		/// <summary>
		/// 执行
		/// </summary>
		/// <returns>成功或失败</returns>
		public override bool Execute() {
			return this.SaveMultiNode(this.m_operateList.IsImport);
		}
		/// <summary>
		/// 重做
		/// </summary>
		public override void Redo() {
			// Redo always saves through the import path, whatever IsImport was on the first run.
			SaveMultiNode(true);
		}
		/// <summary>
		/// 撤销
		/// </summary>
		public override void Undo() {
			// Undo removes the nodes again, recording each node's index first.
			RemoveMultiNode();
		}
		#endregion
	}
}
