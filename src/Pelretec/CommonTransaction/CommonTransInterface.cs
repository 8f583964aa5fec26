using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Msg;
namespace Pelretec.CommonTransaction {
	/// <summary>
	/// 公共事物调用接口
	/// </summary>
	/// <remarks>
	/// 公共事物调用接口，任何希望做事务的模块都调用该类的方法。
	/// 所有的方法将都不抛出异常，如果失败，返回 false；如果成功，返回 true
	/// </remarks>
	public static class CommonTransInterface
	{
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="command">需要执行的命令</param>
		/// <param name="module">发生事务的模块</param>
		/// <returns>执行成功与否的判断</returns>
		/// <remarks>如果失败，返回 false；如果成功，将命令加入命令管理器，并返回 true</remarks>
		public static bool ExecuteCommand(IUndoCommand command, Module module) {
			// Exceptions from the command, such as those the multi-node commands throw, are caught
			// here, so callers only ever see false. A command reaches the command manager only
			// after Execute returns true, so a failed command is never undone or redone.
			try {
				if (command.Execute()) {
					module.CommandManager.Add(command);
					new Message("RefreshAutoCAD").Invoke();
					return true;
				}
			} catch (Exception e) {
				ErrorManager.Error(e, ErrorManager.eAssert);
			}
			return false;
		}
		/// <summary>
		/// 建立父子关系
		/// </summary>
		/// <param name="child">孩子节点</param>
		/// <param name="parent">父亲节点</param>
		/// <param name="bDraw">画出与否</param>
		/// <returns>建立父子关系是否成功</returns>
		public static bool CreateNodeToParent(NodeObject child, NodeObject parent, bool bDraw) {
			return InsertNodeByIndex(child, parent, -1, bDraw);
		}
		/// <summary>
		/// 插入父子关系
		/// </summary>
		/// <param name="insertNode">需要插入的节点</param>
		/// <param name="parent">父亲节点</param>
		/// <param name="indexNode">节点位置的参照物</param>
		/// <param name="bDraw">画出与否</param>
		/// <returns>操作是否成功</returns>
		public static bool InsertNodeByReference(NodeObject insertNode, NodeObject parent, NodeObject indexNode, bool bDraw) {
			// IndexOf gives -1 when indexNode is not a child of parent. That is the same index
			// CreateNodeToParent passes.
			int index = parent.SubObjects.IndexOf(indexNode);
			return InsertNodeByIndex(insertNode, parent, index, bDraw);
		}
		/// <summary>
		/// 插入父子关系
		/// </summary>
		/// <param name="insertNode">需要插入的节点</param>
		/// <param name="parent">父亲节点</param>
		/// <param name="index">插入的位置</param>
		/// <param name="bDraw">插入后是否显示</param>
		/// <returns>操作成功与否</returns>
		public static bool InsertNodeByIndex(NodeObject insertNode, NodeObject parent, int index, bool bDraw) {
			// The parent's module records this insert in its command history.
			return ExecuteCommand(new CreateNodeCommand(insertNode, parent, index, bDraw), parent.GetModule());
		}
		/// <summary>
		/// 删除父子关系
		/// </summary>
		/// <param name="child">要删除的节点</param>
		/// <param name="parent">从那个节点下删除</param>
		/// <param name="bHide">是否隐藏图形</param>
		/// <returns>删除是否成功</returns>
		public static bool DeleteNodeFromParent(NodeObject child, NodeObject parent, bool bHide) {
			return ExecuteCommand(new RemoveNodeCommand(child, parent, bHide), parent.GetModule());
		}
		/// <summary>
		/// 修改节点
		/// </summary>
		/// <param name="srcNode">需要修改的节点</param>
		/// <param name="cloneNode">克隆出的修改节点</param>
		/// <param name="bDraw">是否重绘</param>
		/// <returns>操作是否成功</returns>
		public static bool ModifyNodeBy(NodeObject srcNode, NodeObject cloneNode, bool bDraw) {
			// The command takes its arguments in the other order: the clone first, then the node
			// being changed.
			return ExecuteCommand(new ModifyNodeCommand(cloneNode, srcNode, bDraw), srcNode.GetModule());
		}
		/// <summary>
		/// 深度修改节点
		/// </summary>
		/// <param name="srcNode">需要修改的节点</param>
		/// <param name="cloneNode">克隆出的修改节点</param>
		/// <param name="bDraw">是否重绘</param>
		/// <returns>操作是否成功</returns>
		public static bool DeepModifyNodeBy(NodeObject srcNode, NodeObject cloneNode, bool bDraw) {
			// Wraps the single change in a MultiModifyOperate so it runs through
			// MultiModifyCommand. Its Swap uses DeepClone and DeepCopyFrom when the operation is
			// marked as a deep modify.
			MultiModifyOperate ope = new MultiModifyOperate();
			ope.Add(srcNode, cloneNode, bDraw, true);
			return ModifyMultiNode(ope);
		}
		/// <summary>
		/// 把一个Node剪切成另一个Node的孩子
		/// </summary>
		/// <param name="cutedNode">被剪切的节点</param>
		/// <param name="DesNode">目标节点</param>
		/// <returns>成功与否</returns>
		public static bool CutNodeToAnotherNode(NodeObject cutedNode, NodeObject DesNode) {
			return ExecuteCommand(new CutNodeCommand(cutedNode, DesNode), DesNode.GetModule());
		}
		/// <summary>
		/// 剪切节点集
		/// </summary>
		/// <param name="cutSet">剪切节点集</param>
		/// <param name="DesNode">目标节点</param>
		/// <returns>操作成功或失败</returns>
		public static bool CutNodeToAnotherNode(SelectSet cutSet, NodeObject DesNode) {
			return ExecuteCommand(new CutNodeCommand(cutSet, DesNode), DesNode.GetModule());
		}
		/// <summary>
		/// 复制一个Node到另一个Node
		/// </summary>
		/// <param name="copiedNode">被复制的节点</param>
		/// <param name="parent">目标节点</param>
		/// <param name="index">复制的节点在parent节点中的序列</param>
		/// <returns>操作成功或失败</returns>
		public static bool CopyNodeToParent(NodeObject copiedNode, NodeObject parent, int index) {
			SelectSet set = new SelectSet();
			set.Add(copiedNode);
			return CopyNodeToParent(set, parent, index);
		}
		/// <summary>
		/// 复制节点集
		/// </summary>
		/// <param name="copiedSet">要复制的节点集</param>
		/// <param name="parent">目标节点</param>
		/// <param name="index">复制的节点在parent节点中的序列</param>
		/// <returns>操作成功或失败</returns>
		public static bool CopyNodeToParent(SelectSet copiedSet, NodeObject parent, int index) {
			// An empty set, or one whose deep clone yields nothing, counts as success and records
			// no command.
			if (copiedSet.Count == 0) {
				return true;
			}
			// The nodes inserted are the ones DeepCloneToTree returns, not the ones in copiedSet.
			SelectSet exportSet = copiedSet.DeepCloneToTree(parent);
			if (exportSet.Count == 0) {
				return true;
			}
			MultiCreateOperate ope = new MultiCreateOperate();
			// IsImport makes the save go through SaveFromImport instead of Save.
			ope.IsImport = true;
			// With a fixed index of 0 or more, adding in reverse and inserting each node at the
			// same position keeps the export order. For A,B at index 2, B goes to 2, then A goes
			// to 2 and pushes B to 3.
			for (int i = exportSet.Count - 1; i >= 0; i--) {
				NodeObject o = exportSet[i];
				ope.Add(o, parent, index);
			}
			return CreateMultiNode(ope);
		}
		/// <summary>
		/// 保存带节点
		/// </summary>
		/// <param name="operate">节点链表集合</param>
		/// <returns>保存操作的成功与否结果</returns>
		/// <remarks>MultiCreateOperate定义在CommonTransaction命名空间中，请注意命名空间问题</remarks>
		public static bool CreateMultiNode(MultiCreateOperate operate) {
			// The first operation's parent decides which module records the whole batch, so every
			// operation should belong to that module. An empty batch succeeds without a command.
			if (operate.Count > 0) {
				CreateOperate ope1 = operate.OperateList[0] as CreateOperate;
				return ExecuteCommand(new MultiCreateCommand(operate), ope1.ParentNode.GetModule());
			} else {
				return true;
			}
		}
		/// <summary>
		/// 删除节点
		/// </summary>
		/// <param name="operate">节点链表集合</param>
		/// <returns>成功与否</returns>
		/// <remarks>MultiDeleteOperate定义在CommonTransaction命名空间中，请注意命名空间问题</remarks>
		public static bool DeleteMultiNode(MultiDeleteOperate operate) {
			// An empty list succeeds without a command. Otherwise the first node's module records
			// the whole removal.
			if (operate.Count <= 0) {
				return true;
			}
			return ExecuteCommand(new MultiRemoveCommand(operate), operate.OperateList[0].SrcNode.GetModule());
		}

