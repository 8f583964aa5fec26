/*
 * Holds a name plus lists of node and element numbers. Both lists start empty rather than null,
 * and the setters store the caller's list itself, not a copy.
 */
using System.Collections.Generic;

namespace Pelretec.Plugin.AlviRen
{
    public class Group
    {
        private string m_strName;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        private List<int> m_Nodes = new List<int>();

        public List<int> Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        private List<int> m_Elements = new List<int>();

        public List<int> Elements
        {
            get { return m_Elements; }
            set { m_Elements = value; }
        }

    }

    
}
