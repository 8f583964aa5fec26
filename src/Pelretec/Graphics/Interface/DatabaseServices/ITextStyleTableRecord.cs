/*
 * Describes a text style record: its font and big-font file names, its size settings, width scale
 * and obliquing angle, its vertical and shape-file flags, and its raw flag bits.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface ITextStyleTableRecord : ISymbolTableRecord
    {
        string BigFontFileName { get; set; }
        string FileName { get; set; }
        byte FlagBits { get; set; }
        bool IsShapeFile { get; set; }
        bool IsVertical { get; set; }
        double ObliquingAngle { get; set; }
        double PriorSize { get; set; }
        double TextSize { get; set; }
        double XScale { get; set; }
    }
}
