using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft;
using Pelretec.Draft.Arrangement;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    //< Summary>
    /// <summary>
    /// 设计元件的标注策略
    /// </summary>
    //</Summary>
    internal interface IIsoDimensionStrategy
    {
        //< Summary>
        //param name="comp">设计元件</param>
        //param name="dimPoints">标注的控制点的坐标</param>
        //param name="realPoints">标注的控制点的坐标</param>
        //param name="container">标注的容器,用于添加标注坐标结果</param>
        /// <param name="comp">
        /// 设计元件
        /// </param>
        /// <param name="container">
        /// 标注的容器,用于添加标注坐标结果
        /// </param>
        /// <param name="realPoints">
        /// 标注的控制点的坐标
        /// </param>
        /// <param name="dimPoints">
        /// 标注的控制点的坐标
        /// </param>
        bool Perform(DesignComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints);


        //< Summary>
        //param name="comp">设计元件</param>
        //param name="dimPoints">标注的控制点的坐标</param>
        //param name="realPoints">标注的控制点的坐标</param>
        //param name="container">标注的容器,用于添加标注坐标结果</param>
        /// <param name="comp">
        /// 设计元件
        /// </param>
        /// <param name="container">
        /// 标注的容器,用于添加标注坐标结果
        /// </param>
        /// <param name="realPoints">
        /// 标注的控制点的坐标
        /// </param>
        /// <param name="dimPoints">
        /// 标注的控制点的坐标
        /// </param>
        bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints);
    }
}
