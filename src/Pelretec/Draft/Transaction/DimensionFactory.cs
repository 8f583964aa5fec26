/*
 * Turns model-space points into projected drawing entities: single lines, aligned length
 * dimensions, angular dimensions and grouped skew (slope) dimensions. Most methods take two point
 * pairs: the "Dim" pair places the graphics and the "Real" pair supplies the measured distance for
 * the text. Each result is mapped into the drawing through ProjectionInfo.Transform, and the
 * shared IsoDimensionSpec is reached through DimensionLayerSpec.Owner. CreateSkewDimension chooses
 * between Create2dFall and Create3dBox, which walk axis-aligned legs and call CreateLine and
 * CreateAlignedDim. Helpers return null instead of an entity when a piece is too short, degenerate
 * or seen end-on.
 */
using System;

using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction
{
	/// <summary>
	/// 工程图尺寸工厂类
	/// </summary>
	public class DimensionFactory
	{
		/// <summary>
		/// Gives the offset Distance, the DimensionDirection side flag and, through Owner, the
		/// unit, accuracy and minimum-size settings.
		/// </summary>
		private IsoDimensionLayerSpec m_DimensionLayerSpec = null;
		/// <summary>
		/// Gives the model-to-drawing Transform, the viewing ProjectionDir and the TargerPlane used
		/// for oblique angles.
		/// </summary>
		private ProjectionInfo m_ProjectionInfo = null;
		/// <summary>
		/// 三维斜度尺寸规格
		/// </summary>
		private SkewDimensionSpec m_SkewDimensionSpec = null;

		/// <summary>
		/// The constructor does not set SkewDimensionSpec, so assign it before calling
		/// CreateSkewDimension, which reads it.
		/// </summary>
		public DimensionFactory(IsoDimensionLayerSpec dimlayerSpec,
								ProjectionInfo info)
		{
			m_DimensionLayerSpec = dimlayerSpec;
			m_ProjectionInfo = info;
		}
		public IsoDimensionLayerSpec DimensionLayerSpec
		{
			get{ return m_DimensionLayerSpec;}
			set{ m_DimensionLayerSpec = value;}
		}

		/// <summary>
		/// 设置，获得斜尺寸设置
		/// </summary>
		public SkewDimensionSpec SkewDimensionSpec
		{
			get{ return m_SkewDimensionSpec;}
			set{ m_SkewDimensionSpec = value;}
		}
		/// <summary>
		/// Reads Owner on every access, so replacing DimensionLayerSpec also changes the spec used
		/// for angle and length checks.
		/// </summary>
		IsoDimensionSpec DimsionSpec
		{
			get{ return DimensionLayerSpec.Owner;}
		}
		public ProjectionInfo ProjectionInfo
		{
			get{ return m_ProjectionInfo;}
			set{ m_ProjectionInfo = value;}
		}


		/// <summary>
		/// 创建斜度尺寸
		/// </summary>
		/// <param name="ptDimStart"></param>
		/// <param name="ptDimEnd"></param>
		/// <param name="ptRealStart"></param>
		/// <param name="ptRealEnd"></param>
		/// <returns></returns>
		public GmEntity CreateSkewDimension(GePoint3d ptDimStart,
											GePoint3d ptDimEnd,
											GePoint3d ptRealStart,
											GePoint3d ptRealEnd)
		{
			GmSet ges = new GmSet();
			// With Forbid (only the dimension line and number) the set stays empty and holds no geometry.
			if(SkewDimensionSpec.SkewDimensionShow!=
						SkewDimensionShow.Forbid)
			{
				// Only the height is dimensioned here: the start is moved to the end's X and Y at
				// the start's Z. For a real start of (0,0,0) and end of (300,400,500), the text
				// measures (300,400,0) to (300,400,500), which is 500.
				ges.Add(CreateAlignedDim(new GePoint3d(ptDimEnd.X,ptDimEnd.Y,ptDimStart.Z),
										ptDimEnd, 
										new GePoint3d(ptRealEnd.X,ptRealEnd.Y,ptRealStart.Z),
										ptRealEnd));
				// Full3d draws the box; any other value that is not Forbid draws the fall.
				if(SkewDimensionSpec.SkewDimensionShow==SkewDimensionShow.Full3d)
				{
					ges.Add(Create3dBox(ptDimStart,ptDimEnd,ptRealStart,ptRealEnd));
				}
				else
				{
					ges.Add(Create2dFall(ptDimStart,ptDimEnd,ptRealStart,ptRealEnd));
				}
			}
			return ges;
		}
		/// <summary>
		/// 创建指定空间点的矢量尺寸瀑布图形
		/// </summary>
		/// <param name="ptDimStart"></param>
		/// <param name="ptDimEnd"></param>
		/// <param name="ptRealStart"></param>
		/// <param name="ptRealEnd"></param>
		/// <returns></returns>
		GmEntity Create2dFall(GePoint3d ptDimStart,
								GePoint3d ptDimEnd,
								GePoint3d ptRealStart,
								GePoint3d ptRealEnd)
		{
			GmSet ges = new GmSet();

			// Splits the real and drawn vectors into X, Y and Z legs so the diagonal can be walked
			// as a staircase from start to end.
			GeVector3d vecReal= ptRealEnd - ptRealStart;
			GeVector3d[] vecRealFall = 
			{new GeVector3d(vecReal.X, 0,0),
				 new GeVector3d(0, vecReal.Y, 0),
					new GeVector3d(0,0, vecReal.Z )};

			GeVector3d vecDim= ptDimEnd - ptDimStart;
			GeVector3d[] vecDimFall = 
			{new GeVector3d(vecDim.X, 0,0),
				 new GeVector3d(0, vecDim.Y, 0),
					new GeVector3d(0,0, vecDim.Z )};

			GePoint3d ptTmpDim = ptRealStart, ptTmpView = ptDimStart;
			// For a drawn vector of (300,400,500), the walk visits (0,0,0), (300,0,0), (300,400,0)
			// and (300,400,500). A zero-length leg gives no line because CreateLine rejects equal
			// points.
			for(int i= 0;i<3;i++)
			{
				GePoint3d pt = ptTmpDim + vecRealFall[i];
				GePoint3d ptView = ptTmpView + vecDimFall[i];
				ges.Add(CreateLine(ptView, ptTmpView));
				// Only the X and Y legs get dimensions; the Z leg is a bare line because
				// CreateSkewDimension already dimensions the height.
				if(i<2)
				{
					ges.Add(CreateAlignedDim(ptTmpView,ptView,ptTmpDim,pt));
				}
				ptTmpDim = pt;
				ptTmpView = ptView;
			}
			return ges;
		}
		/// <summary>
		/// 创建指定空间点的矢量尺寸框图形
		/// </summary>
		/// <param name="ptDimStart"></param>
		/// <param name="ptDimEnd"></param>
		/// <param name="ptRealStart"></param>
		/// <param name="ptRealEnd"></param>
		/// <returns></returns>
		GmEntity Create3dBox(GePoint3d ptDimStart,
								GePoint3d ptDimEnd,
								GePoint3d ptRealStart,
								GePoint3d ptRealEnd)
		{
			GmSet ges = new GmSet();

			GeVector3d vecReal= ptRealEnd - ptRealStart;
			// The legs X, Y, -X and -Y trace a closed rectangle in the plane at the start's Z and
			// return to the start corner.
			GeVector3d[] vecRealFall = 
			{new GeVector3d(vecReal.X, 0,0),
				 new GeVector3d(0, vecReal.Y, 0),
					new GeVector3d(-vecReal.X, 0,0),
				 new GeVector3d(0, -vecReal.Y, 0)};

			GeVector3d vecDim= ptDimEnd - ptDimStart;
			GeVector3d[] vecDimFall = 
			{new GeVector3d(vecDim.X, 0,0),
				 new GeVector3d(0, vecDim.Y, 0),
					new GeVector3d(-vecDim.X, 0,0),
				 new GeVector3d(0,-vecDim.Y,0 )};

			double dAcc = 1; //精度设为毫米
			GePoint3d ptTmpDim = ptRealStart, ptTmpView = ptDimStart;
			// Thickness is judged from the real Z difference, while the lifted edges use the drawn
			// Z from vecUp.
			bool bHasThickness = (Math.Abs(vecReal.Z)> dAcc) ;
			GeVector3d vecUp = new GeVector3d(0, 0, vecDim.Z);
			for(int i= 0;i<4;i++)
			{
				GePoint3d pt = ptTmpDim + vecRealFall[i];
				GePoint3d ptView = ptTmpView + vecDimFall[i];
				ges.Add(CreateLine(ptView, ptTmpView));
				// Only the first two sides of the rectangle are dimensioned, because the opposite
				// sides have the same lengths.
				if( i<2)
				{
					ges.Add(CreateAlignedDim(ptTmpView,ptView,ptTmpDim,pt));
				}
				if(bHasThickness)
				{
					// Adds a vertical edge at each corner and the matching top edge, which
					// together complete the box outline.
					ges.Add(CreateLine(ptView+vecUp, ptView));
					ges.Add(CreateLine(ptView+vecUp, ptTmpView+vecUp));
				}
				ptTmpDim = pt;
				ptTmpView = ptView;
			}
			return ges;
		}
		/// <summary>
		/// 创建一条直线
		/// </summary>
		/// <param name="ptStart"></param>
		/// <param name="ptEnd"></param>
		/// <returns></returns>
		public GmEntity CreateLine(GePoint3d ptStart, GePoint3d ptEnd)
		{
			// A line parallel to the viewing direction would project to a single point, so it is
			// dropped along with zero-length input.
			if(ptStart == ptEnd) return null;
			GeDirection3d vDir = new GeDirection3d(ptEnd - ptStart);
			if(vDir.IsParallelTo(ProjectionInfo.ProjectionDir))
				return null;
			return new GmLine(ProjectionInfo.Transform*ptStart,ProjectionInfo.Transform*ptEnd);
		}
		/// <summary>
		/// 创建角度尺寸
		/// </summary>
		/// <param name="ptBase"></param>
		/// <param name="vDir1"></param>
		/// <param name="vDir2"></param>
		/// <returns></returns>
		public GmEntity CreateAngleDim(GePoint3d ptBase,
									GeDirection3d vDir1,
									GeDirection3d vDir2)
		{
			// Rejects near-right angles with a 0.01 tolerance. The following checks also drop
			// angles within MinSkewAngle degrees of 0 or 90; with a MinSkewAngle of 1, angles of
			// 0.5 and 89.5 are dropped and 30 is kept.
			if (vDir1.IsPerpendicularTo(vDir2, 0.01)) return null;
			double dAngle = vDir1.AngleTo(vDir2)*180/Math.PI;
			if(Math.Abs(dAngle) <= DimsionSpec.MinSkewAngle)
			{
				return null;
			}
			double dAngle2 = dAngle-90;
			if(Math.Abs(dAngle2) <= DimsionSpec.MinSkewAngle)
			{
				return null;
			}

			string strDimText;
			if (DimsionSpec.AngleUnitType == AngleUnitType.AngleWithDecimal)
			{
				strDimText = FormatDoubleString(dAngle, DimsionSpec.AngleAccuracy) + "%%d";
			}
			else
			{
				// Degrees, minutes and seconds are truncated, not rounded. For 30.5125, 0.5125*60
				// gives 30.75, so the minutes are 30, and 0.75*60 gives 45 seconds, producing
				// 30%%d30'45". The zero seconds and minutes parts are left off.
				int nIntAngle = (int)dAngle;
				double dTemp = (dAngle - nIntAngle) * 60;
				int nIntMinute = (int)dTemp;
				int nIntSecond = (int)((dTemp - nIntMinute) * 60);

				if (nIntSecond != 0)
				{
					strDimText = string.Format("{0}%%d{1}'{2}\"", nIntAngle, nIntMinute, nIntSecond);
				}
				else if (nIntMinute != 0)
				{
					strDimText = string.Format("{0}%%d{1}'", nIntAngle, nIntMinute);
				}
				else
				{
					strDimText = string.Format("{0}%%d", nIntAngle);
				}
			}

			GePoint3d ptStart=m_ProjectionInfo.Transform*ptBase;
			GeVector3d v1 = new GeVector3d(m_ProjectionInfo.Transform*vDir1);
			GeVector3d v2 = new GeVector3d(m_ProjectionInfo.Transform*vDir2);
			GePoint3d ptEnd1=ptStart+v1;
			GePoint3d ptEnd2=ptStart+v2;
			// The arc passes along the bisector of the two projected directions, at half the layer
			// Distance from the vertex.
			GePoint3d ptEnd3=ptStart+(v1+v2).Normalized()*m_DimensionLayerSpec.Distance/2;
			Gm3PointAngularDimension geDim =
			new Gm3PointAngularDimension(ptStart,ptEnd1,ptEnd2,ptEnd3,strDimText);
			return geDim;
		}

		/// <summary>
		/// 创建对齐尺寸
		/// </summary>
		/// <param name="ptDimStart"></param>
		/// <param name="ptDimEnd"></param>
		/// <returns></returns>
		public GmEntity CreateAlignedDim(
							GePoint3d ptDimStart,
							GePoint3d ptDimEnd,
							GePoint3d ptRealStart,
							GePoint3d ptRealEnd)
		{
			// The real points are checked and measured first; the overload then checks the drawn
			// points separately before placing anything.
			if (!CanAnlignedDim(ptRealStart,ptRealEnd))
				return null;

			string strDimText = MakeDimText(ptRealStart, ptRealEnd);
			if(strDimText == null)
				return null;
			return CreateAlignedDim(ptDimStart,ptDimEnd,strDimText);
		}
		/// <summary>
		/// 判断是否可以创建标准尺寸
		/// </summary>
		/// <param name="ptRealStart"></param>
		/// <param name="ptRealEnd"></param>
		/// <returns></returns>
		private bool CanAnlignedDim(GePoint3d ptRealStart, GePoint3d ptRealEnd)
		{
			GeVector3d vDir = ptRealEnd - ptRealStart;
			IsoDimensionSpec spec = DimsionSpec;
			double dLength = vDir.Magnitude;
			// A segment shorter than MinOffsetDis, or of zero length, is not dimensioned.
			if (dLength < spec.MinOffsetDis ||
				dLength <= 0)
				return false;
			// Uses an explicit 0.01 tolerance, while the drawn-point checks use the default
			// tolerance of IsParallelTo.
			if ((vDir).IsParallelTo(ProjectionInfo.ProjectionDir, 0.01))
				return false;
			return true;
		}

		protected GmEntity CreateAlignedDim(GePoint3d ptStart,
											GePoint3d ptEnd,
											string strDimText)
		{
			if(ptStart == ptEnd) return null;
			GeDirection3d vDir = new GeDirection3d(ptEnd - ptStart);
			if(vDir.IsParallelTo(ProjectionInfo.ProjectionDir))
				return null;

			GeTransformation3d trans = ProjectionInfo.Transform;
			GmAlignedDimension geDim = new GmAlignedDimension();
			geDim.Start=trans*ptStart;
			geDim.End=trans*ptEnd;
			// The ref arguments are only read along this path; the dimension line and oblique
			// angle both come from CalDimBorderlineDir.
			geDim.DimLine =CalDimLinePoint(ref ptStart,ref ptEnd);
			geDim.DimText = strDimText;
			geDim.DimOblique = CalDimOblique(ref ptStart,ref ptEnd);
			return geDim;
		}

		/// <summary>
		/// 生成标准尺寸的文本
		/// </summary>
		/// <param name="ptStart"></param>
		/// <param name="ptEnd"></param>
		/// <returns></returns>
		protected string MakeDimText(GePoint3d ptStart, GePoint3d ptEnd)
		{
			double dDis = (ptEnd - ptStart).Magnitude;
			//根据尺寸类型设置一下尺寸值属性
			IsoDimensionSpec spec = DimensionLayerSpec.Owner;
			// Lengths are taken as millimetres, so metre (m) output divides by 1000 and 2500 becomes
			// "2.5".
			if (spec.LengthUnitType == LengthUnitType.m)
			{
				// Lengths are treated as millimetres, so metre output divides by 1000.
				dDis /= 1000;
			}
			return FormatDoubleString(dDis, spec.LengthAccuracy);
		}
		/// <summary>
		/// 格式化一个实数
		/// </summary>
		/// <param name="dVal">Double</param>
		/// <param name="nAccuracy">整型</param>
		/// <returns>字符</returns>
		protected string FormatDoubleString(double dVal, int nAccuracy)
		{
			// With an accuracy of 2, this builds "{0,0:0.##}", which shows up to two decimals and
			// drops trailing zeros: 2.456 gives "2.46" and 2.5 gives "2.5". The current culture's
			// decimal separator is used.
			string strFormat = "0:0.";
			for (int i = 0; i < nAccuracy; ++i)
			{
				strFormat += "#";
			}
			return String.Format("{0," + strFormat + "}", dVal);
		}

		/// <summary>
		/// 计算尺寸线所的点
		/// </summary>
		/// <param name="ptStart"></param>
		/// <param name="ptEnd"></param>
		/// <returns></returns>
		private GePoint3d CalDimLinePoint(ref GePoint3d ptStart,ref GePoint3d ptEnd)
		{
			GeDirection3d vDir = CalDimBorderlineDir(ref ptStart,ref ptEnd);
			// The dimension line passes through the projected start, moved Distance along the
			// extension-line direction.
			return ProjectionInfo.Transform*ptStart+
					vDir*DimensionLayerSpec.Distance;
		}

		private double CalDimOblique(ref GePoint3d ptStart,ref GePoint3d ptEnd)
		{
			GeDirection3d vDir1 =
			new GeDirection3d(ProjectionInfo.Transform*(ptEnd - ptStart));
			
			GeDirection3d vDir2 = CalDimBorderlineDir(ref ptStart,ref ptEnd);
			// Returns the angle between the projected measured direction and the extension-line
			// direction, signed about the target plane normal.
			return vDir1.AngleWithRefTo(vDir2,ProjectionInfo.TargerPlane.Normal);
		}
		/// <summary>
		/// 计算尺寸界线的矢量
		/// </summary>
		/// <param name="ptStart"></param>
		/// <param name="ptEnd"></param>
		/// <returns></returns>
		private GeDirection3d CalDimBorderlineDir(ref GePoint3d ptStart,ref GePoint3d ptEnd)
		{
			GeDirection3d vDir1 = new GeDirection3d(ptEnd - ptStart);
			// The flag asks the spec for the opposite-side extension direction when the layer is
			// set to OppsiteSide.
			return DimsionSpec.CalDimBorderlineDir(
							vDir1,
							ProjectionInfo,
							m_DimensionLayerSpec.DimensionDirection==
								DimensionDirection.OppsiteSide);
		}
	}
}
