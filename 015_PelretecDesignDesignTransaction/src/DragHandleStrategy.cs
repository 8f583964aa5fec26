using System;

namespace Pelretec.Design.DesignTransaction
{
	/// <summary>
	/// 拖动操作的状态，下一步返回的状态与当前返回的状态不尽相同
	/// </summary>
	public enum ModifyState
	{
		/// <summary>
		/// 头中心点是不变化的，整体移动
		/// </summary>
		eHeadMove,
		/// <summary>
		/// 头中心点是不变化的，整体移动,坐标为局端口坐标系坐标
		/// </summary>
		eHeadMoveBySource,
		/// <summary>
		/// 尾中心点是不变化的，整体移动
		/// </summary>
		eTailMove,
		/// <summary>
		/// 尾中心点是不变化的，整体移动,坐标为局端口坐标系
		/// </summary>
		eTailMoveBySource,
		/// <summary>
		/// 整体移动
		/// </summary>
		eTotalMove,
		/// <summary>
		/// 整体移动，坐标为局端口坐标系
		/// </summary>
		eTotalMoveBySource,
	}

	/// <summary>
	/// Supplies the move mode for each kind of drag. The base class throws for every mode, so a
	/// subclass must override each one it supports.
	/// </summary>
	abstract class IModifyStateFactory
	{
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

	/// <summary>
	/// Gives the same three moves as the normal factory, but with coordinates taken in the port's
	/// local coordinate system.
	/// </summary>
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
	/// Strategy used when dragging should change nothing. Both steps intentionally do nothing.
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
