// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.AttributeReference):
// an attribute's value in a block reference: a text with the tag and flags of its definition.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AttributeReference : DBText
    {
        bool m_constant, m_verifiable, m_preset;

        public AttributeReference() { }

        public AttributeReference(Point3d position, string text, string tag, ObjectId style)
        {
            Position = position;
            TextString = text;
            Tag = tag;
            TextStyleId = style;
        }

        public string Tag { get; set; }
        public bool Invisible { get; set; }
        public int FieldLength { get; set; }
        public bool LockPositionInBlock { get; set; }
        public bool IsConstant { get { return m_constant; } }
        public bool IsVerifiable { get { return m_verifiable; } }
        public bool IsPreset { get { return m_preset; } }

        /// <summary>Takes the definition's text, tag and flags, placed by the block reference's transform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition definition, Matrix3d blockTransform)
        {
            SetPropertiesFrom(definition);
            Position = definition.Position;
            AlignmentPoint = definition.AlignmentPoint;
            Normal = definition.Normal;
            Height = definition.Height;
            Rotation = definition.Rotation;
            WidthFactor = definition.WidthFactor;
            Oblique = definition.Oblique;
            TextStyleId = definition.TextStyleId;
            HorizontalMode = definition.HorizontalMode;
            VerticalMode = definition.VerticalMode;
            TextString = definition.TextString;
            Tag = definition.Tag;
            Invisible = definition.Invisible;
            FieldLength = definition.FieldLength;
            LockPositionInBlock = definition.LockPositionInBlock;
            m_constant = definition.Constant;
            m_verifiable = definition.Verifiable;
            m_preset = definition.Preset;
            TransformGeometry(blockTransform);
        }

        /// <summary>Places the attribute by the block reference's transform.</summary>
        public void SetAttributeFromBlock(Matrix3d blockTransform)
        {
            TransformGeometry(blockTransform);
        }
    }
}
