/*
 * Describes a linetype record whose pattern is a sequence of dashes addressed by index. Each dash
 * has a length and optional shape or text settings. Every per-dash getter has a matching setter
 * that takes the same index. NumDashes, PatternLength and IsScaledToFit are all settable,
 * alongside a description and comments.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface ILinetypeTableRecord : ISymbolTableRecord
    {
        double DashLengthAt(int index);
        void SetDashLengthAt(int index, double value);
        void SetShapeIsUcsOrientedAt(int index, bool isOriented);
        void SetShapeNumberAt(int index, int shapeNumber);
        void SetShapeOffsetAt(int index, GeVector3d offset);
        void SetShapeRotationAt(int index, double rotation);
        void SetShapeScaleAt(int index, double scale);
        void SetShapeStyleAt(int index, IObjectId id);
        void SetTextAt(int index, string value);
        bool ShapeIsUcsOrientedAt(int index);
        int ShapeNumberAt(int index);
        GeVector3d ShapeOffsetAt(int index);
        double ShapeRotationAt(int index);
        double ShapeScaleAt(int index);
        IObjectId ShapeStyleAt(int index);
        string TextAt(int index);

        string AsciiDescription { get; set; }
        string Comments { get; set; }
        bool IsScaledToFit { get; set; }
        int NumDashes { get; set; }
        double PatternLength { get; set; }
    }
}
