/*
 * Copies the selected design nodes one or more times, placing each copy along a line, on a grid,
 * by rotation or by mirroring. The base constructor filters the selection and settles the parent,
 * and each subclass then sets m_nCount. Execute clones the selection m_nCount times into one
 * MultiCreateOperate, passes the clone sets to the subclass's ModifyNodes to rename and move them,
 * and then creates all nodes in a single call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Design.DesignTransaction
{
	/// <summary>
	/// 复制基类
	/// </summary>
	abstract class DesignCopyTransBase
	{
		/// <summary>
		/// Receives one clone set per copy, m_nCount entries in all, and each override renames and
		/// moves the nodes entry by entry.
		/// </summary>
		abstract protected void ModifyNodes(IList<SelectSet> list);
		
		protected int m_nCount;
		protected int m_nIndex;
		protected NodeObject m_parentNode;
		protected SelectSet m_currentSet;

		protected DesignCopyTransBase(SelectSet s, NodeObject parent)
		{
			m_currentSet = s;
			m_parentNode = parent;

			// Drops every entry that is not a DesignNodeObject; the i-- keeps the index on the
			// element that shifted into the removed slot.
			for (int i = 0; i < m_currentSet.Count; i++)
			{
				if (!(m_currentSet[i] is DesignNodeObject))
				{
					m_currentSet.RemoveAt(i--);
				}
			}

			if (m_currentSet.Count==0)
			{
				throw new Exception("请选择要复制的图形节点");
			}

			if (m_parentNode != null)
			{
				// The copies go under the given parent if the selection may be its child,
				// otherwise under the parent's owner; if neither fits, the copy is refused.
				if (ClassRelationManager.Instance.IsParent(m_currentSet, m_parentNode))
				{
					int nSubCount = m_parentNode.SubObjects.Count;
				}
				else if (ClassRelationManager.Instance.IsParent(m_currentSet, m_parentNode.Owner))
				{
					m_parentNode.Owner.SubObjects.IndexOf(m_parentNode);

					m_parentNode = m_parentNode.Owner;
				}
				else
				{
					throw new Exception(string.Format("不能在 {0} 下创建", m_parentNode.GetNavigationName()));
				}
			}			
		}

		public int Count
		{
			get
			{
				return m_nCount;
			}
		}

		//执行复制
		public void Execute()
		{
			if (this.m_nCount == 0 || m_currentSet == null || m_currentSet.Count == 0) return;
			
			//设置进度条进度
			ProgressBarManager.ScaleCount = m_nCount * 3;

			MultiCreateOperate multiOp = new MultiCreateOperate();
			multiOp.IsImport = true;

			IList<SelectSet> selList = new List<SelectSet>();

			for (int j = 0; j <m_nCount; j++)
			{
				//设置进度条信息
				ProgressBarManager.SetTitle(string.Format("正在复制节点,还剩{0}个", m_nCount));
				ProgressBarManager.CurrentScale++;

				SelectSet tempSelect;
				if (m_parentNode!=null)
				{
					// With a parent, clones are appended after the parent's last child; without
					// one, they go under the owner of the first selected node.
					tempSelect = m_currentSet.DeepCloneToTree(m_parentNode); 
					foreach (NodeObject node in tempSelect)
					{
						multiOp.Add(node, m_parentNode, m_parentNode.SubObjects.Count);
					}
				}
				else
				{
					tempSelect = m_currentSet.DeepClone(m_currentSet[0].Owner);
					foreach (NodeObject node in tempSelect)
					{
						multiOp.Add(node, node.Owner);
					}
				}
			
				// Inserting at the front puts the last clone at list[0]; the clones are identical
				// until ModifyNodes runs, so this order only decides which set gets which copy
				// number.
				selList.Insert(0, tempSelect);
			}

			ModifyNodes(selList);

			//设置进度条信息
			ProgressBarManager.SetTitle("保存并显示节点,请稍后...");
			ProgressBarManager.CurrentScale++;

			//倒序执行
			multiOp.Reverse();
			CommonTransInterface.CreateMultiNode(multiOp);
			multiOp = null;
		}

	}

	/// <summary>
	/// 直线复制
	/// </summary>
	class DesignCopyTransLine : DesignCopyTransBase
	{
		private GePoint3d m_offset;

		public DesignCopyTransLine(SelectSet select,
			NodeObject parent,GePoint3d move, int count)
			: base(select, parent)
		{
			m_offset = move;
			m_nCount = count;
		}

		protected override void ModifyNodes(IList<SelectSet> list)
		{
			// Copy i is shifted by i times the offset, so offset (10,0,0) with count 3 puts copies
			// at x = 10, 20 and 30, named "复件1" to "复件3".
			for (int i = 1; i <= m_nCount; i++)
			{
				foreach (NodeObject node in list[i-1])
				{
					DesignNodeObject dn = node as DesignNodeObject;

					dn.Name = dn.Name + " 复件" + i;
					dn.TransformBy((m_offset * i).ToVector());
				}
			}
		}
	}

	/// <summary>
	/// 阵列
	/// </summary>
	class DesignCopyTransArray : DesignCopyTransBase
	{
		private GePoint3d m_offset;
		private int zCount;
		private int yCount;
		private int xCount;

		public DesignCopyTransArray(SelectSet select,
			NodeObject parent,GePoint3d move, int x, int y, int z)
			: base(select, parent)
		{
			// The original fills grid cell (0,0,0), so a 2×2×1 grid makes 3 copies.
			m_nCount = x * y * z - 1;
			m_offset = move;
			zCount = z;
			yCount = y;
			xCount = x;
		}

		protected override void ModifyNodes(IList<SelectSet> list)
		{
			GePoint3d TempPoint = GePoint3d.Origin;//平移向量，用 X，Y，Z ，三个方向上同时进行偏移
			
			int nParentId = 0;
			for (int k = 0; k < zCount; k++)
			{
				TempPoint.Z = m_offset.Z * k;

				for (int j = 0; j < yCount; j++)
				{
					TempPoint.Y = m_offset.Y * j;


					for (int i = 0; i < xCount; i++)
					{
						// With non-negative counts only the origin cell has a zero index sum, so
						// only it is skipped; in a 2×2×1 grid nParentId 0, 1 and 2 get offsets
						// (X,0,0), (0,Y,0) and (X,Y,0).
						if (j + k + i == 0)
						{
							continue;
						}

						TempPoint.X = m_offset.X * i;

						foreach (NodeObject node in list[nParentId])
						{
							DesignNodeObject dn = node as DesignNodeObject;

							dn.Name = dn.Name + " 复件" + (nParentId+1);
							dn.TransformBy(TempPoint.ToVector());
						}

						nParentId++;
					}
				}
			}
		}
	}

	/// <summary>
	/// 旋转
	/// </summary>
	class DesignCopyTransRotat : DesignCopyTransBase
	{
		private GePoint3d m_offset;
		private GeAxis3d m_axis;
		private double m_angle;

		public DesignCopyTransRotat(SelectSet select,
			NodeObject parent,GePoint3d offset, GeAxis3d axis, double angle, int count)
			: base(select, parent)
		{
			m_offset = offset;
			m_axis = axis;
			m_angle = angle;

			m_nCount = count;
		}

		protected override void ModifyNodes(IList<SelectSet> list)
		{
			double angle = 0;
			GePoint3d offsetPoint = GePoint3d.Origin; 

			for (int i = 0; i < m_nCount; i++)
			{
				// The angle accumulates, so three copies at 30 degrees turn by 30, 60 and 90
				// degrees, converted to radians below, and the offset grows the same way to (i+1)
				// times m_offset.
				angle += m_angle;
				offsetPoint = m_offset * (i+1);

				GeTransformation3d transform = GeTransformation3d.Identity;
				transform.SetRotation(m_axis, angle / 180 * Math.PI);

				for (int k = 0;  k < list[i].Count; k++ )
				{
					DesignNodeObject node = list[i][k] as DesignNodeObject;

					// The rotation is applied before the shift, so the offset itself is never
					// rotated.
					node.TransformBy(transform);
					node.TransformBy(offsetPoint.ToVector());
					node.Name = node.Name + " 复件" + (i+1);
				}
			}

		}
	}
	/// <summary>
	/// 镜像
	/// </summary>
	class DesignCopyTransMirror : DesignCopyTransBase
	{
		private GePlane m_plane;

		public DesignCopyTransMirror(SelectSet select,
			NodeObject parent, GePlane plane)
			: base(select, parent)
		{
			m_plane = plane;
			m_nCount = 1;
		}
		protected override void ModifyNodes(IList<SelectSet> list)
		{
			// The mirror transform comes from the coordinate system of the plane's axis, and since
			// m_nCount is 1 there is exactly one clone set to mirror.
			GeCoordinateSystem3d system1 = new GeCoordinateSystem3d(m_plane.Axis);

			GeTransformation3d transform = GeTransformation3d.Mirroring(system1);
			
			for (int k = 0;  k < list[0].Count; k++ )
			{
				DesignNodeObject node = list[0][k] as DesignNodeObject;

				node.MirrorBy(transform);
				node.Name += " 复件 1";
			}
		}
	}
}
