/*
 * Defines dimension nodes that draw themselves into an IGraphicSpace. Both LinearDimension and
 * AngularDimension follow the same path: erase the old graphics, read their DimensionPoint
 * sub-objects and map them into the owning VIEW's coordinates with the view transform, build
 * entity lists of projection lines, optional texts and CAD dimension entities, then apply the
 * dimension's global transform before each list is shown. The linear dimension lays a baseline
 * offset by Doffset and measures along the dimension direction between consecutive points. The
 * angular dimension sorts points by angle around a centre taken from a referenced design node and
 * labels the angle between neighbouring rays, either chained or stacked. RadialDimension and
 * PitchCircleDimension only supply a type code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.FrameWork.BaseType;
using Pelretec.Converters;

namespace Pelretec.Draft.Domain
{
	#region Dimension:注释

	/// <summary>
	/// 线性标注
	/// </summary>
	public class LinearDimension : Dimension
	{
		#region 属性

		/// <summary>
		/// When true, Show replaces Direction with the direction from the first point to the
		/// second.
		/// </summary>
		private bool m_Tlindicator = false;
		/// <summary>
		/// 数据节点类型
		/// </summary>
		public override string Type
		{
			get
			{
				// Fixed type code for this node; the setter ignores assignments, so the code
				// cannot be changed.
				return "LDIM";
			}
			set
			{
			}
		}


        [Category("线性标注")]
        [Description("如果为TRUE,则表示输入的方向无效,以前两个点的方向为标注方向；如果为FALSE,表示标注方向有效;")]
        [DisplayName("方向无效")]   
		public bool Tlindicator
		{
			get
			{
				return m_Tlindicator;
			}
			set
			{
				m_Tlindicator = value;
			}
		}

        [Category("线性标注")]
        [Description("标注方向")]
        [DisplayName("标注方向")]
        public GeDirection3d Direction
		{
			get
			{
				return m_Direction;
			}
			set
			{
				m_Direction = value;
			}
		}

		/// <summary>
		/// Dimension direction used until one is set.
		/// </summary>
		private GeDirection3d m_Direction = GeDirection3d.DX;

        private int m_nPdDirection = -1;
        public int PdDirection
        {
            get { return m_nPdDirection; }
            set { m_nPdDirection = value; }
        }


        [TypeConverter(typeof(DoubelArrayListConverter))]
        [Category("线性标注")]
        [Description("投影线角度")]
        [DisplayName("投影线角度")]
        public StdArrayList Pldirection
		{
			get { return m_Pldirection; }
			set { m_Pldirection = value; }
		}


		/// <summary>
		/// GetDimensionAngle reads only element 0, so the list must hold at least one value before
		/// Show is called.
		/// </summary>
		private StdArrayList m_Pldirection = new StdArrayList();
		#endregion

		#region Update
		/// <summary>
		/// 更新节点(重新显示标注)
		/// </summary>
		public override void Update(IGraphicSpace gr)
		{
            // Show erases the previous graphics first, so an update never leaves duplicate
            // entities behind.
            this.Show(gr);
        }
		#endregion

		/// <summary>
		/// Normalises the first projection-line angle, in degrees, into 0..360, so -30 becomes 330
		/// and 400 becomes 40. Exactly 0 or 180 becomes 90 or 270, because projection lines at
		/// those angles would lie parallel to the baseline and never meet it.
		/// </summary>
		private double GetDimensionAngle()
		{
			double angle = (double)this.Pldirection[0];
			while (angle > 360)
			{
				angle -= 360;
			}
			while (angle < 0)
			{
				angle += 360;
			}
			if (angle == 0 || angle == 180)
			{
				angle += 90;
			}
			return angle;
		}
		#region Show
		/// <summary>
		/// 显示标注(显示是一种有目的的绘图动作)
		/// </summary>
		public override void Show(IGraphicSpace gr)
		{
			try
			{
				//清除原数据
				this.Erase(gr);

                //放在Erase的后面，这样如果节点不合法可以清除掉屏幕上的数据!
				if (this.SubObjects.Count < 2)
				{
					return ;
				}

				GeDirection3d dir = this.Direction;
				// The first point is the reference for both the baseline position and the first
				// measured length.
				GePoint3d point = ((DimensionPoint)this.SubObjects[0]).GetPoint();

				// Without an enclosing view there is no view transform, so the method stops after
				// the erase and nothing is drawn.
				View view = this.GetHiberarchyNode("VIEW") as View;
				if (view == null)
				{
					return;
				}

				//开始计算几何数据

				//计算标注方向
				if (this.Tlindicator == true)
				{
					
					//用户输入的方向无效，则采取前两个点的方向
					GePoint3d end = ((DimensionPoint)this.SubObjects[1]).GetPoint();
					// If the first two points coincide, the Direction property is kept.
					if (!end.IsEqualTo(point))
					{
						dir = (end - point).Direction;
					}

					//方向无效则使用视图方向调整数据
					if (!dir.IsParallelTo(view.Direction))
					{
						// Two cross products remove the view-direction component: with unit view
						// direction v, (d×v)×(−v) = d − (d·v)v. For example, view (0,0,1) and d
						// along (1,0,1) give (1,0,0).
						dir = dir.Crossed(view.Direction);
						dir = dir.Crossed(-(view.Direction));
					}
				}

				//标注方向不为合法方向
				if (dir.IsParallelTo(view.Direction))
				{
					// A direction parallel to the view would collapse to a point on screen, so
					// nothing is drawn.
					ErrorManager.Error("标注的方向和视图的方向平行,请重新设置");
					return;
				}

				//标注方向，投影点偏移方向，投影线偏移方向都是在视口的三维坐标系下
				//这些数据必须在视图的坐标系下计算
				//计算线段，文字的三维坐标数据
				//计算2d坐标映射数据

				//标注全局变换
				GeTransformation3d transform = this.GetTransform();
				//视图变换
				GeTransformation3d viewform = view.GetViewTransform();

				//标注方向
				GeVector3d dimvector = new GeVector3d(dir);

				//投影线标注角度
				double angle = this.GetDimensionAngle();

				//投影线偏移方向（注意这个方向是在视图坐标系下建立的）,该方向是标注方向绕Z旋转generalAngle度，然后在视口坐标系下投影到2d平面后的方向
				GeDirection3d localDirection3d = viewform * dir;
                //以为投影到z在z=0的哪个平面上，所以方向必定是在平面上
                localDirection3d = new GeDirection3d(localDirection3d.X, localDirection3d.Y, 0);
				// The mapped direction was flattened to z=0 above, so the rotation about Z stays
				// in the drawing plane.
				GeVector3d localDimvector = new GeVector3d(localDirection3d);
				// Projection lines run along the dimension direction rotated by the angle; at 90
				// degrees they stand perpendicular to the baseline.
				GeVector3d projOffsetDir = localDimvector.Rotated(GeAxis3d.OZ, (angle / 180) * Math.PI);

				//投影线偏移量
				double queryOffset = Doffset;			

				//记录投影线原始点和投影线交点
				GePoint3d preDimPoint = viewform * point;
				// Start of the baseline: the first point moved Doffset along the projection
				// direction.
				GePoint3d localGraphLineEnd = viewform * point + projOffsetDir * queryOffset;

				// Every attach point lies on this baseline through the offset start, which runs
				// along the dimension direction.
				GeLine3d localLine = new GeLine3d(localGraphLineEnd, localDimvector);

				for (int i = 0; i < this.SubObjects.Count; i++)
				{
					EntityList l = new EntityList();

					DimensionPoint dpt = this.SubObjects[i] as DimensionPoint;

					///////////线段几何数据
					//投影线偏移量
					double overshoot = dpt.GetOvershoot();
					//超出量
					GeVector3d overshootDir = projOffsetDir * overshoot;
					//投影点(局部的）
					GePoint3d localGraphPoint = dpt.GetPoint();
					//投影点(投影到视图的局部坐标系）
					GePoint3d localPrjPoint = viewform*localGraphPoint;

					GePoint3d localAttchpoint =localGraphLineEnd;
					GeLine3d localPrjLine = new GeLine3d(localPrjPoint, projOffsetDir);
					// The projection line from each point is intersected with the baseline. If
					// they do not meet, the attach point stays at the current baseline end.
					GePoint3d []l1= localLine.IntersectWith(localPrjLine);
					if (l1.Length > 0)
					{
						localAttchpoint= l1[0];
					}

					GePoint3d localGraphPointEnd = localAttchpoint;
					if ((localGraphPointEnd - localPrjPoint).IsOppositeTo(overshootDir))
					{
						localGraphPointEnd -= overshootDir;
					}
					else
					{
						localGraphPointEnd += overshootDir;
					}

					//创建projline
					CfLine projLine = new CfLine(localPrjPoint, localGraphPointEnd );									
					l.Add(projLine);
					
					///////////文本几何数据
					string projLineText = dpt.GetProjectLineText();
					if (!string.IsNullOrEmpty(projLineText))
					{
						// The optional label sits at the attach point, oriented along the
						// projection line.
						CfMText projLineTextEntity = this.CreateText(projLineText, dpt.GetProjectLineTextHeigh(), localAttchpoint, dpt.GetProjectLineTextOffset(), localGraphPointEnd - localPrjPoint);
						l.Add(projLineTextEntity);
					}

					// The first point draws only its projection line; each later point adds a
					// segment from the previous attach point.
					if (i != 0)
					{
						///////////标注线段几何数据
						double dLong = (localPrjPoint - preDimPoint).Dot(localDimvector);

						if (dLong != 0)
						{
							CfAlignedDimension dim = new CfAlignedDimension();
							dim.XLine1Point = localGraphLineEnd;
							dim.XLine2Point = localAttchpoint;

							// The angle is converted from degrees to radians, so 90 becomes π/2.
							dim.Oblique = (angle / 180) * Math.PI;							
							dim.DimensionText = Math.Abs(dLong).ToString("#");
							dim.DimensionTextHeight = this.Dtcheight;
							GeVector3d textOffset = dpt.DimTextOffset;
							// The text is centred on the segment between the two attach points.
							GePoint3d textInsertPoint = new GePoint3d((localAttchpoint.XYZ + localGraphLineEnd.XYZ) / 2);

							GeVector3d textTranslate = (localAttchpoint- localGraphLineEnd ).Normalized();

							//默认文字都是由左向右的排序
							if (textTranslate.Dot(GeVector3d.XAxis) < 0 || textTranslate.IsOppositeTo (GeVector3d.YAxis ))
							{
								textTranslate = -textTranslate;
							}
							dim.TextPosition = textInsertPoint + textTranslate * textOffset.X;
							// The Y part of the text offset becomes the gap, plus one.
							dim.Dimgap = textOffset.Y + 1;
							l.Add(dim);
						}
						///////////每次循环要更新的数据
						preDimPoint = localPrjPoint;
						// Chaining: the next segment starts where this one ended, and it measures
						// from this point.
						localGraphLineEnd = localAttchpoint;
					}

					//开始绘制
					//见002：进行最终的转换后进行绘制
					l.Transform(transform);

					//见002:转换后的图形才是全局图形，才能计算全局区域
					gr.Show(l, dpt.GetGraphicParam());
				}
			}
			catch (Exception e)
			{
				// Any failure is reported and not rethrown; lists already shown for earlier points
				// stay on screen.
				ErrorManager.Error(e);
			}
		}
		#endregion
	}

	/// <summary>
	/// 角度标注
	/// </summary>
	public class AngularDimension : Dimension
	{
		#region 属性
		/// <summary>
		/// 数据节点类型
		/// </summary>
		public override string Type
		{
			get
			{
				// Fixed type code; the setter ignores assignments.
				return "ADIM";
			}
			set
			{
			}
		}

		/// <summary>
		/// Index of the point on the referenced node that serves as the angle's centre.
		/// </summary>
		private int m_nNppt = 0;
		public int Nppt
		{
			get { return m_nNppt; }
			set { m_nNppt = value; }
		}

		private double m_dPkdistance = 0.5;
		public double Pkdistance
		{
			get { return m_dPkdistance; }
			set { m_dPkdistance = value; }
		}

		private string m_strSense = "";
		public string Sense
		{
			get { return m_strSense; }
			set { m_strSense = value; }
		}

		/// <summary>
		/// Controls the order in which rays are sorted and, when Reversed, which side the arc label
		/// is placed on.
		/// </summary>
		private RotateMethod m_RotateMethod = RotateMethod.AntiClockwise;
		public RotateMethod RotateMethod
		{
			get { return m_RotateMethod; }
			set { m_RotateMethod = value; }
		}

		/// <summary>
		/// Opens the design module through the owner of this node's module and looks up the node
		/// named by Ddname; returns null when the module cannot be opened.
		/// </summary>
		protected NodeObject GetRefNode()
		{
			Module module = this.GetModule().Owner.OpenModule(Module.DesignModule);
			if (module == null)
			{
				return null;
			}
			return module.Accessor.Get(this.Ddname);
		}

		/// <summary>
		/// The centre of the angular dimension, fetched through PointService from the referenced
		/// node.
		/// </summary>
		public GePoint3d GetPoint()
		{
			return PointService.GetPoint(this.GetRefNode(), this.Nppt);
		}
		#endregion
		#region 辅助函数

		/// <summary>
		/// Extends a segment outward at both ends. From (0,0) to (10,0) with 2 and 3 the result is
		/// (−2,0) to (13,0). Coincident ends are left as they are, because they have no direction.
		/// </summary>
		private CfLine CreateLine(GePoint3d ptStart, GePoint3d ptEnd,double dStartAttach,double dEndAttach)
		{
			CfLine line = new CfLine();
			if (ptStart != ptEnd)
			{
				GeVector3d dirVector = (ptEnd - ptStart).Normalized();

				ptStart = ptStart - dirVector * dStartAttach;
				ptEnd = ptEnd + dirVector * dEndAttach;
			}
			
			line.Set(ptStart, ptEnd);
			return line;
		}

		/// <summary>
		/// 对节点进行重新排序
		/// </summary>
		/// <returns></returns>
		private List<DimesionPointInfo> GetSortDimensionPoints(ref GePoint3d centerPoint2d)
		{
			//1、构建排序数组
			if (this.SubObjects.Count < 2)
			{
				// Fewer than two sub-objects cannot define an angle.
				return null;
			}

			View view = this.GetHiberarchyNode("VIEW") as View;
			if (view == null)
			{
				return null;
			}

			GeTransformation3d viewform = view.GetViewTransform();


			// The centre is passed back through the ref parameter, so Show can use it as well.
			centerPoint2d = viewform * this.GetPoint();

			double queryOffset = Doffset;

			List<DimesionPointInfo> list = new List<DimesionPointInfo>();
			foreach (NodeObject obj in this.SubObjects)
			{
				if (obj is DimensionPoint)
				{
					DimensionPoint dpt = obj as DimensionPoint;

					//投影点
					GePoint3d localGraphPoint = viewform*( dpt.GetPoint());

					GeVector3d dir = localGraphPoint - centerPoint2d;
					dir.Normalize();

					// Points whose offset from the centre has near-zero length are skipped,
					// because they define no ray.
					if (dir.Magnitude < 0.001)
					{
						continue;
					}
					GeVector3d XAxis = GeVector3d.XAxis;
					// The angle is measured from the X axis about Z and shifted into 0..2π, so
					// −π/2 becomes 3π/2.
					double angle = XAxis.AngleWithRefTo(dir, GeVector3d.ZAxis);
					if (angle < 0)
					{
						angle += (Math.PI * 2);
					}


					DimesionPointInfo info = new DimesionPointInfo();
                    info.DimensionPoint = dpt;
					//角度标注中的CurPointOffset使用的是方向
					info.CurPointOffset = dir * queryOffset;
					info.Angle = angle;

					list.Add(info);
				}
			}

			//2、进行排序
			switch (this.RotateMethod)
			{
				case RotateMethod.AntiClockwise:
					// Ascending angle order gives anticlockwise traversal; Clockwise reverses it,
					// and any other value keeps the order in which points were gathered.
					list.Sort();
					break;
				case RotateMethod.Clockwise:
					list.Sort();
					list.Reverse();
					break;
			}

			//3、返回数据
            return list;
		}

		#endregion

		#region Show
		/// <summary>
		/// 显示标注
		/// </summary>
		public override void Show(IGraphicSpace gr)
		{
			try
			{
				//1、清除原数据
				this.Erase(gr);

				//2、获得圆心并依次获取排序数据
				GePoint3d centerPoint2d = GePoint3d.Origin;
                List<DimesionPointInfo> list = GetSortDimensionPoints(ref centerPoint2d);

				//3、不符合条件否则退出
                if (list == null || list.Count < 2)
                {
                    return;
                }
				//4、开始进行计算
                GeTransformation3d globalTransform = this.GetTransform();

				GeVector3d preVector = GeVector3d.OrignAxis;
				GeVector3d firstVector = GeVector3d.OrignAxis;

				double preAngle = 0;
				double preAngleOffset=0;
				bool isFirst = false;

                double queryOffset = Doffset;
                // A negative offset is replaced by 10 for line lengths and arc radii.
                if (queryOffset < 0)
                {
                    queryOffset = 10;
                }

				//多条偏移幅度
				double multProjLineOffset = 0;
                CfLine firstProjLine=null;
				EntityList firstList = null;
				DimensionPoint firstDpt = null;

				for (int i = 0; i < list.Count; i++)
				{
                    DimesionPointInfo dptinfo = list[i];
                    DimensionPoint dpt = dptinfo.DimensionPoint;
					
					

					//投影线偏移量
					double overshoot = dpt.GetOvershoot();


					EntityList l = new EntityList();

                    GeVector3d curOffset = dptinfo.CurPointOffset;

                    // A ray equal to the previous reference ray is skipped, so duplicate
                    // directions produce no zero-angle dimension.
                    if (!curOffset.IsEqualTo ( preVector))
					{
						GePoint3d localPrjLineEnd = centerPoint2d + curOffset * (1 + multProjLineOffset);
						//创建projline
						CfLine projLine =CreateLine(centerPoint2d, localPrjLineEnd, preAngleOffset, overshoot);
						l.Add(projLine);
						string projLineText = dpt.GetProjectLineText();
						if (!string.IsNullOrEmpty(projLineText))
						{
							CfMText projLineTextEntity = this.CreateText(projLineText, dpt.GetProjectLineTextHeigh(), localPrjLineEnd, dpt.GetProjectLineTextOffset(), curOffset);
							l.Add(projLineTextEntity);
						}


                        // The first ray only becomes the reference; the angles are labelled from
                        // the second ray on.
                        if (!isFirst)
                        {
                            isFirst = true;
                            firstVector = curOffset;

							preVector = curOffset;
                            preAngle = dptinfo.Angle;
							firstProjLine = projLine;
                        }
                        else
                        {
                            CfPoint3AngularDimension dim = new CfPoint3AngularDimension();

							dim.CenterPoint = centerPoint2d;
							dim.XLine1Point = centerPoint2d + preVector * (1 + multProjLineOffset);
							dim.XLine2Point = localPrjLineEnd;
                            // The text is in degrees with one decimal, so rays at 0 and π/2 give
                            // "90.0".
                            dim.DimensionText = Math.Abs((dptinfo.Angle - preAngle) / Math.PI * 180).ToString("#.0");
                            dim.DimensionTextHeight = this.Dtcheight;
							
							///----弧度标注的位置是曲面那个弧中点----
							double angle = (dptinfo.Angle + preAngle) / 2;
							if (this.RotateMethod == RotateMethod.Reversed)
							{
								angle += Math.PI;
							}

							GeVector3d arcTranslate = GeTransformation3d.Rotation(GeAxis3d.OZ, angle) * new GeVector3d(queryOffset * (1+multProjLineOffset) ,0, 0);
                            dim.ArcPoint = centerPoint2d + arcTranslate;

                            l.Add(dim);
                        }
						// Chained mode measures each angle from the previous ray. Stacked mode
						// measures every angle from the first ray and pushes each later arc
						// outward: with Doffset 10 and DoffsetSeperate 5 the radii are 10, 15, 20.
						if (Lchain)//链式标注
						{
							preVector = curOffset;
							preAngle = dptinfo.Angle;
						}
						else//叠式标注
						{
							multProjLineOffset += DoffsetSeperate / queryOffset;
						}
						// The first ray's list is held back so its projection line can still be
						// lengthened before it is shown.
						if (projLine == firstProjLine)
						{
							firstList = l;
							firstDpt = dpt;
						}
						else
						{
							l.Transform(globalTransform);
							gr.Show(l, dpt.GetGraphicParam());
						}
                    }
                }

				if (!Lchain)//叠式标注
				{
					if (firstProjLine != null)
					{
						// This lengthens the first projection line to reach the outermost stacked
						// arc. It runs before that line is shown.
						firstProjLine.EndPoint = firstProjLine.EndPoint + firstVector * multProjLineOffset;
					}
				}
				// The first list is therefore drawn last, after every other ray.
				if (firstList != null)
				{
					firstList.Transform(globalTransform);
					gr.Show(firstList, firstDpt.GetGraphicParam());
				}
			}
			catch (Exception e)
			{
				ErrorManager.Error(e);
			}
		}

		/// <summary>
		/// Sort key for the rays; CompareTo orders them by angle only.
		/// </summary>
		private class DimesionPointInfo : IComparable<DimesionPointInfo>
		{
			/// <summary>
			/// DimensionPoint的引用
			/// </summary>
			public DimensionPoint DimensionPoint;
			public double Angle;
			public GeVector3d CurPointOffset;

			#region IComparable Members

			public int CompareTo(DimesionPointInfo other)
			{
                if (this.Angle > other.Angle)
				{
					return 1;
				}
                else if (this.Angle < other.Angle)
				{
					return -1;
				}
				return 0;
			}

			#endregion
		}

		#endregion



	}

	/// <summary>
	/// 径向标注
	/// </summary>
	public class RadialDimension : Dimension
	{
		#region 属性
		/// <summary>
		/// 数据节点类型
		/// </summary>
		public override string Type
		{
			get
			{
				// This class adds only its type code; the setter ignores assignments.
				return "RDIM";
			}
			set
			{
			}
		}
		#endregion
    }

    /// <summary>
    /// 分度圆标注
    /// </summary>
    public class PitchCircleDimension : Dimension
    {
        #region 属性
        /// <summary>
        /// 数据节点类型
        /// </summary>
        public override string Type
        {
            get
            {
                // This class adds only its type code; the setter ignores assignments.
                return "APIM";
            }
            set
            {
            }
        }
        #endregion
    } 
    #endregion
}
