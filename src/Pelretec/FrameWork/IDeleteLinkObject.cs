/*
 * Declares two GetDeleteLinks lookups that return NodeObject lists: one takes no arguments, the
 * other takes a MultiOperaRealtion.
 */
using System.Collections.Generic;

namespace Pelretec.FrameWork
{
    public interface IDeleteLinkObject
    {
        IList<NodeObject> GetDeleteLinks();
        IList<NodeObject> GetDeleteLinks(MultiOperaRealtion relation);
    }
}
