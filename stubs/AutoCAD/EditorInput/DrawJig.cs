// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.DrawJig): a jig that draws its own graphics.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class DrawJig : Jig
    {
        protected DrawJig() { }

        protected abstract bool WorldDraw(WorldDraw draw);

        /// <summary>Draws what depends on the viewport; called when WorldDraw returns false.</summary>
        protected virtual void ViewportDraw(ViewportDraw draw) { }

        protected virtual DynamicDimensionDataCollection GetDynamicDimensionData(double dimScale) { return null; }

        protected virtual void OnDimensionValueChanged(DynamicDimensionChangedEventArgs e) { }

        internal override void Draw(WorldDraw draw)
        {
            if (!WorldDraw(draw))
                ViewportDraw(new ViewportDraw());
        }
    }
}
