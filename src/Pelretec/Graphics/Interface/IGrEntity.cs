/*
 * Graphic entity contract combining IEntity, cloning and copying with an id string, clip planes,
 * interference checking, equality and design data.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface
{
    public interface IGrEntity : IEntity, ICloneable, ICopyable
    {
        String GetId();
        /// <summary>
        /// Both planes are out parameters, so every implementation must assign them before
        /// returning.
        /// </summary>
        void GetBoundClipPlanes(
          GeVector3d normal,
          out GePlane front,
          out GePlane back
        );
        bool CheckInterference(
          IGrEntity otherSolid
        );
        bool IsEqual(IGrEntity otherEnt);
        IDesignComponentData DesignData { get; set; }
    }
}
