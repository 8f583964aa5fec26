/*
 * Static helpers that prompt in the current document's editor for an object or a point and narrow
 * the pick to the design object wanted. They give null, or GePoint3d.MinValue for a point, on
 * cancel or a mismatch. BranchClose instead connects the active branch's tail to its last member.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction
{
	/// <summary>
	/// 风管设计中在图形上拾取参考对象的操作
	/// </summary>
	public sealed class HvacTrans
	{
		/// <summary>
		/// The class has only static members and is never instantiated.
		/// </summary>
		private HvacTrans()
		{
		}

		/// <summary>
		/// 拾取一个风管分支：拾取到管件时取其所属分支；取消或不是分支时返回null
		/// </summary>
		public static Branch SelectBranch()
		{
			NodeObject node = SelectNodeObject();
			if (node is PipeComponent)
			{
				// Climbs one level only: a component whose Owner is not a Branch yields null.
				node = node.Owner;
			}
			return node as Branch;
		}

		/// <summary>
		/// 拾取一个管嘴；取消或不是管嘴时返回null
		/// </summary>
		public static DesNozzle SelectDesNozzle()
		{
			return SelectNodeObject() as DesNozzle;
		}

		/// <summary>
		/// 在屏幕上拾取一点；取消时返回GePoint3d.MinValue
		/// </summary>
		public static GePoint3d SelectPoint()
		{
			IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
			editor.SetFocusToCad();
			PromptPointResult result = editor.GetPoint("\n选择点:");
			if (result.Status != PromptStatus.OK)
			{
				// Cancel, or any status other than OK, gives GePoint3d.MinValue, which callers
				// test for.
				return GePoint3d.MinValue;
			}
			return result.Value;
		}

		/// <summary>
		/// 拾取三通(THRE)
		/// </summary>
		public static PipeComponent SelectThreewayItem()
		{
			return SelectComponent(PdmsTypeManager.THRE);
		}

		/// <summary>
		/// 拾取分支连接件(BRCO)
		/// </summary>
		public static PipeComponent SelectBranchConnector()
		{
			return SelectComponent(PdmsTypeManager.BRCO);
		}

		/// <summary>
		/// 拾取空气处理机组(AHU)
		/// </summary>
		public static PipeComponent SelectAirHandlingUnit()
		{
			return SelectComponent(PdmsTypeManager.AHU);
		}

		/// <summary>
		/// 拾取风机(HFAN)
		/// </summary>
		public static PipeComponent SelectCentrifugalFan()
		{
			return SelectComponent(PdmsTypeManager.HFAN);
		}

		/// <summary>
		/// 将当前风管分支的尾部连接到它的最后一个管件
		/// </summary>
		public static void BranchClose()
		{
			// Uses the application's active object instead of prompting; a selected component
			// stands for its branch.
			NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
			if (node is PipeComponent)
			{
				node = node.Owner;
			}
			Branch branch = node as Branch;
			if (branch == null)
			{
				MessageBox.Show("请先选择风管分支！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//在分支的副本上连接分支尾，再作为一次修改提交(可撤销)
			Branch copyBranch = branch.Clone() as Branch;
			// The tail is connected on the copy, so the original branch stays unchanged until
			// ModifyNodeBy replaces it.
			BranchConnectTrans trans = new BranchConnectTrans(copyBranch);
			trans.SelectTail(ConnectType.eLastMember);
			CommonTransInterface.ModifyNodeBy(branch, copyBranch, true);
		}

		private static PipeComponent SelectComponent(string type)
		{
			PipeComponent component = SelectNodeObject() as PipeComponent;
			// Type must match exactly; SelectThreewayItem, for example, rejects any component
			// whose Type is not PdmsTypeManager.THRE.
			if (component == null || component.Type != type)
			{
				return null;
			}
			return component;
		}

		private static NodeObject SelectNodeObject()
		{
			IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
			editor.SetFocusToCad();
			PromptEntityResult result = editor.GetEntity("\n选择对象:");
			if (result.Status != PromptStatus.OK)
			{
				return null;
			}
			// A picked entity that is not a NodeObject also gives null.
			return result.PickObject as NodeObject;
		}
	}
}
