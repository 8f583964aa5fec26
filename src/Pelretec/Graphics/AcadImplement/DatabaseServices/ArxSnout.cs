/*
 * Builds an oblique truncated cone: a solid whose circular section goes from BottomRadius at one
 * end to TopRadius at the other, with the top centre shifted by CenterOffset along X.
 * UpdateRepresentationOnDataChanged picks one of three builders from the stored values, a cone cut
 * from a larger tilted right cone, an extruded circle for equal radii, or a plain frustum for zero
 * offset, and then applies TransformWrtEcs. The public Create methods store the values and build
 * directly, without that final transform.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 表示一个倾斜的椎体，沿Z轴的方向截面半径从下端半径到上端渐变.
	/// </summary>
	public class ArxSnout : ArxPrimitiveSolid, IDBSnout
    {
		#region 实现IXSnout

        public ArxSnout()
        {
        }

        public ArxSnout(Autodesk.AutoCAD.DatabaseServices.Solid3d acadSnout) : base(acadSnout)
        {
        }

        /// <summary>
        /// Stores the parameters only; no geometry exists until a build or update method runs.
        /// </summary>
        public ArxSnout(double height, double bottomRadius, double topRadius, double centerOffset)
        {
            Height = height;
            BottomRadius = bottomRadius;
            TopRadius = topRadius;
            CenterOffset = centerOffset;
        }

        public override object Clone()
        {
            ArxSnout clone = new ArxSnout(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Solid3d);
            clone.m_Height = m_Height;
            clone.m_BottomRadius = m_BottomRadius;
            clone.m_TopRadius = m_TopRadius;
            clone.m_CenterOffset = m_CenterOffset;
            clone.m_Position = m_Position;
            return clone;
        }

        public override void UpdateRepresentationOnDataChanged()
        {
            UpdateOnSizeChangedDirectly();
			TransformWrtEcs();
        }

        /// <summary>
        /// Always goes through CreateRelativeSnoutDirectly, even for equal radii, and builds
        /// nothing when the offset is below the valid length.
        /// </summary>
        public void CreateSnout(double height, double bottomRadius, double topRadius, double centerOffset)
        {
            Height = height;
            BottomRadius = bottomRadius;
            TopRadius = topRadius;
            CenterOffset = centerOffset;
            CreateRelativeSnoutDirectly(height, bottomRadius, topRadius, centerOffset);
        }

        public void CreateSlopedCylinder(double height, double bottomRadius, double centerOffset)
        {
            Height = height;
            BottomRadius = bottomRadius;
            TopRadius = bottomRadius;
            CenterOffset = centerOffset;
            CreateSlopedCylinderDirectly(height, bottomRadius, centerOffset);
        }

        public void CreateCone(double height, double bottomRadius, double topRadius)
        {
            Height = height;
            BottomRadius = bottomRadius;
            TopRadius = topRadius;
            CenterOffset = 0;
            CreateConeDirectly(height, bottomRadius, topRadius);
        }

        #endregion

		#region 私有方法

        void UpdateOnSizeChangedDirectly()
        {
            // Stops when both radii are zero, when the height is below the modeling limit, or when
            // both radii are.
            if( BottomRadius < 0 || TopRadius < 0 || BottomRadius == 0 && TopRadius == 0)
            {
                return;
            }
			double dHeight = Math.Abs(Height);
		    if(!ModelingLimit.IsValidLength(dHeight) || (!ModelingLimit.IsValidLength(BottomRadius )&& !ModelingLimit.IsValidLength(TopRadius)))
			{
                return;
			}
			// Uses a 1e-10 tolerance: radii 5 and 3 with offset 2 go to the relative snout, radii
			// 4 and 4 go to the sloped cylinder whatever the offset, and radii 5 and 3 with offset
			// 0 go to the plain frustum.
			bool bEqualDiameter = Math.Abs(BottomRadius - TopRadius) <= 1.0e-010;
			bool bZeroCenterOffset = Math.Abs(CenterOffset) <= 1.0e-010;
			if(!bZeroCenterOffset && !bEqualDiameter)//倾斜圆台
			{
				CreateRelativeSnoutDirectly(Height, BottomRadius, TopRadius, CenterOffset);
			}
			else if(bEqualDiameter)//倾斜圆柱
			{
				CreateSlopedCylinderDirectly(Height, BottomRadius, CenterOffset);
			}
			else//标准圆台(包括标准圆柱)
			{
				CreateConeDirectly(Height, BottomRadius, TopRadius);
			}
        }

		/// <summary>
		/// Builds a right circular cone, tilted in the XZ plane, from which the snout is sliced;
		/// bigRadius must be the larger radius and the offset nonnegative. It returns false and
		/// builds nothing for an invalid height, two invalid radii, or an offset below the valid
		/// length. The two output angles let CreateAbsoluteSnoutDirectly decide whether a base cut
		/// is needed.
		/// </summary>
		private bool CreateSlicingConeForSnout(double absHeight, double bigRadius, double smallRadius, double absCenterOffset, ref double maxOffAngle, ref double coneBottomAngle)
		{
			if(!ModelingLimit.IsValidLength(absHeight) || !(ModelingLimit.IsValidLength(bigRadius) || ModelingLimit.IsValidLength(smallRadius)))
			{
				return false;
			}
			if(!ModelingLimit.IsValidLength(absCenterOffset))
			{
				return false;
			}

			maxOffAngle =0;
			// The two angles are the slopes of the outline's sides, atan(height / inward run): on
			// the offset side the run is big − small − offset, on the other big − small + offset.
			// A zero run gives a vertical side, π/2, and a negative atan is shifted by π to keep
			// the angle in (0, π).
			if(bigRadius-smallRadius-absCenterOffset == 0)	//分母为零？
			{
				maxOffAngle = Math.PI/2;
			}
			else
				maxOffAngle = Math.Atan(absHeight/(bigRadius-smallRadius-absCenterOffset));
			double minOffAngle = 0;
			if(bigRadius-smallRadius+absCenterOffset == 0)	//分母为零？
			{
				minOffAngle = Math.PI/2;
			}
			else 
				minOffAngle = Math.Atan(absHeight/(bigRadius-smallRadius+absCenterOffset));
			if(maxOffAngle < 0)
				maxOffAngle += Math.PI;
			if(minOffAngle < 0)
				minOffAngle += Math.PI;
			// After the swap maxOffAngle is the steeper side. With height 10, radii 5 and 3 and
			// offset 2 the runs are 0 and 4, so maxOffAngle = π/2 and minOffAngle = atan(2.5) ≈
			// 1.190.
			if(maxOffAngle < minOffAngle)
			{
				double tmpAngle = maxOffAngle;	//交换两者
				maxOffAngle = minOffAngle;
				minOffAngle = tmpAngle;
			}
			// Extending both sides meets at an apex; coneTopAngle is that apex angle (≈0.381 in
			// the example) and coneBottomAngle, half of the rest (≈1.380), is the base angle of an
			// isosceles triangle with that apex.
			double coneTopAngle = Math.PI-minOffAngle-maxOffAngle;
			if(coneTopAngle < 0)
				coneTopAngle = -coneTopAngle;
			coneBottomAngle = (Math.PI-coneTopAngle)/2;
			// The law of sines on the outline triangle sizes the right cone from bigRadius and the
			// angles; in the example coneHeight = 5·sin(π/2)/sin(1.380) ≈ 5.09.
			double coneHeight = bigRadius*Math.Sin(maxOffAngle)/Math.Sin(coneBottomAngle);
			double coneBottombigRadius = coneHeight*Math.Tan(coneBottomAngle);
			double coneBottomsmallRadius = coneHeight*Math.Tan(maxOffAngle-coneBottomAngle);
			double dist = Math.Sqrt(coneHeight*coneHeight+coneBottomsmallRadius*coneBottomsmallRadius)-bigRadius;
			double angle = Math.Sqrt(bigRadius*bigRadius-dist*dist);
			double cutRadius = coneBottombigRadius*angle/(coneBottombigRadius-coneBottomsmallRadius);
			CreateFrustum(coneBottombigRadius, coneHeight, Math.Abs(cutRadius), 0);
			double coneTopHeight = bigRadius*Math.Sin(maxOffAngle-coneBottomAngle)/Math.Sin(coneBottomAngle);
			// The cone is placed with its axis turned from X about Y by maxOffAngle −
			// coneBottomAngle, relative to a point coneTopHeight along the steeper side, so the
			// planes z = 0 and z = height cut the snout out of it.
			GeDirection3d conediv = GeDirection3d.DX;
			conediv = conediv.Rotated(GeAxis3d.OY, maxOffAngle);
			GePoint3d conecenter = GePoint3d.Origin+conediv*coneTopHeight;
			conediv = GeDirection3d.DX.Rotated(GeAxis3d.OY, maxOffAngle-coneBottomAngle);
			GeDirection3d conediv2 = conediv.Crossed(GeDirection3d.DY);
			GeGeneralCoordinateSystem3d coneCoordSystem = new GeGeneralCoordinateSystem3d(conecenter+conediv2*(coneBottombigRadius/2) ,conediv2, conediv);
			GeTransformation3d coneTransMat = GeTransformation3d.Transformation(coneCoordSystem, GeGeneralCoordinateSystem3d.WCS);
			Transform(coneTransMat);
			return true;
		}

		/// <summary>
		/// Expects the larger radius first and a nonnegative offset; builds the snout with its base
		/// on the XY plane and the smaller end at z = absHeight.
		/// </summary>
		private void CreateAbsoluteSnoutDirectly(double absHeight, double bigRadius, double smallRadius, double absCenterOffset)
		{
			double maxOffAngle = 0, coneBottomAngle = 0;
			if(!CreateSlicingConeForSnout(absHeight, bigRadius, smallRadius, absCenterOffset, ref maxOffAngle, ref coneBottomAngle))
			{
				return;
			}
			GePlane plane = new GePlane();
			if(ModelingLimit.IsValidResolutionAngle(maxOffAngle-coneBottomAngle))
			{
				plane.Position = GeGeneralCoordinateSystem3d.WCS;
				SliceDirectly(plane);
				// If the cut leaves nothing, the cone is rebuilt and cut again with the plane
				// nudged by multiples of LengthPrecision on alternating sides; with integer
				// count/2, counts 1 to 10 give 0, +1, −1, +2, −2 … +5 precisions, and no attempt
				// follows the tenth.
				for(int count=1; count <= 10; count++)//防止在极限状态下因为计算精度问题切割不了圆柱体
				{
					if(IsNull)
					{
						if(count%2 == 0)
						{
							plane.Location = new GePoint3d(0, 0, ModelingLimit.LengthPrecision*(count/2));
						}
						else
						{
							plane.Location = new GePoint3d(0, 0, -ModelingLimit.LengthPrecision*(count/2));
						}
						CreateSlicingConeForSnout(absHeight, bigRadius, smallRadius, absCenterOffset, ref maxOffAngle, ref coneBottomAngle);
						SliceDirectly(plane);
					}
					else
					{
						break;
					}
				}
			}
			// A zero small radius leaves the apex as the top, so no top cut is made. The (Y, X)
			// axis order gives a normal opposite to that of the WCS plane used for the base.
			if(ModelingLimit.IsValidLength(smallRadius))
			{
				plane.Set(GePoint3d.Origin + GeVector3d.ZAxis*absHeight, GeVector3d.YAxis, GeVector3d.XAxis);
				SliceDirectly(plane);
			}
		}
		
		/// <summary>
		/// Reduces every combination of height sign, larger radius and offset sign to
		/// CreateAbsoluteSnoutDirectly with the larger radius first and |offset|, then maps the
		/// result into place with a coordinate-system transformation. Negative height, larger top
		/// radius and offset ≤ 0 needs none.
		/// </summary>
		private void CreateRelativeSnoutDirectly(double height, double bottomRadius, double topRadius, double centerOffset)
		{
			double absHeight = Math.Abs(height);
		    if(!ModelingLimit.IsValidLength(absHeight) || (!ModelingLimit.IsValidLength(bottomRadius )&& !ModelingLimit.IsValidLength(topRadius)))
			{
				return;
			}
			if(height < 0)
			{
				if(bottomRadius >= topRadius)
				{
					if(centerOffset > 0)
					{
						CreateAbsoluteSnoutDirectly(absHeight, bottomRadius, topRadius, centerOffset);
						GeGeneralCoordinateSystem3d coordSystem = new GeGeneralCoordinateSystem3d(GePoint3d.Origin - GeDirection3d.DX*centerOffset - GeDirection3d.DZ*height, -GeDirection3d.DZ, GeDirection3d.DX);
						Transform(GeTransformation3d.Transformation(coordSystem, GeGeneralCoordinateSystem3d.WCS));
					}
					else
					{
						CreateAbsoluteSnoutDirectly(absHeight, bottomRadius, topRadius, -centerOffset);
						GeGeneralCoordinateSystem3d coordSystem = new GeGeneralCoordinateSystem3d(GePoint3d.Origin - GeDirection3d.DX*centerOffset - GeDirection3d.DZ*height, -GeDirection3d.DZ, -GeDirection3d.DX);
						Transform(GeTransformation3d.Transformation(coordSystem, GeGeneralCoordinateSystem3d.WCS));
					}
				}
				else
				{
					if(centerOffset > 0)
					{
						CreateAbsoluteSnoutDirectly(absHeight, topRadius, bottomRadius, centerOffset);
						GeGeneralCoordinateSystem3d coordSystem = new GeGeneralCoordinateSystem3d(GePoint3d.Origin , GeDirection3d.DZ, -GeDirection3d.DX);
						Transform(GeTransformation3d.Transformation(coordSystem, GeGeneralCoordinateSystem3d.WCS));

					}
					else
					{
						CreateAbsoluteSnoutDirectly(absHeight, topRadius, bottomRadius, -centerOffset);
					}
				}
			}
			else
			{
				if(bottomRadius >= topRadius)
				{
					if(centerOffset > 0)
					{
						CreateAbsoluteSnoutDirectly(absHeight, bottomRadius, topRadius, centerOffset);
					}
					else
					{
						CreateAbsoluteSnoutDirectly(absHeight, bottomRadius, topRadius, -centerOffset);
						GeGeneralCoordinateSystem3d coordSystem = new GeGeneralCoordinateSystem3d(GePoint3d.Origin , GeDirection3d.DZ, -GeDirection3d.DX);
						Transform(GeTransformation3d.Transformation(coordSystem, GeGeneralCoordinateSystem3d.WCS));
					}
				}
				else
				{

					if(centerOffset > 0)
					{
						CreateAbsoluteSnoutDirectly(absHeight, topRadius, bottomRadius, centerOffset);
						GeGeneralCoordinateSystem3d coordSystem = new GeGeneralCoordinateSystem3d(GePoint3d.Origin + GeDirection3d.DX*centerOffset + GeDirection3d.DZ*height, -GeDirection3d.DZ, -GeDirection3d.DX);
						Transform(GeTransformation3d.Transformation(coordSystem, GeGeneralCoordinateSystem3d.WCS));
					}
					else
					{
						CreateAbsoluteSnoutDirectly(absHeight, topRadius, bottomRadius, -centerOffset);
						GeGeneralCoordinateSystem3d coordSystem = new GeGeneralCoordinateSystem3d(GePoint3d.Origin + GeDirection3d.DX*centerOffset + GeDirection3d.DZ*height, -GeDirection3d.DZ, GeDirection3d.DX);
						Transform(GeTransformation3d.Transformation(coordSystem, GeGeneralCoordinateSystem3d.WCS));
					}
				}
			}
		}

        /// <summary>
        /// Extrudes a circle of bottomRadius on the XY plane along the line from the origin to
        /// (centerOffset, 0, height), so every section keeps that radius and the top centre is
        /// shifted by centerOffset.
        /// </summary>
        void CreateSlopedCylinderDirectly(double height, double bottomRadius, double centerOffset)
        {
            if (!ModelingLimit.IsValidLength(bottomRadius))
            {
                return;
            }

            ArxCurve  bottomCurve   =   null;
            ArxLine    path         =   null;
            try
            {
                GeTransformation3d  matrix    =   GeTransformation3d.Identity;
                // Heights above MaxExtrusionHeight are built small and enlarged: with scaleV a
                // tenth of the limit and scaleH = height / scaleV, radius and offset are divided
                // by scaleH, the path is scaleV tall, and scaling by scaleH about the origin
                // restores size; e.g. a height of 50·scaleV is built at 1/50 then scaled by 50.
                if (height <= ModelingLimit.MaxExtrusionHeight)
                {
                    bottomCurve = new ArxCircle(GeAxis3d.OZ, bottomRadius);
                    path = new ArxLine(GePoint3d.Origin, GePoint3d.Origin + GeVector3d.XAxis * centerOffset + GeVector3d.ZAxis * height);
                    ExtrudeAlongPath(bottomCurve, path, 0);
                    path.Dispose();
                }
                else
                {
                    double  scaleV  =   ModelingLimit.MaxExtrusionHeight / 10.0;
                    double   scaleH  =   height / scaleV;
                    bottomCurve = new ArxCircle( GeAxis3d.OZ, bottomRadius / scaleH);
                    path = new ArxLine(GePoint3d.Origin, GePoint3d.Origin + GeVector3d.XAxis * centerOffset / scaleH + GeVector3d.ZAxis * scaleV);
                    ExtrudeAlongPath(bottomCurve, path, 0);
                    path.Dispose();
                    GeTransformation3d scaleMat = GeTransformation3d.Scaling(GePoint3d.Origin, scaleH);
                    Transform(scaleMat);
                }
            }
            catch (Exception exc)
            {
                ErrorManager.Error(exc);
            }
            finally
            {
                // The circle is disposed whether or not the extrusion throws; exceptions are
                // reported, not rethrown.
                if (bottomCurve != null)
                {
                    bottomCurve.Dispose();
                }
            }
        }

        /// <summary>
        /// The larger radius always goes in the second and third frustum arguments and the smaller
        /// in the fourth; the result is mirrored across XOY exactly when one of height &lt; 0 and
        /// bottomRadius &lt; topRadius holds, so the larger end lands on the right side.
        /// </summary>
        void CreateConeDirectly(double height, double bottomRadius, double topRadius)
        {
            if (!ModelingLimit.IsValidLength(bottomRadius) && !ModelingLimit.IsValidLength(topRadius))
            {
                return;
            }
            if (height < 0)
            {
                if (bottomRadius < topRadius)
                {
                    CreateFrustum(Math.Abs(height), topRadius, topRadius, bottomRadius);
                }
                else
                {
                    CreateFrustum(Math.Abs(height), bottomRadius, bottomRadius, topRadius);
                    Transform(GeTransformation3d.Mirroring(GeCoordinateSystem3d.XOY));
                }
            }
            else
            {
                if (bottomRadius < topRadius)
                {
                    CreateFrustum(height, topRadius, topRadius, bottomRadius);
                    Transform(GeTransformation3d.Mirroring(GeCoordinateSystem3d.XOY));
                }
                else
                {
                    CreateFrustum(height, bottomRadius, bottomRadius, topRadius);
                }
            }
            Transform(GeTransformation3d.Translation(Math.Abs(height) / 2.0 * GeDirection3d.DZ));
        }
        #endregion

        #region private属性

        private double AbsoluteCenterOffset
        {
            get	{return	Math.Abs(CenterOffset);}
        }

        private double AbsoluteHeight
        {
            get	{return	Math.Abs(Height);}
        }
        #endregion

		#region 属性
		public override GeGeneralCoordinateSystem3d Position
		{
			get{return m_Position;}
			set{m_Position = value;}
		}

		public double BottomRadius 
		{
			get	{return m_BottomRadius;}
			set	
			{
				// A negative value is stored as its magnitude, e.g. −3 becomes 3; TopRadius does
				// the same.
				if(value<0)
				{
					m_BottomRadius = -value;
					return;
				}
				m_BottomRadius = value;
			}
		}

		public double TopRadius
		{
			get	{return	m_TopRadius;}
			set	
			{
				if(value<0)
				{
					m_TopRadius =  -value;
					return;
				}
				m_TopRadius = value;
			}
		}
		
		public double Height 
		{
			get	{return m_Height;}
			set	{m_Height = value;}
		}

		public double CenterOffset 
		{
			get	{return m_CenterOffset;}
			set	{m_CenterOffset = value;}
		}
		#endregion

		#region 实例成员
		
		#region 属性字段
		private double m_BottomRadius;
		private double m_TopRadius;
		private double m_Height;
		private double m_CenterOffset;
		GeGeneralCoordinateSystem3d  m_Position=GeGeneralCoordinateSystem3d.WCS;
		#endregion

		#endregion
    }
}
