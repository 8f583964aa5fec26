/*
 * Wraps an AutoCAD Solid3d as a primitive solid and holds a lightweight polyline section profile,
 * which is only stored and returned here; Dispose just defers to the base class.
 */
namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 表示沿路径移动终边。
	/// </summary>
	public class ArxSweptSolid : ArxPrimitiveSolid
	{
		#region 构造函数

		protected ArxSweptSolid()
		{
		}

		public ArxSweptSolid(Autodesk.AutoCAD.DatabaseServices.Solid3d wrappee) : base(wrappee)
		{
		}

        public override void Dispose()
        {
            base.Dispose();
        }
		#endregion

		#region 属性

		public ArxLightweightPolyline2d SectionProfile
		{
			get{return m_SectionProfile;}
			set{m_SectionProfile = value;}
		}

        #endregion

        #region 实例字段

        private ArxLightweightPolyline2d    m_SectionProfile;
        #endregion
    }
}
