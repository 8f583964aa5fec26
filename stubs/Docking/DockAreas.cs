using System;

// Stand-in for the docking library's DockAreas (where a content may be docked).
namespace Pelretec.Windows.Forms
{
    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }
}
