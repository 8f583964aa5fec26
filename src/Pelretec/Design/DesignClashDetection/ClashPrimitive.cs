/*
 * Holds one clash candidate: its graphic entity, whether the engine has run detection on it, and a
 * display name that the engine shows in the progress title. All three are plain read-write
 * properties with no checks, and the name defaults to an empty string.
 */
using System;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.DesignClashDetection
{
    public class ClashPrimitive
    {
        #region fields

        private IGrEntity m_GrEntity;
        private bool      m_IsChecked;

        private string    m_strName = "";

        #endregion //fields

        #region construction/destruction

        public ClashPrimitive() { }

        public ClashPrimitive(IGrEntity GrEnt, bool IsChecked)
        {
            m_GrEntity = GrEnt;
            m_IsChecked = IsChecked;
        }

        public ClashPrimitive(IGrEntity GrEnt, bool IsChecked, string strName)
        {
            m_GrEntity = GrEnt;
            m_IsChecked = IsChecked;
            m_strName = strName;
        }

        #endregion //construction/destruction

        #region properties

        public String PrimitiveName
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public IGrEntity GrPrimitive
        {
            get { return m_GrEntity; }
            set { m_GrEntity = value; }
        }

        public bool IsCheck
        {
            get { return m_IsChecked; }
            set { m_IsChecked = value; }
        }

        #endregion //properties

    }
}
