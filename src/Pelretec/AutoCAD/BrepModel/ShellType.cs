/*
 * Three shell classes: unclassified (zero), exterior (one) and interior (two).
 */
namespace Pelretec.AutoCAD.BrepModel
{
    public enum ShellType
    {
        kShellUnclassified,
        kShellExterior,
        kShellInterior
    }
}
