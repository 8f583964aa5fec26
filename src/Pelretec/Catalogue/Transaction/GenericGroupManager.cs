using System.Collections.Generic;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Transaction
{
    public class GenericGroupManager
    {
        /// <summary>
        /// Gets the list of GenericGroups.
        /// </summary>
        public List<GenericTypeGroup> GenericGroupList
        {
            // The live list is returned; callers fill and edit it in place.
            get { return this.m_GenericGroupList; }
        }
        /// <summary>
        /// The list of GenericGroups.
        /// </summary>
        private List<GenericTypeGroup> m_GenericGroupList = new List<GenericTypeGroup>();
    }
}
