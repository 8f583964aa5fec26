/*
 * Lists what an object-id editor control can report: nothing, edit the reference, set the
 * reference, or browse.
 */
using System.Windows.Forms;

using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;

using System.Windows.Forms.Design;
using Pelretec.CommonModule.UserControls;
using Pelretec.Forms;
namespace Pelretec.Converters.TypeEditorUI
{
    public enum ObjectIdUITypeEditorControlReturnCode
    {
        eNone,
        eEditRef,
        eSetRef,
        eBrowse
    }
}
