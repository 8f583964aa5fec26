/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using Pelretec.Layout.Propertys;
using Pelretec.Draft;
using Pelretec.Draft.Specification;

namespace Pelretec.Layout.LayoutDesigner
{
    public delegate void SaveLayout();
}
