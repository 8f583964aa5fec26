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

        /// <summary>
        /// Whether the drawing entity is one of the assistant's own members (its handles); a plain
        /// visual assistant has none.
        /// </summary>
        public virtual bool HasMember(ObjectId id)
        {
            return false;
        }

        /// <summary>
        /// The input point is over one of the assistant's members.
        /// </summary>
        public virtual void OnHitMember(ObjectId id, InputPointContext hitPoint)
        {
        }

        /// <summary>
        /// One of the assistant's members was picked.
        /// </summary>
        public virtual void OnPickMember(ObjectId id)
        {
        }

        /// <summary>
        /// One of the assistant's members is being dragged.
        /// </summary>
        public virtual void OnDragMember(ObjectId id)
        {
        }
    }
}
