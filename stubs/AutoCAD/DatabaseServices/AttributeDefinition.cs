// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.AttributeDefinition):
// an attribute's definition in a block: a text with a tag, a prompt and its flags.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AttributeDefinition : DBText
    {
        public AttributeDefinition() { }

        public AttributeDefinition(Autodesk.AutoCAD.Geometry.Point3d position, string text, string tag, string prompt, ObjectId style)
        {
            Position = position;
            TextString = text;
            Tag = tag;
            Prompt = prompt;
            TextStyleId = style;
        }

        public string Tag { get; set; }
        public string Prompt { get; set; }
        public bool Constant { get; set; }
        public bool Invisible { get; set; }
        public bool Verifiable { get; set; }
        public bool Preset { get; set; }
        public int FieldLength { get; set; }
        public bool LockPositionInBlock { get; set; }
    }
}
