// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord):
// a text style: its font files, height, width factor and slant.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTableRecord : SymbolTableRecord
    {
        string m_fileName = "txt";

        public TextStyleTableRecord() { }

        public string FileName { get { return m_fileName; } set { m_fileName = value ?? ""; } }
        public string BigFontFileName { get; set; }
        public byte FlagBits { get; set; }
        public bool IsShapeFile { get; set; }
        public bool IsVertical { get; set; }
        public double ObliquingAngle { get; set; }
        public double PriorSize { get; set; } = 0.2;
        public double TextSize { get; set; }
        public double XScale { get; set; } = 1;
    }
}
