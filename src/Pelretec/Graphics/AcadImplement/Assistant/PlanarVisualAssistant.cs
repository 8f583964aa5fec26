/*
 * Exposes a plane coordinate system as Position by forwarding both get and set to a
 * PlanarGraphicObject that subclasses assign through GrPlanarObject.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class PlanarVisualAssistant : VisualAssistant
    {
        /// <summary>
        /// 不允许直接设置
        /// </summary>
        private PlanarGraphicObject m_GrObject;

        public virtual GeGeneralCoordinateSystem3d Position
        {
            get
            {
                // Until a subclass assigns GrPlanarObject, m_GrObject is null and reading or
                // writing Position throws NullReferenceException.
                return GrPlanarObject.Position;
            }
            set
            {
                GrPlanarObject.Position = value;
            }
        }

        protected PlanarGraphicObject GrPlanarObject
        {
            get
            {
                return m_GrObject; 
            }
            set 
            { 
                m_GrObject = value; 
            }
        }
    }
}
