// Stand-in for the docking library's DocumentStyles (how the panel shows its documents).
namespace Pelretec.Windows.Forms
{
    public enum DocumentStyles
    {
        DockingMdi = 0,
        DockingWindow = 1,
        DockingSdi = 2,
        SystemMdi = 3
    }
}
