/*
 * Links a representation rule to its style and stores an omit flag and criteria string with it.
 * Styf holds the style's id, and RepresentationStyle resolves the style object and caches it.
 */
using System;
using System.ComponentModel;
using Pelretec.Draft.Domain;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class RepresentationRule : NodeObject
    {
        public override string Type
        {
            get { return PdmsTypeManager.RRUL; }
              set { }
        }
        private ObjectId m_Styf;                        //Representation style references
        public ObjectId Styf
        {
            get
            {
                return m_Styf;
            }
            set
            {
                m_Styf = value;
                // Changing the id drops the cached style so the next read looks up the new one.
                m_RepresentationStyle = null;
            }
        }
        private RepresentationStyle m_RepresentationStyle;
        /// <summary>
        /// Hidden from property grids; Styf is the editable form.
        /// </summary>
        [Browsable(false)]
        public RepresentationStyle RepresentationStyle
        {
            get
            {
                // Resolved on first read through Accessor. If the result is not a
                // RepresentationStyle, the as-cast yields null and the lookup runs again on the
                // next read.
                if (m_RepresentationStyle == null)
                {
                    m_RepresentationStyle = Accessor.Get(Styf)as RepresentationStyle;
                }
                return m_RepresentationStyle;
            }
            set
            {
                m_RepresentationStyle = value;
            }
        }

        private bool m_bOmitflag;           //Omit flag
        public bool Omitflag
        {
            get { return m_bOmitflag; }
            set { m_bOmitflag = value; }
        }
        private string m_strCriteria;       //Criteria
        public string Criteria
        {
            get { return m_strCriteria; }
            set { m_strCriteria = value; }
        }
    }
}
