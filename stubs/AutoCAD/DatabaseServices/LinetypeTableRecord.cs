// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord):
// a linetype: its pattern of dashes (lengths, and shapes or texts on them).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LinetypeTableRecord : SymbolTableRecord
    {
        /// <summary>One dash of the pattern.</summary>
        class Dash
        {
            public double Length;
            public bool ShapeIsUcsOriented;
            public int ShapeNumber;
            public Vector2d ShapeOffset;
            public double ShapeRotation;
            public double ShapeScale = 1;
            public ObjectId ShapeStyle;
            public string Text = "";

            public Dash Copy() { return (Dash)MemberwiseClone(); }
        }

        List<Dash> m_dashes = new List<Dash>();

        public LinetypeTableRecord() { }

        public string AsciiDescription { get; set; }
        public string Comments { get; set; }
        public bool IsScaledToFit { get; set; }
        public double PatternLength { get; set; }

        public int NumDashes
        {
            get { return m_dashes.Count; }
            set
            {
                while (m_dashes.Count < value)
                    m_dashes.Add(new Dash());
                if (m_dashes.Count > value)
                    m_dashes.RemoveRange(value, m_dashes.Count - value);
            }
        }

        Dash At(int index)
        {
            if (index < 0 || index >= m_dashes.Count)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex, "dash " + index);
            return m_dashes[index];
        }

        public double DashLengthAt(int index) { return At(index).Length; }
        public void SetDashLengthAt(int index, double value) { At(index).Length = value; }
        public bool ShapeIsUcsOrientedAt(int index) { return At(index).ShapeIsUcsOriented; }
        public void SetShapeIsUcsOrientedAt(int index, bool isUcsOriented) { At(index).ShapeIsUcsOriented = isUcsOriented; }
        public int ShapeNumberAt(int index) { return At(index).ShapeNumber; }
        public void SetShapeNumberAt(int index, int shapeNumber) { At(index).ShapeNumber = shapeNumber; }
        public Vector2d ShapeOffsetAt(int index) { return At(index).ShapeOffset; }
        public void SetShapeOffsetAt(int index, Vector2d offset) { At(index).ShapeOffset = offset; }
        public double ShapeRotationAt(int index) { return At(index).ShapeRotation; }
        public void SetShapeRotationAt(int index, double rotation) { At(index).ShapeRotation = rotation; }
        public double ShapeScaleAt(int index) { return At(index).ShapeScale; }
        public void SetShapeScaleAt(int index, double scale) { At(index).ShapeScale = scale; }
        public ObjectId ShapeStyleAt(int index) { return At(index).ShapeStyle; }
        public void SetShapeStyleAt(int index, ObjectId id) { At(index).ShapeStyle = id; }
        public string TextAt(int index) { return At(index).Text; }
        public void SetTextAt(int index, string text) { At(index).Text = text ?? ""; }

        public override object Clone()
        {
            LinetypeTableRecord copy = (LinetypeTableRecord)base.Clone();
            copy.m_dashes = m_dashes.ConvertAll(d => d.Copy());
            return copy;
        }
    }
}
