/*
 * Represents a representation library node holding special-purpose and function texts, with Type
 * fixed to the RPLB constant.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class RepresentationLibrary : NodeObject
    {
        public override string Type
        {
            get
            {
                return PdmsTypeManager.RPLB;
            }
            // The empty setter drops assigned values, so Type always reports RPLB.
            set {}
        }
        /// <summary>
        /// Both strings are stored as given and start as null.
        /// </summary>
        private string m_strSpPurpose;         //Special Purpose
        public string SpPurpose
        {
            get
            {
                return m_strSpPurpose;
            }
            set
            {
                m_strSpPurpose = value;
            }
        }
        private string m_strFunction;       //Function
        public string Function
        {
            get
            {
                return m_strFunction;
            }
            set
            {
                m_strFunction = value;
            }
        }
    }
}
