/*
 * Turns the type list held by the SubSelectionType base into a selection filter: an "All" entry
 * anywhere in the list yields a filter that accepts any selection, and otherwise the list itself
 * is handed to OnlyEqualTypeSelectionFilter.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.EditorInput;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.FrameWork.Config
{
    [Serializable]
    public class OnlySubSelectionType : SubSelectionType
    {
        public OnlySubSelectionType()
        {
        }
        public OnlySubSelectionType(string strType, string strDesp)
            : base(strType, strDesp)
        {
        }
        public OnlySubSelectionType(IList<string> list, string strDesp)
            : base(list, strDesp)
        {
        }
        public override SelectionFilter CreateSelectionFilter()
        {
            // IndexOf uses string equality, which is exact and case-sensitive, so entries such as
            // "all" or " All" fall through to the list-based filter.
            if (m_list.IndexOf("All") != -1)
            {
                return new EnableAnySelectionFilter();
            }
            return new OnlyEqualTypeSelectionFilter(m_list);
        }
        
   }
}
