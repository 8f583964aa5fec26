// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsSystem.View): a view of the
// graphics system: what it looks at and the drawables added to it. The stand-in host has no
// display: Update and Invalidate count the redraws asked for.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.GraphicsSystem
{
    public class View
    {
        readonly List<KeyValuePair<Drawable, Model>> m_drawables = new List<KeyValuePair<Drawable, Model>>();
        Point3d m_position, m_target;
        Vector3d m_upVector = Vector3d.YAxis;
        double m_fieldWidth, m_fieldHeight;
        bool m_perspective;
        int m_updates;

        public View() { }

        public Point3d Position { get { return m_position; } }
        public Point3d Target { get { return m_target; } }
        public Vector3d UpVector { get { return m_upVector; } }
        public double FieldWidth { get { return m_fieldWidth; } }
        public double FieldHeight { get { return m_fieldHeight; } }

        public bool IsPerspective { get { return m_perspective; } }

        public void SetView(Point3d position, Point3d target, Vector3d upVector, double fieldWidth, double fieldHeight)
        {
            SetView(position, target, upVector, fieldWidth, fieldHeight, false);
        }

        public void SetView(Point3d position, Point3d target, Vector3d upVector, double fieldWidth, double fieldHeight, bool perspective)
        {
            m_perspective = perspective;
            m_position = position;
            m_target = target;
            m_upVector = upVector;
            m_fieldWidth = fieldWidth;
            m_fieldHeight = fieldHeight;
        }

        /// <summary>Zooms in (factor above 1) or out: the field shown shrinks or grows by the factor.</summary>
        public void Zoom(double factor)
        {
            m_fieldWidth /= factor;
            m_fieldHeight /= factor;
        }

        public bool Add(Drawable drawable, Model model)
        {
            m_drawables.Add(new KeyValuePair<Drawable, Model>(drawable, model));
            return true;
        }

        public void EraseAll() { m_drawables.Clear(); }

        public void Invalidate() { m_updates++; }

        public void Update() { m_updates++; }
    }
}
