/*
 * Two validation choices: kFullValidation is zero, kNoValidation is one.
 */
namespace Pelretec.AutoCAD.BrepModel
{
    public enum ValidationLevel
    {
        kFullValidation,
        kNoValidation
    }
}
