/*
 * Contract for cloneable components that expose point sets for connecting and snapping, return a
 * point by index, set the coordinate frame of an indexed point, follow a transform, and reconnect
 * from one node to another.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design
{
    public interface IPPointComponent : ICloneable
    {
        IList<GmPPoint> GetConnectPointSet();
        IList<GmPPoint> GetSnapPointSet();
        IList<GmPPoint> GetPointSet();
        GmPPoint GetPoint(Int32 nIndex);
        void SetCoorSystem(Int32 nIndex,GePoint3d point,GeDirection3d dir);
        void ConnectTo(NodeObject connectedComp,NodeObject oldConnectedComp);
        
        void TransformBy(GeTransformation3d tr);
    }
}