		/// <summary>
		/// 删除节点
		/// </summary>
		/// <param name="nodeList">节点的链表</param>
		/// <returns>成功与否</returns>
		public static bool DeleteMultiNode(IList<NodeObject> nodeList) {
			if (nodeList.Count <= 0) {
				return true;
			}
			return ExecuteCommand(new MultiRemoveCommand(nodeList), nodeList[0].GetModule());
		}
		/// <summary>
		/// 修改节点
		/// </summary>
		/// <param name="multiOperator">节点链表集合</param>
		/// <returns>成功与否</returns>
		/// <remarks>MultiModifyOperate定义在CommonTransaction命名空间中，请注意命名空间问题</remarks>
		public static bool ModifyMultiNode(MultiModifyOperate multiOperator) {
			if (multiOperator.Count <= 0) {
				return true;
			}
			return ExecuteCommand(new MultiModifyCommand(multiOperator), multiOperator.OperateList[0].SrcNode.GetModule());
		}
		/// <summary>
		/// 保存增加、删除修改的组合操作
		/// </summary>
		/// <param name="multiTrans">增加、删除修改的组合操作</param>
		/// <returns>成功与否</returns>
		/// <remarks>ComboMultiTransaction定义在CommonTransaction命名空间中，请注意命名空间问题</remarks>
		public static bool ComboMultiTrans(ComboMultiTransaction multiTrans) {
			TransCombo combo = new TransCombo();
			Module m = null;
			// Every non-empty operation becomes one command in a single TransCombo, recorded as
			// one undo step. m ends up as the module of the last non-empty operation.
			foreach (BaseMultiOperate ope in multiTrans.TheTransList) {
				if (ope.Count == 0) {
					continue;
				}
				if (ope is MultiCreateOperate) {
					m = ((ope as MultiCreateOperate).OperateList[0] as CreateOperate).ParentNode.GetModule();
					combo.Add(new MultiCreateCommand(ope as MultiCreateOperate));
				} else if (ope is MultiModifyOperate) {
					m = (ope as MultiModifyOperate).OperateList[0].SrcNode.GetModule();
					combo.Add(new MultiModifyCommand(ope as MultiModifyOperate));
				} else if (ope is MultiDeleteOperate) {
					m = (ope as MultiDeleteOperate).OperateList[0].SrcNode.GetModule();
					combo.Add(new MultiRemoveCommand(ope as MultiDeleteOperate));
				} else if (ope is CutOperate) {
					CutOperate Cutope = ope as CutOperate;
					combo.Add(new CutNodeCommand(Cutope.SrcNode, Cutope.DestNode));
					m = Cutope.SrcNode.GetModule();
				}
			}
			// Unlike the other batch methods, a combo with nothing to do returns false rather than
			// true.
			if (m == null) {
				return false;
			}
			return ExecuteCommand(combo, m);
		}
		/// <summary>
		/// 关联更新
		/// </summary>
		/// <param name="draw">线缆图模型</param>
		/// <remarks>线缆图模型使用(关联更新)</remarks>
		public static void UpdateLinks(IDraw draw) {
			if (draw == null) {
				return;
			}
			// Only the linked objects get an update message, not draw itself.
			IList<IDraw> links = draw.GetLink();
			if (links != null) {
				foreach (IDraw obj in links) {
					UpdateCE(obj as NodeObject);
				}
			}
		}
		/// <summary>
		/// 发送添加节点的图形消息
		/// </summary>
		/// <param name="node">文档类节点</param>
		public static void AddCE(NodeObject node) {
			Message msg = new Message(PelretecEnum.AutoCAD, PelretecEnum.Add);
			msg.AddParam(node);
			msg.Invoke();
		}

