using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// Assistant that can also be attached to a block; AddToBlock does nothing here.
    /// </summary>
    public class VisualAssistant : Assistant
    {
        public virtual void AddToBlock(Pelretec.Graphics.Interface.DatabaseServices.IObjectId blk)
        {
        }
    }
}
