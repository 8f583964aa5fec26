/*
 * Describes one selectable type category. It holds several SubSelectionType alternatives, and one
 * index marks the current alternative. CreateSelectionFilter returns that alternative's filter
 * only when Invalide is true and the index falls within the list. Otherwise it returns null, which
 * ElementSelectFilterConfig skips when it combines entries. Both constructors create an empty
 * alternatives list, so AddChild can be called immediately.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.Graphics.EditorInput;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class SelectionType
    {
        private string m_strDescription;
        private string m_strType;
        private List<Pelretec.FrameWork.Config.SubSelectionType> m_list;
        private bool m_bInvalide;
        /// <summary>
        /// The current index starts at 0, which selects the first alternative once one is added.
        /// </summary>
        private int m_nCurSubSelectionType;
        public SelectionType() {
            m_list =new List<SubSelectionType>();
        }
        public SelectionType(string strType, string strDesp, bool bInvalide )
        {
            m_list = new List<SubSelectionType>();
            this.m_strType = strType;
            this.m_strDescription = strDesp;
            this.m_bInvalide = bInvalide;
        }

        public void AddChild(Pelretec.FrameWork.Config.SubSelectionType sub)
        {
            this.m_list.Add(sub);
        }

        public Pelretec.Graphics.EditorInput.SelectionFilter CreateSelectionFilter()
        {
           // A false Invalide yields no filter, so in practice the flag switches this entry on.
           if(!Invalide ) return null;
            // With three alternatives the valid indexes are 0 to 2. With an empty list Count-1 is
            // -1, so even index 0 returns null.
            if (CurSubSlectionType <0 || CurSubSlectionType > m_list.Count-1) return null;
            // Only the current alternative's filter is built; the other alternatives do not
            // contribute.
            return m_list[CurSubSlectionType].CreateSelectionFilter();
        }

        public int CurSubSlectionType
        {
            get
            {
                return this.m_nCurSubSelectionType;
            }
            set
            {
                this.m_nCurSubSelectionType = value;
            }
        }

        public string Description
        {
            get
            {
                return this.m_strDescription;
            }
            set
            {
                this.m_strDescription = value;
            }
        }

        public bool Invalide
        {
            get
            {
                return this.m_bInvalide;
            }
            set
            {
                this.m_bInvalide = value;
            }
        }

        public List<Pelretec.FrameWork.Config.SubSelectionType> List
        {
            get
            {
                return this.m_list;
            }
            set
            {
                // Replacing the list keeps the current index as it is, so that index may now fall
                // outside the new list.
                this.m_list = value;
            }
        }

        public string Type
        {
            get
            {
                return this.m_strType;
            }
            set
            {
                this.m_strType = value;
            }
        }
    }
}
