/*
 * Places a new duct component so that its arrive point sits on the reference node's connection
 * point, facing the opposite way. It then rolls the component about the connection axis to match
 * the reference's cross-section, adding a quarter turn for B-direction components. Construct the
 * object or call ReSet, then call Connect; the fields are read only there.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.HvacTransaction
{
	/// <summary>
	/// 将新建的风管管件连接到参考节点上：参考节点是分支时连到分支头，是管件时连到它的出口点。
	/// 新管件的入口点放到参考点上，入口方向与参考方向相对，并绕连接轴转动使截面的方向与参考节点一致；
	/// B向管件(椭圆风管的B向弯头、偏心等)再绕连接轴转90度。
	/// </summary>
	public class HvacConnectTransaction
	{
		#region 成员变量
		private PipeComponent m_newComp;
		private NodeObject m_refNode;
		private bool m_bBOffComponent;
		#endregion

		#region 构造函数
		public HvacConnectTransaction(PipeComponent newComp, NodeObject refNode, bool isBOffComponent)
		{
			ReSet(newComp, refNode, isBOffComponent);
		}
		#endregion

		#region 接口函数
		/// <summary>
		/// 重新指定要连接的管件和参考节点
		/// </summary>
		public void ReSet(PipeComponent newComp, NodeObject refNode, bool isBOffComponent)
		{
			m_newComp = newComp;
			m_refNode = refNode;
			m_bBOffComponent = isBOffComponent;
		}

		/// <summary>
		/// 连接
		/// </summary>
		public void Connect()
		{
			GmPPoint refPoint;
			DesignNodeObject refFrame;
			if (m_refNode is Branch)
			{
				Branch branch = m_refNode as Branch;
				refPoint = branch.GetBranchHeadPort();
				refFrame = branch;
				// An owner the component already has is kept; only an ownerless one joins the
				// branch.
				if (m_newComp.Owner == null)
				{
					m_newComp.Owner = branch;
				}
			}
			else
			{
				// Any reference that is not a Branch is taken to be a PipeComponent.
				PipeComponent refComp = m_refNode as PipeComponent;
				refPoint = refComp.GetLeavePoint();
				refFrame = refComp;
				if (m_newComp.Owner == null)
				{
					m_newComp.Owner = refComp.Owner;
				}
			}

			//入口点放到参考点上，方向相对
			GeAxis3d axis = refPoint.Axis;
			// This must come before the roll, because CrossSection of the new component reads its
			// transform after it has been placed on the axis.
			m_newComp.SetCoorSystem(m_newComp.Arrive, axis.Location, -axis.Direction);

			//绕连接轴转动，使截面方向与参考节点一致
			GeDirection3d refSide = CrossSection(refFrame, axis.Direction);
			GeDirection3d newSide = CrossSection(m_newComp, axis.Direction);
			double angle = 0;
			// If either side has no usable direction the matching roll is skipped, but the
			// B-direction quarter turn still applies.
			if (refSide != GeDirection3d.DOrigin && newSide != GeDirection3d.DOrigin)
			{
				angle = newSide.AngleWithRefTo(refSide, axis.Direction);
			}
			if (m_bBOffComponent)
			{
				angle += Math.PI / 2;
			}
			if (angle != 0)
			{
				m_newComp.TransformBy(GeTransformation3d.Rotation(axis, angle));
			}
		}
		#endregion

		#region 辅助函数
		/// <summary>
		/// 节点的截面方向：节点坐标系的Y轴(世界坐标系下)在垂直于连接轴的平面上的投影；
		/// Y轴沿连接轴时取Z轴的投影。都沿连接轴时返回DOrigin。
		/// </summary>
		private static GeDirection3d CrossSection(DesignNodeObject node, GeDirection3d axisDir)
		{
			GeTransformation3d trans = node.GetTransform(null);
			GeDirection3d[] candidates = new GeDirection3d[] { GeDirection3d.DY.Transformed(trans), GeDirection3d.DZ.Transformed(trans) };
			foreach (GeDirection3d dir in candidates)
			{
				if (!dir.IsParallelTo(axisDir))
				{
					return axisDir.CrossCrossed(dir, axisDir);
				}
			}
			return GeDirection3d.DOrigin;
		}
		#endregion
	}
}
