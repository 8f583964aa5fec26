/*
 * Reports a fixed Position of GeAxis3d.OZ on every read and discards any value assigned to it.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class LinearVisualAssistant : VisualAssistant
    {
        public virtual GeAxis3d Position
        {
            get
            {
                return GeAxis3d.OZ;
            }
            set
            {
                // set nothing
            }
        }
    }
}
