/*
 * Represents a representation ruleset node with special-purpose and function texts; its Type is
 * fixed to the RRST constant and ignores assignment.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class RepresentationRuleset:NodeObject
    {
        public override string Type
        {
            get { return PdmsTypeManager.RRST; }
              set { }
        }
        /// <summary>
        /// Both texts start null and are kept unchecked.
        /// </summary>
        private string m_strSpPurpose;      //Special purpose
        public string SpPurpose
        {
            get { return m_strSpPurpose; }
            set { m_strSpPurpose = value; }
        }
        private string m_strFunction;       //Function
        public string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }
    }
}
