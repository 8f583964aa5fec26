/*
 * Undoable batch modify that exchanges data between each source node and its clone, so running it
 * again swaps back; Execute, Redo and Undo are the same call. In one transaction it persists each
 * node, redraws flagged drawables, reverses the batch and raises ModifyNode. On failure it rolls
 * back and unswaps in memory.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.CommonTransaction {
	/// <summary>
	/// 多节点修改命令类
	/// </summary>
	public class MultiModifyCommand : IUndoCommand {
		private MultiModifyOperate m_modifyCommandList;
		/// <summary>
		/// Operations swapped in the current run, counted before the update that may throw, so
		/// Restore undoes exactly those.
		/// </summary>
		private int m_swapped;
		/// <summary>
		/// Tells Restore to undo the reversal first, so positions 0 to m_swapped-1 are the swapped
		/// operations.
		/// </summary>
		private bool m_reversed;
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="multiOperator">多节点修改的参数包</param>
		public MultiModifyCommand(MultiModifyOperate multiOperator) {
			this.m_modifyCommandList = multiOperator;
		}

		/// <summary>
		/// 执行多节点修改命令
		/// </summary>
		/// <returns>数据库操作是否成功</returns>
		public virtual bool Execute() {
			if (this.m_modifyCommandList.OperateList.Count == 0) {
				return true;
			}
			NHibernate.ITransaction transaction = GetModule().Accessor.BeginTransaction();
			try {
				Modify();
				transaction.Commit();
				return true;
			} catch (Exception ex) {
				transaction.Rollback();
				Restore();
				ErrorManager.Error(ex);
				return false;
			}
		}
		/// <summary>
		/// 重做修改操作
		/// </summary>
		public virtual void Redo() {
			this.Execute();
		}
		/// <summary>
		/// 撤销修改操作
		/// </summary>
		public virtual void Undo() {
			this.Execute();
		}
		/// <summary>
		/// 获得本模块
		/// </summary>
		/// <returns>模块引用</returns>
		public virtual Module GetModule() {
			return this.m_modifyCommandList.OperateList[0].SrcNode.GetModule();
		}
		/// <summary>
		/// 修改操作
		/// </summary>
		private void Modify() {
			IList<NodeObject> nodeList = new List<NodeObject>();
			m_swapped = 0;
			m_reversed = false;
			foreach (ModifyOperate ope in m_modifyCommandList.OperateList) {
				nodeList.Add(ope.SrcNode);
				Swap(ope);
				m_swapped++;
				if (ope.SrcNode is IPseudoObject) {
					ope.SrcNode.Accessor.Update(((IPseudoObject)ope.SrcNode).ActualObject);
				} else {
					ope.SrcNode.Accessor.Update(ope.SrcNode);
				}
				if (ope.Draw && (ope.SrcNode is IDraw)) {
					IDraw draw = (IDraw)ope.SrcNode;
					draw.Update(Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace);
					CommonTransInterface.UpdateLinks(draw);
				}
			}
			// The next run then swaps back in the opposite order.
			m_modifyCommandList.Reverse();
			m_reversed = true;
			GetModule().Owner.ChangedEvent.ModifyNode(nodeList);
		}
		/// <summary>
		/// 还原已交换的节点（仅内存）
		/// </summary>
		private void Restore() {
			if (m_reversed) {
				m_modifyCommandList.Reverse();
				m_reversed = false;
			}
			// Swapping is its own inverse. With three operations and a failure on the second
			// update, m_swapped is 2, so operations 1 and 0 are swapped back.
			for (int i = m_swapped - 1; i >= 0; i--) {
				ModifyOperate ope = (ModifyOperate)m_modifyCommandList.OperateList[i];
				Swap(ope);
			}
			m_swapped = 0;
		}
		/// <summary>
		/// 交换源节点与目标节点的数据
		/// </summary>
		private static void Swap(ModifyOperate ope) {
			// tmp keeps the source's old data, which then goes into the clone.
			if (ope.IsDeepModify) {
				NodeObject tmp = ope.SrcNode.DeepClone();
				ope.SrcNode.DeepCopyFrom(ope.DestNode);
				ope.DestNode.DeepCopyFrom(tmp);
			} else {
				NodeObject tmp = ope.SrcNode.Clone() as NodeObject;
				ope.SrcNode.CopyFrom(ope.DestNode);
				ope.DestNode.CopyFrom(tmp);
			}
		}
	}
}
