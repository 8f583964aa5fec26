/*
 * Managed holder for three integer identifiers of a view's window and viewport, tagged by the
 * Wrapper attribute with the native class name it corresponds to.
 */
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    [Wrapper("AcGsClientViewInfo")]
    public class ClientViewInfo  
    {
        /// <summary>
        /// Plain fields with no validation; any int, including zero or a negative value, is stored
        /// as given.
        /// </summary>
        int m_acadWindowId;
        int m_viewportId;
        int m_viewportObjectId;

        public int AcadWindowId
        {
            get { return m_acadWindowId; }
            set { m_acadWindowId = value; }
        }

        public int ViewportId
        {
            get { return m_viewportId; }
            set { m_viewportId = value; }
        }

        public int ViewportObjectId
        {
            get { return m_viewportObjectId; }
            set { m_viewportObjectId = value; }
        }
    }
}
