/*
 * Draws the glyph for the line-plane snap as two concentric circles at the snap location, plus an
 * auxiliary plane and a linear movement handle oriented by Position.
 * LinePlaneIntersectionCOSnapMode sets the orientation of Position and also
 * TargetGeomExtentsCenter, while SetLocation supplies the snap point. Size is the distance between
 * the snap point and the extents center, and it rescales the plane and the handle on every draw.
 * The plane and handle are added to model space at construction and released only through the
 * explicit IDisposable.Dispose.
 */
using System;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.GeometricProcessor;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class PseudoPlaneGlyph : Glyph, IDisposable
    {
        /// <summary>
        /// Holds the snap point as handed to SetLocation, in display coordinates, while
        /// Position.Location holds the same point converted to WCS.
        /// </summary>
        private Point3d Location;
        public GePoint3d TargetGeomExtentsCenter;
        public GeGeneralCoordinateSystem3d Position=GeGeneralCoordinateSystem3d.WCS;
        private PseudoPlane AssistantPlane;
        private LinearMovementHandle AssistantAxis;
        public PseudoPlaneGlyph()
        {
            // At construction Position is still WCS and TargetGeomExtentsCenter has its default
            // value, so these initial sizes are replaced on the first draw.
            this.AssistantPlane = new PseudoPlane(this.Position, 3 * this.Size);
            this.AssistantPlane.AddToModelSpace();
            this.AssistantAxis = new LinearMovementHandle(this.Position.Axis, this.Size / 2);
            this.AssistantAxis.AddToModelSpace();
        }
        #region IDisposable 成员

        void IDisposable.Dispose()
        {
            if (this.AssistantPlane != null)
            {
                this.AssistantPlane.Dispose();
                this.AssistantPlane = null;
            }
            if (this.AssistantAxis != null)
            {
                this.AssistantAxis.Dispose();
                this.AssistantAxis = null;
            }
        }

        #endregion

        #region 抽象成员实现
        public override void SetLocation(Point3d point)
        {
            this.Location = point;
            this.Position.Location = ArxEdUtil.Dcs2Wcs(TranslatorForAcad.ToPoint3d(this.Location));
        }
        protected override void SubViewportDraw(ViewportDraw vd)
        {
            Point2d pt = vd.Viewport.GetNumPixelsInUnitSquare(this.Location);
            double vpPixels = (double)pt.Y;
            int glyphPixels = CustomObjectSnapMode.GlyphSize;
            // Converts the fixed glyph size in pixels to drawing units at the snap point. For
            // example, 10 pixels at 20 pixels per unit gives 0.5, so the circles get radii 0.375
            // and 0.25.
            double realEGlyphSize = glyphPixels / vpPixels;
            Point3d outPt = TranslatorForAcad.ToPoint3d(this.Position.Location);
            SubEntityTraits ghTrait = vd.SubEntityTraits;
            ghTrait.Color = 3;
            vd.Geometry.Circle(outPt, realEGlyphSize * 3 / 4, vd.Viewport.ViewDirection);
            vd.Geometry.Circle(outPt, realEGlyphSize / 2, vd.Viewport.ViewDirection);

            this.AssistantPlane.Position = this.Position;
            this.AssistantPlane.Size = 3 * this.Size;
            this.AssistantPlane.Draw((ArxGeometry)vd.Geometry);
            this.AssistantAxis.Position = this.Position;
            this.AssistantAxis.Size = this.Size / 2;
            this.AssistantAxis.Draw((ArxGeometry)vd.Geometry);
            this.AssistantAxis.UpdateRepresentationOnDataChanged();
        }
        #endregion
        public double Size
        {
            get
            {
                return this.Position.Location.DistanceTo(this.TargetGeomExtentsCenter);
            }
        }
    }
}
