/*
 * Declares two callback types that each receive one file path string.
 */
using System.Windows.Forms;

namespace Pelretec.Draft.DraftModifySpec
{
    public delegate void SpecFileSelected(string strFilePathName);
    public delegate void SpecFileEndEdited(string strFilePathName);
}
