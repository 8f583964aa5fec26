using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.CommonTransaction {
	/// <summary>
	/// 多个节点删除操作
	/// </summary>
	public class MultiRemoveCommand : MultiCreateAndRemoveCommand {
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="list">节点集合</param>
		public MultiRemoveCommand(IList<NodeObject> list)
			: base() {
			// Each node is removed from its current Owner. Its index is read at removal time, not
			// here.
			foreach (NodeObject item in list) {
				this.m_operateList.Add(item, item.Owner);
			}
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="list">多节点删除操作</param>
		public MultiRemoveCommand(MultiDeleteOperate list)
			: base() {
			foreach (DeleteOperate item in list.OperateList) {
				this.m_operateList.Add(item.SrcNode, item.SrcNode.Owner);
			}
		}
		#region IUndoCommand 成员
		/// <summary>
		/// 执行删除节点
		/// </summary>
		/// <returns>成功或失败</returns>
		public override bool Execute() {
			return this.RemoveMultiNode();
		}
		/// <summary>
		/// 重做删除
		/// </summary>
		public override void Redo() {
			RemoveMultiNode();
		}
		/// <summary>
		/// 撤销删除
		/// </summary>
		public override void Undo() {
			// Undo reinserts each node at the index recorded during removal and persists it
			// through the import path.
			SaveMultiNode(true);
		}

		#endregion
	}
}
