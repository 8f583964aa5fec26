/*
 * Lists three loader kinds with explicit values 1 to 3, so none maps to zero.
 */
using System.Drawing.Printing;
using System.Windows.Forms;


namespace Host
{
    public enum LoaderType
    {
        BasicDesignerLoader = 1,
        CodeDomDesignerLoader = 2,
        NoLoader = 3
    }
}