		/// <summary>
		/// 发送修改节点的图形消息
		/// </summary>
		/// <param name="node">文档类节点</param>
		public static void UpdateCE(NodeObject node) {
			Message msg = new Message(PelretecEnum.AutoCAD, PelretecEnum.Update);
			msg.AddParam(node);
			msg.Invoke();
		}

		/// <summary>
		/// 发送删除节点的图形消息
		/// </summary>
		/// <param name="node">文档类节点</param>
		public static void RemoveCE(NodeObject node) {
			Message msg = new Message(PelretecEnum.AutoCAD, PelretecEnum.Remove);
			msg.AddParam(node);
			msg.Invoke();
		}

		/// <summary>
		/// 发送激活节点的消息（置为当前节点）
		/// </summary>
		/// <param name="node">文档类节点</param>
		public static void ActiveNode(NodeObject node) {
			Message msg = new Message(PelretecEnum.F_PROJECT, PelretecEnum.ACTIVE_NODE);
			msg.AddParam(node);
			msg.Invoke();
		}

		/// <summary>
		/// 发送高亮节点的图形消息
		/// </summary>
		/// <param name="node">文档类节点</param>
		public static void HighlightNode(NodeObject node) {
			Message msg = new Message(PelretecEnum.AutoCAD, PelretecEnum.Highlight);
			msg.AddParam(node);
			msg.Invoke();
		}
	}
}
