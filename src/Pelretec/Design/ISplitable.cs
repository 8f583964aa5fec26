/*
 * Contract for objects that split between two points into a list of pieces and report whether
 * merging with another splittable object succeeded.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;

namespace Pelretec.Design
{
    public interface ISplitable
    {
        IList<ISplitable> Splite(GePoint3d ptFirst, GePoint3d ptSecond);
        bool Merge(ISplitable splite);
    }
}
