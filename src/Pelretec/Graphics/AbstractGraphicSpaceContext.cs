using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;

namespace Pelretec.Graphics
{
    /// <summary>
    /// Represents the class  which is  the base class of graphic space context
    /// </summary>
    public abstract class AbstractGraphicSpaceContext
    {
        /// <summary>
        /// The graphic entity converted from the geometric model by the specified graphic parameter.
        /// </summary>
        public abstract void Show(GmEntity entity, GraphicParam param);
        /// <summary>
        /// The graphic entity as is.
        /// </summary>
        public abstract void Show(IGrEntity entity, GraphicParam param);

        /// <summary>
        /// Set once by the constructor; every Show override erases and registers drawn entities
        /// through this space.
        /// </summary>
        protected GraphicSpace HostSpace;

        protected AbstractGraphicSpaceContext(GraphicSpace theHostSpace)
        {
            this.HostSpace = theHostSpace;
        }

        /// <summary>
        /// Live view of the host space's map from element id to drawn entity, not a copy, so
        /// changes through it affect the host.
        /// </summary>
        protected Dictionary<string, IGrEntity> ElementEntityMap
        {
            get
            {
                return this.HostSpace.ElementEntityMap;
            }
        }
    }
}
