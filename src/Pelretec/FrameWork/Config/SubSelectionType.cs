/*
 * Describes one selection alternative as a list of type-name strings plus a description. It builds
 * an EqualTypeSelectionFilter from those names. The Type property shows the names as one
 * space-separated string, and its setter splits such a string and appends the parts. ToString
 * returns the description, so list controls show that text.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.FrameWork.BaseType;
    using Pelretec.Graphics.EditorInput;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class SubSelectionType
    {
        private string m_strDescription;
        protected IList<string> m_list;

        public SubSelectionType()
        {
            this.m_list = new List<string>();
        }
        public SubSelectionType(string strType, string strDesp)
        {
           this. m_list=new List<string>();
            this.m_list.Add(strType);
            this.m_strDescription = strDesp;
        }

        public SubSelectionType(IList<string> list, string strDesp)
        {
            // This stores the caller's list itself, not a copy, so later changes to that list show
            // up here.
            this.m_list = list;
            this.m_strDescription = strDesp;
        }

        public override string ToString()
        {
            return this.m_strDescription;
        }

        public virtual Pelretec.Graphics.EditorInput.SelectionFilter CreateSelectionFilter()
        {
            // The filter receives this object's own list.
            return new EqualTypeSelectionFilter(m_list);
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

        public string Type
        {
            get
            {
                string s = "";
                foreach (string ss in m_list)
                {
                    // For example, ["PIPE","BRAN"] builds "PIPE BRAN ", and Trim then removes the
                    // trailing space.
                    s = s + ss + " ";
                }
                s = s.Trim();
                return  s;
            }
            set
            {
               // The setter appends and never clears. Setting "A B" on a list that already holds
               // "A" leaves A, A, B, and doubled spaces add empty names.
               string[] ss= value.Split(' ');
               foreach (string s in ss)
               {
                   m_list.Add(s);
               }
            }
        }
    }
}
