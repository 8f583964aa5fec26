/*
 * Draws the object-snap marker as two concentric green circles at the location the snap engine
 * sets. Their size follows CustomObjectSnapMode.GlyphSize in pixels, converted to drawing units
 * using the viewport's pixel density at that point. The stored point is passed through acedTrans
 * before drawing, and the unconverted point is used when the call does not succeed. Any exception
 * during drawing is swallowed, so a failure only leaves the marker undrawn.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.GeometricProcessor;
using LispDataType = Autodesk.AutoCAD.Runtime.LispDataType;

namespace Pelretec.Graphics
{
    /// <summary>
    /// 对象点捕捉提示图标类
    /// </summary>
    public class PelretecGlyph : Glyph
    {
        /// <summary>
        /// Stores the point only; drawing happens later in SubViewportDraw.
        /// </summary>
        public override void SetLocation(Point3d point)
        {
            m_ptCenter = point;
        }

        [DllImport("acad.exe", EntryPoint = "acedTrans", CallingConvention = CallingConvention.Cdecl)]
        private static extern int acedTrans(double[] point, System.IntPtr fromRb, System.IntPtr toRb, int disp, double[] result);

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            try
            {
                int nGlyphSize = CustomObjectSnapMode.GlyphSize;

                Point2d pixel11 = vd.Viewport.GetNumPixelsInUnitSquare(m_ptCenter);
                // Pixels divided by pixels per unit gives drawing units. For example, a GlyphSize
                // of 10 with 20 pixels per unit yields 0.5, so the circles get radii 0.375 and
                // 0.25.
                double dMinimalBoxHeightInModelSpace = nGlyphSize / pixel11.Y;

                // acedTrans takes coordinate-system codes in result buffers; 2 is the display
                // system and 0 is the world system.
                ResultBuffer fromCoordSys = new ResultBuffer
                    (new TypedValue((int)LispDataType.Int16, 2));

                ResultBuffer toCoordSys = new ResultBuffer
                    (new TypedValue((int)LispDataType.Int16, 0));

                double[] pc_ret;
                double[] ptCenter = new double[3] { 0.0, 0.0, 0.0 };
                pc_ret = ptCenter;

                int nret = acedTrans(m_ptCenter.ToArray(),
                            fromCoordSys.UnmanagedObject, toCoordSys.UnmanagedObject, 0, pc_ret);

                Point3d point;
                // 5100 is the RTNORM success code; on any other result the marker is drawn at the
                // unconverted point.
                if (5100 != nret)
                {
                    point = m_ptCenter;
                }
                else
                {
                    point = new Point3d(pc_ret);
                }

                SubEntityTraits traits = vd.SubEntityTraits;
                traits.Color = 3;  //green
                // Both circles lie in the plane facing the view direction, so they appear round on
                // screen.
                vd.Geometry.Circle(point, dMinimalBoxHeightInModelSpace * 0.75, vd.Viewport.ViewDirection);
                vd.Geometry.Circle(point, dMinimalBoxHeightInModelSpace / 2.0, vd.Viewport.ViewDirection);
            }
            catch
            { }
        }


        /// <summary>
        /// Location last given by SetLocation; until it is called it is the default origin.
        /// </summary>
        private Point3d m_ptCenter;
    }
}
