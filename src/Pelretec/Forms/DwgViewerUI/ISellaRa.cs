/*
 * Contract for a drawing-window component that a form can size, place and dock like a control. It
 * is loaded from a drawing name or a geometric entity through InitControl. After that it can zoom
 * by a scale, switch to an isometric view, draw leader annotations and erase its content.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Forms.DwgViewerUI
{
    /// <summary>
    /// 绘图窗体自定义组件
    /// </summary>
    /// <remarks>
    /// 提供了绘图窗体自定义组件的属性和方法
    /// 方法：EraseAll() 清除已经打开的绘图窗体组件上绘制的内容。
    ///     Zoom(double)：缩放函数的比例
    /// </remarks>
    public interface ISellaRa
    {
        int Width{get;set;}
        int Height { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        DockStyle Dock{get;set;}
        bool IsRotate { get; set; }
        Padding Padding { get; set; }

        void EraseAll();
        void UpdateCE();
        void DrawLeader(GeDirection3d normal,GeDirection3d direct,string strMessage,GePoint3d loc);


        #region 滚动条调节专用

        void Zoom(double dscale);
       

        #endregion

        /// <summary>
        /// 轴侧
        /// </summary>
        void SWISO();
        void InitControl(string strDwgName);
        void InitControl(GmEntity gMent);

        
      
    }
}
