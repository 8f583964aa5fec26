/*
 * Models a leader as an ordered vertex list plus a text set, with the attachment point kept
 * alongside. Setting the color also recolors the text set. TransformBy maps every vertex and then
 * the text set with the same transformation. ActualTextSetPos works out where the text goes from
 * the last vertex and the direction from the first vertex to it, using the one-unit tolerance in
 * GetCompareResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Schema;
using System.Xml.Serialization;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// 引线实体，带箭头的直线，使用在表面粗糙度标识
	/// </summary>
	public class GmLeader : GmPrimitive
	{
		#region Fields
		/// <summary>
		/// The list is created once and exposed through Vertexts without a setter, so callers add
		/// or change vertices by editing this same list.
		/// </summary>
		private IList<GePoint3d> m_ptVertices = new List<GePoint3d>();	// 引线的点位
		private GmTextSet m_TextSet = new GmTextSet();
		private Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint m_AttachmentType;
		#endregion

		public GmLeader()
        {
            
        }

		#region Methods

		/// <summary>
        /// 顶点坐标
        /// </summary>
        [Browsable(false)]
		public IList<GePoint3d> Vertexts
		{
			get { return m_ptVertices; }
		}

		/// <summary>
		/// 颜色
		/// </summary>
		[Browsable(true)]
		public override Color Color
		{
			get { return base.Color; }
			set
			{ 
				base.Color = value;
				m_TextSet.Color = value;
			}
		}

		/// <summary>
		/// 文本集
		/// </summary>
		[Browsable(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Pelretec.Graphics.GeometricModel.DesignTypeEditor.GmTextSetEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public GmTextSet TextSet
		{
			get { return this.m_TextSet; }
		}

		public Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint AttachmentType
		{
			get { return m_AttachmentType; }
			set { m_AttachmentType = value; }
		}

        /// <summary>
        /// 变换实体
        /// </summary>
        /// <param name="form"></param>
		public override void TransformBy(GeTransformation3d form)
		{
			int i = 0, j = m_ptVertices.Count;
			for (i = 0; i < j; i++)
			{
				this.m_ptVertices[i] = form * this.m_ptVertices[i];	// 将顶点坐标转换
			}
			this.m_TextSet.TransformBy(form);
		}

		/// <summary>
		/// 文字底部的中心位置
		/// </summary>
        [Browsable(false)]
        [XmlIgnore]
		public GePoint3d ActualTextSetPos
		{
			get
			{
				if (m_ptVertices.Count < 1)
					return TextSet.ActualPos;

				GePoint3d pt1 = m_ptVertices[m_ptVertices.Count - 1], pt0 = m_ptVertices[0];
				// Each comparison is shifted into the range 0, 1 or 2. For pt0 (0,0) and pt1
				// (10,5), X compares as -1 so n1 is 0, and Y compares as -1 so n2 is 2. The offset
				// is then (0, ActualHeight), which places the text above the end point. A leftward
				// leader gives n1 = 2 and shifts the text a full width to the left. A single
				// vertex gives n1 = n2 = 1 and an offset of (-w/2, h/2).
				int n1 = GetCompareResult(pt0.X, pt1.X) + 1, n2 = -GetCompareResult(pt0.Y, pt1.Y) + 1;
				GeVector3d vt = new GeVector3d(-this.TextSet.ActualWidth / 2 * n1, this.TextSet.ActualHeight / 2 * n2, 0);
				return pt1 + vt;
			}
		}

		/// <summary>
		/// 比较双精度浮点型的数据，因精度问题所以不采用Double.compareTo方法
		/// </summary>
		/// <param name="d1"></param>
		/// <param name="d2"></param>
		/// <returns>小于返回-1；等于返回0；大于返回1</returns>
        [Browsable(false)]
		public static int GetCompareResult(double d1, double d2)
		{
			// The tolerance is absolute: 3.0 against 3.9 returns 0, but 3.0 against 4.0 returns
			// -1. A NaN difference fails both tests and returns 1.
			double x = d1 - d2;
			if (Math.Abs(x) < 1.0)
				return 0;
			if (x < 0)
				return -1;
			return 1;
		}
		#endregion
	}
}
