// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Windows.PaletteSetStyles).
namespace Autodesk.AutoCAD.Windows
{
    [System.Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2,
        ShowAutoHideButton = 4,
        ShowCloseButton = 8,
        NameEditable = 16,
        Snappable = 32,
        ShowTabForSingle = 64,
        UsePaletteNameAsTitleForSingle = 128
    }
}
