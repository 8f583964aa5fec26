/*
 * Builds a solid cylinder whose two end faces are tilted independently about X and Y, by cutting
 * an over-long cylinder with one plane per sloped end. Radius, Height and the four slope angles
 * are only stored; the geometry is rebuilt around the origin when
 * UpdateRepresentationOnDataChanged runs, which then applies TransformWrtEcs.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// 表示一个倾斜端头的圆柱。
    /// </summary>
    public class ArxSlopeEndCylinder : ArxPrimitiveSolid, IDBSlopeEndCylinder
    {
        #region 实现IXSlopeEndCylinder的成员

        public ArxSlopeEndCylinder()
        {
        }

        public ArxSlopeEndCylinder(Autodesk.AutoCAD.DatabaseServices.Solid3d wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Copies the wrapped AutoCAD solid and every stored parameter, so a later rebuild of the
        /// clone gives the same shape.
        /// </summary>
        public override object Clone()
        {
            ArxSlopeEndCylinder clone = new ArxSlopeEndCylinder(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Solid3d);
            clone.m_Radius = m_Radius;
            clone.m_Height = m_Height;
            clone.m_InclinationOfTopFaceToXAxis = m_InclinationOfTopFaceToXAxis;
            clone.m_InclinationOfTopFaceToYAxis = m_InclinationOfTopFaceToYAxis;
            clone.m_InclinationOfBottomFaceToXAxis = m_InclinationOfBottomFaceToXAxis;
            clone.m_InclinationOfBottomFaceToYAxis = m_InclinationOfBottomFaceToYAxis;
            clone.m_Position = m_Position;
            return clone;
        }

        public override void UpdateRepresentationOnDataChanged()
        {
            // With an invalid radius or height the existing geometry is left as it is.
            if (!ModelingLimit.IsValidLength(Radius) || !ModelingLimit.IsValidLength(Height))
            {
                return;
            }
			//生成圆柱体
			double dXBottomOffset = Radius * Math.Abs(Math.Tan(BottomXSlope));
			// Each offset is how far a face tilted by that angle (radians) rises or drops at the
			// rim, Radius·|tan(angle)|; e.g. Radius 2 and a π/4 slope give 2. The blank is
			// lengthened by all four offsets so every cutting plane falls inside it.
			double dYBottomOffset = Radius * Math.Abs(Math.Tan(BottomYSlope));
			double dXTopOffset = Radius * Math.Abs(Math.Tan(TopXSlope));
			double dYTopOffset = Radius * Math.Abs(Math.Tan(TopYSlope));
			double dHeight = Math.Abs(Height) + dXBottomOffset + dYBottomOffset + dXTopOffset + dYTopOffset;
            try
            {
                CreateFrustum(dHeight, Radius, Radius, Radius);
                // Shifts the blank along Z by half of (top offsets − bottom offsets), signed like
                // Height; e.g. top offsets summing to 2, bottom 0 and Height 10 give +1, toward
                // the end needing more length.
                Transform(GeTransformation3d.Translation(((Height >= 0 ? 1.0 : -1.0) * (dXTopOffset  + dYTopOffset - dXBottomOffset - dYBottomOffset) / 2.0) *GeDirection3d.DZ));
                GePlane  plane  =   new GePlane();
                GeVector3d  xAxis,yAxis;
                // A flat end has offsets below the valid length and is not sliced. Swapping the
                // order of the two tilted axes flips the plane normal, so top and bottom use
                // opposite orders, and a negative Height, which puts this plane at +|Height|/2,
                // swaps both.
                if (ModelingLimit.IsValidLength(dXBottomOffset) || ModelingLimit.IsValidLength(dYBottomOffset))
                {
                    xAxis = GeVector3d.XAxis.Rotated(GeVector3d.YAxis.Reversed(), BottomXSlope);
                    yAxis = GeVector3d.YAxis.Rotated(GeVector3d.XAxis, BottomYSlope);
                    if (Height >= 0)
                        plane.Set(GePoint3d.Origin - Height / 2.0 * GeVector3d.ZAxis, xAxis, yAxis);
                    else
                        plane.Set(GePoint3d.Origin - Height / 2.0 * GeVector3d.ZAxis, yAxis, xAxis);
                    SliceDirectly(plane);
                }
                if (ModelingLimit.IsValidLength(dXTopOffset) || ModelingLimit.IsValidLength(dYTopOffset))
                {
                    xAxis = GeVector3d.XAxis.Rotated(GeVector3d.YAxis.Reversed(), TopXSlope);
                    yAxis = GeVector3d.YAxis.Rotated(GeVector3d.XAxis, TopYSlope);
                    if (Height >= 0)
                        plane.Set(GePoint3d.Origin + Height / 2.0 * GeVector3d.ZAxis, yAxis, xAxis);
                    else
                        plane.Set(GePoint3d.Origin + Height / 2.0 * GeVector3d.ZAxis, xAxis, yAxis);
                    SliceDirectly(plane);
                }
				// Placement comes only after slicing, because the plane positions are given in
				// origin-centred coordinates.
				TransformWrtEcs();
            }
            catch (Exception exc)
            {
                // Modeling failures are reported, not thrown; the solid keeps whatever state it
                // reached.
                ErrorManager.Error(exc);
            }
        }
        #endregion

		#region 属性
		public override GeGeneralCoordinateSystem3d Position 
		{
			get { return m_Position; }
			set { m_Position = value; }
		}
		public double Radius 
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}
		public double Height 
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
		public double TopXSlope 
		{
			get { return m_InclinationOfTopFaceToXAxis; }
			set { m_InclinationOfTopFaceToXAxis = value; }
		}
		public double TopYSlope 
		{
			get { return m_InclinationOfTopFaceToYAxis; }
			set { m_InclinationOfTopFaceToYAxis = value; }
		}
		public double BottomXSlope 
		{
			get { return m_InclinationOfBottomFaceToXAxis; }
			set { m_InclinationOfBottomFaceToXAxis = value; }
		}
		public double BottomYSlope 
		{
			get { return m_InclinationOfBottomFaceToYAxis; }
			set { m_InclinationOfBottomFaceToYAxis = value; }
		}
		#endregion

		#region 实例成员
	
		#region 属性字段
		private double m_Radius;
		private double m_Height;
		private double m_InclinationOfTopFaceToXAxis;
		private double m_InclinationOfTopFaceToYAxis;
		private double m_InclinationOfBottomFaceToXAxis;
		private double m_InclinationOfBottomFaceToYAxis;
		GeGeneralCoordinateSystem3d  m_Position=GeGeneralCoordinateSystem3d.WCS;
		#endregion

		#endregion

    }
}
