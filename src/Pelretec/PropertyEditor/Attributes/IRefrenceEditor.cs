/*
 * Declares a dialog that is shown for an owner and returns a selected ObjectId.
 */
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.PropertyEditor.Attributes
{
    public interface IRefrenceEditor
    {
        ObjectId GetSelection();
        bool ShowDialog(object owner);
    }
}
