/*
 * Holds a name and two separate lists of doubles, ListX and ListY. Both lists start empty and can
 * be replaced through their setters, and nothing keeps them the same length.
 */
using System.Collections.Generic;

namespace Pelretec.Plugin.AlviRen
{
    public class GridLine
    {
        private string m_strName;

        private List<double> m_ListX = new List<double>();

        public List<double> ListX
        {
            get { return m_ListX; }
            set { m_ListX = value; }
        }

        private List<double> m_ListY = new List<double>();

        public List<double> ListY
        {
            get { return m_ListY; }
            set { m_ListY = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
    }

    
}
