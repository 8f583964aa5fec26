/*
 * Wraps a solid made by extruding a lightweight 2D polyline profile along Z with a height and a
 * taper angle. Setting the profile, height or angle only stores the value. The solid is rebuilt
 * only when UpdateRepresentationOnDataChanged passes them to Extrude.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 表示把Polyline2d型轮廓沿着Z轴做直线拉伸的对象，可以通过各成员函数完成一些基本操作。
	/// </summary>
    public class ArxStraightExtrusion : ArxSweptSolid,IDBStraightExtrusion
    {
        #region 实现接口

        #region IOStraightExtrusion
        public ArxStraightExtrusion()
        {
        }

        public ArxStraightExtrusion(Autodesk.AutoCAD.DatabaseServices.Solid3d wrappee) : base(wrappee)
        {
        }

        public override object Clone()
		{
			// The wrapped solid is cloned first, then the profile, height and angle are set on the
			// new wrapper, so a later update rebuilds the same shape.
			ArxStraightExtrusion clone = new ArxStraightExtrusion(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Solid3d);
			clone.SectionProfile = SectionProfile;
			clone.m_dHeight = m_dHeight;
			clone.m_dTapAngle = m_dTapAngle;
			return clone;
		}

		/// <summary>
		/// Rebuilds only when a profile is set; without one the existing solid is kept.
		/// </summary>
		public override void UpdateRepresentationOnDataChanged()
		{
			if(SectionProfile != null)
			{
				Extrude(SectionProfile, Height, TaperAngle);
			}
		}
		#endregion

		#endregion

		#region 实例成员
		#region 属性
		/// <summary>
		/// Setting Height or TaperAngle leaves the solid as it is until
		/// UpdateRepresentationOnDataChanged runs.
		/// </summary>
		public double Height
		{
			get {return m_dHeight;}
			set {m_dHeight = value;}
		}

		public double TaperAngle
		{
			get {return m_dTapAngle;}
			set {m_dTapAngle = value;}
		}
		#endregion
		
		#region 属性字段
		private double m_dHeight;
		public double  m_dTapAngle;
		#endregion

		#endregion
        #region IXStraightExtrusion 成员

        /// <summary>
        /// Reads through the interface return the same stored profile that the extrusion uses.
        /// </summary>
        IDBLightweightPolyline2d IDBStraightExtrusion.SectionProfile
        {
            get
            {
                return SectionProfile;
            }
            set
            {
                // A profile of any other implementing type becomes null, so the next update skips
                // the extrusion.
                SectionProfile = value as ArxLightweightPolyline2d;
            }
        }

        #endregion
    }
}
