/*
 * Linear scan of the parent's direct children; returns the first child with the given id, or null.
 */
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    public static class ElementUtil
    {
        public static NodeObject FindChildById(NodeObject parent, ObjectId childId)
        {
            foreach (NodeObject subObject in parent.SubObjects)
            {
                if (subObject.Id == childId)
                {
                    return subObject;
                }
            }
            return null;
        }
    }
}
