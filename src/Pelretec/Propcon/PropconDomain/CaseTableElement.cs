/*
 * Holds a node with one text property, CASEID, which is stored as given in a protected field that
 * starts null; neither format nor uniqueness is checked.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain {
    /// <summary>
    /// SPXX 属性名：CaseTableElement
    /// </summary>
    public class CaseTableElement : NodeObject {
        protected String m_strCASEID;
        public CaseTableElement() {
        }
        public virtual String CASEID {
            get {
                return this.m_strCASEID;
            }
            set {
                m_strCASEID = value;
            }
        }
    }
}
