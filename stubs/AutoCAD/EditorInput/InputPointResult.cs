// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.InputPointResult): what a point filter makes of an input point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class InputPointResult
    {
        Point3d m_newPoint;

        internal InputPointResult() { }

        internal bool NewPointSet { get; private set; }

        public Point3d NewPoint
        {
            get { return m_newPoint; }
            set
            {
                m_newPoint = value;
                NewPointSet = true;
            }
        }

        public bool Retry { get; set; }
        public bool DisplayObjectSnapGlyph { get; set; }
        public string ToolTipText { get; set; }
    }
}
