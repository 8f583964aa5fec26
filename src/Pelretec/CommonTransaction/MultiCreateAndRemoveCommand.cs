/*
 * Abstract base for undoable commands that insert or delete a batch of nodes under their parents
 * and persist them through the parent's accessor inside one NHibernate transaction. Subclasses map
 * Execute, Redo and Undo onto SaveMultiNode and RemoveMultiNode. After a commit, each method
 * reverses the batch so the opposite step walks it backwards, then sends graphics messages and
 * raises the owner's change events. On failure it rolls back, undoes its tree changes, logs and
 * throws.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.CommonTransaction {
	/// <summary>
	/// 多节点增加、删除
	/// </summary>
	public abstract class MultiCreateAndRemoveCommand : IUndoCommand {
		/// <summary>
		/// Shared by save and remove; subclass constructors replace or fill it.
		/// </summary>
		protected MultiCreateOperate m_operateList = new MultiCreateOperate();
		#region IUndoCommand 成员
		/// <summary>
		/// 命令执行
		/// </summary>
		public abstract bool Execute();

		/// <summary>
		/// 重做新建操作
		/// </summary>
		public abstract void Redo();

		/// <summary>
		/// 撤销新建操作
		/// </summary>
		public abstract void Undo();

		/// <summary>
		/// 获得本模块类的引用
		/// </summary>
		/// <returns>模块类的引用</returns>
		public Module GetModule() {
			// Uses the first operation's parent, so the batch must hold at least one operation.
			CreateOperate item = m_operateList.OperateList[0] as CreateOperate;
			return item.ParentNode.GetModule();
		}


		/// <summary>
		/// 保存多节点
		/// </summary>
		/// <param name="isImport">是否导入</param>
		/// <returns>成功或失败</returns>
		/// <remarks>孩子节点的Index参数由自己维护(当Index小于0时)，不能由外部设置</remarks>
		protected bool SaveMultiNode(bool isImport) {
			if (m_operateList.Count == 0) {
				return true;
			}
			CreateOperate item = m_operateList.OperateList[0] as CreateOperate;
			PersistAccessor accessor = item.ParentNode.Accessor;
			NHibernate.ITransaction transaction = accessor.BeginTransaction();
			try {
				foreach (CreateOperate ope in m_operateList.OperateList) {
					// Pseudo objects are neither inserted nor saved, yet still appear in the
					// notifications.
					if (ope.SrcNode is IPseudoObject) {
						continue;
					}
					// A negative index means append: with three children, -1 becomes 3. The value
					// is stored back so a redo reinserts at the same spot.
					if (ope.Index < 0) {
						ope.Index = ope.ParentNode.SubObjects.Count;
					}
					// SaveOnly persists without touching the tree; it is cleared after commit so a
					// later redo also inserts.
					if (!m_operateList.SaveOnly) {
						ope.ParentNode.Insert(ope.SrcNode, ope.Index);
					}
					if (isImport) {
						accessor.SaveFromImport(ope.SrcNode);
					} else {
						accessor.Save(ope.SrcNode);
					}
				}
				m_operateList.Reverse();
				transaction.Commit();
				m_operateList.SaveOnly = false;
				IList<IDraw> oldLinks = GetLinks();
				UpdateLink(oldLinks);
				NotifyCreate();
				return true;
			} catch (Exception ex) {
				try {
					transaction.Rollback();
					foreach (CreateOperate ope in m_operateList.OperateList) {
						ope.ParentNode.Remove(ope.SrcNode);
					}
					m_operateList.Reverse();
				} catch (Exception ex1) {
					ErrorManager.Error(ex1);
				}
				ErrorManager.Error(ex);
				// ExecuteCommand catches this and returns false.
				throw new Exception("创建失败");
			}

		}
		/// <summary>
		/// 移去多节点
		/// </summary>
		/// <returns>成功或失败</returns>
		/// <remarks>节点删除，要求Index必须进行有效赋值以维护多次操作</remarks>
		protected bool RemoveMultiNode() {
			if (m_operateList.Count == 0) {
				return true;
			}
			PersistAccessor accessor = GetModule().Accessor;
			NHibernate.ITransaction transaction = accessor.BeginTransaction();
			List<CreateOperate> removedList = new List<CreateOperate>();
			try {
				// Links are read while the nodes are still in the tree, and refreshed only after
				// the delete notification.
				IList<IDraw> oldLinks = GetLinks();
				foreach (CreateOperate ope in m_operateList.OperateList) {
					if (ope.SrcNode is IPseudoObject) {
						continue;
					}
					// Records the position for undo. With children [A,B,C], removing A then B
					// records 0 and 0. After the reverse, B is reinserted at 0, then A at 0,
					// giving [A,B,C].
					ope.Index = ope.ParentNode.SubObjects.IndexOf(ope.SrcNode);
					accessor.Delete(ope.SrcNode);
					ope.ParentNode.Remove(ope.SrcNode);
					removedList.Add(ope);
				}
				m_operateList.Reverse();
				transaction.Commit();
				NotifyDelete();
				UpdateLink(oldLinks);
				return true;
			} catch (Exception ex) {
				try {
					transaction.Rollback();
					// Reinserts only nodes already taken out, newest first, at their recorded
					// positions.
					for (int i = removedList.Count - 1; i >= 0; i--) {
						removedList[i].ParentNode.Insert(removedList[i].SrcNode, removedList[i].Index);
					}
					m_operateList.Reverse();
				} catch (Exception ex1) {
					ErrorManager.Error(ex1);
				}
				ErrorManager.Error(ex);
				throw new Exception("删除失败");
			}
		}
		/// <summary>
		/// 得到关系图形线路
		/// </summary>
		/// <returns>关系图形线路</returns>
		private IList<IDraw> GetLinks() {
			// Gathers distinct nodes linked to drawable batch nodes, minus batch members, so only
			// outside neighbours are refreshed; it also sends an add message per drawable node.
			IList<IDraw> oldList = new List<IDraw>();
			IList<IDraw> allObjectList = new List<IDraw>();
			foreach (CreateOperate ope in this.m_operateList.OperateList) {
				if (ope.SrcNode is IDraw) {
					allObjectList.Add(ope.SrcNode as IDraw);
					CommonTransInterface.AddCE(ope.SrcNode);

					IList<IDraw> tmpItem = (ope.SrcNode as IDraw).GetLink();
					if (tmpItem != null) {
						foreach (IDraw node in tmpItem) {
							if (!oldList.Contains(node)) {
								oldList.Add(node);
							}
						}
					}
				}
			}
			foreach (IDraw node in allObjectList) {
				if (oldList.Contains(node)) {
					oldList.Remove(node);
				}
			}
			return oldList;
		}
		/// <summary>
		/// 关系刷新
		/// </summary>
		/// <param name="list">节点列表</param>
		private void UpdateLink(IList<IDraw> list) {
			foreach (IDraw item in list) {
				CommonTransInterface.UpdateCE(item as NodeObject);
			}
		}
		/// <summary>
		/// 节点新建通知
		/// </summary>
		private void NotifyCreate() {
			Module module = this.GetModule();
			IList<NodeObject> list = new List<NodeObject>();
			foreach (CreateOperate ope in this.m_operateList.OperateList) {
				list.Add(ope.SrcNode);
				if (ope.SrcNode is IDraw) {
					CommonTransInterface.AddCE(ope.SrcNode);
					CommonTransInterface.UpdateLinks(ope.SrcNode as IDraw);
				}
			}
			if (list.Count > 0) {
				module.Owner.ChangedEvent.CreateNode(list);
			}
		}
		/// <summary>
		/// 节点删除通知
		/// </summary>
		private void NotifyDelete() {
			Module module = this.GetModule();
			IList<NodeObject> list = new List<NodeObject>();
			foreach (CreateOperate ope in this.m_operateList.OperateList) {
				list.Add(ope.SrcNode);
				if (ope.SrcNode is IDraw) {
					CommonTransInterface.RemoveCE(ope.SrcNode);
				}
			}
			if (list.Count > 0) {
				module.Owner.ChangedEvent.DeleteNode(list);
			}
		}
		#endregion
	}
}
