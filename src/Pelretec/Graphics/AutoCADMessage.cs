// AutoCAD
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Pelretec.Graphics
{
    /// <summary>
    /// AutoCAD calls Initialize when the assembly loads and Terminate at shutdown, as for any
    /// IExtensionApplication.
    /// </summary>
    class AutoCADMessage : IExtensionApplication
    {
        #region IExtensionApplication Members

        public void Terminate()
        {
            // Skips the restore if Initialize never stored a value.
            if (m_sdiMode != null)
            {
                Application.SetSystemVariable("SDI", m_sdiMode);
            }
        }

        /// <summary>
        /// Saves the current SDI value before forcing 0, multiple-document mode, so Terminate can
        /// put it back.
        /// </summary>
        public void Initialize()
        {
            m_sdiMode = Application.GetSystemVariable("SDI");
            Application.SetSystemVariable("SDI", 0);
        }

        #endregion

        private object m_sdiMode;
    }
}
