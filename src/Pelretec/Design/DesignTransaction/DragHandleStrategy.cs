/*
 * Maps three kinds of drag (head, tail and whole-object moves) to ModifyState values. The base
 * factory throws for each kind, NormalModifyStateFactory returns the plain states and
 * SourceModifyStateFactory returns the BySource variants. NothingDragStrategy accepts Modify and
 * ModifyNext calls and does nothing.
 */
using System;

namespace Pelretec.Design.DesignTransaction
{
	// ModifyState (拖动操作的状态): ModifyState.cs, the fuller copy (also eNotMove, eSourceMove)

	abstract class IModifyStateFactory
	{
		/// <summary>
		/// Protected, so only subclasses can be created; asking the base class for any state raises
		/// an exception.
		/// </summary>
		protected IModifyStateFactory()
		{
		}

		//头中心点是不变化的，整体移动
		public virtual ModifyState MoveHeadState
		{
			get
			{
				throw new Exception("不允许执行");
			}
		}

		//尾中心点是不变化的，整体移动
		public virtual ModifyState MoveTailState
		{
			get
			{
				throw new Exception("不允许执行");
			}
		}

		//整体移动
		public virtual ModifyState MoveTotalState
		{
			get
			{
				throw new Exception("不允许执行");
			}
		}
	}

	class NormalModifyStateFactory : IModifyStateFactory
	{
		public override ModifyState MoveHeadState
		{
			get
			{
				return ModifyState.eHeadMove;
			}
		}
		public override ModifyState MoveTailState
		{
			get
			{
				return ModifyState.eTailMove;
			}
		}
		public override ModifyState MoveTotalState
		{
			get
			{
				return ModifyState.eTotalMove;
			}
		}
	}

	class SourceModifyStateFactory : IModifyStateFactory
	{
		public override ModifyState MoveHeadState
		{
			get
			{
				return ModifyState.eHeadMoveBySource;
			}
		}
		public override ModifyState MoveTailState
		{
			get
			{
				return ModifyState.eTailMoveBySource;
			}
		}
		public override ModifyState MoveTotalState
		{
			get
			{
				return ModifyState.eTotalMoveBySource;
			}
		}
	}

	/// <summary>
	/// Use this where a drag must be ignored; both calls return at once.
	/// </summary>
	class NothingDragStrategy : DragHandleStrategy
	{
		public void Modify(ModifyState state)
		{
		}

		public void ModifyNext()
		{
		}
	}
}
