using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design
{
    /// <summary>
    /// 缩放操作接口
    /// </summary>
    public interface IScaleable
    {
        /// <summary>
        /// 缩放操作
        /// </summary>
        /// <param name="basePoint">缩放基点</param>
        /// <param name="dScale">缩放比例</param>
        void Scale(GePoint3d basePoint,double dScale);

        /// <summary>
        /// 缩放操作
        /// </summary>
        /// <param name="tr">变换矩阵</param>
        void Scale(GeTransformation3d tr);
    }
}
