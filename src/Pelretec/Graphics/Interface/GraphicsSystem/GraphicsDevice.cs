/*
 * Graphics device type derived from RXObject with no state or members of its own beyond a public
 * parameterless constructor.
 */
using Pelretec.Graphics.Interface.GraphicsSystem;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface.GraphicsInterface;

namespace Pelretec.Graphics.Interface.GraphicsSystem
{
    public sealed class GraphicsDevice : RXObject
    {
        /// <summary>
        /// Empty body, so construction does only what the base RXObject constructor does.
        /// </summary>
        public GraphicsDevice()
        { 
        }
    }
}
