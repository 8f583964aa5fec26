/*
 * Describes a hatching ruleset node by its special-purpose and function texts, with Type fixed to
 * the HRST constant.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class HatchingRuleset:NodeObject
    {
        /// <summary>
        /// The setter discards its value, so assigning Type has no effect.
        /// </summary>
        public override string Type
        {
            get { return PdmsTypeManager.HRST; }
              set { }
        }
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
