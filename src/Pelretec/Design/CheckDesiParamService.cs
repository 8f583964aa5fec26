/*
 * Keeps each distinct integer greater than 1 taken from the first element of each call's argument
 * list, in first-seen order. An empty list makes vars[0] throw.
 */
using System;
using System.Collections.Generic;
using RalriNo;

namespace Pelretec.Design
{
    public class CheckDesiParamService
    {
        private List<int> m_List = new List<int>();

        public void CallDesiParam(List<Variant> vars)
        {
            int value = (int)vars[0];
            if (!m_List.Contains(value) && value > 1)
            {
                m_List.Add(value);
            }
        }

        public List<int> List
        {
            // Returns the live list, so edits by callers change which values later calls treat as
            // duplicates.
            get { return m_List; }
        }
    }


}
