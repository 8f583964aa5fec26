/*
 * Viewport render modes numbered by declaration order: Count is 0 and HardwareTexturedShaded is 1.
 */
using Pelretec.Graphics.Interface.GraphicsSystem;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.Graphics.Interface.GraphicsSystem
{
    public enum ViewportRenderMode
    { 
        /// <summary>
        /// Being first, Count is also the default value.
        /// </summary>
        Count,
        HardwareTexturedShaded,
    }
}
