/*
 * Holds a constraint type node whose only data is the Rtype text. The text is kept verbatim in a
 * protected field that is null until set, and no set of allowed values is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain {
    /// <summary>
    /// SPX 属性名：ConstraintType
    /// </summary>
    [DisplayName("约束类型（Constraint Type）")]
    public class ConstraintType : NodeObject {
        protected String m_strRtype;
        public ConstraintType() {
        }
        /// <summary>
        /// 约束类型
        /// </summary>
        public virtual String Rtype {
            get {
                return this.m_strRtype;
            }
            set {
                m_strRtype = value;
            }
        }
    }
}
