namespace Pelretec.Graphics.GeometricProcessor
{
    /// <summary>
    /// 曲线的连续性   
    /// </summary>
    public enum GeContinuity
    {
        /// <summary>
        ///光顺连续
        /// </summary>
        GeomAbs_C0,
        /// <summary>
        ///几何导数方向的连续性
        /// </summary>
        GeomAbs_G1,
        /// <summary>
        ///参数旋度方向的连续性
        /// </summary>
        GeomAbs_C1,
        /// <summary>
        ///几何导数和曲度方向的连续性
        /// </summary>
        GeomAbs_G2,
        /// <summary>
        ///参数导数和曲度方向的连连性
        /// </summary>
        GeomAbs_C2,
        /// <summary>
        ///参数旋度长度和曲度方向的连续性
        /// </summary>
        GeomAbs_C3,
        /// <summary>
        ///参数n级导数方向的连续性
        /// </summary>
        GeomAbs_CN
    }

  /// <summary>
  /// Labels for the kind of mapping a transformation represents. gp_CompoundTrsf and gp_Other cover
  /// combinations that fit none of the single forms.
  /// </summary>
  internal enum GeTransformationForm
  {
    gp_Identity,      //恒等映射
    gp_Rotation,      //旋转
    gp_Translation,   //平移
    gp_PntMirror,     //点对称
    gp_Ax1Mirror,     //线对称
    gp_Ax2Mirror,     //面对称
    gp_Scale,         //比例
    gp_CompoundTrsf,  //复合映射
    gp_Other          //自定义映射
  }
}
